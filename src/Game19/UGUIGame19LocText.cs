using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game19
{
	public class UGUIGame19LocText : MonoBehaviour
	{
		/// <summary>
		/// Stores the numeric key and redraws at once, as SetLocKey, ApplyLocKey and ApplyLocID
		/// also do.
		/// </summary>
		public void SetLocID(int id)
		{
			locID = id;
			UpdateText();
		}

		public void UpdateText()
		{
			var text = string.Empty;
			// A positive locID takes precedence, and zero or negative falls back to locType, so
			// SetLocID(0) shows locType's text.
			if (locID > 0)
			{
				text = LMMonoSingleton<LocManager>.GetInstance().GetGame19Text((TextKey)locID);
			}
			else
			{
				text = LMMonoSingleton<LocManager>.GetInstance().GetGame19Text(locType);
			}
			if (text != null && text.Length > 0)
			{
				// Markers become a line break and a comma, e.g. "A<br>B{CM}C" shows as A, newline,
				// "B,C".
				text = text.Replace("<br>", "\n");
				text = text.Replace("{CM}", ",");
				if (GetComponent<Text>() != null)
				{
					GetComponent<Text>().text = text;
					return;
				}
				// Reached only when text was found but no Text component is attached.
				Debug.Log("-------------loc error---------" + gameObject.name);
				return;
			}
			else if (GetComponent<Text>() != null)
			{
				// A null or empty lookup clears the label rather than leaving earlier text.
				GetComponent<Text>().text = string.Empty;
			}
		}

		public void SetLocKey(TextKey key)
		{
			locID = (int)key;
			UpdateText();
		}

		private void Start()
		{
		}

		/// <summary>
		/// Runs the same lookup and write as UpdateText.
		/// </summary>
		public void RefreshText()
		{
			var text = string.Empty;
			if (locID > 0)
			{
				text = LMMonoSingleton<LocManager>.GetInstance().GetGame19Text((TextKey)locID);
			}
			else
			{
				text = LMMonoSingleton<LocManager>.GetInstance().GetGame19Text(locType);
			}
			if (text != null && text.Length > 0)
			{
				text = text.Replace("<br>", "\n");
				text = text.Replace("{CM}", ",");
				if (GetComponent<Text>() != null)
				{
					GetComponent<Text>().text = text;
					return;
				}
				Debug.Log("-------------loc error---------" + gameObject.name);
				return;
			}
			else if (GetComponent<Text>() != null)
			{
				GetComponent<Text>().text = string.Empty;
			}
		}

		private void OnEnable()
		{
			// Reapplies the text each time the object is enabled.
			UpdateText();
		}

		public void ApplyLocKey(TextKey key)
		{
			locID = (int)key;
			UpdateText();
		}

		public void ApplyLocID(int id)
		{
			locID = id;
			UpdateText();
		}

		/// <summary>
		/// Zero or below means "use locType"; positive values are cast to TextKey.
		/// </summary>
		public int locID;

		public TextKey locType;
	}
}
