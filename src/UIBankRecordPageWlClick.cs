/*
 * On a click, reads the date part of a sibling "time" label, plays a sound, and asks the lobby
 * manager for records of that date. The request type depends on the source field, which is Lobby
 * until SetSource or AssignSource changes it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

sealed class UIBankRecordPageWlClick : MonoBehaviour, IPointerClickHandler
{
    internal enum RecordSource
    {
        Lobby = 0,
        NumberGame = 1
    }

    private RecordSource source;

    internal void SetSource(UIBankRecordPageWlClick.RecordSource value)
    { this.source = value; }

    internal void AssignSource(UIBankRecordPageWlClick.RecordSource value)
    { this.source = value; }

    public void HandlePointerClick(PointerEventData eventData)
    {
        if (eventData.pointerEnter != null)
        {
            // A sibling named "time" with a Text component must exist under the same parent, or
            // this line throws.
            string text = this.gameObject.transform.parent.Find("time").GetComponent<Text>().text;
            LMMonoSingleton<SoundManager>.GetInstance().PlayEffect(SoundEffect.xs);
            // Keeps the text before the first space, so "abc 12" yields "abc". Text with no space
            // is kept whole.
            text = text.Split(new char[] {' '})[0];
            switch (this.source)
            {
                case RecordSource.Lobby:
                    LMMonoSingleton<LobbyManager>.GetInstance().RequestLobbyRecords(0x43, text, 1);
                    break;
                case RecordSource.NumberGame:
                    Debug.Log("cur is number game 。。。。 ");
                    LMMonoSingleton<LobbyManager>.GetInstance().RequestNumberGameRecords(0x58, text, 1);
                    break;
            }
        }
    }

    /// <summary>
    /// Unity's event system calls this method through IPointerClickHandler. HandlePointerClick
    /// repeats the same steps but runs only when called directly.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.pointerEnter != null)
        {
            string text = this.gameObject.transform.parent.Find("time").GetComponent<Text>().text;
            LMMonoSingleton<SoundManager>.GetInstance().PlayEffect(SoundEffect.xs);
            text = text.Split(new char[] { ' ' })[0];
            switch (this.source)
            {
                case RecordSource.Lobby:
                    LMMonoSingleton<LobbyManager>.GetInstance().RequestLobbyRecords(0x43, text, 1);
                    break;
                case RecordSource.NumberGame:
                    Debug.Log("cur is number game 。。。。 ");
                    LMMonoSingleton<LobbyManager>.GetInstance().RequestNumberGameRecords(0x58, text, 1);
                    break;
            }
        }
    }
}
