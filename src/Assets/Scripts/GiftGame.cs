using System;
using System.Collections.Generic;
using UnityEngine;

public class GiftGame : ScrollingMenuPanel
{
	int pickedIndex = -1;
	float nextButtonY;
	float rowStep, viewWidth, viewHeight;
	int columns = 6;
	int rows = 5;
	float pressScale;
	public List<FLabel> prizeLabels = new List<FLabel>();
	public List<FButton> giftButtons = new List<FButton>();
	bool canPick;
	float giftScale;
	float labelScale;
	FButton closeButton;
	float closeButtonScale;
	JsonStore store;



	public GiftGame(KenoGame theGame) : base(theGame)
	{
		store = new JsonStore();
		store.setDouble("LAST_SHOW_TIME", 0d);
		store.init("GIFTGAME", "giftgame.txt", null);

	}
	public void slideIn()
	{
		float h = y;
		y = -Futile.screen.height / 2f;
		TweenConfig tc = new TweenConfig().floatProp("y", h);
		tc.setEaseType(EaseType.BackOut);
		Go.to(this, 0.5f, tc);
	}
	public bool isGiftReady()
	{
		double lt = Utils.getTimestamp();
		double a = store.getDouble("LAST_SHOW_TIME");
		double d = lt - a;
		if (d > 3600 * 4)
		{
			return true;
		}
		return false;
	}
	public int secondsUntilReady()
	{
		double lt = Utils.getTimestamp();
		double a = store.getDouble("LAST_SHOW_TIME");
		double d = lt - a;
		int t = (int)d;
		t = 3600 * 4 - t;
		return t;
	}

	public string timeUntilReady()
	{
		int s = secondsUntilReady();
		int h = s / (3600);
		s -= h * 3600;
		int m = s / 60;
		s -= m * 60;
		int r = s;
		string txt = h + " HOURS and " + m + " MINUTES";
		return txt;

	}

	public void tryShow()
	{
		bool hack = false;
		ServerLog.log("GIFT_GAME&msg=TRY");
		if (!hack)
		{
			if (!isGiftReady())
			{
				ServerLog.log("GIFT_GAME&msg=NO_SHOW_TIME");
				string str1 = timeUntilReady();
				string ss = "NO GIFT GAME NOW\nPLEASE COME BACK IN\n" + str1;
				game.popDialog.show("NO GIFT GAME", ss);
				return;
			}
		}

		resetGrid();
		slideIn();
		openMenu();

		store.setDouble("LAST_SHOW_TIME", Utils.getTimestamp());
		store.save();
		ServerLog.log("GIFT_GAME&msg=SHOW");
	}
	
	public FButton createButton(string txt, float w, float h)
	{
		string key = "TheCycleButton" + w + h;
		if (!Futile.atlasManager.DoesContainElementWithName(key))
		{
			CItem hd = new CItem();
			Texture2D tex = hd.whiteButtonBox((int)(w * Futile.resourceScale), (int)(h * Futile.resourceScale));
			Futile.atlasManager.LoadAtlasFromTexture(key, tex);
		}
		FButton t = new FButton(key);
		t.AddLabel("HelveticaStroke", txt, new Color(1, 1, 1));
		t.label.scale = h / t.label.textRect.height * 0.4f;
		t.label.SetAnchor(0.5f, 0.55f);
		t.y = nextButtonY;
		t.x = 0;
		nextButtonY -= rowStep;
		AddChild(t);
		return t;

	}
	
