/*
 * Defines the serialized form of a table of sound entries for protobuf-net. Sound_SDDeluxe holds
 * the entries as repeated tag 1, and each Sound_SDDeluxeItem maps its ID, description, name and
 * remarks to tags 1 to 4. Code can read and write entries through either the properties or the
 * Get/Set methods, which share backing fields, and both classes keep unrecognized wire fields in
 * an extension object so they round-trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace FenbeNex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_SDDeluxeItem")]
    public class Sound_SDDeluxeItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }

        /// <summary>
        /// The backing field for mSoundName is declared further down with its "" initializer;
        /// member order in the class has no effect on tag assignment.
        /// </summary>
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

        /// <summary>
        /// Both start as "" rather than null, matching their DefaultValue, so an untouched item
        /// with ID 0 encodes to an empty message.
        /// </summary>
        private string _mSoundName = "";
        private string _mRemarks = "";
        public string GetSoundName() => _mSoundName;

        public string GetRemarks() => _mRemarks;

        public void SetSoundName(string value)
        {
            _mSoundName = value;
        }
        public void SetRemarks(string value)
        {
            _mRemarks = value;
        }

        public int GetSoundID() => _mSoundID;

        public void SetSoundDescription(string value)
        {
            _mSoundDescription = value;
        }
        /// <summary>
        /// Negative values are accepted and cost ten bytes on the wire under the varint encoding of
        /// mSoundID.
        /// </summary>
        public void SetSoundID(int value)
        {
            _mSoundID = value;
        }
        public string GetSoundDescription() => _mSoundDescription;

        /// <summary>
        /// Null until protobuf-net needs it; it is created lazily through the ref calls below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(
        ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mRemarks
        {
            get { return _mRemarks; }
            set { _mRemarks = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
               global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
    }

    /// <summary>
    /// Top-level message; decoding it yields one Sound_SDDeluxeItem per tag-1 record, in the order
    /// they appear.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_SDDeluxe")]
    public class Sound_SDDeluxe : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Sound_SDDeluxeItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_SDDeluxeItem>();

        /// <summary>
        /// There is no setter, so the serializer appends into the list created at construction.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_SDDeluxeItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the same instance as mSzDataList, not a snapshot.
        /// </summary>
        public List<Sound_SDDeluxeItem> GetDataList() => _mSzDataList;

        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
                global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
    }

}
