/*
 * A button that cycles through text-and-colour states added with addState; each press moves to the
 * next state, wraps after the last and raises SignalValueChange. States should be added before
 * createView, which draws the current one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OptionButton : FContainer
{
	public event Action<OptionButton> SignalValueChange;
	public int selected;
	List<string> texts = new List<string>();
	List<Color> colors = new List<Color>();
	FButton button;
	float buttonWidth, buttonHeight;

	public void addState(string text, Color color)
	{
		texts.Add(text);
		colors.Add(color);
	}

	public void createView(int w, int h)
	{
		buttonWidth = w;
		buttonHeight = h;
		string key = "CycleOptionButton" + w + "x" + h;
		if (!Futile.atlasManager.DoesContainElementWithName(key))
		{
			CItem item = new CItem();
			Futile.atlasManager.LoadAtlasFromTexture(key, item.whiteButtonBox((int)(w * Futile.resourceScale), (int)(h * Futile.resourceScale)));
		}
		button = new FButton(key);
		button.AddLabel("HelveticaStroke", string.Empty, new Color(1, 1, 1));
		button.label.SetAnchor(0.5f, 0.55f);
		button.SignalPress += onPress;
		AddChild(button);
		show();
	}

	public void setSelected(int state)
	{
		// The index is clamped to the state range, and with no states it becomes 0. The event
		// fires even when the index does not change.
		selected = Math.Max(0, Math.Min(state, texts.Count - 1));
		show();
		if (SignalValueChange != null)
		{
			SignalValueChange(this);
		}
	}

	void show()
	{
		if (button == null || texts.Count == 0)
		{
			return;
		}
		FLabel label = button.label;
		label.text = texts[selected];
		label.scale = 1f;
		// The text is fitted to whichever is smaller, 40% of the button height or 85% of its
		// width; the width floor of 1 avoids a division by zero on empty text.
		label.scale = Math.Min(buttonHeight * 0.4f / label.textRect.height, buttonWidth * 0.85f / Math.Max(1f, label.textRect.width));
		button.SetColors(colors[selected], new Color(1, 1, 1));
	}

	void onPress(FButton pressed)
	{
		UtilsAudio.play_button();
		if (texts.Count > 0)
		{
			setSelected((selected + 1) % texts.Count);
		}
	}
}
