/*
 * Runs the play area. It owns the ball model, places the four walls around a given bounds
 * rectangle and derives the shared static cellSize from it. Each frame, onUpdate routes mouse
 * presses to the nearest visible ball. Unless the game is paused, it then advances the model,
 * checks the puzzle and starts the finish animation, and finally removes destroyed balls.
 * GameScene calls loadScene once, with inset bounds, before any level is loaded.
 */
using UnityEngine;

public class BWGameBoxScene : CGCustomScene
{
	/// <summary>
	/// Box height divided by BallsInLine; for example, a height of 8 with 10 balls gives 0.8. It is
	/// static and is also read by GameScene and the gravity planet.
	/// </summary>
	public static float cellSize;
	public static float gravityDefaultX = 0;
	public static float gravityDefaultY = -15.68f;
	/// <summary>
	/// Built from the two floats at type initialization; setGravityDef uses the floats, not this
	/// vector.
	/// </summary>
	public static Vector2 gravityDefault = new Vector2(gravityDefaultX, gravityDefaultY);

	public BWModel model;
	public bool isLevelFinished;
	private BWPuzzleFinishAnimator puzzleFinishAnimator;
	public BWCustomWorld world;
	private GameObject wallLeft;
	private GameObject wallRight;
	private GameObject wallTop;
	private GameObject wallBottom;
	private bool gamePaused;
	public BWGameScene gameScene;
	public CGRect boundsBox = new CGRect();
	public int BallsInLine = 10;
	private bool mouseIsDown;
	/// <summary>
	/// The ball picked on the last press. It receives the drag and release messages until the
	/// button goes up.
	/// </summary>
	private BWCustomBall findBall;

	public BWGameBoxScene(GameObject AGameObject, BWGameScene AGameScene) : base(AGameObject)
	{
		gameScene = AGameScene;
		world = AGameScene.world;
		model = new BWModel();

		BWPuzzleAlgorithms.init(this);
		puzzleFinishAnimator = new BWPuzzleFinishAnimator(this);
		GameObject walls = gameObject.GetObj("walls");
		wallLeft = walls.GetObj("wallLeft");
		wallRight = walls.GetObj("wallRight");
		wallTop = walls.GetObj("wallTop");
		wallBottom = walls.GetObj("wallBottom");
	}

	public void loadScene(CGRect pBounds)
	{
		boundsBox.set(pBounds);
		wallLeft.SetPosition(boundsBox.left, 0);
		wallRight.SetPosition(boundsBox.right, 0);
		wallTop.SetPosition(0, boundsBox.top);
		wallBottom.SetPosition(0, boundsBox.bottom);

		cellSize = boundsBox.height() / BallsInLine;

		BWPuzzleAlgorithms.updateParams();
	}

	/// <summary>
	/// Sets Unity's global Time.timeScale to 0 or 1, which affects scaled time for the whole game;
	/// gamePaused also stops the model update in onUpdate.
	/// </summary>
	private void lockGame(bool value)
	{
		gamePaused = value;
		if(value)
			Time.timeScale = 0f;
		else
			Time.timeScale = 1f;
	}

	public void gamePause()
	{
		lockGame(true);
	}

	public void gameUnPause()
	{
		lockGame(false);
	}

	public void onUpdate(float pSecondsElapsed)
	{
		// On press, if the cursor is inside any ball's collider, findBall is cleared and the
		// search stops, so no message is forwarded. Otherwise the ball with the closest centre
		// within one cellSize is picked and sent OnMouseDown; hidden or destroying balls are
		// skipped.
		if (Input.GetMouseButtonDown(0))
		{
			mouseIsDown = true;
			Vector3 _click = Input.mousePosition;
			_click = Camera.main.ScreenToWorldPoint(_click);
			var v = CGVector2Pool.obtain(_click.x, _click.y);
			// minDistance is only compared after findBall has been set, so its starting value of 0
			// is never used as a bound.
			float minDistance = 0;
			for(int i = 0; i < model.balls.Count; i++)
			{
				var b = model.balls[i] as BWCustomBall;
				if(!b.isVisible()) continue;
				if(b.getIsDestroying()) continue;
				if(b.objMain.collider2D.OverlapPoint(v))
				{
					findBall = null;
					break;
				}
				float distance = CGGeom.P2DDistance(v.x, v.y, b.centerX(), b.centerY());
				if(distance < cellSize)
				{
					if(findBall == null)
					{
						findBall = b;
						minDistance = distance;
					}
					else if(distance < minDistance)
					{
						findBall = b;
						minDistance = distance;
					}
				}
			}
			if(findBall != null && findBall.objMain != null)
			{
				findBall.objMain.SendMessage("OnMouseDown");
			}
			CGVector2Pool.recycle(v);
		}
		// OnMouseDrag is forwarded every frame while the button stays down, including the frame of
		// the press.
		if(mouseIsDown && findBall != null && findBall.objMain != null)
			findBall.objMain.SendMessage("OnMouseDrag");

		if(Input.GetMouseButtonUp(0) && findBall != null && findBall.objMain != null)
		{
			findBall.objMain.SendMessage("OnMouseUp");
			mouseIsDown = false;
			findBall = null;
		}
		
		// Input is handled before this check, so presses still reach balls while the game is
		// paused, but the model and the finish check stop.
		if(gamePaused) return;
		model.onUpdate(pSecondsElapsed);
		if(!puzzleFinishAnimator.isAnimationStarted() && BWPuzzleAlgorithms.equalsModel(pSecondsElapsed))
		{
			puzzleFinishAnimator.startAnimate();
		}
		// Stays true once the animation has started; loadLevel clears it.
		if(puzzleFinishAnimator.isAnimationStarted()) isLevelFinished = true;
		puzzleFinishAnimator.onUpdate(pSecondsElapsed);
		// Destroy actions run after the finish check, and removal from the scene comes last in the
		// frame.
		model.destroyAction();
		model.removeFromSceneDestroyed();
	}

	public void onFixedUpdate(float pSecondsElapsed)
	{}

	public void loadLevel(BWLevel ALevel)
	{
		isLevelFinished = false;
		puzzleFinishAnimator.reset();
		// Clears the previous level's objects before levelToGame fills the model, then resets
		// gravity and hands the model to the puzzle algorithms and the preview.
		model.removeFromSceneAll();
		ALevel.levelToGame(this);
		this.setGravityDef();
		BWPuzzleAlgorithms.LoadLevel(model);
		gameScene.updatePuzzlePreview(model);
	}

	public void setGravity(float x, float y)
	{
		Physics2D.gravity = new Vector3(x, y, 0);
	}

	public void setGravityDef()
	{
		this.setGravity(gravityDefaultX, gravityDefaultY);
	}

	/// <summary>
	/// Clamps a position so a margin of a quarter cell stays inside the box. For example, with
	/// cellSize 0.8 and a left edge of -4, x = -4.1 becomes -3.8.
	/// </summary>
	public void translateToBox(ref Vector2 pos)
	{
		float safe = cellSize / 4f;
		if(pos.x - safe < boundsBox.left) pos.x = boundsBox.left + safe;
		if(pos.x + safe > boundsBox.right) pos.x = boundsBox.right - safe;
		if(pos.y - safe < boundsBox.bottom) pos.y = boundsBox.bottom + safe;
		if(pos.y + safe > boundsBox.top) pos.y = boundsBox.top - safe;
	}
}
