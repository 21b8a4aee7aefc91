// Stand-in for the Google Play games plugin's namespace: the platform, which stays inactive here.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
	}
}
