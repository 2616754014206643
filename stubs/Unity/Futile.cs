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
	public static FStage stage = new FStage();
	public static float resourceScale = 1f;

	internal static int pixelWidth = 1280;
	internal static int pixelHeight = 800;

	private static List<KeyValuePair<FNode, Action>> updateListeners = new List<KeyValuePair<FNode, Action>>();
	private static Dictionary<int, FSingleTouchableInterface> touchTakers = new Dictionary<int, FSingleTouchableInterface>();

	public void Init(FutileParams config)
	{
		float longest = Math.Max(pixelWidth, pixelHeight);
		FutileParams.Level level = null;
		foreach (FutileParams.Level candidate in config.levels)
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
		screen.pixelWidth = pixelWidth;
		screen.pixelHeight = pixelHeight;
		screen.width = pixelWidth / displayScale;
		screen.height = pixelHeight / displayScale;
		atlasManager = new FAtlasManager();
		stage = new FStage();
		updateListeners.Clear();
		touchTakers.Clear();
	}

	internal static void AddUpdateListener(FNode node, Action listener)
	{
		updateListeners.Add(new KeyValuePair<FNode, Action>(node, listener));
	}

	internal static void RunUpdateListeners()
	{
		foreach (KeyValuePair<FNode, Action> entry in updateListeners.ToArray())
		{
			if (entry.Key.isOnStage)
				entry.Value();
		}
	}

	// Nodes on stage that are visible through all their parents, in draw order.
	internal static List<FNode> VisibleNodes()
	{
		List<FNode> nodes = new List<FNode>();
		CollectVisible(stage, nodes);
		return nodes;
	}

	private static void CollectVisible(FNode node, List<FNode> nodes)
	{
		if (!node.isVisible)
			return;
		nodes.Add(node);
		FContainer container = node as FContainer;
		if (container == null)
			return;
		List<FNode> children = container.shouldSortByZ ? container.childNodes.OrderBy(child => child.sortZ).ToList() : new List<FNode>(container.childNodes);
		foreach (FNode child in children)
			CollectVisible(child, nodes);
	}

	private static bool IsReachable(object touchable)
	{
		FNode node = touchable as FNode;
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
				List<FNode> nodes = VisibleNodes();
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
		List<FNode> all = VisibleNodes();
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
	public float width;
	public float height;
	public float pixelWidth;
	public float pixelHeight;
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

	public bool DoesContainElementWithName(string name)
	{
		return elements.ContainsKey(name);
	}

	public void LoadAtlasFromTexture(string name, Texture2D tex)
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
	public void LoadAtlas(string atlas)
	{
	}

	/// <summary>
	/// Loads nothing, unlike Futile, which reads the font's glyph data; labels here are measured
	/// with fixed metrics instead.
	/// </summary>
	public void LoadFont(string name, string element, string config, float ox, float oy)
	{
	}

	/// <summary>
	/// Prints nothing here, while Futile logs every loaded element name.
	/// </summary>
	public void LogAllElementNames()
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

public class FutileParams
{
	internal class Level
	{
		public float maxLength;
		public float displayScale;
		public float resourceScale;
		public string suffix;
	}

	internal List<Level> levels = new List<Level>();
	public Vector2 origin = new Vector2(0.5f, 0.5f);
	public Color backgroundColor = new Color(0f, 0f, 0f);

	/// <summary>
	/// The four orientation flags are ignored here; Futile uses them to choose the supported screen
	/// orientations.
	/// </summary>
	public FutileParams(bool landscapeLeft, bool landscapeRight, bool portrait, bool portraitUpsideDown)
	{
	}

	public void AddResolutionLevel(float maxLength, float displayScale, float resourceScale, string suffix)
	{
		Level level = new Level();
		level.maxLength = maxLength;
		level.displayScale = displayScale;
		level.resourceScale = resourceScale;
		level.suffix = suffix;
		levels.Add(level);
	}
}

public class FShader
{
	private string name;
	private Shader shader;

	public static FShader CreateShader(string name, Shader shader)
	{
		FShader result = new FShader();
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

public class FNode
{
	public float x;
	public float y;
	public float scaleX = 1f;
	public float scaleY = 1f;
	public object data;
	public bool isVisible = true;
	public float sortZ;
	private float alphaValue = 1f;
	internal FContainer parent;
	internal bool singleTouch;
	internal bool multiTouch;

	public float scale
	{
		get { return scaleX; }
		set { scaleX = value; scaleY = value; }
	}

	public float alpha
	{
		get { return alphaValue; }
		set { alphaValue = Math.Max(0f, Math.Min(1f, value)); }
	}

	public FContainer container
	{
		get { return parent; }
	}

	public bool isOnStage
	{
		get
		{
			FNode node = this;
			while (node.parent != null)
				node = node.parent;
			return node == Futile.stage;
		}
	}

	internal bool IsVisibleOnStage()
	{
		for (FNode node = this; node != null; node = node.parent)
		{
			if (!node.isVisible)
				return false;
		}
		return true;
	}

	public void MoveToFront()
	{
		if (parent != null)
			parent.AddChild(this);
	}

	public Vector2 GetPosition()
	{
		return new Vector2(x, y);
	}

	public Vector2 GlobalToLocal(Vector2 global)
	{
		List<FNode> chain = new List<FNode>();
		for (FNode node = this; node != null; node = node.parent)
			chain.Add(node);
		Vector2 point = global;
		for (int i = chain.Count - 1; i >= 0; i--)
		{
			FNode node = chain[i];
			point = new Vector2((point.x - node.x) / node.scaleX, (point.y - node.y) / node.scaleY);
		}
		return point;
	}

	internal Vector2 LocalToGlobal(Vector2 local)
	{
		Vector2 point = local;
		for (FNode node = this; node != null; node = node.parent)
			point = new Vector2(point.x * node.scaleX + node.x, point.y * node.scaleY + node.y);
		return point;
	}

	public void EnableSingleTouch()
	{
		singleTouch = true;
	}

	public void EnableMultiTouch()
	{
		multiTouch = true;
	}

	public void ListenForUpdate(Action listener)
	{
		Futile.AddUpdateListener(this, listener);
	}
}

public class FContainer : FNode
{
	public List<FNode> childNodes = new List<FNode>();
	public bool shouldSortByZ;

	public void AddChild(FNode node)
	{
		if (node.parent != null)
			node.parent.childNodes.Remove(node);
		node.parent = this;
		childNodes.Add(node);
	}

	public void RemoveChild(FNode node)
	{
		if (node.parent != this)
			return;
		childNodes.Remove(node);
		node.parent = null;
	}

	public FNode GetChildAt(int index)
	{
		return childNodes[index];
	}
}

public class FStage : FContainer
{
}

public class FSprite : FNode
{
	public Color color = new Color(1f, 1f, 1f);
	public FShader shader;
	protected float baseWidth;
	protected float baseHeight;
	private string element;
	private Vector2 anchor = new Vector2(0.5f, 0.5f);

	public FSprite(string elementName)
	{
		SetElementByName(elementName);
	}

	public string elementName
	{
		get { return element; }
	}

	public Rect textureRect
	{
		get { return new Rect(-anchor.x * baseWidth, -anchor.y * baseHeight, baseWidth, baseHeight); }
	}

	public float width
	{
		get { return baseWidth * Math.Abs(scaleX); }
		set { scaleX = value / baseWidth; }
	}

	public float height
	{
		get { return baseHeight * Math.Abs(scaleY); }
		set { scaleY = value / baseHeight; }
	}

	public void SetAnchor(Vector2 anchor)
	{
		this.anchor = anchor;
	}

	public void SetElementByName(string elementName)
	{
		FAtlasElement found = Futile.atlasManager.GetElement(elementName);
		element = elementName;
		baseWidth = found.width;
		baseHeight = found.height;
	}
}

public class FSliceSprite : FSprite
{
	/// <summary>
	/// The slice insets are ignored, so only the given size is kept; Futile's FSliceSprite
	/// stretches the middle and keeps the borders.
	/// </summary>
	public FSliceSprite(string element, float width, float height, float left, float top, float right, float bottom) : base(element)
	{
		baseWidth = width;
		baseHeight = height;
	}
}

public class FLabel : FNode
{
	/// <summary>
	/// Every character counts as 19.2 by 32 units whatever the font, so a 5-character line is 96
	/// wide; Futile measures text from the font's glyphs.
	/// </summary>
	private const float GlyphWidth = 0.6f * 32f;
	private const float LineHeight = 32f;
	private string textValue;
	private float anchorX = 0.5f;
	private float anchorY = 0.5f;
	private string fontName;
	public Color color = new Color(1f, 1f, 1f);

	public FLabel(string fontName, string text)
	{
		this.fontName = fontName;
		this.text = text;
	}

	public string text
	{
		get { return textValue; }
		set { textValue = value ?? string.Empty; }
	}

	public Rect textRect
	{
		get
		{
			string[] lines = textValue.Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Math.Max(longest, line.TrimEnd('\r').Length);
			float width = longest * GlyphWidth;
			float height = lines.Length * LineHeight;
			return new Rect(-anchorX * width, -anchorY * height, width, height);
		}
	}

	public void SetAnchor(float ax, float ay)
	{
		anchorX = ax;
		anchorY = ay;
	}

	public void SetAnchor(Vector2 anchor)
	{
		SetAnchor(anchor.x, anchor.y);
	}
}

public class FButton : FContainer, FSingleTouchableInterface
{
	public delegate void ButtonSignalDelegate(FButton button);

	public event ButtonSignalDelegate SignalPress;
	public event ButtonSignalDelegate SignalRelease;

	public FSprite sprite;
	public FLabel label;
	private string upElement;
	private string downElement;
	private Color upColor = new Color(1f, 1f, 1f);
	private Color downColor = new Color(1f, 1f, 1f);

	public FButton(string upElement) : this(upElement, upElement)
	{
	}

	public FButton(string upElement, string downElement)
	{
		this.upElement = upElement;
		this.downElement = downElement;
		sprite = new FSprite(upElement);
		AddChild(sprite);
		EnableSingleTouch();
	}

	public FLabel AddLabel(string font, string text, Color color)
	{
		if (label != null)
			RemoveChild(label);
		label = new FLabel(font, text);
		label.color = color;
		AddChild(label);
		PlaceLabel();
		return label;
	}

	public void SetColors(Color up, Color down)
	{
		upColor = up;
		downColor = down;
		sprite.color = up;
	}

	public void SetAnchor(float ax, float ay)
	{
		sprite.SetAnchor(new Vector2(ax, ay));
		PlaceLabel();
	}

	private void PlaceLabel()
	{
		if (label == null)
			return;
		Rect rect = sprite.textureRect;
		label.x = sprite.x + (rect.x + rect.width / 2f) * sprite.scaleX;
		label.y = sprite.y + (rect.y + rect.height / 2f) * sprite.scaleY;
	}

	private bool IsInside(FTouch touch)
	{
		return sprite.textureRect.Contains(sprite.GlobalToLocal(touch.position));
	}

	private void ShowPressed(bool pressed)
	{
		sprite.SetElementByName(pressed ? downElement : upElement);
		sprite.color = pressed ? downColor : upColor;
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

	/// <summary>
	/// SignalRelease fires wherever the finger lifts. Futile fires it only for a release over the
	/// button and raises SignalReleaseOutside otherwise, an event this stub lacks.
	/// </summary>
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

public static class FSoundManager
{
	private static AudioSource music = new AudioSource();

	/// <summary>
	/// Returns a new AudioSource with the id as its clip and plays nothing, where Futile plays the
	/// sound.
	/// </summary>
	public static AudioSource PlaySound(string id)
	{
		AudioSource source = new AudioSource();
		source.clip = id;
		return source;
	}

	/// <summary>
	/// Plays nothing, unlike Futile.
	/// </summary>
	public static void PlaySound(string id, float volume)
	{
	}

	/// <summary>
	/// Starts no music, so GetMusicSource keeps returning the same idle source.
	/// </summary>
	public static void PlayMusic(string id, float volume)
	{
	}

	public static AudioSource GetMusicSource()
	{
		return music;
	}
}

public static class ListUtil
{
	public static T Pop<T>(List<T> list)
	{
		T last = list[list.Count - 1];
		list.RemoveAt(list.Count - 1);
		return last;
	}
}
