/// <summary>
/// The two 4D room types of a lottery country: GOT_4D is room type 1 (4D/3D/2D), ET_4D room type 2
/// (4D/3D/2D SPECIAL); see WriteAllCoinData.GetbetTypeTieleName.
/// </summary>
public enum ID_ENUM
{
    GOT_4D = 1,
    ET_4D = 2,
}
