/*
 * Returns to the "Menu" scene when clicked, fading out this button, the paired button and six
 * score texts together while a screen fade runs on WhiteAlpha. A click disables both buttons'
 * colliders, then FadeOut lowers every alpha in step and loads the scene after a short pause.
 */
using UnityEngine;
using System.Collections;

public class HomeButton : MonoBehaviour {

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
		// Starts fully transparent; Color is a struct, so the copy is edited and then written
		// back.
		Color TargetColor = GetComponent<SpriteRenderer>().color;
		
		TargetColor.a = 0;
		
		GetComponent<SpriteRenderer>().color = TargetColor;
	}
	
 // Update is called once per frame
	 public void  Update () {
	}

	 public IEnumerator FadeOut (){
		
		StartCoroutine(WhiteAlpha.GetComponent<WhiteFading>().FadeOut());
		
		// Only this sprite's alpha ends the loop; the other elements just drop by the same 0.05
		// each frame, so from alpha 1 the loop runs about 20 frames and elements that also started
		// at 1 reach zero with it.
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
		
		Application.LoadLevel("Menu");
		
	}


	
	 public void  OnMouseDown () {
		
		 GameObject.Find("Select").audio.Play();
		
		// Disabling both colliders stops a second click, here or on the other button, from
		// starting another fade and scene load.
		collider2D.enabled = false;
		OtherButton.collider2D.enabled = false;

		StartCoroutine(FadeOut());
	}
}
