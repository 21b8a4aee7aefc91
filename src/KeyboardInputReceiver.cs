/*
 * Polls input axes each frame and turns them into InputController calls: movement while either
 * axis is nonzero, one endMove when both return to zero, jump or double jump on the Jump button,
 * and attack on the H key, each gated by its enabled flag.
 */
using UnityEngine;

public class KeyboardInputReceiver : MonoBehaviour
{
	public bool moveEnabled = true;

	public bool jumpEnabled = true;

	public bool attackEnabled = true;

	public bool pauseEnabled = true;

	public InputController inputController;

	public bool doubleJumpEnabled = true;

	public float doubleJumpTime = 0.3f;

	private float lastJumpTime = -50f;

	private float moveUp;

	private float moveLeft;

	private bool wasMovingPreviousFrame;

	private float diagonalScale;

	public string verticalMainAxis = "VerticalMain";

	public string horizontalMainAxis = "HorizontalMain";

	private void Start()
	{
		// About 0.7071, which scales a full diagonal input (1,1) to length 1 so diagonal movement
		// is not faster.
		this.diagonalScale = Mathf.Sqrt(2f) / 2f;
		this.wasMovingPreviousFrame = false;
	}

	private void Update()
	{
		if (this.moveEnabled)
		{
			this.moveUp = 0f;
			this.moveLeft = 0f;
			this.moveUp = Input.GetAxis(this.verticalMainAxis);
			this.moveLeft = Input.GetAxis(this.horizontalMainAxis);
			if (this.moveUp != 0f || this.moveLeft != 0f)
			{
				if (this.moveUp != 0f && this.moveLeft != 0f)
				{
					this.inputController.move(new Vector2(this.moveLeft, this.moveUp) * this.diagonalScale);
				}
				else
				{
					this.inputController.move(new Vector2(this.moveLeft, this.moveUp));
				}
				this.wasMovingPreviousFrame = true;
			}
			else
			{
				if (this.wasMovingPreviousFrame)
				{
					// Sent only on the first idle frame after movement, not on every idle frame.
					this.inputController.endMove(Vector2.zero);
				}
				this.wasMovingPreviousFrame = false;
			}
		}
		if (this.jumpEnabled && Input.GetButtonDown("Jump"))
		{
			float now = Time.time;
			// Same timing rule as GuiBindings: a second press within doubleJumpTime double-jumps
			// and resets the timer.
			if (this.doubleJumpEnabled && now - this.lastJumpTime < this.doubleJumpTime)
			{
				this.inputController.doubleJump();
				this.lastJumpTime = -50f;
			}
			else
			{
				this.lastJumpTime = now;
				this.inputController.jump();
			}
		}
		if (this.attackEnabled && Input.GetKeyDown("h"))
		{
			this.inputController.attack1();
		}
		if (this.pauseEnabled && Input.GetButtonDown("Pause"))
		{
		}
	}
}
