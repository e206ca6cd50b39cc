/*
 * Fills the UGUI Text on the same GameObject with text from the LocManager singleton. It refreshes
 * on enable, on start, and whenever a new ID is assigned. A positive locID takes precedence over
 * the serialized locType; otherwise locType is used.
 */
using LMSDK;
using UnityEngine;
using UnityEngine.UI;

public class UGUILocText : MonoBehaviour
{
	public int locID;

	public LocManager.locTypeText locType;

	public void UpdateText(LocManager.locTypeText newLocType)
	{
		// The enum's numeric value is stored, so an enum member equal to zero leaves locType in
		// charge.
		locID = (int)newLocType;
		UpdateLocalText();
	}

	public void UpdateText(int newLocID)
	{
		locID = newLocID;
		UpdateLocalText();
	}

	private void RefreshText()
	{
		UpdateLocalText();
	}

	public void ApplyLocalText()
	{
		LocManager locManager = LMMonoSingleton<LocManager>.GetInstance();
		string text = (locID > 0) ? locManager.GetLocalizedText((LocManager.locTypeText)locID) : locManager.GetLocalizedText(locType);
		// A null or empty result clears the label, and each "<br>" becomes a real line break.
		base.GetComponent<Text>().text = string.IsNullOrEmpty(text) ? string.Empty : text.Replace("<br>", "\n");
	}

	public void UpdateLocalText()
	{
		string text = string.Empty;
		// For example, locID 0 or -3 falls back to locType.
		if (locID > 0)
		{
			text = LMMonoSingleton<LocManager>.GetInstance().GetLocalizedText((LocManager.locTypeText)locID);
		}
		else
		{
			text = LMMonoSingleton<LocManager>.GetInstance().GetLocalizedText(locType);
		}
		if (text != null && text.Length > 0)
		{
			base.GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			base.GetComponent<Text>().text = string.Empty;
		}
	}

	public void TypeWritterUpdate(LocManager.locTypeText newLocType)
	{
		locID = (int)newLocType;
		UpdateLocalText();
	}

	private void TypeWritterUpdate()
	{
		UpdateLocalText();
	}

	public void TypeWritterUpdate(int newLocID)
	{
		locID = newLocID;
		UpdateLocalText();
	}

	private void OnEnable()
	{
		UpdateLocalText();
	}

	private void Start()
	{
		UpdateLocalText();
	}
}
