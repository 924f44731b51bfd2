/*
 * Slides a row of characters left or right from touch swipes, tracking which of three is selected.
 * Start eases the row to its resting height, and each swipe starts a 0.3 s move while Changing
 * blocks further swipes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CharSelect : MonoBehaviour {
	public int CharSelected = 1;
	public bool Changing = false;
	
	// Use this for initialization
	public virtual void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x, -0.72f, transform.position.z), "time", 0.8f, "easetype", iTween.EaseType.easeInOutSine));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Input.touchCount > 0)
			Scrolling();
	}
	
	public virtual void Scrolling(){
		Vector2 pos = Input.GetTouch(0).deltaPosition;
		
		// deltaPosition is the finger's movement since the last frame, so a swipe must move over 5
		// units within one frame; CharSelected stays within 1–3.
		if(pos.x < -5 && !Changing && CharSelected < 3){ // scrolling right
			GameObject.Find("CharChange").audio.Play();
			StartCoroutine(ChangeCharLeft());
			Changing = true;
			CharSelected += 1;
		} else if(pos.x > 5 && !Changing && CharSelected > 1){ // scrolling left
			GameObject.Find("CharChange").audio.Play();
			StartCoroutine(ChangeCharRight());
			Changing = true;
			CharSelected -= 1;
		}
	}
	
	public virtual IEnumerator ChangeCharLeft(){
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x - 0.8f, transform.position.y, transform.position.z), "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine));
		
		// Waiting 0.5 s, longer than the 0.3 s tween, keeps Changing set until the slide has
		// finished.
		yield return new WaitForSeconds(0.5f);
		Changing = false;
	}
	
	public virtual IEnumerator ChangeCharRight(){
		GameObject.Find ("CharChange").audio.Play ();
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x + 0.8f, transform.position.y, transform.position.z), "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine));
		
		yield return new WaitForSeconds(0.5f);
		Changing = false;
	}
}
