/*
 * Wraps every Language_CASHCOVEItem row in repeated protobuf-net field 1. Serialising walks the
 * list in order, and deserialising appends each row as it is decoded.
 */
using System;
using System.Collections.Generic;

namespace FenbeNex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Language_CASHCOVE")]
    public class Language_CASHCOVE : global::ProtoBuf.IExtensible
    {
        public Language_CASHCOVE() {}
        
        /// <summary>
        /// Allocated with the object and never replaced, so it is never null. Without a setter,
        /// reading a stream fills this same list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FenbeNex.Language_CASHCOVEItem> _mSzDataList = new global::System.Collections.Generic.List<FenbeNex.Language_CASHCOVEItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FenbeNex.Language_CASHCOVEItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        public global::System.Collections.Generic.List<FenbeNex.Language_CASHCOVEItem> GetMSzDataList() { return _mSzDataList; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Stores tags unknown to this type; the store is built lazily, only when createIfMissing
        /// is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
