/*
 * Wraps the list of Dragon_SymbolPoolItem rows as one protobuf message, with the rows repeated
 * under tag 1.
 */
namespace FenbeNex
{
	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="Dragon_SymbolPool")]
	public class Dragon_SymbolPool : IExtensible
	{
		private IExtension extensionObject;
		
		public Dragon_SymbolPool() {}

		/// <summary>
		/// This list is created once and never replaced, so it is never null. Protobuf-net adds
		/// decoded rows to it through the get-only mSzDataList, and GetDataList hands out the same
		/// instance for reading or editing.
		/// </summary>
		private readonly List<Dragon_SymbolPoolItem> _mSzDataList = new List<Dragon_SymbolPoolItem>();

		[ProtoBuf.ProtoMember(1, Name="mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Dragon_SymbolPoolItem> mSzDataList
		{
			get { return this._mSzDataList; }
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, a);
		}

		public List<Dragon_SymbolPoolItem> GetDataList()
		{
			return this._mSzDataList;
		}
	}
	
}
