using System;
using UnityEngine;

public class O2514 : ScrollingMenuPanel
{
	static readonly string[] packNames = { "VIAL", "POUCH", "CAN", "BOTTLE", "JAR", "PILE", "TON" };
	O814[] packButtons = new O814[packNames.Length];
	float restY;

	public O2514(KenoGame theGame) : base(theGame)
	{
	}

	public void O2547()
	{
		y = -Futile.screen.O382 / 2f;
		TweenConfig tc = new TweenConfig().floatProp("y", restY);
		tc.setEaseType(EaseType.BackOut);
		Go.to(this, 4f / 10, tc);
		openMenu();
	}

	public void O2560()
	{
		for (int i = 0; i < packButtons.Length; i++)
		{
			if (packButtons[i] == null)
			{
				return;
			}
			string text = caption(i);
			if (packButtons[i].O836.O577 != text)
			{
				packButtons[i].O836.O577 = text;
			}
		}
	}

	string caption(int pack)
	{
		return packNames[pack] + " " + game.transaction.packChips(pack) + " CHIPS";
	}

	O814 button(string text, float w, float h, float by)
	{
		string key = "TheCycleButton" + w + h;
		if (!Futile.atlasManager.O58(key))
		{
			CItem hd = new CItem();
			Futile.atlasManager.O60(key, hd.glassBox((int)(w * Futile.resourceScale), (int)(h * Futile.resourceScale)));
		}
		O814 t = new O814(key);
		t.AddLabel("HelveticaStroke", text, new Color(1, 1, 1));
		t.O836.scale = h / t.O836.O581.height * 0.4f;
		t.O836.O597(0.5f, 0.55f);
		t.y = by;
		AddChild(t);
		return t;
	}

	public override void createView(float w, float h)
	{
		base.createView(w, h);
		float rowStep = h / 9f;
		float bw = rowStep * 5f;
		float bh = rowStep * 0.8f;
		x = w / 2;
		y = h / 2;
		restY = y;
		O1073 bg = createBackground(w / 2, h);
		bg.O745 = new Color(0, 0.6f, 0);
		O559 title = new O559("HelveticaStroke", "GET MORE CREDITS");
		title.scale = bh / title.O581.height * 0.6f;
		title.O580 = new Color(1, 1, 1);
		title.y = h / 2 - rowStep / 2;
		AddChild(title);
		for (int i = 0; i < packButtons.Length; i++)
		{
			O814 b = button(caption(i), bw, bh, h / 2 - rowStep * (i + 1.5f));
			b.SetColors(new Color(0, 0.5f, 1), new Color(1, 1, 1));
			b.O626 = i;
			b.SignalPress += new O814.ButtonSignalDelegate(packPressed);
			packButtons[i] = b;
		}
		O814 close = button("CLOSE", bw / 2, bh, -h / 2 + rowStep / 2);
		close.SetColors(new Color(1, 0, .5f), new Color(1, 1, 1));
		close.SignalPress += new O814.ButtonSignalDelegate(closePressed);
		isScrollEnabled = false;
	}

	void packPressed(O814 b)
	{
		UtilsAudio.play_button();
		game.transaction.purchase((int)b.O626);
	}

	void closePressed(O814 b)
	{
		UtilsAudio.play_button();
		closeMenu();
	}
}
