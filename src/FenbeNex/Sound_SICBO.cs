/*
 * Maps a list of sound records onto a protobuf-net contract. The single repeated field of
 * Sound_SICBO carries Sound_SICBOItem records, each with an int ID at tag 1 and description, name
 * and remarks strings at tags 2, 3 and 4. Plain Get/Set methods and the attributed properties
 * share one set of private fields, and each class routes its IExtensible hook to a private
 * extension object that keeps unknown fields across a read and write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace FenbeNex
{
    /// <summary>
    /// Fields whose value equals their DefaultValue are skipped when writing, so an item with ID 0
    /// and all strings empty produces no bytes inside its list entry.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_SICBOItem")]
    public class Sound_SICBOItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;
        public int GetSoundID() => _mSoundID;
        public void SetSoundID(int value)
        {
            _mSoundID = value;
        }

        private string _mSoundDescription = "";
        public void SetSoundDescription(string value)
        {
            _mSoundDescription = value;
        }
        public string GetSoundDescription() => _mSoundDescription;

        private string _mSoundName = "";
        public void SetSoundName(string value)
        {
            _mSoundName = value;
        }
        public string GetSoundName() => _mSoundName;

        private string _mRemarks = "";

        public string GetRemarks() => _mRemarks;

        public void SetRemarks(string value)
        {
            _mRemarks = value;
        }
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(
        ref extensionObject, createIfMissing);
        /// <summary>
        /// Encoded as an ordinary signed varint: 5 is one byte, 200 is two, any negative value is
        /// ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }

        /// <summary>
        /// Tag numbers follow the wire contract rather than declaration order; name is 3 even
        /// though description, tag 2, comes after it in the class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundName
        {
            get { return _mSoundName; }
            set { _mSoundName = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundDescription
        {
            get { return _mSoundDescription; }
            set { _mSoundDescription = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mRemarks
        {
            get { return _mRemarks; }
            set { _mRemarks = value; }
        }
        /// <summary>
        /// protobuf-net calls this to reach the store; the ref argument lets the library create it
        /// in extensionObject when create is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
               global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_SICBO")]
    public class Sound_SICBO : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and initialized here, so the list is never null and every access shares one
        /// instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sound_SICBOItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_SICBOItem>();

        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_SICBOItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Exposes that shared list directly; changes made through it are what the next
        /// serialization writes.
        /// </summary>
        public List<Sound_SICBOItem> GetDataList() => _mSzDataList;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
                global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
    }

}
