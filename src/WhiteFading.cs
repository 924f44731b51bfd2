/*
 * Hides its sprite on Start. FadeIn and FadeOut, once started as coroutines, move alpha by 0.05
 * per frame, so a full change takes about 20 frames.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WhiteFading : MonoBehaviour
{
	
	public	 void Start()
	{
		Color color = GetComponent<SpriteRenderer>().color;
		color.a = 0;
		GetComponent<SpriteRenderer>().color = color;
	
	}
	public	 void Update()
	{
	
	}
	public	 IEnumerator FadeIn()
	{
		Color color;
		// Each fade reads the current alpha, so it can begin from a partly faded state.
		while(GetComponent<SpriteRenderer>().color.a < 1)
		{
			color = GetComponent<SpriteRenderer>().color;
			color.a += 0.05f;
			GetComponent<SpriteRenderer>().color = color;
			yield return null;
		}
	}
	public	 IEnumerator FadeOut()
	{
		Color color;
		while(GetComponent<SpriteRenderer>().color.a > 0)
		{
			color = GetComponent<SpriteRenderer>().color;
			color.a -= 0.05f;
			GetComponent<SpriteRenderer>().color = color;
			yield return null;
		}
	}

	public	 void Main()
	{
	
	}
}