	public void createGrid()
	{
		
		float cellw = viewWidth / (float)8;
		float cellh = viewHeight / (float)6;
		
		float startx = -(cellw * columns) / 2f + cellw / 2f;
		float starty = -(cellh * rows) / 2f + cellh / 2f;
		int q = 0;
		for (int y = 0; y < rows; y++)
		{
			for (int x = 0; x < columns; x++)
			{
				FLabel l = new FLabel("HelveticaStroke", "1000");
				l.scale = cellh / (float)(l.textRect.height) * 0.3f;
				labelScale = l.scale;
				
				l.x = x * cellw + startx;
				l.y = y * cellh + starty;
				l.isVisible = false;
				
				AddChild(l);
				prizeLabels.Add(l);
				l.color = new Color(1, 1, 0);
				l.text = "X";
				
				FButton ash = new FButton("gift");
				ash.SignalPress += new FButton.ButtonSignalDelegate(onGiftPress);
				ash.data = q;
				q++;
				giftScale = cellh / (ash.sprite.height);
				ash.scale = giftScale;
				pressScale = ash.scale;
				ash.x = x * cellw + startx;
				ash.y = y * cellh + starty;
				AddChild(ash);
				giftButtons.Add(ash);
				ash.alpha = 0;
			}
		}
	}
	public uint randomBelow(uint max)
	{
		uint rand = (uint)Utils.getRandomInt();
		uint f = rand % max;
		return f;
	}
	public void shuffleOnce(List<string> l)
	{
		uint length = (uint)l.Count;
		for (int x = 0; x < length; x++)
		{
			uint a = randomBelow(length);
			string s = l[x];
			l[x] = l[(int)a];
			l[(int)a] = s;
		}
	}
	public void shuffle(List<string> l)
	{
		for (int x = 0; x <= 15; x++)
		{
			shuffleOnce(l);
		}
	}
	

	public void dealPrizes()
	{
		
		List<string> l = new List<string>();
		for (int x = 0; x < 5; x++)
		{
			l.Add("5");
		}
		for (int x = 0; x < 10; x++)
		{
			l.Add("25");
		}
		for (int x = 0; x < 10; x++)
		{
			l.Add("100");
		}
		l.Add("200");
		l.Add("250");
		l.Add("500");
		l.Add("1000");
		l.Add("5000");
		
		shuffle(l);
		for (int x = 0; x < prizeLabels.Count; x++)
		{
			
			FLabel a = prizeLabels[x];
			
			a.text = l[x];
			
		}
		
	}
	public void layoutGrid()
	{
		
		float cellw = viewWidth / 6.5f;
		float cellh = viewHeight / (float)(6);
		
		float startx = -(cellw * columns) / 2f + cellw / 2f;
		float starty = -(cellh * rows) / 2f + cellh / 2f;
		int q = 0;
		for (int y = 0; y < rows; y++)
		{
			for (int x = 0; x < columns; x++)
			{
				FLabel l = prizeLabels[q];
				l.scale = cellh / (float)(l.textRect.height) * 0.3f;
				l.x = x * cellw + startx;
				l.y = y * cellh + starty;
				FButton ash = giftButtons[q];
				q++;
				ash.scale = giftScale;
				ash.x = x * cellw + startx;
				ash.y = y * cellh + starty;
				ash.alpha = 0;
			}
		}
	}
	public void resetGrid()
	{
		closeButton.isVisible = false;
		
		dealPrizes();
		layoutGrid();
		
		for (int x = prizeLabels.Count, q = 0; q < x; q++)
		{
			FButton ash = giftButtons[q];
			FLabel l = prizeLabels[q];
			ash.alpha = 0;
			ash.scale = giftScale;
			l.alpha = 0;
			l.scale = labelScale;
			l.isVisible = false;
			l.MoveToFront();
			ash.MoveToFront();
			float s = (float)Utils.getRandomNumber() * 0.5f;
			ash.alpha = 0;
			Utils.delayed_grow(ash, giftScale, s);
		}
		canPick = true;
		
		
	}
	public void revealLabel(FLabel l)
	{
		
	}
	public void revealGift(FButton theButton)
	{
		TweenConfig a1 = new TweenConfig();
		{
			int vindex = (int)theButton.data;
			FLabel theLabel = prizeLabels[vindex];
			theLabel.alpha = 0;
			float delay = (float)Utils.getRandomNumber() * 3f;
			a1.setDelay(delay);
			a1.floatProp("alpha", 0);
			a1.setEaseType(EaseType.CubicIn);
			a1.onComplete(delegate (AbstractTween thisTween)
						  {
							  theLabel.scale = labelScale * 2.5f;
							  TweenConfig a2 = new TweenConfig();
							  a2.floatProp("scale", labelScale);
							  a2.floatProp("alpha", 1);
							  a2.setEaseType(EaseType.BounceOut);
							  a2.onComplete(delegate (AbstractTween thisTween2)
											{
												TweenConfig a3 = new TweenConfig();
												a3.setDelay(2f);
												a3.floatProp("alpha", 0);
												a3.setEaseType(EaseType.CubicOut);
												Go.to(theLabel, 1.5f, a3);
											});
							  Go.to(theLabel, .5f, a2);
						  });
		}
		Go.to(theButton, 1.2f, a1);
	}
	public void fadeOtherLabels()
	{
		for (int x = prizeLabels.Count, q = 0; q < x; q++)
		{
			if (q != pickedIndex)
			{
				FLabel l = prizeLabels[q];
				TweenConfig a = new TweenConfig();
				a.floatProp("alpha", 0);
				a.setEaseType(EaseType.CubicIn);
				
				Go.to(l, .50f, a);
			}
		}
	}
	public void award(long c)
	{
		
		
		game.playingField.SetCredits(c);
		ServerLog.log("GIFT_GAME&win=" + c);
	}
	
