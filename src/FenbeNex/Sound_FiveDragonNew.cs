/*
 * Protobuf-net contracts for a sound table. The outer class's single field (tag 1) repeats item
 * messages. Each item holds an int ID (tag 1) and string description, name and remarks (tags 2, 3
 * and 4). Tag numbers, not declaration order, set the field order on the wire. Get/Set methods and
 * properties are two ways onto the same backing fields. Unknown tags are preserved in a
 * per-instance extension object created on demand.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{
    [global::ProtoBuf.ProtoContract(Name = @"Sound_FiveDragonNewItem")]
    [global::System.Serializable]
    public class Sound_FiveDragonNewItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 2 despite being declared first. The string starts empty to match DefaultValue(""),
        /// so an item with no description writes nothing for this field and decodes back to empty,
        /// not null.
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

        /// <summary>
        /// TwosComplement gives a standard varint. An ID of 0 equals the default and is left out,
        /// and a negative ID expands to ten bytes.
        /// </summary>
        private int _mSoundID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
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
        /// Lazily allocated when the extension is first asked for with createIfMissing true. It
        /// keeps undeclared wire fields so that decoding and re-encoding loses none of them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        public string GetSoundDescription() => _mSoundDescription;
        
        public void SetSoundID(int value){ _mSoundID = value; }
        public string GetSoundName() => _mSoundName;
        
        public int GetSoundID() => _mSoundID;
        
        public string GetRemarks() => _mRemarks;
        
        public void SetRemarks(string value){ _mRemarks = value; }
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Writes _mSoundName, the field that the mSoundName property exposes to the serializer as
        /// tag 3.
        /// </summary>
        public void SetSoundName(string value){ _mSoundName = value; }
        public void SetSoundDescription(string value){ _mSoundDescription = value; }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Sound_FiveDragonNew")]
    [global::System.Serializable]
    public class Sound_FiveDragonNew : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never replaced after construction. The serializer appends each decoded item, so a merge
        /// into an existing container grows the list rather than resetting it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sound_FiveDragonNewItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_FiveDragonNewItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_FiveDragonNewItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Returns the same list object as mSzDataList, not a copy. Edits through it change the
        /// next serialized output.
        /// </summary>
        public global::System.Collections.Generic.List<Sound_FiveDragonNewItem> GetSzDataList() => _mSzDataList;
        
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
