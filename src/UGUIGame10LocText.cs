/*
 * Shows a localized string in the Text component on the same object, fetched from LocManager by
 * locID when it is positive, otherwise by locType. Each setter stores a new ID and repeats the
 * lookup, as do OnEnable and Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System;


public class UGUIGame10LocText : MonoBehaviour {
	public int locID;
	public LocText.Key locType;

	public void SetLocTextType( LocText.Key key )
	{
		locID = ((int)key);
		Refresh();
	}

	private void Refresh()
	{
		SetTextByLocTypeOrLocID();
	}

	public void SetLocTextByLocID(int id)
	{
		locID = id;
		Refresh();
	}

	void OnEnable()
	{
		SetTextByLocTypeOrLocID();
	}

	void Start()
	{
		SetTextByLocTypeOrLocID();
	}

	public void SetLocTextByLocType( LocText.Key key )
	{
		locID = ((int)key);
		SetTextByLocTypeOrLocID();
	}

	public void SetTextByLocTypeOrLocID()
	{
		string text = string.Empty;
		// Any positive locID takes priority; for example, a locID of 0 falls back to locType.
		if( locID > 0 )
		{
			text = LocManager.GetInstance().GetLocText( (LocText.Key)locID );
		}
		else
		{
			text = LocManager.GetInstance().GetLocText( locType );
		}

		// A null or empty lookup result clears the displayed text.
		if( text != null && text.Length > 0 )
		{
			GetComponent<Text>().text = text.Replace( "<br>", "\n" );
		}
		else
		{
			GetComponent<Text>().text = string.Empty;
		}
	}

	public void ApplyLocText()
	{
		SetTextByLocTypeOrLocID();
	}

	public void SetLocID(int id)
	{
		locID = id;
		Refresh();
	}

	private void RefreshLocText()
	{
		SetTextByLocTypeOrLocID();
	}
}