	public void openGift(FButton theButton, float delay)
	{
		FButton theButton1 = theButton;
		theButton.MoveToFront();
		TweenConfig a = new TweenConfig();
		a.setDelay(delay);
		a.floatProp("x", 0);
		a.floatProp("y", 0);
		a.floatProp("scale", 2 * giftScale);
		a.setEaseType(EaseType.CubicInOut);
		a.onComplete(delegate (AbstractTween th)
					 {
						 
						 theButton1.alpha = 1;
						 theButton1.isVisible = false;
						 theButton1.scale = 0;
						 int vindex = (int)theButton1.data;
						 FLabel l = prizeLabels[vindex];
						 l.color = new Color(1, 1, 0);
						 l.isVisible = true;
						 l.alpha = 1;
						 l.scale = labelScale * 4;
						 l.x = theButton1.x;
						 l.y = theButton1.y;
						 Utils.grow_size(l, l.scale);
						 closeButton.MoveToFront();
						 Utils.delayed_grow(closeButton, closeButtonScale, 1);
						 UtilsAudio.play_effect("snd_cash");
						 long c = Convert.ToInt64(l.text);
						 
						 award(c);
					 });
		Go.to(theButton, 4 - 1, a);
	}
	public void revealOtherGifts()
	{
		for (int x = prizeLabels.Count, q = 0; q < x; q++)
		{
			if (q != pickedIndex)
			{
				FButton a = giftButtons[q];
				revealGift(a);
				FLabel l = prizeLabels[q];
				l.isVisible = true;
				l.alpha = 0;
				l.color = new Color(1, 1, 1);
				
			}
		}
	}
	public void onGiftPress(FButton theButton)
	{
		if (!canPick)
		{
			return;
		}

		UtilsAudio.play_button();
		canPick = false;
		int ss = (int)theButton.data;
		pickedIndex = ss;
		Utils.grow_size(theButton, pressScale);
		revealOtherGifts();
		openGift(theButton, 4f);
	}


	public override void createView(float w, float h)
	{
		base.createView(w, h);
		viewWidth = w;
		viewHeight = h;
		nextButtonY = h - 256;
		rowStep = h / 9f;
		nextButtonY = h / 2f;
		nextButtonY -= rowStep / 2f;
		nextButtonY = 0;
		float kk = 6;
		float tt = kk * rowStep;
		nextButtonY += tt / 2;
		nextButtonY -= rowStep / 2f;
		float bw = rowStep * 5f;
		float bh = rowStep * 0.8f;
		float cw = w * 0.7f;
		float ch = h / 1f;
		viewWidth = cw;
		float mmw = (w - cw) / 2;
		float mmh = (h - ch) / 2;
		
		
		x = w / 2;
		y = h / 2;
		
		FSprite ash = createBackground(cw, ch);
		ash.color = new Color(0, 0.6f, 0);
		
		nextButtonY = -(h / 2f);
		nextButtonY += rowStep / 2f;
		float tz = 8;
		float tempoo = nextButtonY;
		FButton MyButton2 = createButton("CLOSE", bw / 2, bh);
		MyButton2.SetColors(new Color(1, 0, .5f), new Color(1, 1, 1));
		MyButton2.x = -(cw / 2);
		MyButton2.x += bw / 2 / 2;
		MyButton2.x += tz;
		MyButton2.y += tz;
		MyButton2.x = 0;
		
		
		MyButton2.SignalPress += new FButton.ButtonSignalDelegate(onClosePress);
		
		closeButton = MyButton2;
		closeButtonScale = closeButton.scale;
		createGrid();
		canPick = true;
		
		isScrollEnabled = false;
		
	}
	
	public void onClosePress(FButton theButton)
	{
		closeMenu();
		UtilsAudio.play_button();
	}
}
