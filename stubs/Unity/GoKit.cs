// Stand-in for GoKit tweens: float fields and properties eased by reflection, advanced by the host's frames.
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// This stub defines seven ease types, while GoKit's own ease enum also has further families such
/// as sine, quad and elastic, so names beyond these seven do not compile against this stub.
/// </summary>
public enum EaseType
{
	Linear,
	BackIn,
	BackOut,
	BounceOut,
	CubicIn,
	CubicOut,
	CubicInOut
}

public class TweenConfig
{
	internal class FloatProperty
	{
		public string name;
		public float end;
		public bool relative;
	}

	internal List<FloatProperty> properties = new List<FloatProperty>();
	internal EaseType easeType = EaseType.Linear;
	internal float delay;
	internal Action<AbstractTween> completeHandler;

	public TweenConfig floatProp(string name, float end, bool relative = false)
	{
		FloatProperty property = new FloatProperty();
		property.name = name;
		property.end = end;
		property.relative = relative;
		properties.Add(property);
		return this;
	}

	public TweenConfig setEaseType(EaseType easeType)
	{
		this.easeType = easeType;
		return this;
	}

	public TweenConfig setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public TweenConfig onComplete(Action<AbstractTween> handler)
	{
		completeHandler = handler;
		return this;
	}
}

public class AbstractTween
{
	private class Channel
	{
		public FieldInfo field;
		public PropertyInfo property;
		public TweenConfig.FloatProperty config;
		public float start;
		public float end;
	}

	private object target;
	private float duration;
	private TweenConfig config;
	private List<Channel> channels = new List<Channel>();
	private float elapsed;
	private bool started;

	internal AbstractTween(object target, float duration, TweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		this.config = config;
		foreach (TweenConfig.FloatProperty property in config.properties)
		{
			Channel channel = new Channel();
			channel.config = property;
			for (Type type = target.GetType(); type != null && channel.field == null && channel.property == null; type = type.BaseType)
			{
				BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
				channel.property = type.GetProperty(property.name, flags);
				if (channel.property == null)
					channel.field = type.GetField(property.name, flags);
			}
			if (channel.field == null && channel.property == null)
				throw new ArgumentException("tween target " + target.GetType().Name + " has no float member " + property.name);
			channels.Add(channel);
		}
	}

	private float Read(Channel channel)
	{
		return Convert.ToSingle(channel.field != null ? channel.field.GetValue(target) : channel.property.GetValue(target));
	}

	private void Write(Channel channel, float value)
	{
		if (channel.field != null)
			channel.field.SetValue(target, value);
		else
			channel.property.SetValue(target, value);
	}

	// Advances by deltaTime; returns true once finished.
	internal bool Advance(float deltaTime)
	{
		elapsed += deltaTime;
		if (elapsed < config.delay)
			return false;
		if (!started)
		{
			started = true;
			foreach (Channel channel in channels)
			{
				channel.start = Read(channel);
				channel.end = channel.config.relative ? channel.start + channel.config.end : channel.config.end;
			}
		}
		float progress = duration <= 0f ? 1f : Math.Min(1f, (elapsed - config.delay) / duration);
		if (progress < 1f)
		{
			float eased = Ease(config.easeType, progress);
			foreach (Channel channel in channels)
				Write(channel, channel.start + (channel.end - channel.start) * eased);
			return false;
		}
		foreach (Channel channel in channels)
			Write(channel, channel.end);
		if (config.completeHandler != null)
			config.completeHandler(this);
		return true;
	}

	private static float Ease(EaseType type, float t)
	{
		const float back = 1.70158f;
		switch (type)
		{
			case EaseType.BackIn:
				return t * t * ((back + 1f) * t - back);
			case EaseType.BackOut:
				t -= 1f;
				return t * t * ((back + 1f) * t + back) + 1f;
			case EaseType.BounceOut:
				return BounceOut(t);
			case EaseType.CubicIn:
				return t * t * t;
			case EaseType.CubicOut:
				t -= 1f;
				return t * t * t + 1f;
			case EaseType.CubicInOut:
				if (t < 0.5f)
					return 4f * t * t * t;
				t = 2f * t - 2f;
				return 0.5f * t * t * t + 1f;
			default:
				return t;
		}
	}

	private static float BounceOut(float t)
	{
		if (t < 1f / 2.75f)
			return 7.5625f * t * t;
		if (t < 2f / 2.75f)
		{
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f)
		{
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}

public static class Go
{
	private static List<AbstractTween> tweens = new List<AbstractTween>();

	public static AbstractTween to(object target, float duration, TweenConfig config)
	{
		AbstractTween tween = new AbstractTween(target, duration, config);
		tweens.Add(tween);
		return tween;
	}

	/// <summary>
	/// Tweens move only when the host calls this once per frame, after the behaviours' Update.
	/// GoKit instead drives its tweens from the update loop of its own Go component.
	/// </summary>
	internal static void Update(float deltaTime)
	{
		foreach (AbstractTween tween in tweens.ToArray())
		{
			if (tween.Advance(deltaTime))
				tweens.Remove(tween);
		}
	}

	internal static void Reset()
	{
		tweens.Clear();
	}
}
