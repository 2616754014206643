/*
 * Runs a timed pick-a-gift bonus panel: tryShow opens it at most once per four hours, and a pick
 * awards credits. createView builds the close button and a 6 by 5 grid of gift buttons, each over
 * a hidden prize label. Each open calls resetGrid, which shuffles 30 prize strings onto the
 * labels, lays the grid out again and grows the gifts in with staggered delays. The first press
 * locks the grid, reveals every other prize and flies the chosen gift to the centre. That gift's
 * label text becomes the credit award.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GiftGame : ScrollingMenuPanel
{
	/// <summary>
	/// Index of the gift chosen in the current round; -1 until the first press. The reveal loops
	/// skip this index so the chosen prize is handled only by openGift.
	/// </summary>
	int pickedIndex = -1;
	float nextButtonY;
	float rowStep, viewWidth, viewHeight;
	int columns = 6;
	int rows = 5;
	float pressScale;
	public List<FLabel> prizeLabels = new List<FLabel>();
	public List<FButton> giftButtons = new List<FButton>();
	/// <summary>
	/// Allows one pick per deal: resetGrid sets it, and onGiftPress clears it on the first accepted
	/// press, so later presses are ignored until the next reset.
	/// </summary>
	bool canPick;
	float giftScale;
	float labelScale;
	FButton closeButton;
	float closeButtonScale;
	/// <summary>
	/// Persists LAST_SHOW_TIME, the timestamp of the last successful show, which drives the
	/// four-hour cooldown.
	/// </summary>
	JsonStore store;



	public GiftGame(KenoGame theGame) : base(theGame)
	{
		store = new JsonStore();
		// With a stored time of 0, the elapsed difference is the whole current timestamp, so
		// isGiftReady returns true.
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
	/// <summary>
	/// Ready once more than 14400 seconds (4 × 3600, four hours) have passed since LAST_SHOW_TIME;
	/// exactly 14400 is still not ready.
	/// </summary>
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
	/// <summary>
	/// Returns 14400 minus the whole seconds elapsed; the result goes negative once the cooldown
	/// has passed.
	/// </summary>
	public int secondsUntilReady()
	{
		double lt = Utils.getTimestamp();
		double a = store.getDouble("LAST_SHOW_TIME");
		double d = lt - a;
		int t = (int)d;
		t = 3600 * 4 - t;
		return t;
	}

	/// <summary>
	/// Splits the remaining seconds into hours and minutes and drops leftover seconds, e.g. 5000 s
	/// gives h=1, then 1400 s left, m=23, printed as "1 HOURS and 23 MINUTES".
	/// </summary>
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

	/// <summary>
	/// Needs createView to have run first, because resetGrid uses the close button, labels and
	/// gifts it creates. When not ready, it shows the wait dialog and leaves the store untouched.
	/// </summary>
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

		// The cooldown is stamped and saved as soon as the panel opens, whether or not a gift is
		// later picked.
		store.setDouble("LAST_SHOW_TIME", Utils.getTimestamp());
		store.save();
		ServerLog.log("GIFT_GAME&msg=SHOW");
	}
	
	/// <summary>
	/// The atlas key is built from the size, so the white box texture for each width and height is
	/// generated once and reused. The button is placed at nextButtonY, which then moves down one
	/// rowStep. The label scale makes its text 40% of the button height.
	/// </summary>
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
	
	/// <summary>
	/// Builds the rows × columns cells once. Each label starts hidden and yellow and is scaled
	/// using the width of "1000". Each gift is scaled to cell height and starts fully transparent.
	/// labelScale, giftScale and pressScale are overwritten by every cell with the same values.
	/// </summary>
	public void createGrid()
	{
		
		float cellw = viewWidth / 8f;
		float cellh = viewHeight / 6f;
		
		// Centres the grid on the panel origin, e.g. cellw=100 gives startx=-300+50=-250, so the
		// six columns sit at -250..250.
		float startx = -(cellw * columns) / 2f + cellw / 2f;
		float starty = -(cellh * rows) / 2f + cellh / 2f;
		int index = 0;
		for (int row = 0; row < rows; row++)
		{
			for (int col = 0; col < columns; col++)
			{
				FLabel prizeLabel = new FLabel("HelveticaStroke", "1000");
				prizeLabel.scale = cellh / prizeLabel.textRect.height * 0.3f;
				labelScale = prizeLabel.scale;
				
				prizeLabel.x = col * cellw + startx;
				prizeLabel.y = row * cellh + starty;
				prizeLabel.isVisible = false;
				
				AddChild(prizeLabel);
				prizeLabels.Add(prizeLabel);
				prizeLabel.color = new Color(1, 1, 0);
				prizeLabel.text = "X";
				
				FButton giftButton = new FButton("gift");
				giftButton.SignalPress += new FButton.ButtonSignalDelegate(onGiftPress);
				// The button's data is its index in both lists, which is how a press finds its
				// prize label.
				giftButton.data = index;
				index++;
				giftScale = cellh / (giftButton.sprite.height);
				giftButton.scale = giftScale;
				pressScale = giftButton.scale;
				giftButton.x = col * cellw + startx;
				giftButton.y = row * cellh + starty;
				AddChild(giftButton);
				giftButtons.Add(giftButton);
				giftButton.alpha = 0;
			}
		}
	}
	/// <summary>
	/// max must be nonzero; uint modulo by 0 throws DivideByZeroException. A negative random int
	/// wraps to a large uint before the modulo.
	/// </summary>
	public uint randomBelow(uint max)
	{
		uint rand = (uint)Utils.getRandomInt();
		uint f = rand % max;
		return f;
	}
	/// <summary>
	/// Swaps each position with a random position anywhere in the list, which can be itself.
	/// </summary>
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
	/// <summary>
	/// Runs 16 passes, because x goes from 0 through 15 inclusive.
	/// </summary>
	public void shuffle(List<string> l)
	{
		for (int x = 0; x <= 15; x++)
		{
			shuffleOnce(l);
		}
	}
	

	/// <summary>
	/// The pool has 5+10+10+5 = 30 entries, one for each of the 6 × 5 labels. The loop indexes the
	/// pool by label position, so it needs at least as many entries as labels. All entries are
	/// numeric strings, which openGift later parses.
	/// </summary>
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
	/// <summary>
	/// Uses viewWidth/6.5 for cells, wider than createGrid's viewWidth/8, so each reset respaces
	/// the grid. The label scale is recomputed from its current text height. It needs both lists to
	/// hold at least rows × columns items.
	/// </summary>
	public void layoutGrid()
	{
		
		float cellw = viewWidth / 6.5f;
		float cellh = viewHeight / 6f;
		
		float startx = -(cellw * columns) / 2f + cellw / 2f;
		float starty = -(cellh * rows) / 2f + cellh / 2f;
		int index = 0;
		for (int row = 0; row < rows; row++)
		{
			for (int col = 0; col < columns; col++)
			{
				FLabel prizeLabel = prizeLabels[index];
				prizeLabel.scale = cellh / prizeLabel.textRect.height * 0.3f;
				prizeLabel.x = col * cellw + startx;
				prizeLabel.y = row * cellh + starty;
				FButton giftButton = giftButtons[index];
				index++;
				giftButton.scale = giftScale;
				giftButton.x = col * cellw + startx;
				giftButton.y = row * cellh + starty;
				giftButton.alpha = 0;
			}
		}
	}
	/// <summary>
	/// Order matters: prizes are dealt before layout, because layout measures each label's new
	/// text.
	/// </summary>
	public void resetGrid()
	{
		closeButton.isVisible = false;
		
		dealPrizes();
		layoutGrid();
		
		for (int count = prizeLabels.Count, index = 0; index < count; index++)
		{
			FButton giftButton = giftButtons[index];
			FLabel prizeLabel = prizeLabels[index];
			giftButton.alpha = 0;
			giftButton.scale = giftScale;
			prizeLabel.alpha = 0;
			prizeLabel.scale = labelScale;
			prizeLabel.isVisible = false;
			// Labels are raised before buttons, so each gift ends up drawn over its own label.
			prizeLabel.MoveToFront();
			giftButton.MoveToFront();
			// The random factor is scaled by 0.5 so the gifts pop in at staggered times.
			float delay = (float)Utils.getRandomNumber() * 0.5f;
			giftButton.alpha = 0;
			Utils.delayed_grow(giftButton, giftScale, delay);
		}
		canPick = true;
		
		
	}
	public void revealLabel(FLabel l)
	{
		
	}
	/// <summary>
	/// Fades a gift to transparent over 1.2 s after a random delay of up to three times the random
	/// factor. It then chains the gift's label through a bounce in, from 2.5× to labelScale over
	/// 0.5 s, and a fade out after a 2 s hold lasting 1.5 s.
	/// </summary>
	public void revealGift(FButton theButton)
	{
		TweenConfig a1 = new TweenConfig();
		{
			int labelIndex = (int)theButton.data;
			FLabel theLabel = prizeLabels[labelIndex];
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
		for (int count = prizeLabels.Count, index = 0; index < count; index++)
		{
			if (index != pickedIndex)
			{
				FLabel prizeLabel = prizeLabels[index];
				TweenConfig fade = new TweenConfig();
				fade.floatProp("alpha", 0);
				fade.setEaseType(EaseType.CubicIn);
				
				Go.to(prizeLabel, .50f, fade);
			}
		}
	}
	public void award(long credits)
	{
		
		
		game.playingField.AddCredits(credits);
		ServerLog.log("GIFT_GAME&win=" + credits);
	}
	
	/// <summary>
	/// After the delay, moves the gift to the panel centre at double size over 3 s. On completion
	/// it hides the gift and shows its yellow label there at 4× size. The close button grows back
	/// in after 1 s, and the label's number is awarded.
	/// </summary>
	public void openGift(FButton theButton, float delay)
	{
		theButton.MoveToFront();
		TweenConfig openTween = new TweenConfig();
		openTween.setDelay(delay);
		openTween.floatProp("x", 0);
		openTween.floatProp("y", 0);
		openTween.floatProp("scale", 2 * giftScale);
		openTween.setEaseType(EaseType.CubicInOut);
		openTween.onComplete(delegate (AbstractTween th)
					 {
						 
						 theButton.alpha = 1;
						 theButton.isVisible = false;
						 theButton.scale = 0;
						 int labelIndex = (int)theButton.data;
						 FLabel prizeLabel = prizeLabels[labelIndex];
						 prizeLabel.color = new Color(1, 1, 0);
						 prizeLabel.isVisible = true;
						 prizeLabel.alpha = 1;
						 prizeLabel.scale = labelScale * 4;
						 prizeLabel.x = theButton.x;
						 prizeLabel.y = theButton.y;
						 Utils.grow_size(prizeLabel, prizeLabel.scale);
						 closeButton.MoveToFront();
						 Utils.delayed_grow(closeButton, closeButtonScale, 1);
						 UtilsAudio.play_effect("snd_cash");
						 // The label text comes from dealPrizes, so it parses as a whole number
						 // such as "5000".
						 long credits = Convert.ToInt64(prizeLabel.text);
						 
						 award(credits);
					 });
		Go.to(theButton, 4 - 1, openTween);
	}
	public void revealOtherGifts()
	{
		for (int count = prizeLabels.Count, index = 0; index < count; index++)
		{
			if (index != pickedIndex)
			{
				FButton giftButton = giftButtons[index];
				revealGift(giftButton);
				FLabel prizeLabel = prizeLabels[index];
				prizeLabel.isVisible = true;
				prizeLabel.alpha = 0;
				prizeLabel.color = new Color(1, 1, 1);
				
			}
		}
	}
	/// <summary>
	/// The chosen gift waits 4 s before it moves. By then the other gifts have started fading after
	/// their random delays, so the chosen prize appears last.
	/// </summary>
	public void onGiftPress(FButton theButton)
	{
		if (!canPick)
		{
			return;
		}

		UtilsAudio.play_button();
		canPick = false;
		int index = (int)theButton.data;
		pickedIndex = index;
		Utils.grow_size(theButton, pressScale);
		revealOtherGifts();
		openGift(theButton, 4f);
	}


	/// <summary>
	/// Places the panel at the centre of the w × h area, with a background 0.7w wide. rowStep is
	/// h/9 and sizes the close button: width 2.5 rowStep and height 0.8 rowStep.
	/// </summary>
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
		float buttonRows = 6;
		float buttonsHeight = buttonRows * rowStep;
		nextButtonY += buttonsHeight / 2;
		nextButtonY -= rowStep / 2f;
		float bw = rowStep * 5f;
		float bh = rowStep * 0.8f;
		float cw = w * 0.7f;
		float ch = h / 1f;
		// Narrows viewWidth to the background width before createGrid, so the grid spacing fits
		// inside the green panel.
		viewWidth = cw;
		
		
		x = w / 2;
		y = h / 2;
		
		FSprite background = createBackground(cw, ch);
		background.color = new Color(0, 0.6f, 0);
		
		// The close button row sits half a row above the bottom edge, e.g. h=900 gives rowStep=100
		// and y=-450+50=-400, then +8 margin.
		nextButtonY = -(h / 2f);
		nextButtonY += rowStep / 2f;
		float margin = 8;
		FButton closeBtn = createButton("CLOSE", bw / 2, bh);
		closeBtn.SetColors(new Color(1, 0, .5f), new Color(1, 1, 1));
		closeBtn.x = -(cw / 2);
		closeBtn.x += bw / 2 / 2;
		closeBtn.x += margin;
		closeBtn.y += margin;
		// The final x is 0, so the close button is centred horizontally.
		closeBtn.x = 0;
		
		
		closeBtn.SignalPress += new FButton.ButtonSignalDelegate(onClosePress);
		
		closeButton = closeBtn;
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
