using UnityEngine;
using System.Collections;

[System.Serializable]
public class ae : MonoBehaviour
{
	public	 void Awake()
	{
		// Starts fully transparent so the logo can fade in.
		Color color = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
		color.a = 0;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = color;
		StartCoroutine(Splash());
	
	}
	public	 void Update()
	{
	
	}
	public	 IEnumerator Splash()
	{
		Color color;
		// Fade in by 0.02 alpha per frame, about 50 frames to full.
		yield return new WaitForSeconds(0.5f);
		while(((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color.a < 1)
		{
			color = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
			color.a += 0.02f;
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = color;
			yield return null;
		}
		// Hold the logo for 2 seconds, then fade out at the same rate.
		yield return new WaitForSeconds(2);
		while (((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color.a > 0)
		{
				color = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
				color.a -= 0.02f;
				((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = color;
				yield return null;
		}

		yield return new WaitForSeconds(0.4f);
		//사운드 시작
		GameObject.Find("BGM").audio.Play();
		 Application.LoadLevel("Menu");
	}
	public	 void Main()
	{
	
	}
}
