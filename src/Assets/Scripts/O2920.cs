using System;
using System.Collections.Generic;
using UnityEngine;

public class O2920 : O486
{
	public event Action<O2920> SignalValueChange;
	public int O2922;
	List<string> texts = new List<string>();
	List<Color> colors = new List<Color>();
	O814 button;
	float buttonWidth, buttonHeight;

	public void O2928(string text, Color color)
	{
		texts.Add(text);
		colors.Add(color);
	}

	public void O2931(int w, int h)
	{
		buttonWidth = w;
		buttonHeight = h;
		string key = "CycleOptionButton" + w + "x" + h;
		if (!Futile.atlasManager.O58(key))
		{
			CItem item = new CItem();
			Futile.atlasManager.O60(key, item.whiteButtonBox((int)(w * Futile.resourceScale), (int)(h * Futile.resourceScale)));
		}
		button = new O814(key);
		button.AddLabel("HelveticaStroke", string.Empty, new Color(1, 1, 1));
		button.O836.O597(0.5f, 0.55f);
		button.SignalPress += onPress;
		AddChild(button);
		show();
	}

	public void O2935(int state)
	{
		O2922 = Math.Max(0, Math.Min(state, texts.Count - 1));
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
		O559 label = button.O836;
		label.O577 = texts[O2922];
		label.scale = 1f;
		label.scale = Math.Min(buttonHeight * 0.4f / label.O581.height, buttonWidth * 0.85f / Math.Max(1f, label.O581.width));
		button.SetColors(colors[O2922], new Color(1, 1, 1));
	}

	void onPress(O814 pressed)
	{
		UtilsAudio.play_button();
		if (texts.Count > 0)
		{
			O2935((O2922 + 1) % texts.Count);
		}
	}
}
