/*
 * Holds outbound link constants and two helpers that pick the game link and the other-games link.
 * The fields are static and writable, so other code can replace them at runtime.
 */
using UnityEngine;

public static class GlobalURLs  {
	
	public static string TWITTER_PAGE = "https://social.example/gamepage";
	public static string FACEBOOK_PAGE = "https://community.example/pages/game-page";
	public static string PROMO_SCREEN_LINK = "http://studio.example/game_icon.png";
	public static string RECORD_SCREEN_LINK = "http://studio.example/game_icon.png";
	public static string FULL_GAME_LINK = "https://store.example/app/id0000000?mt=8";
	public static string OTHER_GAMES_LINK = "https://store.example/artist/studio/id0000001";
	public static string OTHER_GAMES_LINK_GP="https://apps.example/store/apps/developer?id=Studio";
    public static string IOS_GAME_LINK = @"https://store.example/app/id0000000?mt=8";
    public static string ANDROID_GAME_LINK = @"https://apps.example/store/apps/details?id=com.studio.game";
    /// <summary>
    /// Returns ANDROID_GAME_LINK whatever platform is running.
    /// </summary>
    public static string getGameLinkWithPlatform(){
		string gameLink = OTHER_GAMES_LINK;
		gameLink = ANDROID_GAME_LINK;
		return gameLink;
	}
	
	/// <summary>
	/// Returns OTHER_GAMES_LINK_GP whatever platform is running.
	/// </summary>
	public static string getOtherGamesLinkWithPlatform(){
		string gameLink = OTHER_GAMES_LINK;
		gameLink = OTHER_GAMES_LINK_GP;
		return gameLink;
	}
}
