namespace MR
{
	// The game-name resources that the localization service makes in Init; nothing reads it yet.
	public class GameNameResourcesManager
	{
	}
}
