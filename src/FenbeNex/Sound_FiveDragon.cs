/*
 * Protobuf-net contracts for a sound table. A container message wraps a repeated list (tag 1) of
 * items. Each item carries an int ID and three strings: description, name and remarks. Wire order
 * follows the tag numbers 1 to 4, not the order in which fields are declared. Properties and
 * Get/Set methods share backing fields, and each class keeps unmapped wire fields in lazily built
 * extension storage for re-serialization.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{
    [global::ProtoBuf.ProtoContract(Name = @"Sound_FiveDragonItem")]
    [global::System.Serializable]
    public class Sound_FiveDragonItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declared before the ID, but tag 2 still places it after tag 1 on the wire, so reordering
        /// these declarations does not change the encoding. An empty value equals the default and
        /// is not written.
        /// </summary>
        private string _mSoundDescription = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundDescription
        {
            get { return _mSoundDescription; }
            set { _mSoundDescription = value; }
        }

        private int _mSoundID;
        /// <summary>
        /// A plain varint int. Zero matches the DefaultValue and is omitted, while a negative value
        /// uses ten bytes because no zigzag encoding is applied.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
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
        /// Left null until a request with createIfMissing true. It then holds every field read from
        /// the wire whose tag this item does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        public string GetSoundDescription() => _mSoundDescription;
        
        public void SetRemarks(string value){ _mRemarks = value; }
        public string GetRemarks() => _mRemarks;
        
        /// <summary>
        /// Assigns _mSoundID directly, the same field the mSoundID property reads when the item is
        /// serialized.
        /// </summary>
        public void SetSoundID(int value){ _mSoundID = value; }
        public void SetSoundName(string value){ _mSoundName = value; }
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        public string GetSoundName() => _mSoundName;
        
        public void SetSoundDescription(string value){ _mSoundDescription = value; }
        public int GetSoundID() => _mSoundID;
        
    }

    [global::ProtoBuf.ProtoContract(Name = @"Sound_FiveDragon")]
    [global::System.Serializable]
    public class Sound_FiveDragon : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The getter-only property means protobuf-net fills this existing list instead of
        /// assigning a new one. Deserializing into a populated container therefore adds items after
        /// the current ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sound_FiveDragonItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_FiveDragonItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_FiveDragonItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Gives callers the live list used for serialization, so additions made through it are
        /// written as further tag-1 entries.
        /// </summary>
        public global::System.Collections.Generic.List<Sound_FiveDragonItem> GetSzDataList() => _mSzDataList;
        
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
