// Stand-in for the Google Play games plugin's saved-game namespace, which a developer script names
// without using anything from it.
namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata { }
}
