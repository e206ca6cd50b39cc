using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The seat's start-up chip: an amount and a chip image, which can grow in from a flat scale.
/// </summary>
public class UIGame4PlayerChip : MonoBehaviour
{
    private const float FLY_TIME = 0.3f;

    [SerializeField] private Text mChipText;
    [SerializeField] private Image mChipImage;
    [SerializeField] private Sprite[] mChipSprites;

    private Tween mFlyTween;

    public void SetChip(ChipStatus status, long num, bool isFly)
    {
        mFlyTween.Kill();
        mFlyTween = null;
        gameObject.SetActive(true);
        mChipText.text = num.ToString();
        int index = (int)status;
        if (mChipSprites != null && index >= 0 && index < mChipSprites.Length)
        {
            mChipImage.sprite = mChipSprites[index];
        }
        if (isFly)
        {
            // Grows from y scale 0; UIGame4Player.RecycleChip leaves it alone until it reaches 1.
            transform.localScale = new Vector3(1f, 0f, 1f);
            mFlyTween = transform.DOScale(Vector3.one, FLY_TIME);
        }
        else
        {
            transform.localScale = Vector3.one;
        }
    }

    public void Init()
    {
        mFlyTween.Kill();
        mFlyTween = null;
        gameObject.SetActive(false);
        transform.localScale = Vector3.one;
    }

    public void Recycle()
    {
        mFlyTween.Kill();
        mFlyTween = null;
        gameObject.SetActive(false);
        mChipText.text = string.Empty;
    }
}
