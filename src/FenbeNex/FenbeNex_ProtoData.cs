#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{

    /// <summary>
    /// Row contract with four varint integers on tags 1 to 4. The tag numbers, not the C# names,
    /// decide what is read back, so renumbering a member makes data already written decode into the
    /// wrong property.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChatCommonItem")]
    [global::System.Serializable]
    public class ChatCommonItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0, which is also the declared default, so a row whose ID was never assigned
        /// reads back as 0 whether or not tag 1 was on the wire.
        /// </summary>
        private int _mID;
        /// <summary>
        /// TwosComplement writes a plain varint: mID = 5 becomes tag byte 0x08 ((1 &lt;&lt; 3) |
        /// wire type 0) then 0x05, and a negative value takes ten bytes because it is sign-extended
        /// to 64 bits. With IsRequired false and DefaultValue 0, the field is left out entirely
        /// when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        private int _mGameID;
        /// <summary>
        /// Tag byte (2 &lt;&lt; 3) | 0 = 0x10; a value of 300 follows as the two varint bytes 0xAC
        /// 0x02 (low seven bits 0x2C with the continuation bit set, then 300 &gt;&gt; 7 = 2).
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mGameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mGameID
        {
            get { return _mGameID; }
            set { _mGameID = value; }
        }
        private int _mLocID;
        /// <summary>
        /// Tag 3 is a varint here, while ChatEmojItem puts a length-delimited string on tag 3, so
        /// the two row types agree on tags 1, 2 and 4 but not on the wire type of tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mLocID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mLocID
        {
            get { return _mLocID; }
            set { _mLocID = value; }
        }
        private int _mSoundID;
        /// <summary>
        /// Tag byte (4 &lt;&lt; 3) | 0 = 0x20; this tag has the same number and format in
        /// ChatEmojItem.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags this contract does not declare, and they are
        /// written out again when the row is serialized. It stays null until the library first has
        /// something to store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through IExtensible; the Extensible
        /// helper creates the store when createIfMissing is true and otherwise returns what is
        /// already there, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Container for chat rows; with an empty list and no stored extension data it serializes to
    /// zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChatCommon")]
    [global::System.Serializable]
    public class ChatCommon : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created at construction, so the list is never null and the same instance
        /// lasts as long as the container; rows are added to it, not assigned.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChatCommonItem> _mSzDataList = new global::System.Collections.Generic.List<ChatCommonItem>();
        /// <summary>
        /// With no setter, protobuf-net adds each decoded row to this existing list, so decoding
        /// into a container that already holds rows appends after them. Each row is written as its
        /// own record: tag byte (1 &lt;&lt; 3) | 2 = 0x0A, a length, then the row's bytes. Order
        /// and duplicates are kept as given, and nothing checks that mID values are unique.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChatCommonItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Emoji row: varints on tags 1, 2 and 4 and a UTF-8 string on tag 3. Tags 1, 2 and 4 use the
    /// same numbers and formats as in ChatCommonItem.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChatEmojItem")]
    [global::System.Serializable]
    public class ChatEmojItem : global::ProtoBuf.IExtensible
    {
        private int _mID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        private int _mGameID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mGameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mGameID
        {
            get { return _mGameID; }
            set { _mGameID = value; }
        }
        /// <summary>
        /// Starts as the empty string, not null, and the initializer runs before decoding, so a row
        /// sent without this tag reads back as "".
        /// </summary>
        private string _mEmojName = string.Empty;
        /// <summary>
        /// DataFormat.Default for a string means a length-delimited UTF-8 value: a two-character
        /// ASCII name is written as 0x1A ((3 &lt;&lt; 3) | 2), 0x02 and the two bytes. An empty
        /// string equals the declared default and is left off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mEmojName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mEmojName
        {
            get { return _mEmojName; }
            set { _mEmojName = value; }
        }
        private int _mSoundID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSoundID
        {
            get { return _mSoundID; }
            set { _mSoundID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Emoji table, encoded like the chat container.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChatEmoj")]
    [global::System.Serializable]
    public class ChatEmoj : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null and never replaced; clearing it is the way to drop old rows before decoding
        /// again into the same object.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChatEmojItem> _mSzDataList = new global::System.Collections.Generic.List<ChatEmojItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChatEmojItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Text row with an integer on tag 1 and five strings on tags 2 to 6. Language_5PokerItem and
    /// Language_7PokerItem declare the same tags with the same types, so bytes written from any of
    /// the three decode field for field into the others.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"LanguageItem")]
    [global::System.Serializable]
    public class LanguageItem : global::ProtoBuf.IExtensible
    {
        private int _mID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        private string _cnValue = string.Empty;
        /// <summary>
        /// Tags 2 to 6 hold the five language columns in this order; on the wire only the tag
        /// number matters, not the prefix on the property name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string cnValue
        {
            get { return _cnValue; }
            set { _cnValue = value; }
        }
        private string _enValue = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        private string _viValue = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string viValue
        {
            get { return _viValue; }
            set { _viValue = value; }
        }
        private string _thValue = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        private string _inValue = string.Empty;
        /// <summary>
        /// Highest tag in this row. A column absent from the data leaves the empty-string
        /// initializer in place, so a reader cannot tell an unsent value from a sent empty one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        /// <summary>
        /// Each row has its own extension store, separate from the container's, so unknown tags
        /// inside a row stay with that row.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps the text rows in repeated field 1 and declares no other member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language")]
    [global::System.Serializable]
    public class Language : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds references: adding the same row object to two containers puts it in both lists, so
        /// editing it changes both.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LanguageItem> _mSzDataList = new global::System.Collections.Generic.List<LanguageItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LanguageItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Only tag numbers and wire types are matched on decode: a LanguageItem with tag 4 = "x"
    /// decodes into this type with viValue = "x".
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_5PokerItem")]
    [global::System.Serializable]
    public class Language_5PokerItem : global::ProtoBuf.IExtensible
    {
        private int _mID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        private string _cnValue = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string cnValue
        {
            get { return _cnValue; }
            set { _cnValue = value; }
        }
        private string _enValue = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        private string _viValue = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string viValue
        {
            get { return _viValue; }
            set { _viValue = value; }
        }
        private string _thValue = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        private string _inValue = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Container for these rows, encoded like Language; the containers differ only in element type
    /// and contract name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_5Poker")]
    [global::System.Serializable]
    public class Language_5Poker : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Language_5PokerItem> _mSzDataList = new global::System.Collections.Generic.List<Language_5PokerItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_5PokerItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same tag plan as Language_5PokerItem: mID on tag 1, then strings on tags 2 to 6 in the same
    /// column order.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_7PokerItem")]
    [global::System.Serializable]
    public class Language_7PokerItem : global::ProtoBuf.IExtensible
    {
        private int _mID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        private string _cnValue = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string cnValue
        {
            get { return _cnValue; }
            set { _cnValue = value; }
        }
        private string _enValue = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        private string _viValue = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string viValue
        {
            get { return _viValue; }
            set { _viValue = value; }
        }
        private string _thValue = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        private string _inValue = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Like the other containers, its repeated field 1 carries one length-prefixed record per row.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_7Poker")]
    [global::System.Serializable]
    public class Language_7Poker : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Language_7PokerItem> _mSzDataList = new global::System.Collections.Generic.List<Language_7PokerItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_7PokerItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Narrower text row with an integer and three strings on tags 1 to 4, and no tags 5 or 6.
    /// Decoding a LanguageItem here would put that item's tag-2 string in enValue, its tag-3 string
    /// in thValue and its tag-4 string in inValue, and its tags 5 and 6 would go to the extension
    /// store.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_VelviRoItem")]
    [global::System.Serializable]
    public class Language_VelviRoItem : global::ProtoBuf.IExtensible
    {
        private int _mID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        private string _enValue = string.Empty;
        /// <summary>
        /// Tag 2 here, but tag 3 for the property with the same name in LanguageItem; the same
        /// property name in two row types does not mean the same tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        private string _thValue = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        private string _inValue = string.Empty;
        /// <summary>
        /// Last declared tag; data that carries only tags 1 and 2 leaves this property as the empty
        /// string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Container for the three-column rows, encoded like the other containers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_VelviRo")]
    [global::System.Serializable]
    public class Language_VelviRo : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Language_VelviRoItem> _mSzDataList = new global::System.Collections.Generic.List<Language_VelviRoItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_VelviRoItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The layout matches Language_VelviRoItem (English 2, Thai 3, third language 4), not
    /// LanguageItem. The two Bander item types can read each other's bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_BanderDaDuItem")]
    [global::System.Serializable]
    public class Language_BanderDaDuItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// As in every row type here, tag 1 is a varint, and an ID of 0 is not written at all.
        /// </summary>
        private int _mID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        private string _enValue = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        private string _thValue = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        private string _inValue = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Its repeated field 1 has the same layout as Language_VelviRo's, so a container written as
    /// one decodes as the other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_BanderDaDu")]
    [global::System.Serializable]
    public class Language_BanderDaDu : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written in list order and read back in wire order, so decoding into an empty container
        /// keeps each row at the index it had when written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Language_BanderDaDuItem> _mSzDataList = new global::System.Collections.Generic.List<Language_BanderDaDuItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_BanderDaDuItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        /// <summary>
        /// Stores unknown top-level tags of the container; each row keeps its own unknown tags in
        /// its own store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
