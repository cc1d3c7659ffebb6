/*
 * Stores every Language_Big2Item row as repeated protobuf-net field 1. On write the rows go out in
 * list order, and on read they are appended in the order received.
 */
using System;
using System.Collections.Generic;

namespace FenbeNex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Language_Big2")]
    public class Language_Big2 : global::ProtoBuf.IExtensible
    {
        public Language_Big2() {}
        
        /// <summary>
        /// Created once and readonly, so it is never null. With no setter, deserialisation appends
        /// rows to this list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FenbeNex.Language_Big2Item> _mSzDataList = new global::System.Collections.Generic.List<FenbeNex.Language_Big2Item>();
        [global::ProtoBuf.ProtoMember(1, Name=@"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FenbeNex.Language_Big2Item> mSzDataList
        {
            get { return _mSzDataList; }
        }

        public global::System.Collections.Generic.List<FenbeNex.Language_Big2Item> GetMSzDataList() { return _mSzDataList; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds tags this type does not define; the store is created lazily, only when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
