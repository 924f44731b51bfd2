/*
 * Runs one round of a tap game: on start the character climbs into place while its climbing frames
 * alternate, and only then do touches count. Each touch that begins on a screen half smashes the
 * current floor on that side. A safe smash adds score and time, launches the floor as a physics
 * body and calls Building.Shuffle; a dangerous one calls Die. The first accepted tap starts
 * TimeCount, which drains GameTime every frame. Die flings the character, shows the final and best
 * scores, saves any new high score and unlocks, then fades in the Restart and Menu buttons.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Control : MonoBehaviour
{
	/// <summary>
	/// Set by TimeCount or Die; once true, Update ignores touches and TimeCount's loop ends.
	/// </summary>
	public bool Dead;
	public GameObject BuildingObject;
	public GameObject CharObject;
	public GameObject Hit;
	public bool NoSign; 
	/// <summary>
	/// True until ClimbUp finishes; while it is set, Update ignores touches and ClimbAnim keeps
	/// looping.
	/// </summary>
	public bool Starting = true;
	/// <summary>
	/// Capped at 5 by TimeCount; the bar's x-scale is GameTime / 1.5, so a full bar is about 3.33.
	/// </summary>
	public float GameTime = 5.0f;
	public GameObject TimeBar;
	public GUIText ScoreObject;
	public GUIText ScoreObject2;
	public GUIText ScoreObject3;
	public int Score = 0;
	public GUIText FinalScore;
	public GUIText FinalScore2;
	public GUIText FinalScore3;
	public GUIText BestScore;
	public GUIText BestScore2;
	public GUIText BestScore3;
	/// <summary>
	/// Subtracted once per frame, not per second. At 0.01 and 60 frames per second, a full 5.0
	/// drains in 500 frames, about 8.3 seconds, if there are no taps.
	/// </summary>
	public float TimeAway = 0.01f;
	public int IncreaseTime;
	public GameObject Restart;
	public GameObject Menu;
	/// <summary>
	/// Set by the first accepted tap so that TimeCount and the prompt shutdown happen only once per
	/// round.
	/// </summary>
	public bool StartingUp;
	public GameObject WhiteAlpha;
	public GameObject TapToSmash1;
	public GameObject TapToSmash2;
	/// <summary>
	/// Checked in Die only when the score beats the saved high score.
	/// </summary>
	public int Char2UnlockAmount = 100;
	public int Char3UnlockAmount = 200;
	public int Char4UnlockAmount = 300;

	void  Start ()
	{
		// Both coroutines run side by side; ClimbAnim ends when ClimbUp calls StartGame and clears
		// Starting.
		StartCoroutine(ClimbUp());
		StartCoroutine(ClimbAnim());
	}

	void  Update ()
	{
		foreach(Touch touch in Input.touches) 
		{
			// A tap on the left half smashes the left floor but is fatal when the current floor
			// has DangerRight set. The two halves meet at Screen.width / 2, and a touch exactly on
			// the middle counts as left.
			if(touch.phase == TouchPhase.Began) if(touch.position.x <= Screen.width / 2 && !Dead && !Starting) 
			{
				GameObject.Find("HitSFX").audio.Play();
				
				// Taps made before the climb ends are dropped by the Starting check, so the timer
				// can only start after the character is in place.
				if(!StartingUp)
				{
					TapToSmash1.GetComponent<TapToStart>().Finished = true;
					TapToSmash2.GetComponent<TapToStart>().Finished = true;
					StartingUp = true;
					StartCoroutine(TimeCount());
				}
				
				// The punch frame is set only for a safe smash; on a danger, PunchLeft replaces it
				// with the hit frame.
				if(!BuildingObject.GetComponent<Building>().Floor[1].GetComponent<Section>().DangerRight) CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[1];
				PunchLeft();
			}
			
			// Mirror of the left branch: a tap on the right half is fatal when the floor has
			// DangerLeft set.
			if(touch.phase == TouchPhase.Began) if(touch.position.x > Screen.width / 2 && !Dead && !Starting) 
			{
				GameObject.Find("HitSFX").audio.Play();
				
				if(!StartingUp)
				{
					TapToSmash1.GetComponent<TapToStart>().Finished = true;
					TapToSmash2.GetComponent<TapToStart>().Finished = true;
					StartingUp = true;
					StartCoroutine(TimeCount());
				}
				
				if(!BuildingObject.GetComponent<Building>().Floor[1].GetComponent<Section>().DangerLeft) CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[1];
				PunchRight();
			}
			
			// Lifting any finger restores the idle frame.
			if(touch.phase == TouchPhase.Ended) if(!Dead && !Starting) CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[0];
		}
	}
	
	public IEnumerator ClimbUp() 
	{
		GameObject.Find("Climb").audio.Play();
		
		// Rises 0.01 per frame, so starting from y = -1.45 the climb takes 100 frames.
		while(CharObject.transform.position.y < -0.45f) 
		{
			CharObject.transform.position = new Vector3(CharObject.transform.position.x, CharObject.transform.position.y + 0.01f, CharObject.transform.position.z);
			yield return null;
		}
		
		GameObject.Find("Climb").audio.Stop();
		
		// The tap prompts start pulsing only once the climb is over.
		StartCoroutine(TapToSmash1.GetComponent<TapToStart>().Pulse());
		StartCoroutine(TapToSmash2.GetComponent<TapToStart>().Pulse());
		
		StartGame();
	}

	public void  StartGame ()
	{
		Starting = false;
	}
	
	public IEnumerator TimeCount() 
	{
		while(!Dead) 
		{
			GameTime -= TimeAway;
			
			// The cap is applied after the drain, so a tap can leave GameTime above 5 until the
			// next frame. For example, 4.95 + 0.1 = 5.05, then 5.05 - 0.01 = 5.04, which is capped
			// to 5.
			if(GameTime > 5) GameTime = 5;
			this.TimeBar.transform.localScale = new Vector3(GameTime / 1.5f, this.TimeBar.transform.localScale.y, this.TimeBar.transform.localScale.z);
			
			// Dead is set before Die starts, so this loop stops after the current frame.
			if(GameTime <= 0)
			{
				GameTime = 0;
				Dead = true;
				StartCoroutine(Die());
			}
			
			yield return null;
		}
	}
	
	public IEnumerator ClimbAnim()
	{
		while(Starting) 
		{
			// Swaps between frames 3 and 4 every 0.1 seconds; any other sprite is switched to
			// frame 3 first.
			if(CharObject.GetComponent<SpriteRenderer>().sprite == CharObject.GetComponent<Char>().frames[3]) CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[4];
			else CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[3];
			
			yield return new WaitForSeconds(0.1f);
		}
		
		CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[0];
	}

	//Punch
	
	public void  PunchLeft ()
	{		
		//If they DON'T hit danger...
		if(!BuildingObject.GetComponent<Building>().Floor[1].GetComponent<Section>().DangerRight) 
		{
			IncreaseTime++;
			// On the left side, every 30 safe smashes raise the per-frame drain by 0.001.
			// IncreaseTime is shared with PunchRight, which resets it at 40, so a count that a
			// right smash carried past 30 is taken by the next left smash.
			if(IncreaseTime >= 30)
			{
				TimeAway += 0.001f;
				IncreaseTime = 0;
			}
			
			// Each safe smash refills 0.1 of the timer.
			GameTime += 0.1f;
			
			this.Score++;
			ScoreObject.guiText.text = "" + this.Score;
			ScoreObject2.guiText.text = "" + this.Score;
			ScoreObject3.guiText.text = "" + this.Score;
			
			// Faces the default way and stands at x 0.3142959; Die reads the x position to choose
			// which way to fall.
			CharObject.transform.rotation = Quaternion.EulerAngles(0, 0, 0);
			
			CharObject.transform.position = new Vector3(0.3142959f, CharObject.transform.position.y, CharObject.transform.position.z);
			
			Hit.particleSystem.Play();
			// Detaches the smashed floor: sets the smashed sprite, draws it in front, sets
			// FloorLevel to 10, unparents it and makes it dynamic so the leftward force and torque
			// send it tumbling.
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<SpriteRenderer>().sprite = BuildingObject.GetComponent<Building>().Floor[1].GetComponent<Section>().frames[12];
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<Renderer>().sortingOrder = 2;
			BuildingObject.GetComponent<Building>().Floor[1].GetComponent<Section>().FloorLevel = 10;
			BuildingObject.GetComponent<Building>().Floor[1].transform.parent = null;
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-150,40));
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<Rigidbody2D>().AddTorque(20);
			
			// This check runs before Shuffle, so a right-side danger on Floor[2] kills even after
			// a safe smash.
			if(BuildingObject.GetComponent<Building>().Floor[2].GetComponent<Section>().DangerRight == true) StartCoroutine(Die());
			
			// Shuffle is called only after Floor[1] has been detached from the building.
			BuildingObject.GetComponent<Building>().Shuffle();
		}
		
		//If they hit danger...
		
		else 
		{
			// A fatal tap gives no score or time; it only poses the character on the left side and
			// starts Die.
			CharObject.transform.rotation = Quaternion.EulerAngles(0, 0, 0);
			
			CharObject.transform.position = new Vector3(0.3142959f, CharObject.transform.position.y, CharObject.transform.position.z);
			
			CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[2];
			StartCoroutine(Die());
		}
	}
	
	public void  PunchRight () 
	{
		//If they DON'T hit danger...

		
		if(!BuildingObject.GetComponent<Building>().Floor[1].GetComponent<Section>().DangerLeft) 
		{
			// The right side counts to 40 and adds 0.003, so its drain grows by 0.000075 per
			// smash, against 0.001 / 30 (about 0.000033) on the left.
			IncreaseTime++;
			if(IncreaseTime >= 40)
			{
				TimeAway += 0.003f;
				IncreaseTime = 0;
			}
			
			GameTime += 0.1f;
			
			this.Score++;
			ScoreObject.guiText.text = "" + this.Score;
			ScoreObject2.guiText.text = "" + this.Score;
			ScoreObject3.guiText.text = "" + this.Score;
			
			// A 180-degree turn about Y mirrors the sprite; x -0.31 is the exact value Die
			// compares against.
			CharObject.transform.rotation = Quaternion.Euler(0, -180, 0);
			
			CharObject.transform.position = new Vector3(-0.31f, CharObject.transform.position.y, CharObject.transform.position.z);
			
			Hit.particleSystem.Play();
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<SpriteRenderer>().sprite = BuildingObject.GetComponent<Building>().Floor[1].GetComponent<Section>().frames[11];
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<Renderer>().sortingOrder = 2;
			BuildingObject.GetComponent<Building>().Floor[1].GetComponent<Section>().FloorLevel = 10;
			BuildingObject.GetComponent<Building>().Floor[1].transform.parent = null;
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(150,40));
			BuildingObject.GetComponent<Building>().Floor[1].gameObject.GetComponent<Rigidbody2D>().AddTorque(-20);
			
			// Mirror of the left check: a left-side danger on Floor[2] is fatal.
			if(BuildingObject.GetComponent<Building>().Floor[2].GetComponent<Section>().DangerLeft == true) StartCoroutine(Die());
			
			BuildingObject.GetComponent<Building>().Shuffle();
		}
		
		//If they hit danger...
		
		else
		{
			CharObject.transform.rotation = Quaternion.Euler(0, -180, 0);
			
			CharObject.transform.position = new Vector3(-0.31f, CharObject.transform.position.y, CharObject.transform.position.z);
			
			CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[2];
			StartCoroutine(Die());
		}
	}
	
	public IEnumerator Die()
	{
		GameObject.Find("Die").audio.Play();
		
		// Picks the fall direction by an exact match with -0.31, the value PunchRight writes; any
		// other x takes the second branch and is pushed to the right.
		if(CharObject.transform.position.x == -0.31f) 
		{
			Dead = true;
			
			CharObject.transform.rotation = Quaternion.Euler(0, -180, 0);
			
			CharObject.transform.position = new Vector3(-0.31f, CharObject.transform.position.y, CharObject.transform.position.z);
			
			CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[2];
			
			// Making the body dynamic and adding a force lets physics throw the character off
			// screen.
			CharObject.GetComponent<Rigidbody2D>().isKinematic = false;
			CharObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-15, 80));
		}
		
		else 
		{
			Dead = true;
			
			CharObject.transform.rotation = Quaternion.EulerAngles(0, 0, 0);
			CharObject.transform.position = new Vector3(0.3142959f, CharObject.transform.position.y, CharObject.transform.position.z);
			
			CharObject.GetComponent<SpriteRenderer>().sprite = CharObject.GetComponent<Char>().frames[2];
			
			CharObject.GetComponent<Rigidbody2D>().isKinematic = false;
			CharObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(15, 80));
		}
		
		// After a one-second pause, the white fade runs alongside the score fade below.
		yield return new WaitForSeconds(1);
		
		StartCoroutine(WhiteAlpha.GetComponent<WhiteFading>().FadeIn());
		
		// Drops alpha by 0.02 per frame, about 50 frames from fully opaque; only ScoreObject's
		// alpha controls the loop.
		while(ScoreObject.guiText.color.a > 0) 
		{
			ScoreObject.guiText.color = new Color(ScoreObject.guiText.color.r, ScoreObject.guiText.color.g, ScoreObject.guiText.color.b, ScoreObject.guiText.color.a - 0.02f);
			ScoreObject2.guiText.color = new Color(ScoreObject2.guiText.color.r, ScoreObject2.guiText.color.g, ScoreObject2.guiText.color.b, ScoreObject2.guiText.color.a - 0.02f);
			ScoreObject3.guiText.color = new Color(ScoreObject3.guiText.color.r, ScoreObject3.guiText.color.g, ScoreObject3.guiText.color.b, ScoreObject3.guiText.color.a - 0.02f);
			
			yield return null;
		}
		
		FinalScore.guiText.text = "SCORE: " + this.Score;
		FinalScore2.guiText.text = "SCORE: " + this.Score;
		FinalScore3.guiText.text = "SCORE: " + this.Score;
		
		bool NewHighScore = false;
		
		// Strictly greater, so equalling the high score counts as neither a new record nor an
		// unlock.
		if(Score > Save.HighScore)
		{
			NewHighScore = true;
			Save.HighScore = Score;
			
			// Unlock levels only go up. For example, a score of 250 with Unlocks at 1 becomes 2
			// and then 3, but not 4.
			if(Save.Unlocks < 4)
			{
				if(Save.Unlocks < 2 && Score >= Char2UnlockAmount) Save.Unlocks = 2;
				if(Save.Unlocks < 3 && Score >= Char3UnlockAmount) Save.Unlocks = 3;
				if(Save.Unlocks < 4 && Score >= Char4UnlockAmount) Save.Unlocks = 4;
			}
			
			// Saves the score and unlocks to PlayerPrefs only when there is a new record.
			PlayerPrefs.SetInt("HighScore", Score);
			PlayerPrefs.SetInt("Unlocks", Save.Unlocks);
			PlayerPrefs.Save();
			
			BestScore.guiText.text = "NEW HIGHSCORE!";
			BestScore2.guiText.text = "NEW HIGHSCORE!";
			BestScore3.guiText.text = "NEW HIGHSCORE!";
		}
		
		else
		{
			BestScore.guiText.text = "Best: " + Save.HighScore;
			BestScore2.guiText.text = "Best: " + Save.HighScore;
			BestScore3.guiText.text = "Best: " + Save.HighScore;
		}
		
		// FinalScore's alpha alone ends the loop; the other texts rise by the same 0.02 each
		// frame.
		while(FinalScore.guiText.color.a < 1) 
		{
			FinalScore.guiText.color = new Color(FinalScore.guiText.color.r, FinalScore.guiText.color.g, FinalScore.guiText.color.b, FinalScore.guiText.color.a + 0.02f);
			FinalScore2.guiText.color = new Color(FinalScore2.guiText.color.r, FinalScore2.guiText.color.g, FinalScore2.guiText.color.b, FinalScore2.guiText.color.a + 0.02f);
			FinalScore3.guiText.color = new Color(FinalScore3.guiText.color.r, FinalScore3.guiText.color.g, FinalScore3.guiText.color.b, FinalScore3.guiText.color.a + 0.02f);
			
			BestScore.guiText.color = new Color(BestScore.guiText.color.r, BestScore.guiText.color.g, BestScore.guiText.color.b, BestScore.guiText.color.a + 0.02f);
			BestScore2.guiText.color = new Color(BestScore2.guiText.color.r, BestScore2.guiText.color.g, BestScore2.guiText.color.b, BestScore2.guiText.color.a + 0.02f);
			BestScore3.guiText.color = new Color(BestScore3.guiText.color.r, BestScore3.guiText.color.g, BestScore3.guiText.color.b, BestScore3.guiText.color.a + 0.02f);
			
			yield return null;
		}
		
		// The record sound plays only after the texts are fully shown.
		if(NewHighScore == true) GameObject.Find("HighScoreSFX").audio.Play();
		
		StartCoroutine(FadeInButtons());
	}
	
	public IEnumerator FadeInButtons()
	{
		// Rises 0.05 per frame, about 20 frames from transparent.
		while(Restart.GetComponent<SpriteRenderer>().color.a < 1)
		{
			Restart.GetComponent<SpriteRenderer>().color = new Color(Restart.GetComponent<SpriteRenderer>().color.r, Restart.GetComponent<SpriteRenderer>().color.g, Restart.GetComponent<SpriteRenderer>().color.b, Restart.GetComponent<SpriteRenderer>().color.a + 0.05f);
			Menu.GetComponent<SpriteRenderer>().color = new Color(Menu.GetComponent<SpriteRenderer>().color.r, Menu.GetComponent<SpriteRenderer>().color.g, Menu.GetComponent<SpriteRenderer>().color.b, Menu.GetComponent<SpriteRenderer>().color.a + 0.05f);
			
			yield return null;
		}
		
		// The colliders are enabled only after the fade, so the buttons cannot be pressed while
		// they are still appearing.
		Restart.GetComponent<Collider2D> ().enabled = true;
		Menu.GetComponent<Collider2D> ().enabled = true;
	}
}
