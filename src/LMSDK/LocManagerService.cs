using System.Collections.Generic;
using System.Globalization;
using MR;
using UnityEngine;

namespace LMSDK
{
	// Reads the tab-separated Resources tables LocText (id, English, ChineseSimplified) and SoundName (id, clip name).
	internal sealed class LocManagerService : LocManagerBase
	{
		private Dictionary<int, string[]> mTexts;
		private Dictionary<int, string[]> mSoundNames;
		private GameNameResourcesManager mGameName;

		internal override void Init()
		{
			mTexts = ReadRows("LocText");
			mSoundNames = ReadRows("SoundName");
			mGameName = new GameNameResourcesManager();
		}

		/// <summary>
		/// An unknown id gives null. An empty or missing Chinese cell falls back to English.
		/// </summary>
		internal override string GetText(int textID, SystemLanguage language)
		{
			string[] row;
			if (!mTexts.TryGetValue(textID, out row))
			{
				return null;
			}
			string chinese = Cell(row, 2);
			return language == SystemLanguage.ChineseSimplified && chinese.Length > 0 ? chinese : Cell(row, 1);
		}

		internal override GameNameResourcesManager GetGameName()
		{
			return mGameName;
		}

		internal override string GetSoundName(int textIndex)
		{
			string[] row;
			return mSoundNames.TryGetValue(textIndex, out row) ? Cell(row, 1) : null;
		}

		private static string Cell(string[] row, int column)
		{
			// A short row gives "" for a missing cell, so a row holding only an id gives "" rather
			// than null.
			return column < row.Length ? row[column] : string.Empty;
		}

		// The rows of a Resources table whose first cell is an id, by that id; a missing table has none.
		private static Dictionary<int, string[]> ReadRows(string path)
		{
			Dictionary<int, string[]> rows = new Dictionary<int, string[]>();
			TextAsset asset = Resources.Load<TextAsset>(path);
			if (asset == null)
			{
				Debug.LogError("loc table not found: " + path);
				return rows;
			}
			foreach (string rawLine in asset.text.Split('\n'))
			{
				// The trailing \r is cut first, so a file with CRLF line ends does not leave it in
				// the last cell.
				string[] cells = rawLine.TrimEnd('\r').Split('\t');
				int id;
				// Header and blank lines are skipped because their first cell is not an integer. A
				// repeated id keeps its last row.
				if (int.TryParse(cells[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
				{
					rows[id] = cells;
				}
			}
			return rows;
		}
	}
}
