/*
 * Loads a GameObject prefab from a Resources path and instantiates it, active or inactive; also
 * gives the take-coin page's path.
 */
using UnityEngine;

// Resources paths of the UI pages and their instantiation.
public static class UGUIModel
{
	private const string TakeCoinPagePath = "UI/UITakeCoinPage";

	public static string GetTakeCoinPagePath()
	{
		return TakeCoinPagePath;
	}

	public static GameObject LoadPrefabs(string path, bool bHide)
	{
		GameObject prefab = Resources.Load<GameObject>(path);
		// A path with no prefab returns null rather than throwing, so callers must check the
		// result.
		if (prefab == null)
		{
			return null;
		}
		GameObject go = Object.Instantiate(prefab);
		go.SetActive(!bHide);
		return go;
	}
}
