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
		float TargetA = 0;
		
		Color TargetColor = GetComponent<SpriteRenderer>().color;
		
		TargetColor.a = TargetA;
		
		GetComponent<SpriteRenderer>().color = TargetColor;
	}
	
 // Update is called once per frame
	 public void  Update () {
	}

	 /// <summary>
	 /// Fades this button, the other button and all six score texts together, 0.05 alpha per frame,
	 /// so about 20 frames from full alpha, then waits 0.5 s and loads the menu scene.
	 /// </summary>
	 public IEnumerator FadeOut (){
		
		// Started as its own coroutine so the white overlay fades alongside this loop instead of
		// before it.
		StartCoroutine(WhiteAlpha.GetComponent<WhiteFading>().FadeOut());
		
		// Only this button's alpha ends the loop; the other sprites and texts fade by the same
		// step, so they should start at the same alpha or they stop at a different value.
		while(GetComponent<SpriteRenderer>().color.a > 0)
		{
			
			// Alpha may go slightly below zero on the last step; the loop ends there.
			float TargetA = GetComponent<SpriteRenderer>().color.a - 0.05f;
			
			Color TargetColor = GetComponent<SpriteRenderer>().color;
			
			TargetColor.a = TargetA;
			
			GetComponent<SpriteRenderer>().color = TargetColor;
			
			
			
			float TargetA2 = OtherButton.GetComponent<SpriteRenderer>().color.a - 0.05f;
			
			Color TargetColor2 = OtherButton.GetComponent<SpriteRenderer>().color;
			
			TargetColor2.a = TargetA2;
			
			OtherButton.GetComponent<SpriteRenderer>().color = TargetColor2;
			
			
			
			float TargetA3 = FinalScore.guiText.color.a - 0.05f;
			
			Color TargetColor3 = FinalScore.guiText.color;
			
			TargetColor3.a = TargetA3;
			
			FinalScore.guiText.color = TargetColor3;
			
			
			float TargetA4 = FinalScore2.guiText.color.a - 0.05f;
			
			Color TargetColor4 = FinalScore2.guiText.color;
			
			TargetColor4.a = TargetA4;
			
			FinalScore2.guiText.color = TargetColor4;
			
			
			float TargetA5 = FinalScore3.guiText.color.a - 0.05f;
			
			Color TargetColor5 = FinalScore3.guiText.color;
			
			TargetColor5.a = TargetA5;
			
			FinalScore3.guiText.color = TargetColor5;
			
			
			
			float TargetA6 = BestScore.guiText.color.a - 0.05f;
			
			Color TargetColor6 = BestScore.guiText.color;
			
			TargetColor6.a = TargetA6;
			
			BestScore.guiText.color = TargetColor6;
			
			
			float TargetA7 = BestScore2.guiText.color.a - 0.05f;
			
			Color TargetColor7 = BestScore2.guiText.color;
			
			TargetColor7.a = TargetA7;
			
			BestScore2.guiText.color = TargetColor7;
			
			
			float TargetA8 = BestScore3.guiText.color.a - 0.05f;
			
			Color TargetColor8 = BestScore3.guiText.color;
			
			TargetColor8.a = TargetA8;
			
			BestScore3.guiText.color = TargetColor8;
			
			
			
			
			yield return null;
		}
		
		
		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel("Menu");
		
	}


	
	 /// <summary>
	 /// Both colliders are disabled first so a second click on either button cannot start a second
	 /// fade and scene load.
	 /// </summary>
	 public void  OnMouseDown () {
		
		 GameObject.Find("Select").audio.Play();
		
		collider2D.enabled = false;
		OtherButton.collider2D.enabled = false;

		StartCoroutine(FadeOut());
	}
}
