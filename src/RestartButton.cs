/*
 * Restarts play by loading the "Game" scene when clicked, using the same sequence as the home
 * button: colliders on both buttons are turned off, then FadeOut fades this sprite, OtherButton
 * and the six score texts alongside WhiteAlpha's fade before the scene changes.
 */
using UnityEngine;
using System.Collections;

public class RestartButton : MonoBehaviour {

	public GameObject OtherButton;
	
	public GUIText FinalScore;
	public GUIText FinalScore2;
	public GUIText FinalScore3;
	public GUIText BestScore;
	public GUIText BestScore2;
	public GUIText BestScore3;

	public GameObject WhiteAlpha;


	// Use this for initialization
	 public void  Start () {
		// Hidden at start by zeroing alpha on a copy of the struct color and assigning it back.
		Color TargetColor = GetComponent<SpriteRenderer>().color;
		
		TargetColor.a = 0;
		
		GetComponent<SpriteRenderer>().color = TargetColor;
	}
	
	// Update is called once per frame
	 public void  Update () {
	}
	 public IEnumerator FadeOut (){


		StartCoroutine(WhiteAlpha.GetComponent<WhiteFading>().FadeOut());
		
		// The loop ends on this sprite alone; with a start of 1 it runs about 20 frames, and the
		// other elements lose the same amount per frame whatever their own alpha.
		while(GetComponent<SpriteRenderer>().color.a > 0)
		{
			
			Color TargetColor = GetComponent<SpriteRenderer>().color;
			
			TargetColor.a -= 0.05f;
			
			GetComponent<SpriteRenderer>().color = TargetColor;
			
			
			
			Color TargetColor2 = OtherButton.GetComponent<SpriteRenderer>().color;
			
			TargetColor2.a -= 0.05f;
			
			OtherButton.GetComponent<SpriteRenderer>().color = TargetColor2;
			
			
			
			Color TargetColor3 = FinalScore.guiText.color;
			
			TargetColor3.a -= 0.05f;
			
			FinalScore.guiText.color = TargetColor3;
			
			
			Color TargetColor4 = FinalScore2.guiText.color;
			
			TargetColor4.a -= 0.05f;
			
			FinalScore2.guiText.color = TargetColor4;
			
			
			Color TargetColor5 = FinalScore3.guiText.color;
			
			TargetColor5.a -= 0.05f;
			
			FinalScore3.guiText.color = TargetColor5;
			
			
			
			Color TargetColor6 = BestScore.guiText.color;
			
			TargetColor6.a -= 0.05f;
			
			BestScore.guiText.color = TargetColor6;
			
			
			Color TargetColor7 = BestScore2.guiText.color;
			
			TargetColor7.a -= 0.05f;
			
			BestScore2.guiText.color = TargetColor7;
			
			
			Color TargetColor8 = BestScore3.guiText.color;
			
			TargetColor8.a -= 0.05f;
			
			BestScore3.guiText.color = TargetColor8;
			
			
			
			
			yield return null;
		}


		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel("Game");
		
	}


	
	 public void  OnMouseDown () {
		
		GameObject.Find("Select").audio.Play();
		
		// Both colliders go off first so a second click cannot queue another fade or scene load.
		collider2D.enabled = false;
		OtherButton.collider2D.enabled = false;
		
		StartCoroutine(FadeOut());
	}
}
