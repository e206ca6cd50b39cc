/*
 * Shows one chat bubble at a time, on the right or the left. Update checks Time.time each frame
 * and hides both bubbles once SHOW_TIME seconds have passed since the last ShowTalk.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The seat's chat bubbles: one on the right and one on the left, each with a text and a picture.
/// </summary>
public class UIGame4Talk : MonoBehaviour
{
    private const float SHOW_TIME = 3f;

    [SerializeField] private GameObject mRightBubble;
    [SerializeField] private Text mRightText;
    [SerializeField] private Image mRightImage;
    [SerializeField] private GameObject mLeftBubble;
    [SerializeField] private Text mLeftText;
    [SerializeField] private Image mLeftImage;

    private bool mShowing = false;
    private float mHideTime = 0f;

    public void ShowTalk(bool right, string content, Sprite[] pics)
    {
        mRightBubble.SetActive(right);
        mLeftBubble.SetActive(!right);
        Text tText = right ? mRightText : mLeftText;
        Image tImage = right ? mRightImage : mLeftImage;
        tText.text = content;
        // Only the first sprite is used; a null or empty array, or a null first entry, hides the
        // picture and leaves its old sprite in place.
        bool hasPic = pics != null && pics.Length > 0 && pics[0] != null;
        if (hasPic)
        {
            tImage.sprite = pics[0];
        }
        tImage.gameObject.SetActive(hasPic);
        mShowing = true;
        // Each call restarts the window: shown at 10 s and again at 12 s, both bubbles hide at 15
        // s.
        mHideTime = Time.time + SHOW_TIME;
    }

    private void Update()
    {
        if (mShowing && Time.time >= mHideTime)
        {
            mShowing = false;
            mRightBubble.SetActive(false);
            mLeftBubble.SetActive(false);
        }
    }
}
