/*
 * Types a string into MyText one character every 0.08 seconds after a one-second pause, appending
 * to any existing text, then sets the time scale almost to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LetterTyping : MonoBehaviour
{
	public Text MyText;

	public void startPrinting(string str)
	{
		StartCoroutine(StartTextAnimation(str));

	}

	IEnumerator StartTextAnimation(string str)
	{
		yield return new WaitForSeconds(1);
		for (int i = 0; i < str.Length; i++)
		{
			MyText.text += str [i];
			yield return new WaitForSeconds(0.08f);
		}
		Time.timeScale = 0.00001f;
	}
}
