/*
 * Defines seven pairs of protobuf-net message classes. In each pair, a row type holds an integer
 * sound ID plus description, name and remarks strings, and a table type holds a list of those
 * rows. All row types share one wire layout: tag 1 is the ID as a varint, and tags 2 to 4 are the
 * three strings. Each table carries its rows as repeated tag 1, so the serializer fills the
 * readonly list in place when reading and walks it in order when writing. Every class keeps an
 * extension object for unknown fields, and the Get/Set methods touch the same backing fields as
 * the tagged properties.
 */
namespace FenbeNex
{
	/// <summary>
	/// The binary form of this row depends only on the tag numbers of its members, not on member
	/// names or the order they appear in the source. Those tags must stay fixed for previously
	/// written data to read back into the same fields.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_BanderSKItem")]
	public class Sound_BanderSKItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Writes the same field as the mSoundName property. There is no check, so a null passed
		/// here replaces the empty-string default.
		/// </summary>
		public void SetSoundName(string value)
		{
			_mSoundName = value;

		}

		public string GetSoundName()
		{
			return _mSoundName;

		}

		/// <summary>
		/// Returns 0 for a row whose data carried no tag 1, because 0 is the field's starting value
		/// and nothing overwrites it.
		/// </summary>
		public int GetSoundID()
		{
			return _mSoundID;

		}
		/// <summary>
		/// Backing field shared by the mSoundID property and the GetSoundID/SetSoundID pair; a
		/// change through either route is seen by both.
		/// </summary>
		private int _mSoundID;

		/// <summary>
		/// TwosComplement writes the ID as a plain varint. For example, ID 5 becomes key byte 0x08
		/// (field 1, wire type 0) followed by 0x05, while any negative ID takes ten bytes because
		/// its sign extends to 64 bits. With IsRequired false and a DefaultValue of 0, an ID of 0
		/// is left out of the output and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mSoundID
		{
			get { return _mSoundID; }
			set { _mSoundID = value; }
		}
		/// <summary>
		/// Starts as the empty string, so a row read from data without tag 2 returns "" rather than
		/// null.
		/// </summary>
		private string _mSoundDescription = string.Empty;

		public string GetSoundDescription()
		{
			return _mSoundDescription;

		}

		/// <summary>
		/// Tag 2 is length-delimited: key byte 0x12, then the UTF-8 byte count, then the bytes, so
		/// "ab" is written as 0x12 0x02 0x61 0x62. Because the DefaultValue is "", an empty
		/// description is not written at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundDescription
		{
			get { return _mSoundDescription; }
			set { _mSoundDescription = value; }
		}
		private string _mSoundName = string.Empty;

		/// <summary>
		/// Same string encoding as tag 2, but with key byte 0x1A (field 3, wire type 2).
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundName
		{
			get { return _mSoundName; }
			set { _mSoundName = value; }
		}
		private string _mRemarks = string.Empty;

		/// <summary>
		/// Key byte 0x22 (field 4, wire type 2); like the other strings, an empty value is omitted
		/// and reads back as the "" initializer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mRemarks
		{
			get { return _mRemarks; }
			set { _mRemarks = value; }
		}

		public void SetRemarks(string value)
		{
			_mRemarks = value;

		}


		public void SetSoundID(int value)
		{
			_mSoundID = value;

		}
		/// <summary>
		/// Stays null until protobuf-net asks for it. It then holds any fields read from data whose
		/// tags this class does not declare, so they can be written back out unchanged.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		public string GetRemarks()
		{
			return _mRemarks;

		}

