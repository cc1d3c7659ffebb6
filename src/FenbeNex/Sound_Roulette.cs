/*
 * Declares protobuf-net message types for a list of sound records: each Sound_RouletteItem carries
 * an integer ID plus description, name and remarks strings, and Sound_Roulette wraps them in one
 * repeated field. Each value lives in a private field reachable both through an attributed
 * property, which protobuf-net uses, and through a plain Get/Set method, so the two views never
 * disagree. Unknown tags met while decoding go into the extension store and are written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace FenbeNex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_RouletteItem")]
    public class Sound_RouletteItem : global::ProtoBuf.IExtensible
    {
        private int _mSoundID;
        /// <summary>
        /// Sets the same field the serialized mSoundID property reads, so no separate sync step is
        /// needed.
        /// </summary>
        public void SetSoundID(int value)
        {
            _mSoundID = value;
        }
        public int GetSoundID() => _mSoundID;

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
        public void SetRemarks(string value)
        {
            _mRemarks = value;
        }
        public string GetRemarks() => _mRemarks;

        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(
        ref extensionObject, createIfMissing);
        /// <summary>
        /// Written as tag 1 in varint form; an ID of 0 equals the declared default and is left out
        /// of the output, so 0 and absent decode alike.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSoundName
        {
            get { return _mSoundName; }
            set { _mSoundName = value; }
        }

        /// <summary>
        /// Strings are UTF-8 with a length prefix; an empty description matches the default and is
        /// omitted.
        /// </summary>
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
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
               global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
    }

    /// <summary>
    /// The container declares only tag 1, so every element of mSzDataList becomes its own
    /// length-delimited item record in the output.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sound_Roulette")]
    public class Sound_Roulette : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Sound_RouletteItem> _mSzDataList = new global::System.Collections.Generic.List<Sound_RouletteItem>();

        /// <summary>
        /// Get-only: protobuf-net fills the list held in the readonly field instead of assigning a
        /// new one, and the readonly field keeps it non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sound_RouletteItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Hands back the stored list itself, so edits through it are visible to the serializer.
        /// </summary>
        public List<Sound_RouletteItem> GetDataList() => _mSzDataList;

        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool create) =>
                global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, create);
    }

}
