/*
 * Maps a level to its leaderboard id by building a text key from the level's type, number and part
 * number and matching that key in a switch. Only the listed keys have ids. Any other level yields
 * an empty string, which GPGameServices.submitScore treats as nothing to submit.
 */
using UnityEngine;

public class LeaderboardIDMaker : MonoBehaviour {

	/// <summary>
	/// The keys are const because C# switch case labels must be constants. The ids beside them are
	/// ordinary static fields.
	/// </summary>
	private const string house_0_0_key = "House_0_0";
	private static string house_0_0_leaderboard_id = "LEADERBOARD_ID_HOUSE_0_0";

	private const string house_1_0_key = "House_1_0";
	private static string house_1_0_leaderboard_id = "LEADERBOARD_ID_HOUSE_1_0";

	private const string house_1_1_key = "House_1_1";
	private static string house_1_1_leaderboard_id = "LEADERBOARD_ID_HOUSE_1_1";

	private const string house_2_0_key = "House_2_0";
	private static string house_2_0_leaderboard_id = "LEADERBOARD_ID_HOUSE_2_0";

	private const string house_2_1_key = "House_2_1";
	private static string house_2_1_leaderboard_id = "LEADERBOARD_ID_HOUSE_2_1";

	private const string garden_0_0_key = "Garden_0_0";
	private static string garden_0_0_leaderboard_id = "LEADERBOARD_ID_GARDEN_0_0";
	
	private const string garden_1_0_key = "Garden_1_0";
	private static string garden_1_0_leaderboard_id = "LEADERBOARD_ID_GARDEN_1_0";

	private const string garden_2_0_key = "Garden_2_0";
	private static string garden_2_0_leaderboard_id = "LEADERBOARD_ID_GARDEN_2_0";
	
	private const string house_3_0_key = "House_3_0";
	private static string house_3_0_leaderboard_id = "LEADERBOARD_ID_HOUSE_3_0";
	
	private const string house_3_1_key = "House_3_1";
	private static string house_3_1_leaderboard_id = "LEADERBOARD_ID_HOUSE_3_1";

	public static string getLeaderboardIdForLevel(LevelParams level)
	{
		// The key format is Type_Number_Part. Type House, number 2 and part 1 give House_2_1 and
		// so the HOUSE_2_1 id. The text of type must match the case labels exactly, including
		// letter case.
		string localKey = level.type.ToString();
		localKey += "_";
		localKey += level.number;
		localKey += "_";
		localKey += level.partNumber;

		string leaderboardId = string.Empty;

		switch (localKey)
		{
		case house_0_0_key :
			leaderboardId = house_0_0_leaderboard_id;
			break;

		case house_1_0_key :
			leaderboardId = house_1_0_leaderboard_id;
			break;

		case house_1_1_key :
			leaderboardId = house_1_1_leaderboard_id;
			break;

		case house_2_0_key :
			leaderboardId = house_2_0_leaderboard_id;
			break;

		case house_2_1_key :
			leaderboardId = house_2_1_leaderboard_id;
			break;

		case garden_0_0_key :
			leaderboardId = garden_0_0_leaderboard_id;
			break;

		case garden_1_0_key :
			leaderboardId = garden_1_0_leaderboard_id;
			break;

		case garden_2_0_key :
			leaderboardId = garden_2_0_leaderboard_id;
			break;

		case house_3_0_key :
			leaderboardId = house_3_0_leaderboard_id;
			break;

		case house_3_1_key :
			leaderboardId = house_3_1_leaderboard_id;
			break;

		// Unlisted combinations, such as Garden_1_1, keep the empty id.
		default :
			break;
		}

		return leaderboardId;
	}
}
