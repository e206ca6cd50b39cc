using System;
using UnityEngine;
using UnityEngine.UI;

// The buy-in page: shows the player's money and the room's range and picks the amount to take.
public class UITakeCoinPage : MonoBehaviour
{
	[SerializeField] private Text mMoneyText;
	[SerializeField] private Text mRangeText;
	[SerializeField] private Text mTakeCoinText;

	public void GetMoney(long money, long minGold, long maxGold, int gameId, string roomId, int type, int chairId, bool isSitdown, long takeCoin)
	{
		mMoneyText.text = money.ToString();
		mRangeText.text = minGold + " - " + maxGold;
		mTakeCoinText.text = Math.Max(minGold, Math.Min(maxGold, money)).ToString();
	}
}
