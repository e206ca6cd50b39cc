// The client's server messages, as far as the UI reads them.
namespace ClientProto
{
	public class RoomMember
	{
		public string id;
		public string name;
		public long coin;
	}

	public class SC_CMD_ROOM_ENTER_body
	{
		public int gameid;
		public RoomInfo roomInfo;
	}

	public class RoomInfo
	{
		public string fixRoomPrivate;
	}

	public class UserData
	{
		public long coin;
	}
}
