/*
 * Records one symbol's per-reel integers as a protobuf message. The reel ID sits under tag 1, the
 * symbol text under tag 2, five main-reel values under tags 3 to 7 and five free-reel values under
 * tags 8 to 12. Every value is held in one private field, shared by a tagged property that
 * protobuf-net serializes and a Get/Set method pair that it ignores. Zeros and empty strings match
 * their DefaultValue attributes, so they are not written, and a fresh read leaves them at the
 * field initializers.
 */
namespace FenbeNex
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="Dragon_SymbolPoolItem")]
	public class Dragon_SymbolPoolItem : IExtensible
	{
		/// <summary>
		/// Main reel N is tag N + 2 and free reel N is tag N + 7, so mMainReel3 is tag 5 and
		/// mFreeReel3 is tag 10. Stored rows rely on these numbers, so renumbering any tag misreads
		/// existing data.
		/// </summary>
		private int _mMainReel5;
		private int _mReelID;
		private int _mFreeReel5;
		private int _mMainReel3;
		private int _mFreeReel3;
		private int _mFreeReel4;
		private int _mFreeReel1;
		private int _mMainReel4;
		private int _mFreeReel2;
		private int _mMainReel1;
		private int _mMainReel2;
		/// <summary>
		/// Holds tags this class does not declare, such as a tag 13 written by a wider contract, so
		/// that saving the row again keeps them.
		/// </summary>
		private IExtension extensionObject;
		
		public Dragon_SymbolPoolItem() {}

		public int GetMainReel5()
		{
			return this._mMainReel5;
		}

		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mReelID
		{
			get { return this._mReelID; }
			set { this._mReelID = value; }
		}

		public int GetFreeReel5()
		{
			return this._mFreeReel5;
		}

		/// <summary>
		/// Backed by _mSymbol, which is declared further down and starts as string.Empty to match
		/// DefaultValue("").
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="mSymbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mSymbol
		{
			get { return this._mSymbol; }
			set { this._mSymbol = value; }
		}

		/// <summary>
		/// The value goes out as a varint when non-zero. A count of 0 is not written, and a
		/// negative value costs ten bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="mMainReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mMainReel3
		{
			get { return this._mMainReel3; }
			set { this._mMainReel3 = value; }
		}

		public int GetMainReel3()
		{
			return this._mMainReel3;
		}

		[ProtoBuf.ProtoMember(11, IsRequired = false, Name="mFreeReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFreeReel4
		{
			get { return this._mFreeReel4; }
			set { this._mFreeReel4 = value; }
		}

		public void SetReelID(int value)
		{
			this._mReelID = value;
		}

		[ProtoBuf.ProtoMember(12, IsRequired = false, Name="mFreeReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFreeReel5
		{
			get { return this._mFreeReel5; }
			set { this._mFreeReel5 = value; }
		}

		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="mFreeReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFreeReel1
		{
			get { return this._mFreeReel1; }
			set { this._mFreeReel1 = value; }
		}

		public string GetSymbol()
		{
			return this._mSymbol;
		}

		public int GetFreeReel3()
		{
			return this._mFreeReel3;
		}

		public int GetReelID()
		{
			return this._mReelID;
		}

		public void SetFreeReel1(int value)
		{
			this._mFreeReel1 = value;
		}

		/// <summary>
		/// Tag 7 is the last main-reel slot. Tag 8 starts the free-reel block with mFreeReel1.
		/// </summary>
		[ProtoBuf.ProtoMember(7, IsRequired = false, Name="mMainReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mMainReel5
		{
			get { return this._mMainReel5; }
			set { this._mMainReel5 = value; }
		}

		public void SetMainReel3(int value)
		{
			this._mMainReel3 = value;
		}

		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="mMainReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mMainReel1
		{
			get { return this._mMainReel1; }
			set { this._mMainReel1 = value; }
		}

		public void SetFreeReel5(int value)
		{
			this._mFreeReel5 = value;
		}

		public int GetMainReel4()
		{
			return this._mMainReel4;
		}

		/// <summary>
		/// An empty symbol text is written without tag 2 and still reads back as empty, because
		/// this initializer and the DefaultValue("") agree.
		/// </summary>
		private string _mSymbol = string.Empty;

		[ProtoBuf.ProtoMember(6, IsRequired = false, Name="mMainReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mMainReel4
		{
			get { return this._mMainReel4; }
			set { this._mMainReel4 = value; }
		}

		public int GetMainReel1()
		{
			return this._mMainReel1;
		}

		public void SetSymbol(string value)
		{
			this._mSymbol = value;
		}

		public int GetFreeReel2()
		{
			return this._mFreeReel2;
		}

		public void SetMainReel4(int value)
		{
			this._mMainReel4 = value;
		}

		[ProtoBuf.ProtoMember(10, IsRequired = false, Name="mFreeReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFreeReel3
		{
			get { return this._mFreeReel3; }
			set { this._mFreeReel3 = value; }
		}

		public int GetMainReel2()
		{
			return this._mMainReel2;
		}

		public void SetFreeReel4(int value)
		{
			this._mFreeReel4 = value;
		}

		public void SetMainReel5(int value)
		{
			this._mMainReel5 = value;
		}

		public void SetMainReel2(int value)
		{
			this._mMainReel2 = value;
		}

		public int GetFreeReel1()
		{
			return this._mFreeReel1;
		}

		public void SetFreeReel2(int value)
		{
			this._mFreeReel2 = value;
		}

		public void SetMainReel1(int value)
		{
			this._mMainReel1 = value;
		}

		public void SetFreeReel3(int value)
		{
			this._mFreeReel3 = value;
		}

		[ProtoBuf.ProtoMember(9, IsRequired = false, Name="mFreeReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mFreeReel2
		{
			get { return this._mFreeReel2; }
			set { this._mFreeReel2 = value; }
		}

		/// <summary>
		/// The flag says whether the helper should create the extension store when extensionObject
		/// is still null; the helper then keeps the store in that field.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, a);
		}

		public int GetFreeReel4()
		{
			return this._mFreeReel4;
		}

		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="mMainReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mMainReel2
		{
			get { return this._mMainReel2; }
			set { this._mMainReel2 = value; }
		}

	}
	
}
