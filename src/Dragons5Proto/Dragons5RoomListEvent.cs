/// <summary>
/// The Five Dragons room list (game 17), passed with GlobalEventNotify event 37 to both room pages
/// (UIRoomDragonPage, UIRoomDragonNewPage).
/// </summary>
public class Dragons5RoomListEvent
{
    public Dragons5Proto.SC_SUBS_QUERY_ROOMLIST roomList;
}
