/*
 * Decides whether the upgrade popup should show. checkConditions stores the answer, and
 * shouldAppear returns it. The already-shown, gold and cat-bought results are kept in static flags
 * once met, so later calls skip those lookups. The time-challenge test runs on every call. When
 * every test passes, character index 1 is recorded as the forced purchase.
 */
using UnityEngine;

static class TimeToUpgradeController {

	const int GOLD_REQUIRED = 1000;
	const int CHARACTER_FORCED_INDEX = 1;

	static bool shouldPopupAppear;
	static bool timeToUpgradeAlreadyShown;
	static bool goldCondition;
	static bool catBought;

	public static bool shouldAppear () {
		return shouldPopupAppear;
	}

	public static void checkConditions ( int currentGold = 0 ) {

		if ( timeToUpgradeAlreadyShown ) {
			shouldPopupAppear = false;
			return;
		}

		if ( PrefsKeys.getTimeToUpgradeShown () ) {
			timeToUpgradeAlreadyShown = true;
			shouldPopupAppear = false;
			return;
		}

		if ( !goldCondition ) {

			// A positive argument is used in place of stored gold. The default 0 falls back to
			// PrefsKeysMain.getGold(). For example, 1000 passes and 999 does not.
			if ( currentGold > 0 ) {
				if ( currentGold < GOLD_REQUIRED ) {
					shouldPopupAppear = false;
					return;
				} else {			
					goldCondition = true;
				}
			} else {
				if ( PrefsKeysMain.getGold () < GOLD_REQUIRED ) {
					shouldPopupAppear = false;
					return;
				} else {			
					goldCondition = true;
				}
			}
		}

		if ( catBought ) {
			shouldPopupAppear = false;
			return;
		}

		if (PrefsKeys.getSelectedStuff (PrefsKeys.StuffType.Cat) != 0) {
			catBought = true;
			shouldPopupAppear = false;
			return;
		}
		if ( MainCharacters.Instance.characters[ 1 ].prefsParams.unlocked ) {
			catBought = true;
			shouldPopupAppear = false;
			return;
		}
		if ( GameState.Instance.timeChallenge 
		    || GameState.Instance.timeChallengeFinished 
		    || GameState.Instance.timeChallengeStarting ) {

			shouldPopupAppear = false;
			return;
		}

		shouldPopupAppear = true;

		PrefsKeys.setCharacterForceToBuyIndex ( CHARACTER_FORCED_INDEX );
	}
}
