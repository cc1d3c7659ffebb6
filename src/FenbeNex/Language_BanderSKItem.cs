/*
 * Defines one BanderSK row as a protobuf-net message. It has an int mID at tag 1 and the strings
 * enValue, thValue and inValue at tags 2, 3 and 4. The properties and the Get/Set methods both go
 * through the same private fields, and fields with unknown tags are kept for re-serialisation.
 */
using System;

namespace FenbeNex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Language_BanderSKItem")]
    public class Language_BanderSKItem : global::ProtoBuf.IExtensible
    {
        public Language_BanderSKItem() {}
        
        /// <summary>
        /// Defaults to 0, the same as its DefaultValue, so a zero id is not written and an absent
        /// tag 1 reads back as 0.
        /// </summary>
        private int _mID;
        /// <summary>
        /// Encoded as an ordinary varint: an id of 300 takes two bytes, and a negative id always
        /// takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        /// <summary>
        /// Set to string.Empty, the same as its DefaultValue, so empty text is skipped on write and
        /// an absent tag yields empty text, not null. The other two strings behave alike.
        /// </summary>
        private string _enValue = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        private string _thValue = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        private string _inValue = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }

        public int GetMID() { return _mID; }
        public void SetMID(int value) { _mID = value; }
        public string GetEnValue() { return _enValue; }
        public void SetEnValue(string value) { _enValue = value; }
        public string GetThValue() { return _thValue; }
        public void SetThValue(string value) { _thValue = value; }
        public string GetInValue() { return _inValue; }
        public void SetInValue(string value) { _inValue = value; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
