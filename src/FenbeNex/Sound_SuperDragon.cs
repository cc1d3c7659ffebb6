/*
 * Describes sound records and their containing list as protobuf-net messages. Each
 * Sound_SuperDragonItem has a serialized property per private field, ID at tag 1 and description,
 * name and remarks at tags 2 to 4, plus Get/Set methods over the same fields for callers that
 * prefer methods. Sound_SuperDragon serializes its list as repeated tag 1, and both classes keep
 * fields they do not declare in an extension store so re-encoding does not lose them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace FenbeNex
{
    /// <summary>
    /// Changing any tag number or the data format of the ID breaks reading data already encoded
    /// with this contract.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_SuperDragonItem")]
    public class Sound_SuperDragonItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;
        /// <summary>
        /// A 0 ID is the default and is not written, so a reader cannot tell an explicit 0 from a
        /// missing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }

        private string _mSoundDescription = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundDescription
        {
            get { return _mSoundDescription; }
            set { _mSoundDescription = value; }
        }

        private string _mSoundName = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundName
        {
            get { return _mSoundName; }
            set { _mSoundName = value; }
        }

        /// <summary>
        /// Starts at "" so reads of an item whose remarks were never sent return the empty string,
        /// not null.
        /// </summary>
        private string _mRemarks = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mRemarks
        {
            get { return _mRemarks; }
            set { _mRemarks = value; }
        }
        public int GetSoundID() => _mSoundID;

        public string GetSoundDescription() => _mSoundDescription;

        public string GetSoundName() => _mSoundName;
        public string GetRemarks() => _mRemarks;
        public void SetSoundDescription(string value)
        {
            _mSoundDescription = value;
        }
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(
        ref extensionObject, createIfMissing);
        /// <summary>
        /// Writes the field behind mSoundID directly; the property and this method are
        /// interchangeable.
        /// </summary>
        public void SetSoundID(int value)
        {
            _mSoundID = value;
        }

        public void SetSoundName(string value)
        {
            _mSoundName = value;
        }
        public void SetRemarks(string value)
        {
            _mRemarks = value;
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
               global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
    }

    /// <summary>
    /// Holds the list under tag 1; an empty list writes nothing, so an empty container encodes to
    /// zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_SuperDragon")]
    public class Sound_SuperDragon : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Sound_SuperDragonItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_SuperDragonItem>();

        /// <summary>
        /// protobuf-net appends decoded items to this readonly list rather than replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_SuperDragonItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Returns the live list, so additions through it are serialized.
        /// </summary>
        public List<Sound_SuperDragonItem> GetDataList() => _mSzDataList;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
                global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
        /// <summary>
        /// Calls the same library helper as the interface member above; passing true creates the
        /// extension object if the field is still null.
        /// </summary>
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
