using Server;

// Sends the record requests to the lobby and number-game servers and keeps the room-enter reply.
public class LobbyManager : LMMonoSingleton<LobbyManager>
{
	private ClientProto.SC_CMD_ROOM_ENTER_body mRoomInfo;

	public void RequestLobbyRecords(int cmd, string date, int page)
	{
		GameServer.Send("lobby", cmd, date, page);
	}

	public void RequestNumberGameRecords(int cmd, string date, int page)
	{
		GameServer.Send("number", cmd, date, page);
	}

	public ClientProto.SC_CMD_ROOM_ENTER_body GetRoomInfo()
	{
		return mRoomInfo;
	}

	public void SetRoomInfo(ClientProto.SC_CMD_ROOM_ENTER_body body)
	{
		mRoomInfo = body;
	}
}
