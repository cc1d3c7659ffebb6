/*
 * Defines protobuf-net message contracts for tables of localized text. Each ...Item class holds an
 * integer mID plus several string columns, and each container class holds a repeated mSzDataList
 * of its item type. Data comes in through protobuf-net deserialization, which matches members by
 * tag number and fills the container's existing list, or through the Set* methods. It goes out
 * through the properties or the Get* methods, which read the same backing fields. Every class here
 * implements IExtensible, so fields with tag numbers a contract does not declare survive a read
 * and write cycle.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System;

namespace FenbeNex
{
	#region Language_Domino
	/// <summary>
	/// The Name passed to ProtoContract is the message name protobuf-net uses when it describes a
	/// schema. The binary wire format never carries it; members are identified only by tag number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_Domino")]
	[Serializable]
	public class Language_Domino : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Created once and, being readonly, never replaced, so the reference returned by
		/// mSzDataList and GetDataList stays the same for the object's lifetime and callers holding
		/// it see later additions.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Language_DominoItem> _mSzDataList = new global::System.Collections.Generic.List<Language_DominoItem>();
		/// <summary>
		/// Tag 1, repeated, with only a getter. When reading, protobuf-net appends decoded items to
		/// this existing list instead of assigning a new one, so deserializing into an instance
		/// that already holds rows adds to them. An empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Language_DominoItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		/// <summary>
		/// Holds fields whose tags this contract does not declare. It stays null until protobuf-net
		/// requests it with creation enabled.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this while reading and writing. The flag says whether to create the
		/// storage when it is still null, which lets unknown fields be kept on input and emitted
		/// again on output.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}

		/// <summary>
		/// Returns the very list behind mSzDataList, not a copy. Adding or removing rows through
		/// either path changes what will be serialized.
		/// </summary>
		public List<Language_DominoItem> GetDataList()
		{
			return _mSzDataList;
		}
	}
	#endregion
	#region Language_FIVEDRAGONItem
	/// <summary>
	/// One row of a text table. It is keyed by mID and carries five string columns at tags 2 to 6.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_FIVEDRAGONItem")]
	[Serializable]
	public class Language_FIVEDRAGONItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backs both the mID property and SetId/GetId. Its default of 0 matches the declared
		/// DefaultValue, so an id of 0 is skipped on write and reads back as 0 when absent.
		/// </summary>
		private int _mID;
		/// <summary>
		/// Tag 2. IsRequired = false plus DefaultValue("") lets protobuf-net omit the member when
		/// it equals "". When reading, a missing tag leaves the initializer's "" in place, so an
		/// empty value and an absent one look the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string cnValue
		{
			get { return _cnValue; }
			set { _cnValue = value; }
		}

		/// <summary>
		/// Each string column starts as "", so a fresh or partly filled row returns "" rather than
		/// null. Only an explicit null passed to a setter or property makes a getter return null.
		/// </summary>
		private string _cnValue = "";
		private string _enValue = "";
		private string _viValue = "";
		private string _thValue = "";
		private string _inValue = "";
		/// <summary>
		/// Tag 6. The numbers 1 to 6 fix each column's identity on the wire: renaming a property is
		/// harmless, but renumbering one makes stored data load into the wrong column.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string inValue
		{
			get { return _inValue; }
			set { _inValue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Keeps unrecognised tags, for example a seventh column written by a wider contract, so
		/// they are not dropped when this row is read and written again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}

		/// <summary>
		/// Writes the same field as the thValue property setter. The Set/Get methods and the
		/// properties are two views of one state, and neither validates its input.
		/// </summary>
		public void SetThValue(string value)
		{
			this._thValue = value;
		}
		/// <summary>
		/// Declarations appear in a different order from their tags. protobuf-net writes members by
		/// tag number, so reordering declarations in this file leaves the output unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string enValue
		{
			get { return _enValue; }
			set { _enValue = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string viValue
		{
			get { return _viValue; }
			set { _viValue = value; }
		}
		public string GetCnValue()
		{
			return _cnValue;
		}

		public void SetViValue(string value)
		{
			this._viValue = value;
		}
		public void SetEnValue(string value)
		{
			this._enValue = value;
		}
		public void SetCnValue(string value)
		{
			this._cnValue = value;
		}
		public string GetThValue()
		{
			return _thValue;
		}

		public void SetInValue(string value)
		{
			this._inValue = value;
		}
		public string GetViValue()
		{
			return _viValue;
		}

		/// <summary>
		/// No range check is made. Negative ids are accepted but cost ten bytes each on the wire
		/// under TwosComplement.
		/// </summary>
		public void SetId(int value)
		{
			this._mID = value;
		}

		public string GetEnValue()
		{
			return _enValue;
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string thValue
		{
			get { return _thValue; }
			set { _thValue = value; }
		}
		/// <summary>
		/// TwosComplement writes the id as a plain varint. An id of 5 takes one byte and 300 takes
		/// two, but -1 takes ten, unlike ZigZag encoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mID
		{
			get { return _mID; }
			set { _mID = value; }
		}

		public string GetInValue()
		{
			return _inValue;
		}

		public int GetId()
		{
			return _mID;
		}
	}
	#endregion
	#region Language_FIVEDRAGON
	/// <summary>
	/// Container message for Language_FIVEDRAGONItem rows. The whole table is carried as the single
	/// repeated field mSzDataList.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_FIVEDRAGON")]
	[Serializable]
	public class Language_FIVEDRAGON : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly, so the list instance is shared by every caller of GetDataList and by
		/// protobuf-net when it fills this object.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Language_FIVEDRAGONItem> _mSzDataList = new global::System.Collections.Generic.List<Language_FIVEDRAGONItem>();
		/// <summary>
		/// Same instance as mSzDataList. Callers mutate the serialized content directly.
		/// </summary>
		public List<Language_FIVEDRAGONItem> GetDataList()
		{
			return _mSzDataList;
		}

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown tags found at the container level, outside any row, are stored here rather than
		/// lost.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}
		/// <summary>
		/// Tag 1 holds the rows. Reading into a reused instance appends to the rows already
		/// present, because the list is never replaced.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Language_FIVEDRAGONItem> mSzDataList
		{
			get { return _mSzDataList; }
		}
	}
	#endregion
	#region Language_FIVEDRAGONNEWItem
	/// <summary>
	/// Its tag layout matches Language_FIVEDRAGONItem (mID 1, cnValue 2, enValue 3, viValue 4,
	/// thValue 5, inValue 6), so bytes written from one type load into the other column for column.
	/// The two remain separate types that code cannot assign to each other.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_FIVEDRAGONNEWItem")]
	[Serializable]
	public class Language_FIVEDRAGONNEWItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Zero until set. Because 0 is also the declared default, a row with id 0 serializes with
		/// no id tag at all.
		/// </summary>
		private int _mID;
		/// <summary>
		/// Tag 2; omitted on write while it equals "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string cnValue
		{
			get { return _cnValue; }
			set { _cnValue = value; }
		}
		/// <summary>
		/// Initialized to "" so every getter returns a non-null string unless null is set
		/// explicitly.
		/// </summary>
		private string _cnValue = "";
		private string _enValue = "";
		private string _viValue = "";
		private string _thValue = "";
		private string _inValue = "";
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Extension storage for tags beyond 1 to 6, kept so round-tripping preserves them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string enValue
		{
			get { return _enValue; }
			set { _enValue = value; }
		}

		/// <summary>
		/// Same field as the enValue property setter; either path produces the same serialized
		/// result.
		/// </summary>
		public void SetEnValue(string value)
		{
			this._enValue = value;
		}

		public void SetCnValue(string value)
		{
			this._cnValue = value;
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string viValue
		{
			get { return _viValue; }
			set { _viValue = value; }
		}

		public int GetId()
		{
			return _mID;
		}

		public string GetEnValue()
		{
			return _enValue;
		}
		/// <summary>
		/// Tag 6 is the highest column tag in this contract; a new column needs an unused number to
		/// avoid clashing with stored data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string inValue
		{
			get { return _inValue; }
			set { _inValue = value; }
		}

		public void SetViValue(string value)
		{
			this._viValue = value;
		}

		public string GetCnValue()
		{
			return _cnValue;
		}

		public string GetInValue()
		{
			return _inValue;
		}
		/// <summary>
		/// Tag 5; DefaultValue("") suppresses output for empty text.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string thValue
		{
			get { return _thValue; }
			set { _thValue = value; }
		}

		public void SetThValue(string value)
		{
			this._thValue = value;
		}

		public string GetThValue()
		{
			return _thValue;
		}

		public void SetId(int value)
		{
			this._mID = value;
		}
		/// <summary>
		/// The id is written as a plain varint. Negative ids cost ten bytes, and 0 is skipped as
		/// the default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mID
		{
			get { return _mID; }
			set { _mID = value; }
		}

		public string GetViValue()
		{
			return _viValue;
		}

		public void SetInValue(string value)
		{
			this._inValue = value;
		}
	}
	#endregion
	#region Language_FIVEDRAGONNEW
	/// <summary>
	/// Container for Language_FIVEDRAGONNEWItem rows, carried as one repeated tag 1.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_FIVEDRAGONNEW")]
	[Serializable]
	public class Language_FIVEDRAGONNEW : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Never reassigned, so GetDataList and mSzDataList hand out the same object.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Language_FIVEDRAGONNEWItem> _mSzDataList = new global::System.Collections.Generic.List<Language_FIVEDRAGONNEWItem>();
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Lazily creates extension storage when asked with a = true; otherwise it may return null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}
		/// <summary>
		/// Get-only repeated member. protobuf-net adds deserialized rows to this list instead of
		/// replacing it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Language_FIVEDRAGONNEWItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		/// <summary>
		/// Returns the live list rather than a snapshot.
		/// </summary>
		public List<Language_FIVEDRAGONNEWItem> GetDataList()
		{
			return _mSzDataList;
		}
	}
	#endregion
	#region Language_LotteryItem
	/// <summary>
	/// Unlike the other item contracts here, it has three string columns numbered differently:
	/// enValue 2, thValue 3, inValue 4. Bytes from a five-column row would put its cnValue into
	/// enValue and its enValue into thValue.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_LotteryItem")]
	[Serializable]
	public class Language_LotteryItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backs mID and SetId/GetId; defaults to 0, which is not serialized.
		/// </summary>
		private int _mID;
		/// <summary>
		/// Tag 1 matches the other item contracts, so ids line up even though the string tags do
		/// not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mID
		{
			get { return _mID; }
			set { _mID = value; }
		}
		/// <summary>
		/// Tag 2 here, where the other item contracts use tag 3 for enValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string enValue
		{
			get { return _enValue; }
			set { _enValue = value; }
		}
		/// <summary>
		/// The three columns start as "" so getters do not return null on a new row.
		/// </summary>
		private string _enValue = "";
		private string _thValue = "";
		private string _inValue = "";
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Any tag outside 1 to 4 read from the wire, such as 5 or 6 from a wider row, is kept here
		/// and written back out.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}
		/// <summary>
		/// Tag 4 here, versus tag 6 in the five-column contracts.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string inValue
		{
			get { return _inValue; }
			set { _inValue = value; }
		}

		public string GetEnValue()
		{
			return _enValue;
		}
		/// <summary>
		/// Tag 3 here; omitted while the value is "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string thValue
		{
			get { return _thValue; }
			set { _thValue = value; }
		}

		public int GetId()
		{
			return _mID;
		}

		/// <summary>
		/// Accepts any int; no uniqueness is enforced across rows in the container list.
		/// </summary>
		public void SetId(int value)
		{
			this._mID = value;
		}

		public void SetInValue(string value)
		{
			this._inValue = value;
		}

		public string GetThValue()
		{
			return _thValue;
		}

		public void SetThValue(string value)
		{
			this._thValue = value;
		}

		public string GetInValue()
		{
			return _inValue;
		}

		/// <summary>
		/// Writes the field behind the enValue property; Get/Set and the property are equivalent.
		/// </summary>
		public void SetEnValue(string value)
		{
			this._enValue = value;
		}
	}
	#endregion
	#region Language_Lottery
	/// <summary>
	/// Container for Language_LotteryItem rows. Its own tag layout matches the other containers:
	/// one repeated field at tag 1.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_Lottery")]
	[Serializable]
	public class Language_Lottery : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly backing list shared with every caller; protobuf-net fills it in place.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Language_LotteryItem> _mSzDataList = new global::System.Collections.Generic.List<Language_LotteryItem>();
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Returns or lazily creates storage for unknown container-level tags.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}

		/// <summary>
		/// Exposes the live list; changes show up in the next serialization.
		/// </summary>
		public List<Language_LotteryItem> GetDataList()
		{
			return _mSzDataList;
		}
		/// <summary>
		/// Rows arrive through this getter. Deserializing twice into the same instance yields both
		/// sets of rows.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Language_LotteryItem> mSzDataList
		{
			get { return _mSzDataList; }
		}
	}
	#endregion
	#region Language_OGLOKItem
	/// <summary>
	/// Five-column row contract with the same tag numbers as Language_FIVEDRAGONItem, so the two
	/// are wire-compatible.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_OGLOKItem")]
	[Serializable]
	public class Language_OGLOKItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Zero by default; a zero id is omitted on write and restored as zero on read.
		/// </summary>
		private int _mID;
		/// <summary>
		/// Tag 2; empty text is skipped on write and becomes "" again on read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string cnValue
		{
			get { return _cnValue; }
			set { _cnValue = value; }
		}
		/// <summary>
		/// Varint-encoded id at tag 1; negative values take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mID
		{
			get { return _mID; }
			set { _mID = value; }
		}
		/// <summary>
		/// Tag 5; declaring it before tag 4 in source has no effect on the output order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string thValue
		{
			get { return _thValue; }
			set { _thValue = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string inValue
		{
			get { return _inValue; }
			set { _inValue = value; }
		}
		/// <summary>
		/// Tag 4; the initializer and DefaultValue agree on "", which keeps omit-on-write and
		/// missing-on-read consistent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string viValue
		{
			get { return _viValue; }
			set { _viValue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown tags from the input are parked here so a later write reproduces them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}

		/// <summary>
		/// These initializers set the starting state that the Get* methods return before any value
		/// is assigned.
		/// </summary>
		private string _cnValue = "";
		private string _enValue = "";
		private string _viValue = "";
		private string _thValue = "";
		private string _inValue = "";

		public string GetThValue()
		{
			return _thValue;
		}

		/// <summary>
		/// Equivalent to assigning mID; there is no validation or duplicate check.
		/// </summary>
		public void SetId(int value)
		{
			this._mID = value;
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string enValue
		{
			get { return _enValue; }
			set { _enValue = value; }
		}

		public string GetViValue()
		{
			return _viValue;
		}

		public string GetInValue()
		{
			return _inValue;
		}

		public int GetId()
		{
			return _mID;
		}

		public void SetEnValue(string value)
		{
			this._enValue = value;
		}

		public string GetCnValue()
		{
			return _cnValue;
		}

		/// <summary>
		/// Same field as the cnValue property; either write path produces identical serialized
		/// output.
		/// </summary>
		public void SetCnValue(string value)
		{
			this._cnValue = value;
		}

		public void SetInValue(string value)
		{
			this._inValue = value;
		}

		public void SetThValue(string value)
		{
			this._thValue = value;
		}

		public void SetViValue(string value)
		{
			this._viValue = value;
		}

		public string GetEnValue()
		{
			return _enValue;
		}
	}
	#endregion
	#region Language_OGLOK
	/// <summary>
	/// Container for Language_OGLOKItem rows in repeated tag 1.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_OGLOK")]
	[Serializable]
	public class Language_OGLOK : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list object lives as long as the container; only its contents change.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Language_OGLOKItem> _mSzDataList = new global::System.Collections.Generic.List<Language_OGLOKItem>();
		/// <summary>
		/// Same instance as mSzDataList; callers share and mutate it.
		/// </summary>
		public List<Language_OGLOKItem> GetDataList()
		{
			return _mSzDataList;
		}
		/// <summary>
		/// Getter-only repeated member, so reading appends to existing rows rather than replacing
		/// them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Language_OGLOKItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}
	}
	#endregion
	#region Language_SDDELUXEItem
	/// <summary>
	/// Five-column row contract with tags mID 1 and cnValue through inValue 2 to 6, wire-compatible
	/// with the other five-column item types here.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_SDDELUXEItem")]
	[Serializable]
	public class Language_SDDELUXEItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backs mID and SetId/GetId; 0 doubles as the omitted default.
		/// </summary>
		private int _mID;
		/// <summary>
		/// Null until protobuf-net needs to store an unknown tag.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Every column starts as "", matching each property's DefaultValue, so an unset column
		/// costs no bytes.
		/// </summary>
		private string _cnValue = "";
		private string _enValue = "";
		private string _viValue = "";
		private string _thValue = "";
		private string _inValue = "";
		/// <summary>
		/// Tag 6; any future column must take a number other than 1 to 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string inValue
		{
			get { return _inValue; }
			set { _inValue = value; }
		}
		/// <summary>
		/// The flag controls creation: storage is created only when it is true, and with false a
		/// null result means no unknown fields were seen.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}

		/// <summary>
		/// Writes the same field the mID property sets; no range or uniqueness check.
		/// </summary>
		public void SetId(int value)
		{
			this._mID = value;
		}

		public void SetInValue(string value)
		{
			this._inValue = value;
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string thValue
		{
			get { return _thValue; }
			set { _thValue = value; }
		}

		public void SetViValue(string value)
		{
			this._viValue = value;
		}

		public string GetCnValue()
		{
			return _cnValue;
		}

		public string GetInValue()
		{
			return _inValue;
		}

		public string GetViValue()
		{
			return _viValue;
		}

		public void SetEnValue(string value)
		{
			this._enValue = value;
		}

		public void SetCnValue(string value)
		{
			this._cnValue = value;
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string viValue
		{
			get { return _viValue; }
			set { _viValue = value; }
		}

		public void SetThValue(string value)
		{
			this._thValue = value;
		}

		public string GetThValue()
		{
			return _thValue;
		}

		public string GetEnValue()
		{
			return _enValue;
		}
		/// <summary>
		/// Tag 2; suppressed on write when equal to "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string cnValue
		{
			get { return _cnValue; }
			set { _cnValue = value; }
		}
		/// <summary>
		/// Id as a plain varint: 1 costs one byte, -1 costs ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mID
		{
			get { return _mID; }
			set { _mID = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string enValue
		{
			get { return _enValue; }
			set { _enValue = value; }
		}

		public int GetId()
		{
			return _mID;
		}
	}
	#endregion
	#region Language_SDDELUXE
	/// <summary>
	/// Container for Language_SDDELUXEItem rows as one repeated tag 1.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_SDDELUXE")]
	[Serializable]
	public class Language_SDDELUXE : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly; GetDataList and mSzDataList return this same instance.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Language_SDDELUXEItem> _mSzDataList = new global::System.Collections.Generic.List<Language_SDDELUXEItem>();
		/// <summary>
		/// Rows deserialize into this existing list by appending, so a reused instance accumulates
		/// rows.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Language_SDDELUXEItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}

		/// <summary>
		/// Declared after the method that uses it; field order in source has no effect on
		/// behaviour.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Live list, not a copy.
		/// </summary>
		public List<Language_SDDELUXEItem> GetDataList()
		{
			return _mSzDataList;
		}
	}
	#endregion
	#region Language_SICBOItem
	/// <summary>
	/// Five-column row contract, tags 1 to 6, laid out like the other five-column items.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_SICBOItem")]
	[Serializable]
	public class Language_SICBOItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Id store shared by mID and SetId/GetId; 0 is the unset and unserialized value.
		/// </summary>
		private int _mID;
		/// <summary>
		/// Storage for unrecognised tags, created on demand.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}

		public int GetId()
		{
			return _mID;
		}
		/// <summary>
		/// Tag 6; an empty value is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string inValue
		{
			get { return _inValue; }
			set { _inValue = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string enValue
		{
			get { return _enValue; }
			set { _enValue = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string cnValue
		{
			get { return _cnValue; }
			set { _cnValue = value; }
		}
		/// <summary>
		/// Tag 1, varint without ZigZag, so negative ids cost ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mID
		{
			get { return _mID; }
			set { _mID = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string thValue
		{
			get { return _thValue; }
			set { _thValue = value; }
		}

		public string GetInValue()
		{
			return _inValue;
		}

		public void SetViValue(string value)
		{
			this._viValue = value;
		}

		public string GetCnValue()
		{
			return _cnValue;
		}

		public string GetViValue()
		{
			return _viValue;
		}

		public string GetThValue()
		{
			return _thValue;
		}

		public void SetId(int value)
		{
			this._mID = value;
		}

		public void SetThValue(string value)
		{
			this._thValue = value;
		}

		public string GetEnValue()
		{
			return _enValue;
		}

		public void SetEnValue(string value)
		{
			this._enValue = value;
		}

		public void SetCnValue(string value)
		{
			this._cnValue = value;
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string viValue
		{
			get { return _viValue; }
			set { _viValue = value; }
		}
		/// <summary>
		/// Initialized to "" so a row read from input lacking some tags still returns non-null text
		/// for those columns.
		/// </summary>
		private string _cnValue = "";
		private string _enValue = "";
		private string _viValue = "";
		private string _thValue = "";
		private string _inValue = "";

		/// <summary>
		/// Same effect as setting the inValue property; null is accepted and then returned as null.
		/// </summary>
		public void SetInValue(string value)
		{
			this._inValue = value;
		}
	}
	#endregion
	#region Language_SICBO
	/// <summary>
	/// Container for Language_SICBOItem rows, carried in repeated tag 1.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "Language_SICBO")]
	[Serializable]
	public class Language_SICBO : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly list shared by every accessor and filled in place by protobuf-net.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Language_SICBOItem> _mSzDataList = new global::System.Collections.Generic.List<Language_SICBOItem>();
		/// <summary>
		/// Getter-only repeated member; deserialization appends rather than replaces.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = "mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Language_SICBOItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Keeps unknown container-level tags so they survive being read and written again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, a);
		}

		/// <summary>
		/// Returns the live list that protobuf-net serializes.
		/// </summary>
		public List<Language_SICBOItem> GetDataList()
		{
			return _mSzDataList;
		}
	}
	#endregion
}
