/*
 * Protobuf-net contracts for a sound table. A container serializes one repeated field (tag 1) of
 * items. Each item holds an int ID plus string description, name and remarks fields, tagged 1 to
 * 4. Every member is reachable as a property used by the serializer, or as a Get/Set method on the
 * same backing field. Each class lazily keeps unknown wire fields so they round-trip unchanged.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{
    [global::ProtoBuf.ProtoContract(Name = @"Sound_FivePokerItem")]
    [global::System.Serializable]
    public class Sound_FivePokerItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;
        /// <summary>
        /// Serialized as a normal varint. A zero ID matches DefaultValue and is skipped, while
        /// negative IDs take ten bytes since no zigzag step is applied.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }

        /// <summary>
        /// The initial string.Empty equals the declared default, so an unset description is absent
        /// from the payload and reads back as empty when tag 2 is missing.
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
        /// Null until requested with createIfMissing true. After that it stores any fields from the
        /// input that this item has no member for, and they are written back out on serialize.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Sets the same field the mSoundID property returns, so the serializer sees the value
        /// given here.
        /// </summary>
        public void SetSoundID(int value){ _mSoundID = value; }
        
        public void SetRemarks(string value){ _mRemarks = value; }
        public string GetRemarks() => _mRemarks;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        public void SetSoundDescription(string value){ _mSoundDescription = value; }
        public string GetSoundDescription() => _mSoundDescription;
        
        public void SetSoundName(string value){ _mSoundName = value; }
        public int GetSoundID() => _mSoundID;
        
        public string GetSoundName() => _mSoundName;
        
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name = @"Sound_FivePoker")]
    [global::System.Serializable]
    public class Sound_FivePoker : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No setter exists, so protobuf-net adds decoded items to this list in place. Decoding
        /// into a container that already has items appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sound_FivePokerItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_FivePokerItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_FivePokerItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Returns the live list used by serialization. Adding an item through it adds one more
        /// tag-1 entry to the output.
        /// </summary>
        public global::System.Collections.Generic.List<Sound_FivePokerItem> GetSzDataList() => _mSzDataList;
        
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
