/*
 * Protobuf-net contracts for a sound table. The container's one field (tag 1) is a repeated list
 * of items. Each item stores an int ID (tag 1) and description, name and remarks strings (tags 2
 * to 4). Get/Set methods and the serialized properties read and write the same backing fields, so
 * either route can prepare data for encoding. Unmapped wire fields are kept in an extension object
 * built only on first use.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{
    [global::ProtoBuf.ProtoContract(Name = @"Sound_SevenPokerItem")]
    [global::System.Serializable]
    public class Sound_SevenPokerItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;
        /// <summary>
        /// A plain varint encoding. With DefaultValue 0, a zero ID is not emitted, and a negative
        /// ID grows to ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }

        private string _mSoundDescription = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundDescription
        {
            get { return _mSoundDescription; }
            set { _mSoundDescription = value; }
        }

        /// <summary>
        /// Starting as empty keeps the name equal to DefaultValue(""), so nothing is written for an
        /// unset name. A decoded item lacking tag 3 still holds empty rather than null.
        /// </summary>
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
        /// Created only when an extension is requested with createIfMissing true. It carries wire
        /// fields this item does not declare, so they are preserved when the item is serialized
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        public string GetRemarks() => _mRemarks;
        
        public void SetSoundName(string value){ _mSoundName = value; }
        public void SetSoundDescription(string value){ _mSoundDescription = value; }
        public void SetRemarks(string value){ _mRemarks = value; }
        /// <summary>
        /// Stores into _mSoundID, the backing field of the mSoundID property that protobuf-net
        /// writes as tag 1.
        /// </summary>
        public void SetSoundID(int value){ _mSoundID = value; }
        public string GetSoundDescription() => _mSoundDescription;
        
        public int GetSoundID() => _mSoundID;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        public string GetSoundName() => _mSoundName;
        
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name = @"Sound_SevenPoker")]
    [global::System.Serializable]
    public class Sound_SevenPoker : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and getter-only, so protobuf-net populates this instance. A second decode into
        /// the same container appends its items after those already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sound_SevenPokerItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_SevenPokerItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_SevenPokerItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Exposes the live list rather than a copy. Changing it changes what the container
        /// serializes.
        /// </summary>
        public global::System.Collections.Generic.List<Sound_SevenPokerItem> GetSzDataList() => _mSzDataList;
        
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
