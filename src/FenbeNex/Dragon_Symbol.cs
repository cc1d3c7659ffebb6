/*
 * Wraps the list of Dragon_SymbolItem rows as one protobuf message, with the rows repeated under
 * tag 1.
 */
namespace FenbeNex
{
	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="Dragon_Symbol")]
	public class Dragon_Symbol : IExtensible
	{
		private IExtension extensionObject;
		
		public List<Dragon_SymbolItem> GetDataList()
		{
			return this._mSzDataList;
		}

		/// <summary>
		/// This list is created with the object and never replaced. Protobuf-net adds decoded rows
		/// to it through the get-only property, and the list that GetDataList returns is the one
		/// that gets serialized.
		/// </summary>
		private readonly List<Dragon_SymbolItem> _mSzDataList = new List<Dragon_SymbolItem>();

		public Dragon_Symbol() {}

		[ProtoBuf.ProtoMember(1, Name="mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Dragon_SymbolItem> mSzDataList
		{
			get { return this._mSzDataList; }
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, a);
		}
	}
	
}
