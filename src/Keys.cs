// Ids of the localization and sound tables; enums that the code only casts stay empty.
public class LocText
{
	public enum Key
	{
	}
}

#pragma warning disable CS8981 // the ids' lower-case names are the product's own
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

public enum mt
{
	xs
}
#pragma warning restore CS8981
