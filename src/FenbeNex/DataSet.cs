/*
 * Defines the data rows and table containers for several lookup tables that protobuf-net reads and
 * writes as Protocol Buffers messages. Each container class holds a single list under tag 1, and
 * each element of that list is one row object whose columns are scalar properties with fixed tag
 * numbers. A reader deserializes a container and gets its rows filled into that list. Every class
 * also keeps an extension object, so fields it does not declare are held on read and written back
 * out. The binary encoding depends only on the tag numbers and data formats, not on the property
 * names.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

//这是生成的协议代码，不能修改
#pragma warning disable 168
#pragma warning disable 675
namespace FenbeNex
{

    /// <summary>
    /// Container for the rows declared in Language_SUPERDRAGONItem. The Name given here is the
    /// contract name used when a schema is produced. It does not appear in the serialized bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_SUPERDRAGON")]
    [Serializable]
    public class Language_SUPERDRAGON : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because the field is readonly and initialised here, the list is never null.
        /// Deserialization adds rows to this existing list, so merging data into an instance that
        /// already has rows appends the new rows after them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Language_SUPERDRAGONItem> _mSzDataList = new global::System.Collections.Generic.List<Language_SUPERDRAGONItem>();
        /// <summary>
        /// Tag 1 is a repeated field in which each row is written as its own length-delimited
        /// nested message. The property has no setter, so protobuf-net must fill the list through
        /// the getter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_SUPERDRAGONItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        /// <summary>
        /// Holds any fields whose tags this class does not declare, so that reading and then
        /// writing an object keeps them. It stays null until the library asks for it with
        /// createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Explicit implementation, so the method is reached only through the IExtensible
        /// interface. Passing the field by ref lets the helper allocate an extension and store it
        /// back when createIfMissing is true. With false, it leaves the field as it is.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A row of tags 1 through 6: an integer id followed by five string columns, all optional on
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Language_SUPERDRAGONItem")]
    [Serializable]
    public class Language_SUPERDRAGONItem : global::ProtoBuf.IExtensible
    {
        private int _mID;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. A zero id equals the declared default
        /// and is left out of the output, so on read a row with id 0 looks the same as a row that
        /// never had one. A negative id takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        /// <summary>
        /// Starting at string.Empty means a row read without tag 2 yields an empty string rather
        /// than null. Since "" is also the declared default, an empty value is not written, and
        /// empty and absent cannot be told apart after a round trip.
        /// </summary>
        private string _cnValue = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string cnValue
        {
            get { return _cnValue; }
            // The setter stores whatever it is given, including null. The empty-string start
            // covers only freshly constructed rows.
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

        /// <summary>
        /// Same unknown-field store as in the container, kept per row, so extra columns from newer
        /// data survive a read and write of a single row.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    //语言表
    [global::ProtoBuf.ProtoContract(Name = @"Localization")]
    [Serializable]
    public class Localization : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The Localization list follows the same rules as the other containers: it is never null,
        /// it is filled through the getter, and merging appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LocalizationItem> _mSzDataList = new global::System.Collections.Generic.List<LocalizationItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LocalizationItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A row of tags 1 through 4, with two ints around two strings. The tag numbers, not the order
    /// of properties in the source, decide which value goes where.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"LocalizationItem")]
    [Serializable]
    public class LocalizationItem : global::ProtoBuf.IExtensible
    {
        private int _mID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        private string _mLanguage = string.Empty;
        /// <summary>
        /// Tag 2 and tag 3 are separate string columns. Swapping their tag numbers would make
        /// existing data load each value into the other property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mLanguage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mLanguage
        {
            get { return _mLanguage; }
            set { _mLanguage = value; }
        }
        private string _mLanguageDes = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mLanguageDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mLanguageDes
        {
            get { return _mLanguageDes; }
            set { _mLanguageDes = value; }
        }
        /// <summary>
        /// Stored as an int, not a bool, so any integer value round-trips. Zero is the default and
        /// is not written.
        /// </summary>
        private int _mCanUse;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mCanUse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mCanUse
        {
            get { return _mCanUse; }
            set { _mCanUse = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    //滚轴概率表
    [global::ProtoBuf.ProtoContract(Name = @"CashCove_ReelProbabilityItem")]
    [Serializable]
    public class CashCove_ReelProbabilityItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Begins the reel probability row: eleven columns with tags 1 through 11, mixing varint
        /// ints, one string and fixed-size floats.
        /// </summary>
        private int _mReelID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mReelID
        {
            get { return _mReelID; }
            set { _mReelID = value; }
        }
        private string _mDES = string.Empty;
        /// <summary>
        /// Plain string column at tag 2. Empty is the default, so an empty value is omitted on
        /// write, as with the other string columns.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mDES", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mDES
        {
            get { return _mDES; }
            set { _mDES = value; }
        }
        /// <summary>
        /// mFakeSymbol0 to mFakeSymbol2 take tags 3 to 5, and mProbability0 to mProbability2 take
        /// tags 6 to 8. The shared suffix digits are only names; nothing in this class links one
        /// field to another.
        /// </summary>
        private int _mFakeSymbol0;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mFakeSymbol0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFakeSymbol0
        {
            get { return _mFakeSymbol0; }
            set { _mFakeSymbol0 = value; }
        }
        private int _mFakeSymbol1;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mFakeSymbol1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFakeSymbol1
        {
            get { return _mFakeSymbol1; }
            set { _mFakeSymbol1 = value; }
        }
        private int _mFakeSymbol2;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"mFakeSymbol2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFakeSymbol2
        {
            get { return _mFakeSymbol2; }
            set { _mFakeSymbol2 = value; }
        }
        private float _mProbability0;
        /// <summary>
        /// FixedSize on a float gives the 32-bit fixed wire type: four bytes per value, with no
        /// varint. A value of 0.0f equals the default and is skipped on write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"mProbability0", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mProbability0
        {
            get { return _mProbability0; }
            set { _mProbability0 = value; }
        }
        private float _mProbability1;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"mProbability1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mProbability1
        {
            get { return _mProbability1; }
            set { _mProbability1 = value; }
        }
        private float _mProbability2;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"mProbability2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mProbability2
        {
            get { return _mProbability2; }
            set { _mProbability2 = value; }
        }
        private float _mTwoSameSymbol;
        /// <summary>
        /// Tags 9, 10 and 11 carry the last three floats, with the same four-byte encoding and zero
        /// default as the probability fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"mTwoSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mTwoSameSymbol
        {
            get { return _mTwoSameSymbol; }
            set { _mTwoSameSymbol = value; }
        }
        private float _mThreeSameSymbol;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"mThreeSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mThreeSameSymbol
        {
            get { return _mThreeSameSymbol; }
            set { _mThreeSameSymbol = value; }
        }
        private float _mFourSameSymbol;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"mFourSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mFourSameSymbol
        {
            get { return _mFourSameSymbol; }
            set { _mFourSameSymbol = value; }
        }

        /// <summary>
        /// Per-row unknown-field store, used in the same way as the one in the container classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for CashCove_ReelProbabilityItem rows. It is declared after its row type, which C#
    /// allows in either order.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CashCove_ReelProbability")]
    [Serializable]
    public class CashCove_ReelProbability : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is never null and is filled through the getter during deserialization. Reading
        /// into an instance that already has rows adds to them instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CashCove_ReelProbabilityItem> _mSzDataList = new global::System.Collections.Generic.List<CashCove_ReelProbabilityItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CashCove_ReelProbabilityItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //滚轴符号池
    [global::ProtoBuf.ProtoContract(Name = @"CashCove_SymbolPoolItem")]
    [Serializable]
    public class CashCove_SymbolPoolItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Begins the symbol pool row: an int, a string and then ten int columns, with tags 1
        /// through 12 in sequence.
        /// </summary>
        private int _mReelID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mReelID
        {
            get { return _mReelID; }
            set { _mReelID = value; }
        }
        private string _mSymbol = string.Empty;
        /// <summary>
        /// The string column at tag 2 starts empty and is omitted from output when empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mSymbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSymbol
        {
            get { return _mSymbol; }
            set { _mSymbol = value; }
        }
        /// <summary>
        /// mMainReel1 to mMainReel5 use tags 3 to 7, and mFreeReel1 to mFreeReel5 use tags 8 to 12.
        /// A column added between them needs a new, unused tag such as 13. Renumbering the existing
        /// tags would shift every later value in data that has already been stored.
        /// </summary>
        private int _mMainReel1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mMainReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel1
        {
            get { return _mMainReel1; }
            set { _mMainReel1 = value; }
        }
        private int _mMainReel2;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mMainReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel2
        {
            get { return _mMainReel2; }
            set { _mMainReel2 = value; }
        }
        private int _mMainReel3;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"mMainReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel3
        {
            get { return _mMainReel3; }
            set { _mMainReel3 = value; }
        }
        private int _mMainReel4;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"mMainReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel4
        {
            get { return _mMainReel4; }
            set { _mMainReel4 = value; }
        }
        private int _mMainReel5;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"mMainReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel5
        {
            get { return _mMainReel5; }
            set { _mMainReel5 = value; }
        }
        /// <summary>
        /// The free-reel columns continue straight on from the main-reel tags. Each zero value is
        /// omitted from the output and comes back as zero because the field starts at zero.
        /// </summary>
        private int _mFreeReel1;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"mFreeReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel1
        {
            get { return _mFreeReel1; }
            set { _mFreeReel1 = value; }
        }
        private int _mFreeReel2;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"mFreeReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel2
        {
            get { return _mFreeReel2; }
            set { _mFreeReel2 = value; }
        }
        private int _mFreeReel3;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"mFreeReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel3
        {
            get { return _mFreeReel3; }
            set { _mFreeReel3 = value; }
        }
        private int _mFreeReel4;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"mFreeReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel4
        {
            get { return _mFreeReel4; }
            set { _mFreeReel4 = value; }
        }
        private int _mFreeReel5;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"mFreeReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel5
        {
            get { return _mFreeReel5; }
            set { _mFreeReel5 = value; }
        }

        /// <summary>
        /// The unknown-field store for a symbol pool row is kept separately from the one in its
        /// container.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for CashCove_SymbolPoolItem rows. It has the same list and extension behaviour as
    /// the other containers above.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CashCove_SymbolPool")]
    [Serializable]
    public class CashCove_SymbolPool : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and never null. protobuf-net adds each decoded row to it in the
        /// order the rows appear in the input.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CashCove_SymbolPoolItem> _mSzDataList = new global::System.Collections.Generic.List<CashCove_SymbolPoolItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CashCove_SymbolPoolItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Row type spelled Cashcove with a lowercase c, unlike the CashCove classes. The contract Name
    /// repeats that spelling exactly, so a lookup by contract or schema name must use it as
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Cashcove_SymbolItem")]
    [Serializable]
    public class Cashcove_SymbolItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Symbol id at tag 1, varint encoded. Zero is not written and reads back as zero.
        /// </summary>
        private int _mSymbolID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSymbolID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSymbolID
        {
            get { return _mSymbolID; }
            set { _mSymbolID = value; }
        }
        /// <summary>
        /// Tags 2 to 5 are four independent string columns, each starting empty and each omitted
        /// from output when empty.
        /// </summary>
        private string _mShorthand = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mShorthand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mShorthand
        {
            get { return _mShorthand; }
            set { _mShorthand = value; }
        }
        private string _mSymbols = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mSymbols", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSymbols
        {
            get { return _mSymbols; }
            set { _mSymbols = value; }
        }
        private string _micon = string.Empty;
        /// <summary>
        /// micon at tag 4 and mIconSprite at tag 5 are distinct fields. Neither is filled in from
        /// the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"micon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string micon
        {
            get { return _micon; }
            set { _micon = value; }
        }
        private string _mIconSprite = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"mIconSprite", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mIconSprite
        {
            get { return _mIconSprite; }
            set { _mIconSprite = value; }
        }

        /// <summary>
        /// Unknown-field store for this row, which lets columns added later under new tags survive
        /// a read and write through this class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible member, following the same lazy-create rule as in the other
        /// classes.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
#pragma warning restore 675
#pragma warning restore 168
