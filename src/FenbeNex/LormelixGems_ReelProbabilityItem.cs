/*
 * Stores one row of per-reel numbers as a protobuf message: a reel ID, a text field, three integer
 * fake-symbol values and three floats, under tags 1 to 8. Dragon_ReelProbabilityItem uses the same
 * eight tags, so a row written by either class reads in the other. Each field is reached through
 * both a tagged property and a Get/Set pair, and only the properties are serialized. Defaults (0,
 * 0f, empty string) are skipped on write and restored from the initializers on read.
 */
namespace FenbeNex
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="LormelixGems_ReelProbabilityItem")]
	public class LormelixGems_ReelProbabilityItem : IExtensible
	{
		/// <summary>
		/// Written as a varint, so a reel ID of 3 costs one byte after the key and a negative ID
		/// costs ten.
		/// </summary>
		private int _mReelID;
		private int _mFakeSymbol0;
		private int _mFakeSymbol1;
		private int _mFakeSymbol2;
		/// <summary>
		/// The three floats are FixedSize, taking four bytes each when non-zero. A value of 0f is
		/// not written, so a stored zero and a missing tag read back the same.
		/// </summary>
		private float _mProbability0;
		private float _mProbability1;
		private float _mProbability2;
		/// <summary>
		/// Tags 9 and 10 from a Dragon row have no property here and are kept in this store.
		/// Reading such a row and writing it again therefore keeps those values instead of dropping
		/// them.
		/// </summary>
		private IExtension extensionObject;
		
		[ProtoBuf.ProtoMember(7, IsRequired = false, Name="mProbability1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(0f)]
		public float mProbability1
		{
			get { return this._mProbability1; }
			set { this._mProbability1 = value; }
		}

		public void SetProbability2(float value)
		{
			this._mProbability2 = value;
		}

		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="mDES", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mDES
		{
			get { return this._mDES; }
			set { this._mDES = value; }
		}

		public int GetReelID()
		{
			return this._mReelID;
		}

		public float GetProbability0()
		{
			return this._mProbability0;
		}

		public float GetProbability2()
		{
			return this._mProbability2;
		}

		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="mFakeSymbol2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFakeSymbol2
		{
			get { return this._mFakeSymbol2; }
			set { this._mFakeSymbol2 = value; }
		}

		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mReelID
		{
			get { return this._mReelID; }
			set { this._mReelID = value; }
		}

		public void SetProbability0(float value)
		{
			this._mProbability0 = value;
		}

		public void SetFakeSymbol1(int value)
		{
			this._mFakeSymbol1 = value;
		}

		/// <summary>
		/// The flag tells the helper whether to create the store when extensionObject is still
		/// null. The unknown tags described above end up in that store.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, a);
		}

		public int GetFakeSymbol2()
		{
			return this._mFakeSymbol2;
		}

		public void SetDES(string value)
		{
			this._mDES = value;
		}

		/// <summary>
		/// Starts as string.Empty, matching DefaultValue(""). A row without tag 2 therefore reads
		/// back with GetDES returning empty text, not null.
		/// </summary>
		private string _mDES = string.Empty;

		public LormelixGems_ReelProbabilityItem() {}

		public void SetProbability1(float value)
		{
			this._mProbability1 = value;
		}

		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="mFakeSymbol0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFakeSymbol0
		{
			get { return this._mFakeSymbol0; }
			set { this._mFakeSymbol0 = value; }
		}

		public string GetDES()
		{
			return this._mDES;
		}

		public void SetReelID(int value)
		{
			this._mReelID = value;
		}

		[ProtoBuf.ProtoMember(6, IsRequired = false, Name="mProbability0", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(0f)]
		public float mProbability0
		{
			// A setter accepts any float, including negatives and values above 1. The three
			// probability properties pass their values through unchanged.
			get { return this._mProbability0; }
			set { this._mProbability0 = value; }
		}

		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="mProbability2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(0f)]
		public float mProbability2
		{
			get { return this._mProbability2; }
			set { this._mProbability2 = value; }
		}

		public void SetFakeSymbol2(int value)
		{
			this._mFakeSymbol2 = value;
		}

		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="mFakeSymbol1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFakeSymbol1
		{
			get { return this._mFakeSymbol1; }
			set { this._mFakeSymbol1 = value; }
		}

		public int GetFakeSymbol1()
		{
			return this._mFakeSymbol1;
		}

		public void SetFakeSymbol0(int value)
		{
			this._mFakeSymbol0 = value;
		}

		public float GetProbability1()
		{
			return this._mProbability1;
		}

		/// <summary>
		/// Returns the same field that the mFakeSymbol0 property (tag 3) serializes.
		/// </summary>
		public int GetFakeSymbol0()
		{
			return this._mFakeSymbol0;
		}

	}
	
}
