// Stand-in for the Unity engine's services: the application (URLs, data folder, screenshot), input,
// screen, time, log, sound, camera, textures and WWW. Prints what the engine would show or do.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>A folder on this machine: PERSISTENT_DATA_PATH, else persistentData under the working folder.</summary>
		public static string persistentDataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "persistentData");

		public static void OpenURL(string url)
		{
			Console.WriteLine("open: " + url);
		}

		/// <summary>Writes a blank placeholder picture at the end of the frame: there is no renderer.</summary>
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(persistentDataPath, filename);
			Frames.endOfFrame.Add(() =>
			{
				Directory.CreateDirectory(persistentDataPath);
				File.WriteAllBytes(path, new byte[0]);
			});
		}
	}

	public static class Input
	{
		/// <summary>Set by the host: the touch in pixels, and whether it is released this frame.</summary>
		public static Vector3 mousePosition;
		public static bool mouseUp;

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class Screen
	{
		public static Resolution currentResolution
		{
			get { return new Resolution { width = 480, height = 800 }; }
		}
	}

	public static class Time
	{
		public static float deltaTime = 1 / 60F;

		public static float timeSinceLevelLoad
		{
			get { return Frames.count * deltaTime; }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play()
		{
			Console.WriteLine("sound: " + this.gameObject.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>100 pixels a unit, the screen's centre at 0,0.</summary>
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3((position.x - Screen.currentResolution.width / 2) / 100F, (position.y - Screen.currentResolution.height / 2) / 100F, position.z);
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public byte[] bytes;
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>Reads a file:// URL, a path, or an http URL on this machine, at once.</summary>
	public class WWW
	{
		public bool isDone;
		public string error;
		public Texture2D texture;

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
				byte[] bytes;
				if (uri.IsAbsoluteUri && uri.Scheme.StartsWith("http"))
				{
					if (!uri.IsLoopback)
					{
						throw new IOException("no network but this machine");
					}
					bytes = new HttpClient().GetByteArrayAsync(uri).GetAwaiter().GetResult();
				}
				else
				{
					bytes = File.ReadAllBytes(uri.IsAbsoluteUri ? uri.LocalPath : url);
				}
				this.texture = new Texture2D { bytes = bytes };
			}
			catch (Exception e)
			{
				this.error = e.Message;
			}
			this.isDone = true;
		}

		/// <summary>Spaces become '+', as .NET's URL encoder does.</summary>
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}
}
