/*
 * Static helpers for setting material alpha, wrapping angles, formatting times and opening links.
 */
using UnityEngine;

public static class UtilParking {
	public static void SetAlpha(GameObject gameObj, float alphaValue)
	{
		Material mat = gameObj.GetComponent<Renderer> ().material;
		Color tempColor = mat.color;
		tempColor.a = alphaValue;
		mat.color = tempColor;
	}

	public static float NormalizeAngleDeg(float value) 
	{
		value = value * Mathf.Deg2Rad;
		// atan2 of the sine and cosine wraps any angle into -180..180: 270 becomes -90.
		return Mathf.Atan2 (Mathf.Sin(value), Mathf.Cos(value)) * Mathf.Rad2Deg;
	}

	public static float ShortAngleDifDeg(float val1, float val2)
	{
		return (NormalizeAngleDeg (val1 - val2));
	}

	public static string FormatSeconds(float time)
	{
		// Formats minutes:seconds:hundredths; 75.25 gives 01:15:25.
		return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)time / 60 ,(int)time % 60, ((int)(time * 100) % 100));
	}

	public static void OpenURL(string url) {
		Debug.Log("Open Url: " + url);
		if (Application.isWebPlayer) {
			// In a web player the url goes inside a single-quoted JavaScript string, so
			// backslashes and single quotes are escaped first.
			string safeUrl = (url ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
			Application.ExternalEval("window.location='" + safeUrl + "';");
		} else {
			Application.OpenURL(url);
		}
	}
}
