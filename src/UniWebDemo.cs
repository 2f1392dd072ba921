using UnityEngine;

public class UniWebDemo : MonoBehaviour {

	public static UniWebDemo unitweb;
	public UniWebView _webView;

	void Awake () {
		unitweb = this;
		// The web view sits on this camera. It stays disabled until a test catalogue is opened, so
		// the isActiveAndEnabled checks hide it only after that.
		_webView = GetComponent<UniWebView> ();
		_webView.enabled = false;
	}

	public void showlabtestlist () {
		_webView.enabled = true;
	}
}
