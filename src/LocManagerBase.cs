/*
 * Abstract contract for localization backends: startup, language-specific text, game-name
 * resources and sound names.
 */
using MR;
using UnityEngine;

internal abstract class LocManagerBase
{
	internal abstract void Init();

	internal abstract string GetText(int textID, SystemLanguage language);

	internal abstract GameNameResourcesManager GetGameName();

	internal abstract string GetSoundName(int textIndex);

	~LocManagerBase()
	{
	}
}
