/*
 * Defines protobuf-net message types for a list of sound records, each with an integer ID and
 * three text fields. A record's Get/Set methods and its attributed properties read and write the
 * same private fields, so either path changes what is serialized. Both types keep an extension
 * store that protobuf-net fills with fields whose tags they do not declare, so such fields survive
 * a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace FenbeNex
{
    /// <summary>
    /// Fields are identified by tag: 1 ID, 2 description, 3 name, 4 remarks. Changing a tag makes
    /// previously encoded data land in the wrong member.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_OGLOKItem")]
    public class Sound_OGLOKItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundName
        {
            get { return _mSoundName; }
            set { _mSoundName = value; }
        }

        private string _mSoundDescription = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundDescription
        {
            get { return _mSoundDescription; }
            set { _mSoundDescription = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(
        ref extensionObject, createIfMissing);
        /// <summary>
        /// TwosComplement here means a plain varint: 300 takes two bytes, -1 takes ten because it
        /// is sign-extended to 64 bits, and 0 equals the default so it is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }

        private string _mRemarks = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mRemarks
        {
            get { return _mRemarks; }
            set { _mRemarks = value; }
        }

        /// <summary>
        /// Declared after its property; the "" initializer is what a decoded item keeps when tag 3
        /// is absent.
        /// </summary>
        private string _mSoundName = "";

        /// <summary>
        /// These methods bypass the properties but write the same backing fields, so values set
        /// here are what get serialized.
        /// </summary>
        public void SetSoundID(int value)
        {
            _mSoundID = value;
        }
        public string GetSoundDescription() => _mSoundDescription;

        public void SetSoundName(string value)
        {
            _mSoundName = value;
        }
        public string GetSoundName() => _mSoundName;

        public int GetSoundID() => _mSoundID;

        public void SetSoundDescription(string value)
        {
            _mSoundDescription = value;
        }
        public string GetRemarks() => _mRemarks;

        public void SetRemarks(string value)
        {
            _mRemarks = value;
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
               global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_OGLOK")]
    public class Sound_OGLOK : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Sound_OGLOKItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_OGLOKItem>();

        /// <summary>
        /// No setter: protobuf-net adds decoded items into this existing list, so merging into an
        /// instance that already has items appends to them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_OGLOKItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<Sound_OGLOKItem> GetDataList() => _mSzDataList;

        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
                global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
    }

}
