/*
 * A panel offers seven chip packs, one button per pack, each captioned with the pack name and its
 * chip count from game.purchases. Pressing a pack hands its index to purchases.purchase, and CLOSE
 * closes the menu. createView builds the layout and records the rest height; showStore later
 * tweens the panel up to that height from below the screen.
 */
using System;
using UnityEngine;

public class ChipStore : ScrollingMenuPanel
{
	static readonly string[] packNames = { "VIAL", "POUCH", "CAN", "BOTTLE", "JAR", "PILE", "TON" };
	FButton[] packButtons = new FButton[packNames.Length];
	float restY;

	public ChipStore(KenoGame theGame) : base(theGame)
	{
	}

	public void showStore()
	{
		// The panel starts half a screen below centre and eases back to restY over 0.4 s, so
		// createView must have run first to set restY.
		y = -Futile.screen.height / 2f;
		TweenConfig tc = new TweenConfig().floatProp("y", restY);
		tc.setEaseType(EaseType.BackOut);
		Go.to(this, 4f / 10, tc);
		openMenu();
	}

	public void refreshCaptions()
	{
		for (int i = 0; i < packButtons.Length; i++)
		{
			// Stops at the first button not yet built, so before createView it does nothing; a
			// label is rewritten only when its chip count changed.
			if (packButtons[i] == null)
			{
				return;
			}
			string text = caption(i);
			if (packButtons[i].label.text != text)
			{
				packButtons[i].label.text = text;
			}
		}
	}

	string caption(int pack)
	{
		return packNames[pack] + " " + game.purchases.packChips(pack) + " CHIPS";
	}

	FButton button(string text, float w, float h, float by)
	{
		// The texture is built once per width and height and cached in the atlas, so buttons of
		// one size share it; the pack buttons and the half-width CLOSE use two keys.
		string key = "TheCycleButton" + w + h;
		if (!Futile.atlasManager.DoesContainElementWithName(key))
		{
			CItem item = new CItem();
			Futile.atlasManager.LoadAtlasFromTexture(key, item.glassBox((int)(w * Futile.resourceScale), (int)(h * Futile.resourceScale)));
		}
		FButton t = new FButton(key);
		t.AddLabel("HelveticaStroke", text, new Color(1, 1, 1));
		t.label.scale = h / t.label.textRect.height * 0.4f;
		t.label.SetAnchor(0.5f, 0.55f);
		t.y = by;
		AddChild(t);
		return t;
	}

	public override void createView(float w, float h)
	{
		base.createView(w, h);
		// The height is split into nine rows: the title in the top row, packs 0 to 6 centred 1.5
		// to 7.5 rows down, and CLOSE in the bottom row. For h = 900, rowStep is 100, buttons are
		// 500 by 80, pack 0 sits at y 300, pack 6 at -300 and CLOSE at -400.
		float rowStep = h / 9f;
		float bw = rowStep * 5f;
		float bh = rowStep * 0.8f;
		x = w / 2;
		y = h / 2;
		restY = y;
		FSliceSprite bg = createBackground(w / 2, h);
		bg.color = new Color(0, 0.6f, 0);
		FLabel title = new FLabel("HelveticaStroke", "GET MORE CREDITS");
		title.scale = bh / title.textRect.height * 0.6f;
		title.color = new Color(1, 1, 1);
		title.y = h / 2 - rowStep / 2;
		AddChild(title);
		for (int i = 0; i < packButtons.Length; i++)
		{
			FButton b = button(caption(i), bw, bh, h / 2 - rowStep * (i + 1.5f));
			b.SetColors(new Color(0, 0.5f, 1), new Color(1, 1, 1));
			// data carries the pack index, which packPressed casts back to int.
			b.data = i;
			b.SignalPress += new FButton.ButtonSignalDelegate(packPressed);
			packButtons[i] = b;
		}
		FButton close = button("CLOSE", bw / 2, bh, -h / 2 + rowStep / 2);
		close.SetColors(new Color(1, 0, .5f), new Color(1, 1, 1));
		close.SignalPress += new FButton.ButtonSignalDelegate(closePressed);
		isScrollEnabled = false;
	}

	void packPressed(FButton b)
	{
		UtilsAudio.play_button();
		game.purchases.purchase((int)b.data);
	}

	void closePressed(FButton b)
	{
		UtilsAudio.play_button();
		closeMenu();
	}
}
