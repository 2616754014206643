// Stand-in for the Unity engine loop: runs a behaviour's frames in real time, injects touches and lists the labels on screen.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using UnityEngine;

public class EngineHost
{
	private const double FrameSeconds = 1.0 / 60.0;
	private const double MaxDeltaTime = 1.0 / 3.0;
	private readonly int pixelWidth;
	private readonly int pixelHeight;
	private readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
	private readonly Stopwatch clock = Stopwatch.StartNew();
	private readonly List<FTouch> nextTouches = new List<FTouch>();
	private double lastFrame;

	public EngineHost(int pixelWidth = 1280, int pixelHeight = 800)
	{
		this.pixelWidth = pixelWidth;
		this.pixelHeight = pixelHeight;
	}

	public void Start(MonoBehaviour behaviour)
	{
		Futile.pixelWidth = pixelWidth;
		Futile.pixelHeight = pixelHeight;
		Go.Reset();
		TouchScreenKeyboard.current = null;
		StoreBilling.away = false;
		Time.deltaTime = 0f;
		Time.time = 0f;
		behaviours.Add(behaviour);
		lastFrame = clock.Elapsed.TotalSeconds;
		// Only Start is invoked, and at once. Unity first calls Awake and OnEnable, and calls
		// Start just before the behaviour's first Update.
		Call(behaviour, "Start");
	}

	public void Frame()
	{
		double now = clock.Elapsed.TotalSeconds;
		float deltaTime = (float)Math.Min(now - lastFrame, MaxDeltaTime);
		lastFrame = now;
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		// Update reaches only the behaviours added through Start here, whereas Unity sends it to
		// every active, enabled MonoBehaviour in the scene.
		foreach (MonoBehaviour behaviour in behaviours.ToArray())
			Call(behaviour, "Update");
		Futile.RunUpdateListeners();
		Go.Update(deltaTime);
		FTouch[] touches = nextTouches.ToArray();
		nextTouches.Clear();
		// Touches queued before this frame are handed over only after Update, the update listeners
		// and the tweens have run. Unity updates its input state before any Update is called.
		Futile.DeliverTouches(touches);
	}

	public void Wait(double seconds)
	{
		RunFor(seconds, null);
	}

	public void Tap(float x, float y)
	{
		Touch(x, y, TouchPhase.Began);
		Frame();
		Touch(x, y, TouchPhase.Ended);
		Frame();
	}

	public void Hold(float x, float y, double seconds)
	{
		Touch(x, y, TouchPhase.Began);
		Frame();
		RunFor(seconds, () => Touch(x, y, TouchPhase.Stationary));
		Touch(x, y, TouchPhase.Ended);
		Frame();
	}

	public bool TapText(string text)
	{
		Vector2? centre = Find(text);
		if (centre == null)
			return false;
		Tap(centre.Value.x, centre.Value.y);
		return true;
	}

	public bool HoldText(string text, double seconds)
	{
		Vector2? centre = Find(text);
		if (centre == null)
			return false;
		Hold(centre.Value.x, centre.Value.y, seconds);
		return true;
	}

	public void Type(string text)
	{
		TouchScreenKeyboard keyboard = TouchScreenKeyboard.current;
		if (keyboard == null)
			return;
		keyboard.text = text;
		keyboard.done = true;
		keyboard.active = false;
	}

	public void Pause()
	{
		StoreBilling.away = true;
		CallAll("OnApplicationFocus", false);
		CallAll("OnApplicationPause", true);
	}

	public void Resume()
	{
		StoreBilling.away = false;
		CallAll("OnApplicationPause", false);
		CallAll("OnApplicationFocus", true);
	}

	public void Quit()
	{
		CallAll("OnApplicationQuit");
	}

	// Each visible label as "text @ x,y": its text (line breaks written \n) and the centre of its text in screen points.
	public List<string> Show()
	{
		List<string> lines = new List<string>();
		foreach (FLabel label in VisibleLabels())
		{
			Vector2 centre = Centre(label);
			lines.Add(label.text.Replace("\n", "\\n") + " @ " + Format(centre.x) + "," + Format(centre.y));
		}
		return lines;
	}

	public Vector2? Find(string text)
	{
		List<FLabel> labels = VisibleLabels();
		for (int i = labels.Count - 1; i >= 0; i--)
		{
			if (labels[i].text == text)
				return Centre(labels[i]);
		}
		return null;
	}

	private void RunFor(double seconds, Action beforeFrame)
	{
		double end = clock.Elapsed.TotalSeconds + seconds;
		do
		{
			double frameStart = clock.Elapsed.TotalSeconds;
			if (beforeFrame != null)
				beforeFrame();
			Frame();
			double remaining = frameStart + FrameSeconds - clock.Elapsed.TotalSeconds;
			if (remaining > 0)
				Thread.Sleep(TimeSpan.FromSeconds(remaining));
		}
		while (clock.Elapsed.TotalSeconds < end);
	}

	private void Touch(float x, float y, TouchPhase phase)
	{
		FTouch touch = new FTouch();
		touch.position = new Vector2(x - Futile.screen.width / 2f, y - Futile.screen.height / 2f);
		touch.phase = phase;
		touch.fingerId = 0;
		nextTouches.Add(touch);
	}

	private static List<FLabel> VisibleLabels()
	{
		List<FLabel> labels = new List<FLabel>();
		foreach (FNode node in Futile.VisibleNodes())
		{
			FLabel label = node as FLabel;
			if (label != null && label.text.Length > 0)
				labels.Add(label);
		}
		return labels;
	}

	private static Vector2 Centre(FLabel label)
	{
		Rect rect = label.textRect;
		Vector2 stagePoint = label.LocalToGlobal(new Vector2(rect.x + rect.width / 2f, rect.y + rect.height / 2f));
		return new Vector2(stagePoint.x + Futile.screen.width / 2f, stagePoint.y + Futile.screen.height / 2f);
	}

	private static string Format(float value)
	{
		return ((float)Math.Round(value, 1) + 0f).ToString("0.#", CultureInfo.InvariantCulture);
	}

	private void CallAll(string name, params object[] arguments)
	{
		foreach (MonoBehaviour behaviour in behaviours.ToArray())
			Call(behaviour, name, arguments);
	}

	private static void Call(MonoBehaviour behaviour, string name, params object[] arguments)
	{
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
		{
			foreach (MethodInfo method in type.GetMethods(flags))
			{
				if (method.Name != name || method.GetParameters().Length != arguments.Length)
					continue;
				try
				{
					method.Invoke(behaviour, arguments);
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				return;
			}
		}
	}
}
