// Stand-in for the Unity engine's core types (UnityEngine): vectors, colours, rects,
// textures, touch phases, behaviours, frame time, logging, shaders, audio and the
// on-screen keyboard. Plain data with no drawing; the host (Host.cs) plays the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator - (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x - b.x, a.y - b.y);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b) : this (r, g, b, 1f)
		{
		}

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString ()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x <= x + width && point.y >= y && point.y <= y + height;
		}
	}

	public class Object
	{
		public string name = string.Empty;
	}

	public enum FilterMode
	{
		Point,
		Bilinear,
		Trilinear
	}

	// Pixels are kept row by row from the bottom, as Unity keeps them.
	public class Texture2D : Object
	{
		public int width;
		public int height;
		public FilterMode filterMode = FilterMode.Bilinear;
		private Color32[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public Color32[] GetPixels32 ()
		{
			return (Color32[])pixels.Clone ();
		}

		public void SetPixels32 (Color32[] colors)
		{
			Array.Copy (colors, pixels, Math.Min (colors.Length, pixels.Length));
		}

		public Color32 GetPixel32 (int x, int y)
		{
			return pixels[y * width + x];
		}

		public void Apply ()
		{
		}
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	// Unity calls a behaviour's Start, Update and OnApplication* methods by name; so does the host.
	public class MonoBehaviour : Object
	{
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Debug
	{
		public static bool quiet;

		public static void Log (object message)
		{
			if (!quiet)
				Console.WriteLine (message);
		}
	}

	public class Shader : Object
	{
		public static Shader Find (string name)
		{
			Shader shader = new Shader ();
			shader.name = name;
			return shader;
		}
	}

	public class AudioSource : Object
	{
		public float volume = 1f;
		public string clip;
	}

	// The host types into the keyboard that the game opened last.
	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard current;
		public string text = string.Empty;
		public bool done;
		public bool active = true;
		public string prompt;

		public static TouchScreenKeyboard Open (string prompt)
		{
			current = new TouchScreenKeyboard ();
			current.prompt = prompt;
			return current;
		}
	}
}
