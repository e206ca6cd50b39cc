// Ids of the localization and sound tables; enums that the code only casts stay empty.
public class LocText
{
	public enum Key
	{
	}
}

namespace Game19
{
	public enum TextKey
	{
	}
}

public enum LocKey
{
	KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH = 100
}

public enum AudioName
{
	SevenPoker_GAME_LOSE
}

public enum SFX
{
	UI_GeneralClick
}

public enum SoundEffect
{
	xs
}
