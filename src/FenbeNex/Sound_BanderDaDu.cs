/*
 * Protobuf-net contracts for a sound table. The container's only field (tag 1) is a repeated list
 * of items. Each item holds an integer ID (tag 1) and three strings: description, name and remarks
 * (tags 2 to 4). Each item member can be reached as a property, which the serializer uses, or as a
 * Get/Set method pair. Both routes touch the same backing field, so they always agree. Both
 * classes keep unrecognised wire fields in an extension object that is created lazily.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{
    [global::ProtoBuf.ProtoContract(Name = @"Sound_BanderDaDuItem")]
    [global::System.Serializable]
    public class Sound_BanderDaDuItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative ID costs ten bytes on the
        /// wire. With DefaultValue 0, an ID of zero is not written at all and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }

        /// <summary>
        /// Starts as string.Empty to match the DefaultValue of "". An empty description is
        /// therefore omitted from the output. When tag 2 is absent, the field still reads as empty
        /// rather than null, because the constructor's initializer has already run.
        /// </summary>
        private string _mSoundDescription = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundDescription
        {
            get { return _mSoundDescription; }
            set { _mSoundDescription = value; }
        }

        private string _mSoundName = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundName
        {
            get { return _mSoundName; }
            set { _mSoundName = value; }
        }

        private string _mRemarks = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mRemarks
        {
            get { return _mRemarks; }
            set { _mRemarks = value; }
        }

        /// <summary>
        /// Stays null until the interface method or GetExtension is called with createIfMissing
        /// true. It then stores fields whose tags are not declared here, so those fields survive a
        /// decode and re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        public string GetSoundName() => _mSoundName;
        
        public void SetRemarks(string value){ _mRemarks = value; }
        public int GetSoundID() => _mSoundID;
        
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Writes the same field as the mSoundID setter, so an ID set here is the one that gets
        /// serialized as tag 1.
        /// </summary>
        public void SetSoundID(int value){ _mSoundID = value; }
        public string GetRemarks() => _mRemarks;
        
        public void SetSoundDescription(string value){ _mSoundDescription = value; }
        public string GetSoundDescription() => _mSoundDescription;
        
        public void SetSoundName(string value){ _mSoundName = value; }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Sound_BanderDaDu")]
    [global::System.Serializable]
    public class Sound_BanderDaDu : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly with a getter only, so protobuf-net appends decoded items into this instance.
        /// Merging a second payload into an existing container adds its items after the current
        /// ones rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sound_BanderDaDuItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_BanderDaDuItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_BanderDaDuItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the live list, not a copy. Items added or removed through it change what the
        /// container serializes.
        /// </summary>
        public global::System.Collections.Generic.List<Sound_BanderDaDuItem> GetSzDataList() => _mSzDataList;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Performs the same lazy lookup on the same extensionObject field as the explicit
        /// interface method, so both see one shared store.
        /// </summary>
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
