/*
 * Hides the bar's sprite on Start and then fades it in by 0.05 alpha per frame, so it reaches full
 * opacity in about 20 frames.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimeBar : MonoBehaviour
{
	
	public	 void Start()
	{
		Color color = GetComponent<SpriteRenderer>().color;
		color.a = 0;
		GetComponent<SpriteRenderer>().color = color;
		StartCoroutine(FadeIn());
	}
	public	 void Update()
	{
	
	}
	public	 IEnumerator FadeIn()
	{		
		Color color;
		while(GetComponent<SpriteRenderer>().color.a < 1)
		{
			color = GetComponent<SpriteRenderer>().color;
			color.a += 0.05f;
			GetComponent<SpriteRenderer>().color = color;
			yield return null;
		}
	}
	public	 void Main()
	{
	
	}
}
