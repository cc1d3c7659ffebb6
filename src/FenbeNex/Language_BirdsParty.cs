/*
 * Keeps the whole set of Language_BirdsPartyItem rows as repeated protobuf-net field 1. Rows are
 * written in list order and appended one by one as they are read.
 */
using System;
using System.Collections.Generic;

namespace FenbeNex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Language_BirdsParty")]
    public class Language_BirdsParty : global::ProtoBuf.IExtensible
    {
        public Language_BirdsParty() {}
        
        /// <summary>
        /// Readonly and allocated with the object, so it is never null. Since there is no setter,
        /// deserialising adds decoded rows into this same list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FenbeNex.Language_BirdsPartyItem> _mSzDataList = new global::System.Collections.Generic.List<FenbeNex.Language_BirdsPartyItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FenbeNex.Language_BirdsPartyItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        public global::System.Collections.Generic.List<FenbeNex.Language_BirdsPartyItem> GetMSzDataList() { return _mSzDataList; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds fields with tags unknown to this type; storage is created on demand, only when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
