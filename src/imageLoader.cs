using System.Collections;
using UnityEngine;

public class imageLoader : MonoBehaviour
{
	/// <summary>
	/// Asks for the picture at url at most tries times, and shows the first that arrives as a
	/// texture named name.
	/// </summary>
	public IEnumerator loadIcon(string url, string name, int tries)
	{
		for (int i = 0; i < tries; i++)
		{
			WWW www = new WWW(url);
			yield return www;
			
			if (www.error == null)
			{
				www.texture.name = name;
				this.GetComponent<Renderer>().material.mainTexture = www.texture;
				yield break;
			}
		}
	}
}
