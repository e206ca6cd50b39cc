using DG.Tweening;
using UnityEngine;

/// <summary>
/// Deals the seat's cards: each card starts at the dealer and flies to its own place.
/// </summary>
public class UIGame4SendCardAnimation : MonoBehaviour
{
    private const float CARD_FLY_TIME = 0.3f;

    [SerializeField] private Transform mDealer;
    [SerializeField] private Transform[] mCards;

    private Vector3[] mHomes;
    private Tween[] mTweens;

    public void Play()
    {
        Clean();
        for (int i = 0; i < mCards.Length; i++)
        {
            Vector3 tHome = mCards[i].position;
            mCards[i].position = mDealer.position;
            // The k-th card flies a little longer, so they land one after another.
            mTweens[i] = mCards[i].DOMove(tHome, CARD_FLY_TIME * (i + 1));
        }
    }

    public void Clean()
    {
        if (mHomes == null)
        {
            // First use: the cards are at their places in the scene.
            mHomes = new Vector3[mCards.Length];
            mTweens = new Tween[mCards.Length];
            for (int i = 0; i < mCards.Length; i++)
            {
                mHomes[i] = mCards[i].localPosition;
            }
        }
        for (int i = 0; i < mCards.Length; i++)
        {
            mTweens[i].Kill();
            mTweens[i] = null;
            mCards[i].localPosition = mHomes[i];
        }
    }
}
