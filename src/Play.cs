/*
 * Shows a fading-in button that confirms the character picked on Portraits or, if that character
 * is locked, shakes the portraits. A valid click sets Lockout for good, stores the choice in
 * Save.CurrentChar and moves the portraits away; a locked click holds Lockout only during its
 * shake.
 */
using UnityEngine;
using System.Collections;

public class Play : MonoBehaviour {
	
	public GameObject SwipeText;
	public GameObject Portraits;
	public bool Lockout;


	 public void  Awake (){
		
		Color TargetColor = GetComponent<SpriteRenderer>().color;
		
		TargetColor.a = 0;
		
		GetComponent<SpriteRenderer>().color = TargetColor;
	}



// Use this for initialization
	 public void  Start (){
		
		StartCoroutine(FadeIn());

	}

	 public void  Update (){
	}


      public IEnumerator FadeIn (){
		// Alpha rises 0.02 per frame, so from zero the fade takes about 50 frames.
		while(GetComponent<SpriteRenderer>().color.a < 1)
		{
			
			Color TargetColor = GetComponent<SpriteRenderer>().color;
			
			TargetColor.a += 0.02f;
			
			GetComponent<SpriteRenderer>().color = TargetColor;
			
			yield return null;
		}
		
		
	}

	
	 /// <summary>
	 /// Returning IEnumerator lets Unity run this handler as a coroutine, which the shake's waits
	 /// need.
	 /// </summary>
	 public IEnumerator OnMouseDown () {
		
		// A character passes when its index is at most Save.Unlocks: with Unlocks 2, picks 1 and 2
		// confirm and pick 3 shakes. Nothing runs while the portraits are changing.
		if(Save.Unlocks >= Portraits.GetComponent<CharSelect>().CharSelected && !Lockout && !Portraits.GetComponent<CharSelect>().Changing)
		{
			GameObject.Find("Select").audio.Play();
			
			Lockout = true;
			
			Save.CurrentChar = Portraits.GetComponent<CharSelect>().CharSelected;
			
			SwipeText.GetComponent<StartText>().TutorialComplete = true;
			
			//Do stuff because something is unlocked
			iTween.MoveTo(Portraits.gameObject, iTween.Hash("position", new Vector3(Portraits.transform.position.x, -2.2f, Portraits.transform.position.z), "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine));
			
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 0.5f));
		}
		else if(!Lockout && !Portraits.GetComponent<CharSelect>().Changing)
		{
			//Do stuff because that portrait is locked
			Lockout = true;
			
			// Each target is read from the current position, and every wait matches the 0.1 s
			// tween, so +0.05, -0.1, +0.05 returns the portraits to where they started.
			iTween.MoveTo(Portraits.gameObject, iTween.Hash("position", new Vector3(Portraits.transform.position.x, Portraits.transform.position.y + 0.05f, Portraits.transform.position.z), "time", 0.1f, "easetype", iTween.EaseType.easeInOutSine));
			
			yield return new WaitForSeconds(0.1f);
			
			iTween.MoveTo(Portraits.gameObject, iTween.Hash("position", new Vector3(Portraits.transform.position.x, Portraits.transform.position.y - 0.1f, Portraits.transform.position.z), "time", 0.1f, "easetype", iTween.EaseType.easeInOutSine));
			
			yield return new WaitForSeconds(0.1f);

			iTween.MoveTo(Portraits.gameObject, iTween.Hash("position", new Vector3(Portraits.transform.position.x, Portraits.transform.position.y + 0.05f, Portraits.transform.position.z), "time", 0.1f, "easetype", iTween.EaseType.easeInOutSine));
			
			yield return new WaitForSeconds(0.1f);
			
			Lockout = false;
			
			GameObject.Find("Bad").audio.Play();
			
		}
	}
	
}
