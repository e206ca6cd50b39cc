using System.Collections.Generic;
using System.Globalization;
using MR;
using UnityEngine;

namespace LMSDK
{
	// Reads the tab-separated Resources tables LocText (id, English, ChineseSimplified) and SoundName (id, clip name).
	internal sealed class LocManagerService : LocManagerBase
	{
		private readonly Dictionary<int, string[]> mTexts = new Dictionary<int, string[]>();
		private readonly Dictionary<int, string> mSoundNames = new Dictionary<int, string>();
		private GameNameResourcesManager mGameName;

		internal override void Init()
		{
			mTexts.Clear();
			mSoundNames.Clear();
			foreach (KeyValuePair<int, string[]> row in ReadRows("LocText"))
			{
				string[] cells = row.Value;
				string english = cells.Length > 1 ? cells[1] : string.Empty;
				string chinese = cells.Length > 2 ? cells[2] : string.Empty;
				mTexts[row.Key] = new string[] { english, chinese };
			}
			foreach (KeyValuePair<int, string[]> row in ReadRows("SoundName"))
			{
				mSoundNames[row.Key] = row.Value.Length > 1 ? row.Value[1] : string.Empty;
			}
			mGameName = new GameNameResourcesManager();
		}

		internal override string GetText(int textID, SystemLanguage language)
		{
			string[] row;
			if (!mTexts.TryGetValue(textID, out row))
			{
				return null;
			}
			if (language == SystemLanguage.ChineseSimplified && row[1].Length > 0)
			{
				return row[1];
			}
			return row[0];
		}

		internal override GameNameResourcesManager GetGameName()
		{
			return mGameName;
		}

		internal override string GetSoundName(int textIndex)
		{
			string name;
			return mSoundNames.TryGetValue(textIndex, out name) ? name : null;
		}

		// The rows of a Resources table whose first cell is an id, by that id; a missing table has none.
		private static List<KeyValuePair<int, string[]>> ReadRows(string path)
		{
			List<KeyValuePair<int, string[]>> rows = new List<KeyValuePair<int, string[]>>();
			TextAsset asset = Resources.Load<TextAsset>(path);
			if (asset == null)
			{
				Debug.LogError("loc table not found: " + path);
				return rows;
			}
			foreach (string rawLine in asset.text.Split('\n'))
			{
				string line = rawLine.TrimEnd('\r');
				string[] cells = line.Split('\t');
				int id;
				if (line.Length > 0 && int.TryParse(cells[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
				{
					rows.Add(new KeyValuePair<int, string[]>(id, cells));
				}
			}
			return rows;
		}
	}
}
