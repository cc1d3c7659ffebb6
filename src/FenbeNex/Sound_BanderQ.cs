/*
 * Protobuf-net contracts for a sound list. The outer message carries a repeated field (tag 1) of
 * items. Each item pairs an int ID (tag 1) with description, name and remarks strings (tags 2, 3
 * and 4). Properties and the Get/Set methods read and write identical backing fields, so either
 * can be used before serializing. Unknown tags are held per instance in a lazily created extension
 * object and re-emitted on output.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{
    [global::ProtoBuf.ProtoContract(Name = @"Sound_BanderQItem")]
    [global::System.Serializable]
    public class Sound_BanderQItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;
        /// <summary>
        /// Encoded as an ordinary varint, so small non-negative IDs take one or two bytes while a
        /// negative one takes ten. A value of 0 equals the DefaultValue and is skipped on write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }

        /// <summary>
        /// The empty-string initial value matches DefaultValue(""), so an unset description adds
        /// nothing to the payload and a freshly decoded item never holds null for a field that was
        /// absent.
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
        /// Null until an extension is requested with createIfMissing true. After that it owns any
        /// fields read from the wire that this item does not map, so they are re-written unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Shares extensionObject with the explicit IExtensible method below, so both return the
        /// same stored extension.
        /// </summary>
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        public int GetSoundID() => _mSoundID;
        
        public string GetSoundName() => _mSoundName;
        
        public void SetRemarks(string value){ _mRemarks = value; }
        public void SetSoundDescription(string value){ _mSoundDescription = value; }
        public string GetSoundDescription() => _mSoundDescription;
        
        /// <summary>
        /// Stores straight into _mSoundID, the field the mSoundID property exposes to the
        /// serializer.
        /// </summary>
        public void SetSoundID(int value){ _mSoundID = value; }
        public void SetSoundName(string value){ _mSoundName = value; }
        public string GetRemarks() => _mRemarks;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name = @"Sound_BanderQ")]
    [global::System.Serializable]
    public class Sound_BanderQ : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created once and never reassigned. The serializer appends decoded items to it, so
        /// reading into a non-empty container keeps the old items ahead of the new ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sound_BanderQItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_BanderQItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_BanderQItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Hands out the same list instance as the mSzDataList property, so changes made through
        /// either are visible through the other.
        /// </summary>
        public global::System.Collections.Generic.List<Sound_BanderQItem> GetSzDataList() => _mSzDataList;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
