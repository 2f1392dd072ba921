// Stand-in for the Facebook SDK, a sign-in service that is not rebuilt. FB.Init calls its init
// callback. FB.Login covers the game for a frame (hide callback with false, then true) and logs in as
// the stand-in account whose first name the setting FB_FIRST_NAME names; without it the login is
// cancelled. FB.API answers "/me?fields=id,first_name" with that account and a picture query with a
// blank texture of the asked size.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod
	{
		GET
	}

	public delegate void InitDelegate ();

	public delegate void HideUnityDelegate (bool isGameShown);

	public delegate void FacebookDelegate (FBResult result);

	public class FBResult
	{
		public string Error;
		public string Text;
		public Texture2D Texture;
	}

	public static class FB
	{
		static HideUnityDelegate onHideUnity;
		static string firstName;

		public static bool IsLoggedIn => firstName != null;

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			FB.onHideUnity = onHideUnity;
			onInitComplete ();
		}

		public static void Login (string scope, FacebookDelegate callback)
		{
			onHideUnity?.Invoke (false);
			new GameObject ("facebook login").AddComponent<LoginDialog> ().callback = callback;
		}

		// The login dialog: it answers on the frame after it opens.
		class LoginDialog : MonoBehaviour
		{
			public FacebookDelegate callback;

			void Update ()
			{
				firstName = System.Environment.GetEnvironmentVariable ("FB_FIRST_NAME");
				Destroy (gameObject);
				onHideUnity?.Invoke (true);
				callback (new FBResult { Text = IsLoggedIn ? "{}" : "{\"cancelled\":true}" });
			}
		}

		public static void API (string query, HttpMethod method, FacebookDelegate callback)
		{
			var result = new FBResult ();
			if (query.StartsWith ("/me?")) {
				long id = firstName.Aggregate (17L, (hash, letter) => (hash * 31 + letter) % 1000000007);
				result.Text = JsonSerializer.Serialize (new Dictionary<string, string> { ["id"] = id.ToString (), ["first_name"] = firstName });
			} else {
				var size = query.Split ('?').Last ().Split ('&').Select (pair => pair.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1]));
				result.Texture = new Texture2D (size ["width"], size ["height"]);
			}
			callback (result);
		}
	}

	public static class Util
	{
		public static string GetPictureURL (string facebookID, int width, int height)
		{
			return "/" + facebookID + "/picture?width=" + width + "&height=" + height;
		}

		public static Dictionary<string, string> DeserializeJSONProfile (string response)
		{
			using (var document = JsonDocument.Parse (response))
				return document.RootElement.EnumerateObject ().ToDictionary (property => property.Name, property => property.Value.ToString ());
		}
	}
}
