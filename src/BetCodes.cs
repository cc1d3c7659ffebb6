/// <summary>
/// Groups of integer codes exposed as compile-time constants. Values repeat across groups: 4 is
/// SMALL, Zone4, Slot4, Tier4 and Group4 at once. A code is only meaningful together with the group
/// it was taken from and cannot be told apart by its number alone. Tier codes run from 4 to 17, the
/// same range that SMALL and Big bound. The Level codes are two-digit numbers made of two different
/// ascending digits from 1 to 6. Empty is 0.
/// </summary>
public class BetCodes
{
    public const int SMALL = 4;
    public const int Big = 17;
    public const int Odd = 5;
    public const int EVEN = 6;

    public const int Zone1 = 1;
    public const int Zone2 = 2;
    public const int Zone3 = 3;
    public const int Zone4 = 4;
    public const int Zone5 = 5;
    public const int Zone6 = 6;

    public const int Slot1 = 1;
    public const int Slot2 = 2;
    public const int Slot3 = 3;
    public const int Slot4 = 4;
    public const int Slot5 = 5;
    public const int Slot6 = 6;

    public const int Empty = 0;

    public const int Tier4 = 4;
    public const int Tier5 = 5;
    public const int Tier6 = 6;
    public const int Tier7 = 7;
    public const int Tier8 = 8;
    public const int Tier9 = 9;
    public const int Tier10 = 10;
    public const int Tier11 = 11;
    public const int Tier12 = 12;
    public const int Tier13 = 13;
    public const int Tier14 = 14;
    public const int Tier15 = 15;
    public const int Tier16 = 16;
    public const int Tier17 = 17;

    public const int Step12 = 12;
    public const int Step13 = 13;
    public const int Step14 = 14;
    public const int Step15 = 15;
    public const int Step16 = 16;

    public const int Level23 = 23;
    public const int Level24 = 24;
    public const int Level25 = 25;
    public const int Level26 = 26;
    public const int Level34 = 34;
    public const int Level35 = 35;
    public const int Level36 = 36;
    public const int Level45 = 45;
    public const int Level46 = 46;
    public const int Level56 = 56;

    public const int Group1 = 1;
    public const int Group2 = 2;
    public const int Group3 = 3;
    public const int Group4 = 4;
    public const int Group5 = 5;
    public const int Group6 = 6;
}
