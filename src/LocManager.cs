using LMSDK;
using UnityEngine;

// Looks texts and sound names up by id through one LocManagerBase service, in the device's language.
public class LocManager : LMMonoSingleton<LocManager>
{
	/// <summary>
	/// Has no named members; callers cast an int to it.
	/// </summary>
	public enum locTypeText
	{
	}

	private LocManagerBase mService;

	/// <summary>
	/// The service is made and its tables read on first use, then reused.
	/// </summary>
	private LocManagerBase Service
	{
		get
		{
			if (mService == null)
			{
				mService = new LocManagerService();
				mService.Init();
			}
			return mService;
		}
	}

	/// <summary>
	/// Every key type is cast to int and looked up in the same LocText table, so their values share
	/// one id space.
	/// </summary>
	public string GetLocalizedText(locTypeText key)
	{
		return Service.GetText((int)key, Application.systemLanguage);
	}

	public string GetLocText(LocText.Key key)
	{
		return Service.GetText((int)key, Application.systemLanguage);
	}

	public string GetGame19Text(Game19.TextKey key)
	{
		return Service.GetText((int)key, Application.systemLanguage);
	}

	public string GetText(LocKey key)
	{
		return Service.GetText((int)key, Application.systemLanguage);
	}

	public string GetAudio(AudioName id)
	{
		return Service.GetSoundName((int)id);
	}
}
