/*
 * Runs a two-step finish: proceed opens the doors and switches the NPC's AI state when those are
 * assigned, plays the ladder sound, then schedules scream, which plays the NPC sound and awards
 * combo points.
 */
using UnityEngine;

public class ChangeStateAndMoveLadder : MonoBehaviour
{
	public NPC_AI.AiState stateToChange = NPC_AI.AiState.Idle;

	public NPC_AI aiToChange;

	public OpenDoors doors;

	public AnimationSoundSerialized soundLadder;

	public AnimationSoundSerialized soundNPC;

	public string finishString;

	public Interaction interaction;

	public Color labelColor;

	private int pts;

	private void Start()
	{
		if (this.interaction != null)
		{
			// Points are copied once at Start, so later changes to pointsForCompletion are not
			// picked up.
			this.pts = this.interaction.pointsForCompletion;
		}
	}

	public void proceed()
	{
		if (this.doors != null)
		{
			this.doors.open();
		}
		if (this.aiToChange != null)
		{
			this.aiToChange.changeState(this.stateToChange);
		}
		CharacterSounds.playCustomSound(this.soundLadder, base.transform.position);
		// Invoke finds scream by name, so renaming that method breaks this call.
		base.Invoke("scream", 0.8f);
	}

	public void scream()
	{
		if (this.aiToChange != null)
		{
			CharacterSounds.playCustomSound(this.soundNPC, this.aiToChange.transform.position);
		}
		PointController.Instance.addComboFinishedPoints(this.pts, this.finishString, this.labelColor);
	}
}
