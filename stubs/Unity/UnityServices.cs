// Stand-in for Unity's platform services (UnityEngine): Application, Screen, SystemInfo, WWW and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static List<string> openedUrls = new List<string> ();
		public static bool runInBackground;

		public static bool isWebPlayer
		{
			get { return false; }
		}

		public static string persistentDataPath
		{
			get
			{
				// Unlike Unity's fixed app folder, this stub uses KENO_DATA or a save folder in
				// the current directory, and creates it on each read.
				string path = Environment.GetEnvironmentVariable ("KENO_DATA");
				path = Path.GetFullPath (string.IsNullOrEmpty (path) ? "save" : path);
				Directory.CreateDirectory (path);
				return path;
			}
		}

		public static void OpenURL (string url)
		{
			// The URL is only printed and listed in this stub, whereas Unity opens it in the
			// system browser.
			Console.WriteLine ("OPEN URL " + url);
			openedUrls.Add (url);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum DeviceType
	{
		Unknown,
		Handheld,
		Console,
		Desktop
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable ("KENO_DEVICE_ID");
				if (!string.IsNullOrEmpty (id))
				{
					return id;
				}
				byte[] hash = SHA1.HashData (Encoding.UTF8.GetBytes (Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString (hash).ToLowerInvariant ();
			}
		}

		public static string deviceModel
		{
			get { return "PC " + RuntimeInformation.OSArchitecture; }
		}

		public static string deviceName
		{
			get { return Environment.MachineName; }
		}

		public static DeviceType deviceType
		{
			get { return DeviceType.Desktop; }
		}

		public static string operatingSystem
		{
			get { return RuntimeInformation.OSDescription; }
		}

		public static int systemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes / (1024 * 1024)); }
		}

		public static int processorCount
		{
			get { return Environment.ProcessorCount; }
		}

		public static string processorType
		{
			get { return RuntimeInformation.ProcessArchitecture.ToString (); }
		}

		public static int graphicsMemorySize
		{
			// Fixed at zero in this stub, unlike Unity, which reports the graphics device's value.
			get { return 0; }
		}

		public static int graphicsPixelFillrate
		{
			get { return 0; }
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (30) };

		volatile bool done;
		volatile string failure;
		volatile byte[] body;

		public WWW (string url) : this (url, null, null)
		{
		}

		public WWW (string url, byte[] postData, Hashtable headers)
		{
			Fetch (url, postData, headers);
		}

		public bool isDone
		{
			get { return done; }
		}

		public string error
		{
			get { return failure; }
		}

		public byte[] bytes
		{
			get { return body ?? new byte[0]; }
		}

		public static string EscapeURL (string s)
		{
			return Uri.EscapeDataString (s ?? string.Empty).Replace ("%20", "+");
		}

		async void Fetch (string url, byte[] postData, Hashtable headers)
		{
			try
			{
				HttpRequestMessage request = new HttpRequestMessage (postData == null ? HttpMethod.Get : HttpMethod.Post, Redirect (url));
				if (postData != null)
				{
					request.Content = new ByteArrayContent (postData);
				}
				if (headers != null)
				{
					foreach (DictionaryEntry header in headers)
					{
						request.Headers.TryAddWithoutValidation (header.Key.ToString (), header.Value + "");
					}
				}
				using (HttpResponseMessage response = await client.SendAsync (request).ConfigureAwait (false))
				{
					body = await response.Content.ReadAsByteArrayAsync ().ConfigureAwait (false);
					if (!response.IsSuccessStatusCode)
					{
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			done = true;
		}

		static Uri Redirect (string url)
		{
			Uri uri = new Uri (url);
			string server = Environment.GetEnvironmentVariable ("KENO_SERVER");
			if (string.IsNullOrEmpty (server))
			{
				return uri;
			}
			// When KENO_SERVER is set, its scheme, host and port replace the URL's own, keeping
			// path and query, whereas Unity requests the URL as given.
			return new Uri (new Uri (server).GetLeftPart (UriPartial.Authority) + uri.PathAndQuery);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static Object Load (string path, Type type)
		{
			// The type argument is ignored: only a .txt file under Resources beside the program
			// loads, always as a TextAsset.
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists (file))
			{
				return null;
			}
			return new TextAsset { name = Path.GetFileName (path), text = File.ReadAllText (file) };
		}
	}
}
