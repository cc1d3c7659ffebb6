/*
 * Stores one row of per-reel numbers as a protobuf message: an integer reel ID, a text field,
 * three integer fake-symbol values and five floats. Each value lives in one private field that is
 * reached two ways: through a tagged property, which protobuf-net reads and writes, and through a
 * plain Get/Set method, which the serializer ignores. A change made through either path is seen by
 * the other. A field left at its default (0, 0f or an empty string) is not written, and a fresh
 * read restores it from the field initializer.
 */
namespace FenbeNex
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	/// <summary>
	/// One row of per-reel settings. The tag numbers, not member names or declaration order,
	/// identify each field in stored tables, so renumbering a tag breaks existing data. Tags 1-8
	/// use the same layout as LormelixGems_ReelProbabilityItem, and tags 9-10 are added here.
	/// </summary>
	[Serializable, ProtoContract(Name="Dragon_ReelProbabilityItem")]
	public class Dragon_ReelProbabilityItem : IExtensible
	{
		/// <summary>
		/// Each float is written FixedSize, so a non-zero value costs four bytes after its key,
		/// however small it is.
		/// </summary>
		private float _mProbability2;
		/// <summary>
		/// Written as a plain varint. A reel ID of 3 takes one byte after the key, while a negative
		/// ID takes ten.
		/// </summary>
		private int _mReelID;
		private int _mFakeSymbol0;
		private int _mFakeSymbol1;
		private int _mFakeSymbol2;
		private float _mProbability0;
		private float _mProbability1;
		private float _mTwoSameSymbol;
		private float _mThreeSameSymbol;
		/// <summary>
		/// Holds fields whose tags this class does not declare. A row written with more tags keeps
		/// those values here and writes them back when it is saved.
		/// </summary>
		private IExtension extensionObject;
		
		public Dragon_ReelProbabilityItem() {}

		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="mProbability2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(0f)]
		public float mProbability2
		{
			get { return this._mProbability2; }
			set { this._mProbability2 = value; }
		}

		public float GetProbability2()
		{
			return this._mProbability2;
		}

		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mReelID
		{
			get { return this._mReelID; }
			set { this._mReelID = value; }
		}

		/// <summary>
		/// The DefaultValue("") on this tag matches the string.Empty initializer on _mDES. An empty
		/// text is therefore skipped on write and still reads back as empty.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="mDES", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mDES
		{
			get { return this._mDES; }
			set { this._mDES = value; }
		}

		/// <summary>
		/// Only this class has tags 9 and 10. Rows written with the LormelixGems contract read back
		/// with both values at 0.
		/// </summary>
		[ProtoBuf.ProtoMember(9, IsRequired = false, Name="mTwoSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(0f)]
		public float mTwoSameSymbol
		{
			get { return this._mTwoSameSymbol; }
			set { this._mTwoSameSymbol = value; }
		}

		public int GetFakeSymbol0()
		{
			return this._mFakeSymbol0;
		}

		[ProtoBuf.ProtoMember(7, IsRequired = false, Name="mProbability1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(0f)]
		public float mProbability1
		{
			get { return this._mProbability1; }
			set { this._mProbability1 = value; }
		}

		public int GetReelID()
		{
			return this._mReelID;
		}

		public float GetProbability0()
		{
			return this._mProbability0;
		}

		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="mFakeSymbol1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFakeSymbol1
		{
			get { return this._mFakeSymbol1; }
			set { this._mFakeSymbol1 = value; }
		}

		/// <summary>
		/// The flag tells the shared helper whether to create the extension store when
		/// extensionObject is still null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, a);
		}

		public void SetDES(string value)
		{
			this._mDES = value;
		}

		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="mFakeSymbol0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFakeSymbol0
		{
			get { return this._mFakeSymbol0; }
			set { this._mFakeSymbol0 = value; }
		}

		public float GetTwoSameSymbol()
		{
			return this._mTwoSameSymbol;
		}

		/// <summary>
		/// Starts as string.Empty rather than null, so GetDES and mDES return empty text on a new
		/// row and on any row read without tag 2.
		/// </summary>
		private string _mDES = string.Empty;

		public int GetFakeSymbol1()
		{
			return this._mFakeSymbol1;
		}

		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="mFakeSymbol2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFakeSymbol2
		{
			get { return this._mFakeSymbol2; }
			set { this._mFakeSymbol2 = value; }
		}

		public void SetProbability2(float value)
		{
			this._mProbability2 = value;
		}

		[ProtoBuf.ProtoMember(6, IsRequired = false, Name="mProbability0", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(0f)]
		public float mProbability0
		{
			get { return this._mProbability0; }
			set { this._mProbability0 = value; }
		}

		public void SetReelID(int value)
		{
			this._mReelID = value;
		}

		public string GetDES()
		{
			return this._mDES;
		}

		public int GetFakeSymbol2()
		{
			return this._mFakeSymbol2;
		}

		public void SetFakeSymbol2(int value)
		{
			this._mFakeSymbol2 = value;
		}

		public void SetFakeSymbol1(int value)
		{
			this._mFakeSymbol1 = value;
		}

		public void SetTwoSameSymbol(float value)
		{
			this._mTwoSameSymbol = value;
		}

		public void SetProbability0(float value)
		{
			this._mProbability0 = value;
		}

		public void SetProbability1(float value)
		{
			this._mProbability1 = value;
		}
		
		public void SetThreeSameSymbol(float value)
		{
			this._mThreeSameSymbol = value;
		}

		public float GetThreeSameSymbol()
		{
			return this._mThreeSameSymbol;
		}

		/// <summary>
		/// A value of 0 is not written. After a read, a stored 0 looks the same as a row that never
		/// had tag 10.
		/// </summary>
		[ProtoBuf.ProtoMember(10, IsRequired = false, Name="mThreeSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(0f)]
		public float mThreeSameSymbol
		{
			get { return this._mThreeSameSymbol; }
			set { this._mThreeSameSymbol = value; }
		}

		public void SetFakeSymbol0(int value)
		{
			this._mFakeSymbol0 = value;
		}

		public float GetProbability1()
		{
			return this._mProbability1;
		}

	}
	
}
