using System;

// A Texas room's limits, read with JsonUtility from the room's fixRoomPrivate.
[Serializable]
public class FixRoomTexasInfo
{
	public long minGold;
	public long maxGold;
	public long bigBlind;
}
