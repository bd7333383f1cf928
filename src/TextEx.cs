/*
 * Extension methods that count a Text's number from one integer to another over a duration, using
 * a coroutine that runs on the Text component itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public static class TextEx
{
	public  static UnityEngine.UI.Text StartLerpValue(this UnityEngine.UI.Text text, int startCount, int EndCount, float duration)
	{
		text.StartCoroutine(text.LerpCounterText(startCount,EndCount,duration));
		return text;
	}

	public static  IEnumerator LerpCounterText(this UnityEngine.UI.Text text,int startCount, int EndCount, float duration)
	{

        float elapsed = 0;
        while (elapsed < duration)
        {
            text.text = ((int)Mathf.Lerp(startCount, EndCount, elapsed / duration)).ToString();
            yield return null;
            elapsed += Time.deltaTime;
        }
        // Sets the exact end value, since the last loop frame shows a truncated value short of it;
        // with a duration of zero or less, only this line runs.
        text.text = EndCount.ToString();
	}

}
