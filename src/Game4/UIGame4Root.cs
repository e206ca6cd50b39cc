using UnityEngine;
using UnityEngine.UI;

public class UIGame4Root : LMMonoSingleton<UIGame4Root>
{
    [SerializeField] private Text mAlertText;

    /// <summary>
    /// The big blind of the entered room, read from its fixRoomPrivate JSON.
    /// </summary>
    public long GetBigBlind()
    {
        ClientProto.SC_CMD_ROOM_ENTER_body tRoom = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomInfo();
        return JsonUtility.FromJson<FixRoomTexasInfo>(tRoom.roomInfo.fixRoomPrivate).bigBlind;
    }

    public void ShowAlertText(string content)
    {
        mAlertText.text = content;
        mAlertText.gameObject.SetActive(true);
    }
}
