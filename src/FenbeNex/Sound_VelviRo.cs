/*
 * Protobuf-net contracts for a sound table. A container message wraps a repeated list (tag 1) of
 * items. Each item has an int ID and string description, name and remarks fields under tags 1 to
 * 4. Properties drive serialization, and the Get/Set methods are a second path onto the same
 * backing fields. Both classes hold undeclared wire fields in a lazily created extension object so
 * re-encoding keeps them.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{
    [global::ProtoBuf.ProtoContract(Name = @"Sound_VelviRoItem")]
    [global::System.Serializable]
    public class Sound_VelviRoItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;
        /// <summary>
        /// Encoded as an ordinary varint. Zero equals the DefaultValue and is omitted, and negative
        /// IDs need ten bytes.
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

        private string _mSoundName = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundName
        {
            get { return _mSoundName; }
            set { _mSoundName = value; }
        }

        /// <summary>
        /// The empty initial value matches DefaultValue(""), so blank remarks add nothing to the
        /// payload and decode back as empty, not null, when tag 4 is absent.
        /// </summary>
        private string _mRemarks = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mRemarks
        {
            get { return _mRemarks; }
            set { _mRemarks = value; }
        }

        /// <summary>
        /// Stays null until an extension is requested with createIfMissing true. It then retains
        /// every wire field this item does not map, and re-emits them on output.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        public void SetSoundDescription(string value){ _mSoundDescription = value; }
        
        public void SetSoundName(string value){ _mSoundName = value; }
        public void SetRemarks(string value){ _mRemarks = value; }
        /// <summary>
        /// Writes _mSoundID directly, so the value given here is what the mSoundID property hands
        /// to the serializer.
        /// </summary>
        public void SetSoundID(int value){ _mSoundID = value; }
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        public string GetSoundDescription() => _mSoundDescription;
        
        public int GetSoundID() => _mSoundID;
        
        public string GetRemarks() => _mRemarks;
        
        public string GetSoundName() => _mSoundName;
        
    }

    [global::ProtoBuf.ProtoContract(Name = @"Sound_VelviRo")]
    [global::System.Serializable]
    public class Sound_VelviRo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Allocated once and never reassigned. protobuf-net appends decoded items to it, so
        /// deserializing into a populated container adds to the existing entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sound_VelviRoItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_VelviRoItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_VelviRoItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the same list instance as mSzDataList. Callers who modify it change the
        /// container's serialized content.
        /// </summary>
        public global::System.Collections.Generic.List<Sound_VelviRoItem> GetSzDataList() => _mSzDataList;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
