/*
 * Defines protobuf-net message contracts for table-style data. Each Item class is a flat record of
 * int, float and string fields tagged with protobuf field numbers, and each container class wraps
 * one repeated field 1 that holds a list of such records. Data comes in by deserializing a
 * container, which fills its list, and goes out through either the tagged properties or the paired
 * Get/Set methods, which read and write the same backing fields. The tag numbers, not the order of
 * declaration, fix the wire layout. Every class also keeps an extension object, so unknown fields
 * survive a read-modify-write round trip.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;


namespace FenbeNex
{
    /// <summary>
    /// Container message whose only content is repeated field 1, a list of Cashcove_SymbolItem
    /// records.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Cashcove_Symbol")]
    public class Cashcove_Symbol : IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net adds decoded items to this
        /// same instance instead of replacing it. Deserializing into an already filled instance
        /// therefore appends to what is there. An empty list writes nothing for field 1 and reads
        /// back as an empty list, never null.
        /// </summary>
        private readonly List<Cashcove_SymbolItem> _mSzDataList = new List<Cashcove_SymbolItem>();
        /// <summary>
        /// Field number 1 is what identifies this list on the wire, so changing it breaks reading
        /// data that was written earlier.
        /// </summary>
        [ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"mSzDataList")]
        public List<Cashcove_SymbolItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so items added or removed through it are
        /// exactly what the next serialization writes.
        /// </summary>
        public List<Cashcove_SymbolItem> GetSzDataList()
        {
            return _mSzDataList;
        }
        /// <summary>
        /// Stays null until protobuf-net or a caller asks for it with creation allowed; it holds
        /// fields that this contract does not declare.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// With a true argument the shared helper creates the extension on first use and stores it
        /// in the field; with false it can return null when nothing was stored.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool a)
        {
            return Extensible.GetExtensionObject(ref extensionObject, a);
        }
    } 

    /// <summary>
    /// One record of reel data: an id, a text field, three int symbol fields and five float fields,
    /// each mapped to its own tag from 1 to 10.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Dragon_ReelProbabilityNewItem")]
    public class Dragon_ReelProbabilityNewItem : IExtensible
    {
        /// <summary>
        /// All fields start at 0 or 0f. A field that is missing from the input keeps that value, so
        /// an absent value and an explicit zero cannot be told apart after a read.
        /// </summary>
        private int _mReelID;
        private int _mFakeSymbol0;
        private int _mFakeSymbol1;
        private int _mFakeSymbol2;
        private float _mProbability0;
        private float _mProbability1;
        private float _mProbability2;
        private float _mTwoSameSymbol;
        private float _mThreeSameSymbol;

        /// <summary>
        /// FixedSize floats take four bytes each under tag 7. Because DefaultValue is 0, a value of
        /// 0f is skipped on write and comes back as 0f through the initializer.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"mProbability1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float mProbability1
        {
            get { return _mProbability1; }
            set { _mProbability1 = value; }
        }

        /// <summary>
        /// TwosComplement ints are written as plain varints: 5 takes one byte, while -1 is
        /// sign-extended and takes ten bytes, so negative values cost the most space.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"mFakeSymbol0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mFakeSymbol0
        {
            get { return _mFakeSymbol0; }
            set { _mFakeSymbol0 = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"mFakeSymbol1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mFakeSymbol1
        {
            get { return _mFakeSymbol1; }
            set { _mFakeSymbol1 = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"mProbability2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float mProbability2
        {
            get { return _mProbability2; }
            set { _mProbability2 = value; }
        }

        /// <summary>
        /// The reel id uses tag 1 even though it is declared further down, because protobuf-net
        /// matches members by number, not by their place in the class.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mReelID
        {
            get { return _mReelID; }
            set { _mReelID = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"mFakeSymbol2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mFakeSymbol2
        {
            get { return _mFakeSymbol2; }
            set { _mFakeSymbol2 = value; }
        }

        /// <summary>
        /// The initializer and DefaultValue("") agree, so an empty string is not written and a
        /// missing field reads back as empty. A null is not written either, so it also reads back
        /// as the empty initializer.
        /// </summary>
        private string _mDES = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"mDES", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mDES
        {
            get { return _mDES; }
            set { _mDES = value; }
        }

        /// <summary>
        /// Tags 9 and 10 hold the two remaining float values in the same four-byte fixed format as
        /// the three probability fields at tags 6 to 8.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"mTwoSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float mTwoSameSymbol
        {
            get { return _mTwoSameSymbol; }
            set { _mTwoSameSymbol = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"mProbability0", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float mProbability0
        {
            get { return _mProbability0; }
            set { _mProbability0 = value; }
        }

        [ProtoMember(10, IsRequired = false, Name = @"mThreeSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float mThreeSameSymbol
        {
            get { return _mThreeSameSymbol; }
            set { _mThreeSameSymbol = value; }
        }

        /// <summary>
        /// These method pairs read and write the same backing fields as the tagged properties,
        /// without any checks, so any int, float or string, including null, is stored as given.
        /// </summary>
        public int GetReelID() { return _mReelID; }
        public void SetReelID(int value) { _mReelID = value; }
        public string GetDES() { return _mDES; }
        public void SetDES(string value) { _mDES = value; }
        public int GetFakeSymbol0() { return _mFakeSymbol0; }
        public void SetFakeSymbol0(int value) { _mFakeSymbol0 = value; }
        public int GetFakeSymbol1() { return _mFakeSymbol1; }
        public void SetFakeSymbol1(int value) { _mFakeSymbol1 = value; }
        public int GetFakeSymbol2() { return _mFakeSymbol2; }
        public void SetFakeSymbol2(int value) { _mFakeSymbol2 = value; }
        public float GetProbability0() { return _mProbability0; }
        public void SetProbability0(float value) { _mProbability0 = value; }
        public float GetProbability1() { return _mProbability1; }
        public void SetProbability1(float value) { _mProbability1 = value; }
        public float GetProbability2() { return _mProbability2; }
        public void SetProbability2(float value) { _mProbability2 = value; }
        public float GetTwoSameSymbol() { return _mTwoSameSymbol; }
        public void SetTwoSameSymbol(float value) { _mTwoSameSymbol = value; }
        public float GetThreeSameSymbol() { return _mThreeSameSymbol; }
        public void SetThreeSameSymbol(float value) { _mThreeSameSymbol = value; }

        /// <summary>
        /// Holds this record's unknown fields, created lazily in the same way as in the container
        /// classes.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool a)
        {
            return Extensible.GetExtensionObject(ref extensionObject, a);
        }
    }

    /// <summary>
    /// Container for Dragon_ReelProbabilityNewItem records under repeated field 1. Each element is
    /// written as its own length-delimited sub-message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Dragon_ReelProbabilityNew")]
    public class Dragon_ReelProbabilityNew : IExtensible
    {
        /// <summary>
        /// Getter-only list: decoding appends into this instance, and an empty list is written as
        /// nothing and reads back empty.
        /// </summary>
        private readonly List<Dragon_ReelProbabilityNewItem> _mSzDataList = new List<Dragon_ReelProbabilityNewItem>();
        [ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"mSzDataList")]
        public List<Dragon_ReelProbabilityNewItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        /// <summary>
        /// Exposes the same list object as the property, so callers share state with the
        /// serializer.
        /// </summary>
        public List<Dragon_ReelProbabilityNewItem> GetSzDataList()
        {
            return _mSzDataList;
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool a)
        {
            return Extensible.GetExtensionObject(ref extensionObject, a);
        }
    }

    /// <summary>
    /// One record of symbol-pool data: an id, a symbol string, and ten int counts for reels named
    /// main 1 to 5 and free 1 to 5.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Dragon_SymbolPoolNewItem")]
    public class Dragon_SymbolPoolNewItem : IExtensible
    {
        /// <summary>
        /// Tags follow a fixed pattern: main reel N uses tag N+2 (main 1 is 3, main 5 is 7) and
        /// free reel N uses tag N+7 (free 1 is 8, free 5 is 12).
        /// </summary>
        private int _mReelID;
        private int _mMainReel1;
        private int _mMainReel2;
        private int _mMainReel3;
        private int _mMainReel4;
        private int _mMainReel5;
        private int _mFreeReel1;
        private int _mFreeReel2;
        private int _mFreeReel3;
        private int _mFreeReel4;
        private int _mFreeReel5;

        /// <summary>
        /// Declared out of tag order like most members here, and the mapping still holds, because
        /// each member carries its own number.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"mMainReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mMainReel4
        {
            get { return _mMainReel4; }
            set { _mMainReel4 = value; }
        }

        /// <summary>
        /// The text field at tag 2 defaults to empty, so both "" and null are left off the wire and
        /// come back as "".
        /// </summary>
        private string _mSymbol = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"mSymbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mSymbol
        {
            get { return _mSymbol; }
            set { _mSymbol = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"mMainReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mMainReel1
        {
            get { return _mMainReel1; }
            set { _mMainReel1 = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"mFreeReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mFreeReel2
        {
            get { return _mFreeReel2; }
            set { _mFreeReel2 = value; }
        }

        [ProtoMember(10, IsRequired = false, Name = @"mFreeReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mFreeReel3
        {
            get { return _mFreeReel3; }
            set { _mFreeReel3 = value; }
        }

        [ProtoMember(11, IsRequired = false, Name = @"mFreeReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mFreeReel4
        {
            get { return _mFreeReel4; }
            set { _mFreeReel4 = value; }
        }
        /// <summary>
        /// The extension field sits among the properties; where it appears has no effect, since it
        /// carries no ProtoMember tag.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool a)
        {
            return Extensible.GetExtensionObject(ref extensionObject, a);
        }

        [ProtoMember(7, IsRequired = false, Name = @"mMainReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mMainReel5
        {
            get { return _mMainReel5; }
            set { _mMainReel5 = value; }
        }

        /// <summary>
        /// The id takes tag 1 and, as a varint, stays at one byte for values 0 to 127 and two bytes
        /// for values up to 16383.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mReelID
        {
            get { return _mReelID; }
            set { _mReelID = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"mMainReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mMainReel2
        {
            get { return _mMainReel2; }
            set { _mMainReel2 = value; }
        }

        [ProtoMember(12, IsRequired = false, Name = @"mFreeReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mFreeReel5
        {
            get { return _mFreeReel5; }
            set { _mFreeReel5 = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"mMainReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mMainReel3
        {
            get { return _mMainReel3; }
            set { _mMainReel3 = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"mFreeReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mFreeReel1
        {
            get { return _mFreeReel1; }
            set { _mFreeReel1 = value; }
        }

        /// <summary>
        /// Plain accessors over the same twelve backing fields as the properties above; setting
        /// through either path changes both views.
        /// </summary>
        public int GetReelID() { return _mReelID; }
        public void SetReelID(int value) { _mReelID = value; }
        public string GetSymbol() { return _mSymbol; }
        public void SetSymbol(string value) { _mSymbol = value; }
        public int GetMainReel1() { return _mMainReel1; }
        public void SetMainReel1(int value) { _mMainReel1 = value; }
        public int GetMainReel2() { return _mMainReel2; }
        public void SetMainReel2(int value) { _mMainReel2 = value; }
        public int GetMainReel3() { return _mMainReel3; }
        public void SetMainReel3(int value) { _mMainReel3 = value; }
        public int GetMainReel4() { return _mMainReel4; }
        public void SetMainReel4(int value) { _mMainReel4 = value; }
        public int GetMainReel5() { return _mMainReel5; }
        public void SetMainReel5(int value) { _mMainReel5 = value; }
        public int GetFreeReel1() { return _mFreeReel1; }
        public void SetFreeReel1(int value) { _mFreeReel1 = value; }
        public int GetFreeReel2() { return _mFreeReel2; }
        public void SetFreeReel2(int value) { _mFreeReel2 = value; }
        public int GetFreeReel3() { return _mFreeReel3; }
        public void SetFreeReel3(int value) { _mFreeReel3 = value; }
        public int GetFreeReel4() { return _mFreeReel4; }
        public void SetFreeReel4(int value) { _mFreeReel4 = value; }
        public int GetFreeReel5() { return _mFreeReel5; }
        public void SetFreeReel5(int value) { _mFreeReel5 = value; }
    }

    /// <summary>
    /// Container for Dragon_SymbolPoolNewItem records, following the same single repeated field 1
    /// layout as the other containers.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Dragon_SymbolPoolNew")]
    public class Dragon_SymbolPoolNew : IExtensible
    {
        /// <summary>
        /// Filled in place during decoding because there is no setter; create a fresh container for
        /// each read to avoid stacking records.
        /// </summary>
        private readonly List<Dragon_SymbolPoolNewItem> _mSzDataList = new List<Dragon_SymbolPoolNewItem>();
        [ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"mSzDataList")]
        public List<Dragon_SymbolPoolNewItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        public List<Dragon_SymbolPoolNewItem> GetSzDataList()
        {
            return _mSzDataList;
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool a)
        {
            return Extensible.GetExtensionObject(ref extensionObject, a);
        }
    }

    /// <summary>
    /// One record of symbol data: an int id at tag 1 and ten strings at tags 2 to 11, covering text
    /// fields and five color-named fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Dragon_SymbolNewItem")]
    public class Dragon_SymbolNewItem : IExtensible
    {
        /// <summary>
        /// Every string starts as empty to match its DefaultValue(""), so a record read from data
        /// that lacks a field gets "" for it instead of null.
        /// </summary>
        private int _mSymbolID;
        private string _mShorthand = string.Empty;
        private string _mSymbols = string.Empty;
        private string _micon = string.Empty;
        private string _mIconSprite = string.Empty;
        private string _mIconJackpot = string.Empty;
        private string _mDragonWhite = string.Empty;
        private string _mDragonRed = string.Empty;
        private string _mDragonBlack = string.Empty;
        private string _mDragonBlue = string.Empty;
        private string _mDragonYellow = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"mSymbolID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mSymbolID
        {
            get { return _mSymbolID; }
            set { _mSymbolID = value; }
        }

        /// <summary>
        /// Strings are written as length-prefixed UTF-8 under their tag; the tag, not the member
        /// name, decides where a value lands when read.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"mDragonBlue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mDragonBlue
        {
            get { return _mDragonBlue; }
            set { _mDragonBlue = value; }
        }
        /// <summary>
        /// Tag 11 is the highest number in this record; a new member needs an unused number to stay
        /// readable alongside data already written.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"mDragonYellow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mDragonYellow
        {
            get { return _mDragonYellow; }
            set { _mDragonYellow = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"mIconSprite", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mIconSprite
        {
            get { return _mIconSprite; }
            set { _mIconSprite = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"mIconJackpot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mIconJackpot
        {
            get { return _mIconJackpot; }
            set { _mIconJackpot = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"mShorthand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mShorthand
        {
            get { return _mShorthand; }
            set { _mShorthand = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"mDragonWhite", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mDragonWhite
        {
            get { return _mDragonWhite; }
            set { _mDragonWhite = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"mSymbols", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mSymbols
        {
            get { return _mSymbols; }
            set { _mSymbols = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"mDragonRed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mDragonRed
        {
            get { return _mDragonRed; }
            set { _mDragonRed = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"mDragonBlack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mDragonBlack
        {
            get { return _mDragonBlack; }
            set { _mDragonBlack = value; }
        }
        
        /// <summary>
        /// The member and its Name use the lowercase form micon; the binary format uses only tag 4,
        /// so the name matters for schema output, not for reading or writing bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"micon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string micon
        {
            get { return _micon; }
            set { _micon = value; }
        }

        /// <summary>
        /// Accessor pairs over the same backing fields; note that GetMicon and SetMicon work on the
        /// field behind the micon property.
        /// </summary>
        public int GetSymbolID() { return _mSymbolID; }
        public void SetSymbolID(int value) { _mSymbolID = value; }
        public string GetShorthand() { return _mShorthand; }
        public void SetShorthand(string value) { _mShorthand = value; }
        public string GetSymbols() { return _mSymbols; }
        public void SetSymbols(string value) { _mSymbols = value; }
        public string GetMicon() { return _micon; }
        public void SetMicon(string value) { _micon = value; }
        public string GetIconSprite() { return _mIconSprite; }
        public void SetIconSprite(string value) { _mIconSprite = value; }
        public string GetIconJackpot() { return _mIconJackpot; }
        public void SetIconJackpot(string value) { _mIconJackpot = value; }
        public string GetDragonWhite() { return _mDragonWhite; }
        public void SetDragonWhite(string value) { _mDragonWhite = value; }
        public string GetDragonRed() { return _mDragonRed; }
        public void SetDragonRed(string value) { _mDragonRed = value; }
        public string GetDragonBlack() { return _mDragonBlack; }
        public void SetDragonBlack(string value) { _mDragonBlack = value; }
        public string GetDragonBlue() { return _mDragonBlue; }
        public void SetDragonBlue(string value) { _mDragonBlue = value; }
        public string GetDragonYellow() { return _mDragonYellow; }
        public void SetDragonYellow(string value) { _mDragonYellow = value; }

        /// <summary>
        /// Keeps unknown fields for this record; it is written back on serialization once something
        /// has created it.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool a)
        {
            return Extensible.GetExtensionObject(ref extensionObject, a);
        }
    }

    /// <summary>
    /// Container for Dragon_SymbolNewItem records under repeated field 1, with the same
    /// append-on-decode behavior as the other containers.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Dragon_SymbolNew")]
    public class Dragon_SymbolNew : IExtensible
    {
        /// <summary>
        /// Readonly reference, but its contents are mutable: the serializer and any caller of
        /// GetSzDataList add to and read from this one list.
        /// </summary>
        private readonly List<Dragon_SymbolNewItem> _mSzDataList = new List<Dragon_SymbolNewItem>();
        [ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"mSzDataList")]
        public List<Dragon_SymbolNewItem> mSzDataList
        {
            get { return _mSzDataList; }
        }

        /// <summary>
        /// Returns the live list, not a snapshot, so changes made through it show up in the next
        /// serialization.
        /// </summary>
        public List<Dragon_SymbolNewItem> GetSzDataList()
        {
            return _mSzDataList;
        }
        private IExtension extensionObject;

        /// <summary>
        /// Delegates to the shared helper with the same create-on-demand rule as every other class
        /// in this file.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool a)
        {
            return Extensible.GetExtensionObject(ref extensionObject, a);
        }
    }
}
