/*
 * Describes one symbol as a protobuf message: an integer ID under tag 1 and ten strings under tags
 * 2 to 11, five of them named after colours. Each value is reachable through a tagged property,
 * which protobuf-net uses, and through a Get/Set method pair on the same field, which the
 * serializer does not see. Every string starts as string.Empty to match its DefaultValue("").
 * Empty strings are left off the wire, and a fresh read still returns empty, not null.
 */
namespace FenbeNex
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="Dragon_SymbolItem")]
	public class Dragon_SymbolItem : IExtensible
	{
		/// <summary>
		/// A symbol ID of 0 is the default and is not written at all. Other IDs go out as varints,
		/// so negative IDs cost ten bytes.
		/// </summary>
		private int _mSymbolID;
		private string _mShorthand = string.Empty;
		private string _mSymbols = string.Empty;
		/// <summary>
		/// This field backs the micon property (tag 4) and also GetIcon and SetIcon, even though
		/// those method names differ from the property name.
		/// </summary>
		private string _micon = string.Empty;
		private string _mIconSprite = string.Empty;
		private string _mIconJackpot = string.Empty;
		/// <summary>
		/// Tags 7 to 11 carry these five strings in the order white, red, black, blue, yellow. The
		/// order in which the fields and properties are declared in the class has no effect on the
		/// wire.
		/// </summary>
		private string _mDragonWhite = string.Empty;
		private string _mDragonRed = string.Empty;
		private string _mDragonBlack = string.Empty;
		private string _mDragonBlue = string.Empty;
		private string _mDragonYellow = string.Empty;
		private IExtension extensionObject;
		
		public Dragon_SymbolItem() {}

		public int GetSymbolID()
		{
			return this._mSymbolID;
		}

		[ProtoBuf.ProtoMember(11, IsRequired = false, Name="mDragonYellow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mDragonYellow
		{
			get { return this._mDragonYellow; }
			set { this._mDragonYellow = value; }
		}

		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="mIconSprite", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mIconSprite
		{
			get { return this._mIconSprite; }
			set { this._mIconSprite = value; }
		}

		public string GetDragonYellow()
		{
			return this._mDragonYellow;
		}

		/// <summary>
		/// A setter stores whatever it is given, including null. Protobuf-net leaves a null string
		/// off the wire, so after a reload the value reads as string.Empty.
		/// </summary>
		public void SetShorthand(string value)
		{
			this._mShorthand = value;
		}

		public void SetSymbols(string value)
		{
			this._mSymbols = value;
		}

		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="mShorthand", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mShorthand
		{
			get { return this._mShorthand; }
			set { this._mShorthand = value; }
		}

		[ProtoBuf.ProtoMember(6, IsRequired = false, Name="mIconJackpot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mIconJackpot
		{
			get { return this._mIconJackpot; }
			set { this._mIconJackpot = value; }
		}

		public string GetDragonBlack()
		{
			return this._mDragonBlack;
		}

		/// <summary>
		/// Writes the same field as the micon property, so after SetIcon("a") the micon property
		/// reads "a".
		/// </summary>
		public void SetIcon(string value)
		{
			this._micon = value;
		}

		public void SetSymbolID(int value)
		{
			this._mSymbolID = value;
		}

		public string GetDragonRed()
		{
			return this._mDragonRed;
		}

		public string GetIconSprite()
		{
			return this._mIconSprite;
		}

		[ProtoBuf.ProtoMember(10, IsRequired = false, Name="mDragonBlue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mDragonBlue
		{
			get { return this._mDragonBlue; }
			set { this._mDragonBlue = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, a);
		}

		[ProtoBuf.ProtoMember(9, IsRequired = false, Name="mDragonBlack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mDragonBlack
		{
			get { return this._mDragonBlack; }
			set { this._mDragonBlack = value; }
		}

		public string GetDragonBlue()
		{
			return this._mDragonBlue;
		}

		public void SetDragonYellow(string value)
		{
			this._mDragonYellow = value;
		}

		public void SetDragonBlack(string value)
		{
			this._mDragonBlack = value;
		}

		public string GetSymbols()
		{
			return this._mSymbols;
		}

		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="mSymbols", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mSymbols
		{
			get { return this._mSymbols; }
			set { this._mSymbols = value; }
		}

		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="mDragonRed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mDragonRed
		{
			get { return this._mDragonRed; }
			set { this._mDragonRed = value; }
		}

		public string GetDragonWhite()
		{
			return this._mDragonWhite;
		}

		public void SetIconSprite(string value)
		{
			this._mIconSprite = value;
		}

		public string GetIconJackpot()
		{
			return this._mIconJackpot;
		}

		public void SetIconJackpot(string value)
		{
			this._mIconJackpot = value;
		}

		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="mSymbolID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int mSymbolID
		{
			get { return this._mSymbolID; }
			set { this._mSymbolID = value; }
		}

		public void SetDragonWhite(string value)
		{
			this._mDragonWhite = value;
		}

		public string GetIcon()
		{
			return this._micon;
		}

		public void SetDragonBlue(string value)
		{
			this._mDragonBlue = value;
		}

		public string GetShorthand()
		{
			return this._mShorthand;
		}

		public void SetDragonRed(string value)
		{
			this._mDragonRed = value;
		}

		[ProtoBuf.ProtoMember(7, IsRequired = false, Name="mDragonWhite", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string mDragonWhite
		{
			get { return this._mDragonWhite; }
			set { this._mDragonWhite = value; }
		}

		/// <summary>
		/// Tag 4 keeps the name micon in the contract, so other readers of the message see that
		/// name rather than GetIcon or SetIcon.
		/// </summary>
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="micon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string micon
		{
			get { return this._micon; }
			set { this._micon = value; }
		}

	}
	
}
