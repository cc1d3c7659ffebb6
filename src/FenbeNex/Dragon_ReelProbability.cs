/*
 * Holds the whole table of Dragon_ReelProbabilityItem rows as one protobuf message, with every row
 * repeated under tag 1.
 */
namespace FenbeNex
{
	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="Dragon_ReelProbability")]
	public class Dragon_ReelProbability : IExtensible
	{
		private IExtension extensionObject;
		
		public Dragon_ReelProbability() {}

		/// <summary>
		/// This list is created with the object and never replaced, so it is never null.
		/// Protobuf-net fills it through the get-only mSzDataList property, and GetDataList returns
		/// the same instance. Deserializing into an existing object appends rows to this list
		/// rather than replacing them.
		/// </summary>
		private readonly List<Dragon_ReelProbabilityItem> _mSzDataList = new List<Dragon_ReelProbabilityItem>();

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, a);
		}

		public List<Dragon_ReelProbabilityItem> GetDataList()
		{
			return this._mSzDataList;
		}

		[ProtoBuf.ProtoMember(1, Name="mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Dragon_ReelProbabilityItem> mSzDataList
		{
			get { return this._mSzDataList; }
		}

	}
	
}
