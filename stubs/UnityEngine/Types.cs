// Stand-in for the rest of UnityEngine that the scripts call: values, assets, the camera, animation,
// audio, textures, screen, application, time, input, log and player prefs. There is no renderer and
// no device: a texture is blank, a clip is a name, a sound is a flag.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one => new Vector3 (1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1, 1);
		public static Color cyan => new Color (0, 1, 1, 1);

		public override string ToString ()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class WaitForEndOfFrame
	{
	}

	public class AnimationClip : Object
	{
	}

	public class Material : Object
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main => Host.MainCamera ();
	}

	public class Canvas : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1;
	}

	// The clip that is set is the pose shown: with no renderer, Play has nothing more to move.
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState> ();
		AnimationClip current;

		// A clip that is set joins the object's states.
		public AnimationClip clip {
			get { return current; }
			set {
				current = value;
				if (!states.Any (state => state.clip == value))
					states.Add (new AnimationState { clip = value });
			}
		}

		public void Play ()
		{
		}

		public IEnumerator GetEnumerator ()
		{
			return states.GetEnumerator ();
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D (int width, int height, TextureFormat format, bool mipChain) : this (width, height)
		{
		}

		public void ReadPixels (Rect source, int destX, int destY)
		{
		}

		public void Apply ()
		{
		}

		// A real PNG of the texture's size, blank: there is no renderer to read pixels from.
		public byte[] EncodeToPNG ()
		{
			var pixels = new MemoryStream ();
			using (var deflate = new ZLibStream (pixels, CompressionLevel.Fastest, true))
				deflate.Write (new byte[(width * 3 + 1) * height]);
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian (header, width);
			BinaryPrimitives.WriteInt32BigEndian (header.AsSpan (4), height);
			header [8] = 8;
			header [9] = 2;
			var png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk (png, "IHDR", header);
			Chunk (png, "IDAT", pixels.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static void Chunk (Stream png, string type, byte[] data)
		{
			var body = Encoding.ASCII.GetBytes (type).Concat (data).ToArray ();
			var number = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian (number, data.Length);
			png.Write (number);
			png.Write (body);
			uint crc = 0xFFFFFFFF;
			foreach (var b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			BinaryPrimitives.WriteUInt32BigEndian (number, ~crc);
			png.Write (number);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	// Settings: SCREEN_WIDTH and SCREEN_HEIGHT (1080 x 1920 by default).
	public static class Screen
	{
		public static int width => Setting ("SCREEN_WIDTH", 1080);
		public static int height => Setting ("SCREEN_HEIGHT", 1920);

		static int Setting (string name, int value)
		{
			return int.TryParse (Environment.GetEnvironmentVariable (name), out var set) ? set : value;
		}
	}

	// Setting: PERSISTENT_DATA_PATH (a folder "persistent" in the working folder by default).
	public static class Application
	{
		public static string persistentDataPath =>
			Directory.CreateDirectory (Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH") ?? "persistent").FullName;

		public static void Quit ()
		{
			Host.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKeyDown (string name)
		{
			return Host.keys.Contains (name);
		}
	}

	// The player log: standard error.
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	// Kept in memory for the player's run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static string GetString (string key)
		{
			return prefs.TryGetValue (key, out var value) && value is string text ? text : string.Empty;
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		public static int GetInt (string key)
		{
			return prefs.TryGetValue (key, out var value) && value is int number ? number : 0;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static bool HasKey (string key)
		{
			return prefs.ContainsKey (key);
		}

		public static void DeleteKey (string key)
		{
			prefs.Remove (key);
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}
}
