// Stand-in for the Futile 2D framework: a scene graph with no drawing (nodes, sprites, labels, buttons, touches, atlases, sounds).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Futile
{
	public static Futile instance = new Futile();
	public static FAtlasManager atlasManager = new FAtlasManager();
	public static FScreen screen = new FScreen();
	public static O766 stage = new O766();
	public static float resourceScale = 1f;

	internal static int pixelWidth = 1280;
	internal static int pixelHeight = 800;

	private static List<KeyValuePair<O603, Action>> updateListeners = new List<KeyValuePair<O603, Action>>();
	private static Dictionary<int, FSingleTouchableInterface> touchTakers = new Dictionary<int, FSingleTouchableInterface>();

	public void Init(O466 config)
	{
		float longest = Math.Max(pixelWidth, pixelHeight);
		O466.Level level = null;
		foreach (O466.Level candidate in config.levels)
		{
			if (candidate.maxLength >= longest)
			{
				level = candidate;
				break;
			}
		}
		if (level == null && config.levels.Count > 0)
			level = config.levels[config.levels.Count - 1];
		float displayScale = level == null ? 1f : level.displayScale;
		resourceScale = level == null ? 1f : level.resourceScale;
		screen = new FScreen();
		screen.O385 = pixelWidth;
		screen.O386 = pixelHeight;
		screen.O381 = pixelWidth / displayScale;
		screen.O382 = pixelHeight / displayScale;
		atlasManager = new FAtlasManager();
		stage = new O766();
		updateListeners.Clear();
		touchTakers.Clear();
	}

	internal static void AddUpdateListener(O603 node, Action listener)
	{
		updateListeners.Add(new KeyValuePair<O603, Action>(node, listener));
	}

	internal static void RunUpdateListeners()
	{
		foreach (KeyValuePair<O603, Action> entry in updateListeners.ToArray())
		{
			if (entry.Key.isOnStage)
				entry.Value();
		}
	}

	// Nodes on stage that are visible through all their parents, in draw order.
	internal static List<O603> VisibleNodes()
	{
		List<O603> nodes = new List<O603>();
		CollectVisible(stage, nodes);
		return nodes;
	}

	private static void CollectVisible(O603 node, List<O603> nodes)
	{
		if (!node.O628)
			return;
		nodes.Add(node);
		O486 container = node as O486;
		if (container == null)
			return;
		List<O603> children = container.O490 ? container.O487.OrderBy(child => child.O629).ToList() : new List<O603>(container.O487);
		foreach (O603 child in children)
			CollectVisible(child, nodes);
	}

	private static bool IsReachable(object touchable)
	{
		O603 node = touchable as O603;
		return node != null && node.isOnStage && node.IsVisibleOnStage();
	}

	internal static void DeliverTouches(FTouch[] touches)
	{
		if (touches.Length == 0)
			return;
		foreach (FTouch touch in touches)
		{
			FSingleTouchableInterface taker;
			touchTakers.TryGetValue(touch.fingerId, out taker);
			if (touch.phase == TouchPhase.Began)
			{
				touchTakers.Remove(touch.fingerId);
				List<O603> nodes = VisibleNodes();
				for (int i = nodes.Count - 1; i >= 0; i--)
				{
					FSingleTouchableInterface candidate = nodes[i] as FSingleTouchableInterface;
					if (candidate == null || !nodes[i].singleTouch || !IsReachable(candidate))
						continue;
					if (candidate.HandleSingleTouchBegan(touch))
					{
						touchTakers[touch.fingerId] = candidate;
						break;
					}
				}
			}
			else if (taker != null)
			{
				bool reachable = IsReachable(taker);
				if (!reachable || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					touchTakers.Remove(touch.fingerId);
				if (!reachable)
					continue;
				if (touch.phase == TouchPhase.Moved)
					taker.HandleSingleTouchMoved(touch);
				else if (touch.phase == TouchPhase.Ended)
					taker.HandleSingleTouchEnded(touch);
				else if (touch.phase == TouchPhase.Canceled)
					taker.HandleSingleTouchCanceled(touch);
			}
		}
		List<O603> all = VisibleNodes();
		for (int i = all.Count - 1; i >= 0; i--)
		{
			FMultiTouchableInterface multi = all[i] as FMultiTouchableInterface;
			if (multi != null && all[i].multiTouch && IsReachable(multi))
				multi.HandleMultiTouch(touches);
		}
	}
}

public class FScreen
{
	public float O381;
	public float O382;
	public float O385;
	public float O386;
}

internal class FAtlasElement
{
	public string name;
	public float width;
	public float height;
}

public class FAtlasManager
{
	private Dictionary<string, FAtlasElement> elements = new Dictionary<string, FAtlasElement>();

	public bool O58(string name)
	{
		return elements.ContainsKey(name);
	}

	public void O60(string name, Texture2D tex)
	{
		if (elements.ContainsKey(name))
			return;
		FAtlasElement element = new FAtlasElement();
		element.name = name;
		element.width = tex.width / Futile.resourceScale;
		element.height = tex.height / Futile.resourceScale;
		elements[name] = element;
	}

	// The game's art atlases and fonts are not here: their elements fall back to the placeholder.
	public void O73(string atlas)
	{
	}

	public void O87(string name, string element, string config, float ox, float oy)
	{
	}

	public void O100()
	{
	}

	internal FAtlasElement GetElement(string name)
	{
		FAtlasElement element;
		if (name != null && elements.TryGetValue(name, out element))
			return element;
		element = new FAtlasElement();
		element.name = name;
		element.width = 64f;
		element.height = 64f;
		return element;
	}
}

public class O466
{
	internal class Level
	{
		public float maxLength;
		public float displayScale;
		public float resourceScale;
		public string suffix;
	}

	internal List<Level> levels = new List<Level>();
	public Vector2 O468 = new Vector2(0.5f, 0.5f);
	public Color O475 = new Color(0f, 0f, 0f);

	public O466(bool landscapeLeft, bool landscapeRight, bool portrait, bool portraitUpsideDown)
	{
	}

	public void O481(float maxLength, float displayScale, float resourceScale, string suffix)
	{
		Level level = new Level();
		level.maxLength = maxLength;
		level.displayScale = displayScale;
		level.resourceScale = resourceScale;
		level.suffix = suffix;
		levels.Add(level);
	}
}

public class O414
{
	private string name;
	private Shader shader;

	public static O414 O429(string name, Shader shader)
	{
		O414 result = new O414();
		result.name = name;
		result.shader = shader;
		return result;
	}
}

public class FTouch
{
	public Vector2 position;
	public TouchPhase phase;
	public int fingerId;
}

public interface FSingleTouchableInterface
{
	bool HandleSingleTouchBegan(FTouch touch);
	void HandleSingleTouchMoved(FTouch touch);
	void HandleSingleTouchEnded(FTouch touch);
	void HandleSingleTouchCanceled(FTouch touch);
}

public interface FMultiTouchableInterface
{
	bool HandleMultiTouch(FTouch[] touches);
}

public class O603
{
	public float x;
	public float y;
	public float O630 = 1f;
	public float O631 = 1f;
	public object O626;
	public bool O628 = true;
	public float O629;
	private float alphaValue = 1f;
	internal O486 parent;
	internal bool singleTouch;
	internal bool multiTouch;

	public float scale
	{
		get { return O630; }
		set { O630 = value; O631 = value; }
	}

	public float alpha
	{
		get { return alphaValue; }
		set { alphaValue = Math.Max(0f, Math.Min(1f, value)); }
	}

	public O486 container
	{
		get { return parent; }
	}

	public bool isOnStage
	{
		get
		{
			O603 node = this;
			while (node.parent != null)
				node = node.parent;
			return node == Futile.stage;
		}
	}

	internal bool IsVisibleOnStage()
	{
		for (O603 node = this; node != null; node = node.parent)
		{
			if (!node.O628)
				return false;
		}
		return true;
	}

	public void O696()
	{
		if (parent != null)
			parent.AddChild(this);
	}

	public Vector2 O729()
	{
		return new Vector2(x, y);
	}

	public Vector2 O674(Vector2 global)
	{
		List<O603> chain = new List<O603>();
		for (O603 node = this; node != null; node = node.parent)
			chain.Add(node);
		Vector2 point = global;
		for (int i = chain.Count - 1; i >= 0; i--)
		{
			O603 node = chain[i];
			point = new Vector2((point.x - node.x) / node.O630, (point.y - node.y) / node.O631);
		}
		return point;
	}

	internal Vector2 LocalToGlobal(Vector2 local)
	{
		Vector2 point = local;
		for (O603 node = this; node != null; node = node.parent)
			point = new Vector2(point.x * node.O630 + node.x, point.y * node.O631 + node.y);
		return point;
	}

	public void O664()
	{
		singleTouch = true;
	}

	public void O666()
	{
		multiTouch = true;
	}

	public void ListenForUpdate(Action listener)
	{
		Futile.AddUpdateListener(this, listener);
	}
}

public class O486 : O603
{
	public List<O603> O487 = new List<O603>();
	public bool O490;

	public void AddChild(O603 node)
	{
		if (node.parent != null)
			node.parent.O487.Remove(node);
		node.parent = this;
		O487.Add(node);
	}

	public void O498(O603 node)
	{
		if (node.parent != this)
			return;
		O487.Remove(node);
		node.parent = null;
	}

	public O603 O502(int index)
	{
		return O487[index];
	}
}

public class O766 : O486
{
}

public class O730 : O603
{
	public Color O745 = new Color(1f, 1f, 1f);
	public O414 O518;
	protected float baseWidth;
	protected float baseHeight;
	private string element;
	private Vector2 anchor = new Vector2(0.5f, 0.5f);

	public O730(string elementName)
	{
		O531(elementName);
	}

	public string elementName
	{
		get { return element; }
	}

	public Rect textureRect
	{
		get { return new Rect(-anchor.x * baseWidth, -anchor.y * baseHeight, baseWidth, baseHeight); }
	}

	public float O746
	{
		get { return baseWidth * Math.Abs(O630); }
		set { O630 = value / baseWidth; }
	}

	public float O747
	{
		get { return baseHeight * Math.Abs(O631); }
		set { O631 = value / baseHeight; }
	}

	public void O763(Vector2 anchor)
	{
		this.anchor = anchor;
	}

	public void O531(string elementName)
	{
		FAtlasElement found = Futile.atlasManager.GetElement(elementName);
		element = elementName;
		baseWidth = found.width;
		baseHeight = found.height;
	}
}

public class O1073 : O730
{
	public O1073(string element, float width, float height, float left, float top, float right, float bottom) : base(element)
	{
		baseWidth = width;
		baseHeight = height;
	}
}

public class O559 : O603
{
	private const float GlyphWidth = 0.6f * 32f;
	private const float LineHeight = 32f;
	private string text;
	private float anchorX = 0.5f;
	private float anchorY = 0.5f;
	private string fontName;
	public Color O580 = new Color(1f, 1f, 1f);

	public O559(string fontName, string text)
	{
		this.fontName = fontName;
		O577 = text;
	}

	public string O577
	{
		get { return text; }
		set { text = value ?? string.Empty; }
	}

	public Rect O581
	{
		get
		{
			string[] lines = text.Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Math.Max(longest, line.TrimEnd('\r').Length);
			float width = longest * GlyphWidth;
			float height = lines.Length * LineHeight;
			return new Rect(-anchorX * width, -anchorY * height, width, height);
		}
	}

	public void O597(float ax, float ay)
	{
		anchorX = ax;
		anchorY = ay;
	}

	public void O600(Vector2 anchor)
	{
		O597(anchor.x, anchor.y);
	}
}

public class O814 : O486, FSingleTouchableInterface
{
	public delegate void ButtonSignalDelegate(O814 button);

	public event ButtonSignalDelegate SignalPress;
	public event ButtonSignalDelegate SignalRelease;

	public O730 O838;
	public O559 O836;
	private string upElement;
	private string downElement;
	private Color upColor = new Color(1f, 1f, 1f);
	private Color downColor = new Color(1f, 1f, 1f);

	public O814(string upElement) : this(upElement, upElement)
	{
	}

	public O814(string upElement, string downElement)
	{
		this.upElement = upElement;
		this.downElement = downElement;
		O838 = new O730(upElement);
		AddChild(O838);
		O664();
	}

	public O559 AddLabel(string font, string text, Color color)
	{
		if (O836 != null)
			O498(O836);
		O836 = new O559(font, text);
		O836.O580 = color;
		AddChild(O836);
		PlaceLabel();
		return O836;
	}

	public void SetColors(Color up, Color down)
	{
		upColor = up;
		downColor = down;
		O838.O745 = up;
	}

	public void O877(float ax, float ay)
	{
		O838.O763(new Vector2(ax, ay));
		PlaceLabel();
	}

	private void PlaceLabel()
	{
		if (O836 == null)
			return;
		Rect rect = O838.textureRect;
		O836.x = O838.x + (rect.x + rect.width / 2f) * O838.O630;
		O836.y = O838.y + (rect.y + rect.height / 2f) * O838.O631;
	}

	private bool IsInside(FTouch touch)
	{
		return O838.textureRect.Contains(O838.O674(touch.position));
	}

	private void ShowPressed(bool pressed)
	{
		O838.O531(pressed ? downElement : upElement);
		O838.O745 = pressed ? downColor : upColor;
	}

	public bool HandleSingleTouchBegan(FTouch touch)
	{
		if (!IsInside(touch))
			return false;
		ShowPressed(true);
		if (SignalPress != null)
			SignalPress(this);
		return true;
	}

	public void HandleSingleTouchMoved(FTouch touch)
	{
		ShowPressed(IsInside(touch));
	}

	public void HandleSingleTouchEnded(FTouch touch)
	{
		ShowPressed(false);
		if (SignalRelease != null)
			SignalRelease(this);
	}

	public void HandleSingleTouchCanceled(FTouch touch)
	{
		ShowPressed(false);
	}
}

public static class O1106
{
	private static AudioSource music = new AudioSource();

	public static AudioSource O1121(string id)
	{
		AudioSource source = new AudioSource();
		source.clip = id;
		return source;
	}

	public static void O1123(string id, float volume)
	{
	}

	public static void O1128(string id, float volume)
	{
	}

	public static AudioSource O1135()
	{
		return music;
	}
}

public static class O1410
{
	public static T Pop<T>(List<T> list)
	{
		T last = list[list.Count - 1];
		list.RemoveAt(list.Count - 1);
		return last;
	}
}
