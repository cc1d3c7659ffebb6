/*
 * Protobuf-net message with one repeated field (tag 1) holding reel probability items. Decoding
 * fills the list that the constructor already created. Fields with tags this contract does not
 * declare are kept in extension storage, so they are written back out on the next serialize.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{

    [global::ProtoBuf.ProtoContract(Name = @"LormelixGems_ReelProbability")]
    [global::System.Serializable]
    public class LormelixGems_ReelProbability : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field is readonly and the property has no setter, so protobuf-net adds decoded items
        /// into this same list. Deserializing into an object that already has items appends to
        /// them. GetSzDataList returns this same reference.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LormelixGems_ReelProbabilityItem> _mSzDataList = new global::System.Collections.Generic.List<LormelixGems_ReelProbabilityItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LormelixGems_ReelProbabilityItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        public global::System.Collections.Generic.List<LormelixGems_ReelProbabilityItem> GetSzDataList() => _mSzDataList;
        
        private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
