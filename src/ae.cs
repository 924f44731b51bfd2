/*
 * Runs a splash sequence from Awake. After half a second the sprite fades in, holds for two
 * seconds and fades out; then, after 0.4 seconds, the BGM object's audio starts and the Menu scene
 * loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ae : MonoBehaviour
{
	public	 void Awake()
	{
		// Alpha is set to zero before the coroutine starts, so the sprite stays hidden during the
		// first wait.
		Color color = GetComponent<SpriteRenderer>().color;
		color.a = 0;
		GetComponent<SpriteRenderer>().color = color;
		StartCoroutine(Splash());
	
	}
	public	 void Update()
	{
	
	}
	public	 IEnumerator Splash()
	{
		Color color;
		yield return new WaitForSeconds(0.5f);
		while(GetComponent<SpriteRenderer>().color.a < 1)
		{
			color = GetComponent<SpriteRenderer>().color;
			color.a += 0.02f;
			GetComponent<SpriteRenderer>().color = color;
			yield return null;
		}
		yield return new WaitForSeconds(2);
		while (GetComponent<SpriteRenderer>().color.a > 0)
		{
				color = GetComponent<SpriteRenderer>().color;
				color.a -= 0.02f;
				GetComponent<SpriteRenderer>().color = color;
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
