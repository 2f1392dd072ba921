// Stand-in for UnityEngine.WWW: a real HTTP GET, started by the constructor, that follows the
// process's HTTP proxy setting. A coroutine that yields it resumes once it is done; Host waits for
// the reply before game time moves on.
using System;
using System.Buffers.Binary;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		readonly Task request;
		byte[] bytes = new byte[0];

		public WWW (string url)
		{
			request = Get (url);
			Host.requests.Add (request);
		}

		public bool isDone => request.IsCompleted;
		public string error { get; private set; }
		public string text => Encoding.UTF8.GetString (bytes);

		// Its size is read from a PNG reply; any other reply gives a small blank texture.
		public Texture2D texture {
			get {
				if (bytes.Length > 24 && Encoding.ASCII.GetString (bytes, 1, 3) == "PNG")
					return new Texture2D (BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (16)), BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (20)));
				return new Texture2D (8, 8);
			}
		}

		async Task Get (string url)
		{
			try {
				using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds (20) })
				using (var reply = await client.GetAsync (url)) {
					bytes = await reply.Content.ReadAsByteArrayAsync ();
					if (!reply.IsSuccessStatusCode)
						error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}
