// Stand-in for UniWebView, a native web view drawn over the game (a renderer, not rebuilt): it
// remembers the url it loaded and whether it is shown.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public string url;

	public string loadedUrl { get; private set; }
	public bool isShown { get; private set; }

	public void Load ()
	{
		loadedUrl = url;
	}

	public void Show ()
	{
		isShown = true;
	}

	public void Hide ()
	{
		isShown = false;
	}
}