		/// <summary>
		/// Makes the same call as the interface method below, so both reach one shared extension
		/// object. With createIfMissing false it returns whatever the field holds, which can be
		/// null before any unknown field has been stored.
		/// </summary>
		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}


		public void SetSoundDescription(string value)
		{
			_mSoundDescription = value;

		}

		/// <summary>
		/// Explicit IExtensible implementation that protobuf-net calls. Passing the field by ref
		/// lets the library store a newly created extension object in this instance.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// Table wrapper whose whole content is the row list under tag 1, plus the extension object.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_BanderSK")]
	public class Sound_BanderSK : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Being readonly, the list is created once with the instance and never replaced. Reading
		/// data appends rows to it, so merging into an instance that already has rows adds to them
		/// instead of clearing them first.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::FenbeNex.Sound_BanderSKItem> _mSzDataList = new global::System.Collections.Generic.List<global::FenbeNex.Sound_BanderSKItem>();

		/// <summary>
		/// Each row is written as its own tag 1 entry: key byte 0x0A, the row's encoded length,
		/// then the row's fields. An empty list writes nothing and reads back as an empty list, not
		/// null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_BanderSKItem> mSzDataList
		{
			// There is no setter; protobuf-net fills the list through this getter instead of
			// assigning a new one.
			get { return _mSzDataList; }
		}

		/// <summary>
		/// Returns the very instance behind mSzDataList, so rows added or removed by a caller
		/// change what the next serialization writes.
		/// </summary>
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_BanderSKItem> GetDataList()
		{
			return _mSzDataList;

		}
		/// <summary>
		/// Lazily filled holder for unknown fields met while reading this table.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Shares the extensionObject field with the interface method below.
		/// </summary>
		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Called by protobuf-net; the ref argument lets it create and keep the extension object on
		/// demand.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Uses the same four tags and types as the first row type, so bytes written from one of these
	/// row types read correctly into the other. Only the source order of the members differs.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_BigTwoItem")]
	public class Sound_BigTwoItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds 0 until set, either by SetSoundID, by the property, or by reading tag 1.
		/// </summary>
		private int _mSoundID;
		/// <summary>
		/// The empty-string start value is what GetSoundDescription returns when tag 2 never
		/// arrives.
		/// </summary>
		private string _mSoundDescription = string.Empty;

		public string GetSoundDescription()
		{
			return _mSoundDescription;

		}

		/// <summary>
		/// Backing field for both mSoundName and the Get/SetSoundName pair.
		/// </summary>
		private string _mSoundName = string.Empty;

		public void SetSoundDescription(string value)
		{
			_mSoundDescription = value;

		}

		public int GetSoundID()
		{
			return _mSoundID;

		}
		/// <summary>
		/// Declared before the property that uses it, but field order has no effect on the wire
		/// format here.
		/// </summary>
		private string _mRemarks = string.Empty;

		public void SetSoundName(string value)
		{
			_mSoundName = value;

		}

		/// <summary>
		/// Both this method and the private GetExtension use the extensionObject field declared
		/// further down.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Tag 1 varint: values 0 to 127 fit in a single byte after the 0x08 key, 128 takes two
		/// bytes (0x80 0x01), and a 0 is skipped entirely.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mSoundID
		{
			get { return _mSoundID; }
			set { _mSoundID = value; }
		}
		/// <summary>
		/// Null until unknown fields must be kept; used by both extension accessors above and
		/// below.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundDescription
		{
			get { return _mSoundDescription; }
			set { _mSoundDescription = value; }
		}

		/// <summary>
		/// Accepts any int with no range check. Negative values are stored as given but cost ten
		/// bytes on the wire.
		/// </summary>
		public void SetSoundID(int value)
		{
			_mSoundID = value;

		}

		public string GetSoundName()
		{
			return _mSoundName;

		}

		/// <summary>
		/// Private counterpart of the interface method, using the same field and the same library
		/// call.
		/// </summary>
		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Tag 3, key byte 0x1A; the string is written as its UTF-8 length followed by its bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundName
		{
			get { return _mSoundName; }
			set { _mSoundName = value; }
		}

		public void SetRemarks(string value)
		{
			_mRemarks = value;

		}

		public string GetRemarks()
		{
			return _mRemarks;

		}

		/// <summary>
		/// Tag 4, key byte 0x22; an empty remark is omitted because it matches the "" default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mRemarks
		{
			get { return _mRemarks; }
			set { _mRemarks = value; }
		}
	}

	/// <summary>
	/// Table for the second row type, laid out exactly like the first table.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_BigTwo")]
	public class Sound_BigTwo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and created up front, so GetDataList and the property never return null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::FenbeNex.Sound_BigTwoItem> _mSzDataList = new global::System.Collections.Generic.List<global::FenbeNex.Sound_BigTwoItem>();
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Repeated tag 1. Rows are written in list order and appended in read order, so indexes
		/// survive a round trip.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_BigTwoItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Hands out the live list rather than a copy, so callers edit this table directly.
		/// </summary>
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_BigTwoItem> GetDataList()
		{
			return _mSzDataList;

		}

		/// <summary>
		/// Same lazy extension lookup as the interface method above.
		/// </summary>
		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// The third row type, again with tags 1 to 4 matching the other row types.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_BirdsPartyItem")]
	public class Sound_BirdsPartyItem : global::ProtoBuf.IExtensible
	{
		private int _mSoundID;

		/// <summary>
		/// Declared before the extensionObject field it passes by ref; this ordering in the source
		/// has no effect in C#.
		/// </summary>
		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		private string _mSoundDescription = string.Empty;

		/// <summary>
		/// Tag 4 appears first in this class's source, but encoding goes by tag number, so remarks
		/// still follow name on the wire as field 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mRemarks
		{
			get { return _mRemarks; }
			set { _mRemarks = value; }
		}

		/// <summary>
		/// Tag 2, key byte 0x12; the value is written only when it differs from "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundDescription
		{
			get { return _mSoundDescription; }
			set { _mSoundDescription = value; }
		}
		private string _mSoundName = string.Empty;

		/// <summary>
		/// Tag 3 string, stored in _mSoundName, which is declared just above and initialized to "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundName
		{
			get { return _mSoundName; }
			set { _mSoundName = value; }
		}
		private string _mRemarks = string.Empty;

		/// <summary>
		/// ID under tag 1. When set to 0 it is omitted, so a stored 0 and a missing ID cannot be
		/// told apart after reading.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mSoundID
		{
			get { return _mSoundID; }
			set { _mSoundID = value; }
		}

		public string GetSoundDescription()
		{
			return _mSoundDescription;

		}

		public void SetSoundDescription(string value)
		{
			_mSoundDescription = value;

		}

		public string GetSoundName()
		{
			return _mSoundName;

		}

		public void SetRemarks(string value)
		{
			_mRemarks = value;

		}
		/// <summary>
		/// Holder for unknown fields, created by the library through the ref calls in this class.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		public int GetSoundID()
		{
			return _mSoundID;

		}

		/// <summary>
		/// Explicit interface form, reached only through an IExtensible reference.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		public void SetSoundName(string value)
		{
			_mSoundName = value;

		}


		/// <summary>
		/// Plain store to the shared field; the property getter sees the new value at once.
		/// </summary>
		public void SetSoundID(int value)
		{
			_mSoundID = value;

		}

		public string GetRemarks()
		{
			return _mRemarks;

		}

	}

	/// <summary>
	/// Table for the third row type, with its rows under tag 1.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_BirdsParty")]
	public class Sound_BirdsParty : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The only state besides extensionObject. Initialized at construction, so an instance that
		/// has read no data holds zero rows.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::FenbeNex.Sound_BirdsPartyItem> _mSzDataList = new global::System.Collections.Generic.List<global::FenbeNex.Sound_BirdsPartyItem>();

		/// <summary>
		/// Row entries are length-prefixed submessages with key byte 0x0A. A row whose four fields
		/// are all at their defaults encodes as 0x0A 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_BirdsPartyItem> mSzDataList
		{
			get { return _mSzDataList; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}


		/// <summary>
		/// Same object as mSzDataList; clearing it empties what the next write produces.
		/// </summary>
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_BirdsPartyItem> GetDataList()
		{
			return _mSzDataList;

		}

	}

	/// <summary>
	/// The fourth row type, with the same tag 1 to 4 contract as the rows above.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_CashCoveItem")]
	public class Sound_CashCoveItem : global::ProtoBuf.IExtensible
	{
		private int _mSoundID;

		/// <summary>
		/// Reads the extensionObject field declared further down; field position does not matter to
		/// the ref call.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		/// <summary>
		/// The three string fields all start as "", so every string getter returns a non-null value
		/// until a setter stores null.
		/// </summary>
		private string _mSoundDescription = string.Empty;
		private string _mSoundName = string.Empty;
		private string _mRemarks = string.Empty;

		public string GetSoundName()
		{
			return _mSoundName;

		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundName
		{
			get { return _mSoundName; }
			set { _mSoundName = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mRemarks
		{
			get { return _mRemarks; }
			set { _mRemarks = value; }
		}

		public void SetSoundID(int value)
		{
			_mSoundID = value;

		}

		public string GetSoundDescription()
		{
			return _mSoundDescription;

		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundDescription
		{
			get { return _mSoundDescription; }
			set { _mSoundDescription = value; }
		}

		public int GetSoundID()
		{
			return _mSoundID;

		}

		/// <summary>
		/// Tag 1 is declared last in the source, yet it is still encoded as field 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mSoundID
		{
			get { return _mSoundID; }
			set { _mSoundID = value; }
		}
		/// <summary>
		/// Lazily created store for unknown tags found in a row of this type.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		public string GetRemarks()
		{
			return _mRemarks;

		}

		public void SetRemarks(string value)
		{
			_mRemarks = value;

		}


		public void SetSoundName(string value)
		{
			_mSoundName = value;

		}

		/// <summary>
		/// Duplicates the interface body, so callers inside the class can reach the extension
		/// without casting to IExtensible.
		/// </summary>
		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}


		public void SetSoundDescription(string value)
		{
			_mSoundDescription = value;

		}
	}

	/// <summary>
	/// Table for the fourth row type.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_CashCove")]
	public class Sound_CashCove : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Fixed list instance, with the extension holder declared right after it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::FenbeNex.Sound_CashCoveItem> _mSzDataList = new global::System.Collections.Generic.List<global::FenbeNex.Sound_CashCoveItem>();
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Rows are read and written as repeated tag 1, following the list's order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_CashCoveItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_CashCoveItem> GetDataList()
		{
			return _mSzDataList;

		}

	}

	/// <summary>
	/// Breaks the naming pattern of the other types, but its wire layout matches the other row
	/// types tag for tag.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "DominoSoundItem")]
	public class DominoSoundItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The four backing fields, declared together; the three strings start as "" and the ID
		/// starts at 0.
		/// </summary>
		private int _mSoundID;
		private string _mSoundDescription = string.Empty;
		private string _mSoundName = string.Empty;
		private string _mRemarks = string.Empty;

		/// <summary>
		/// Tag 1 varint with an implicit 0 default. A negative ID is written as ten bytes and reads
		/// back unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mSoundID
		{
			get { return _mSoundID; }
			set { _mSoundID = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundDescription
		{
			get { return _mSoundDescription; }
			set { _mSoundDescription = value; }
		}

		public string GetSoundName()
		{
			return _mSoundName;

		}


		public string GetRemarks()
		{
			return _mRemarks;

		}

		/// <summary>
		/// Tag 4 remarks, encoded as a UTF-8 length followed by the bytes under key 0x22.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mRemarks
		{
			get { return _mRemarks; }
			set { _mRemarks = value; }
		}

		public void SetSoundDescription(string value)
		{
			_mSoundDescription = value;

		}


		/// <summary>
		/// Shares _mSoundID with the mSoundID property; no validation is done.
		/// </summary>
		public void SetSoundID(int value)
		{
			_mSoundID = value;

		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundName
		{
			get { return _mSoundName; }
			set { _mSoundName = value; }
		}

		public string GetSoundDescription()
		{
			return _mSoundDescription;

		}

		/// <summary>
		/// Unknown-field store, created only when the library passes createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		public void SetRemarks(string value)
		{
			_mRemarks = value;

		}

		public int GetSoundID()
		{
			return _mSoundID;

		}

		public void SetSoundName(string value)
		{
			_mSoundName = value;

		}

		/// <summary>
		/// Same lookup as the explicit interface method above it.
		/// </summary>
		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// Table of DominoSoundItem rows under tag 1.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "DominoSound")]
	public class DominoSound : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly list; deserialization fills it through the getter instead of replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::FenbeNex.DominoSoundItem> _mSzDataList = new global::System.Collections.Generic.List<global::FenbeNex.DominoSoundItem>();

		/// <summary>
		/// Returns the same reference as mSzDataList, so changes made here are serialized.
		/// </summary>
		public global::System.Collections.Generic.List<global::FenbeNex.DominoSoundItem> GetDataList()
		{
			return _mSzDataList;

		}

		private global::ProtoBuf.IExtension extensionObject;

		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Repeated tag 1, one length-prefixed submessage per row, in list order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::FenbeNex.DominoSoundItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// The sixth row type, with the same four-tag contract as the rows above.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_LotteryItem")]
	public class Sound_LotteryItem : global::ProtoBuf.IExtensible
	{
		private int _mSoundID;

		/// <summary>
		/// The property is declared before its backing field; ID 0 is omitted on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mSoundID
		{
			get { return _mSoundID; }
			set { _mSoundID = value; }
		}

		public int GetSoundID()
		{
			return _mSoundID;

		}

		/// <summary>
		/// Reads _mSoundDescription, which is declared further down. C# runs every field
		/// initializer before the constructor, so this getter never sees a value from before
		/// initialization.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundDescription
		{
			get { return _mSoundDescription; }
			set { _mSoundDescription = value; }
		}

		public void SetSoundName(string value)
		{
			_mSoundName = value;

		}

		public string GetSoundName()
		{
			return _mSoundName;

		}

		/// <summary>
		/// The "" start value is what GetSoundDescription and the property return until tag 2 is
		/// read or a setter runs.
		/// </summary>
		private string _mSoundDescription = string.Empty;

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundName
		{
			get { return _mSoundName; }
			set { _mSoundName = value; }
		}

		public void SetSoundID(int value)
		{
			_mSoundID = value;

		}

		/// <summary>
		/// Declared below the property and setter that use it; its "" initializer still applies as
		/// soon as the object exists.
		/// </summary>
		private string _mSoundName = string.Empty;

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mRemarks
		{
			get { return _mRemarks; }
			set { _mRemarks = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		public void SetRemarks(string value)
		{
			_mRemarks = value;

		}
		/// <summary>
		/// Backing field for tag 4; it starts as "", so an omitted remark reads back as empty.
		/// </summary>
		private string _mRemarks = string.Empty;

		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		public void SetSoundDescription(string value)
		{
			_mSoundDescription = value;

		}

		public string GetRemarks()
		{
			return _mRemarks;

		}
		/// <summary>
		/// Null until the library stores unknown fields here through one of the ref calls above.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		public string GetSoundDescription()
		{
			return _mSoundDescription;

		}

	}

	/// <summary>
	/// Table for the sixth row type.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_Lottery")]
	public class Sound_Lottery : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Allocated once per instance; rows read from data are appended here in read order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::FenbeNex.Sound_LotteryItem> _mSzDataList = new global::System.Collections.Generic.List<global::FenbeNex.Sound_LotteryItem>();

		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_LotteryItem> mSzDataList
		{
			get { return _mSzDataList; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Live list shared with the mSzDataList property.
		/// </summary>
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_LotteryItem> GetDataList()
		{
			return _mSzDataList;

		}

		/// <summary>
		/// Same extension access as the interface method, through the same field.
		/// </summary>
		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One row of the LormelixGems sound table, with the same tag layout as the other items.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_LormelixGemsItem")]
	public class Sound_LormelixGemsItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts at 0, which is also the value an omitted tag 1 leaves in place.
		/// </summary>
		private int _mSoundID;

		public void SetSoundName(string value)
		{
			_mSoundName = value;

		}

		/// <summary>
		/// Tag 4 is declared first in this class; its wire position still comes from the number 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mRemarks
		{
			get { return _mRemarks; }
			set { _mRemarks = value; }
		}

		public void SetSoundDescription(string value)
		{
			_mSoundDescription = value;

		}

		/// <summary>
		/// Empty-string start, so a missing tag 2 reads back as "".
		/// </summary>
		private string _mSoundDescription = string.Empty;

		public string GetSoundDescription()
		{
			return _mSoundDescription;

		}

		/// <summary>
		/// Tag 3, key byte 0x1A, reading the _mSoundName field declared just after it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundName
		{
			get { return _mSoundName; }
			set { _mSoundName = value; }
		}
		private string _mSoundName = string.Empty;
		private string _mRemarks = string.Empty;
		/// <summary>
		/// Shared by both extension accessors below.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		public void SetRemarks(string value)
		{
			_mRemarks = value;

		}

		/// <summary>
		/// Tag 2 string. When its value is "" it matches the DefaultValue and is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSoundDescription
		{
			get { return _mSoundDescription; }
			set { _mSoundDescription = value; }
		}

		public void SetSoundID(int value)
		{
			_mSoundID = value;

		}

		public int GetSoundID()
		{
			return _mSoundID;

		}


		public string GetRemarks()
		{
			return _mRemarks;

		}


		public string GetSoundName()
		{
			return _mSoundName;

		}

		/// <summary>
		/// Tag 1 varint, key byte 0x08. An ID of 300 is written as 0x08 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mSoundID
		{
			get { return _mSoundID; }
			set { _mSoundID = value; }
		}

	}

	/// <summary>
	/// The LormelixGems table, with its rows under tag 1.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "Sound_LormelixGems")]
	public class Sound_LormelixGems : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly row list plus the extension holder, the table's only two pieces of state.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::FenbeNex.Sound_LormelixGemsItem> _mSzDataList = new global::System.Collections.Generic.List<global::FenbeNex.Sound_LormelixGemsItem>();
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Each row is one tag 1 entry, and row order is kept across a write and a read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_LormelixGemsItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		/// <summary>
		/// Same instance as mSzDataList, so edits made through it are serialized.
		/// </summary>
		public global::System.Collections.Generic.List<global::FenbeNex.Sound_LormelixGemsItem> GetDataList()
		{
			return _mSzDataList;

		}

		private global::ProtoBuf.IExtension GetExtension(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Called by protobuf-net with the ref field, so the extension object is created on first
		/// need and reused after that.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
