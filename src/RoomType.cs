/// <summary>
/// A room's tier, as the server's roomtype number. Roulette rooms use the ball counts: roomtype 2, 3
/// and 4 are the 24, 36 and 50 ball tables (UIGame7Root).
/// </summary>
public enum RoomType
{
    enRoomType_Smallest = 1,
    enRoomType_Small = 2,
    enRoomType_Medium = 3,
    enRoomType_Large = 4,
    enRoomType_VIP = 5,

    enRoomType_24ball = 2,
    enRoomType_36ball = 3,
    enRoomType_50ball = 4,
}
