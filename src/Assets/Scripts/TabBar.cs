/*
 * A row of five buttons: MENU, the denomination, BET ONE, BET MAX and START. The first four ignore
 * presses and are drawn at 40% alpha while the bar is disabled or game.round.state is 1100 or
 * 1200; START always responds. wantsRound is polled for a requested round. roundStarted clears the
 * request and disables the bar until enableButtons. process needs createView to have run, since it
 * sets the alpha of the four buttons.
 */
using System;
using System.Globalization;
using UnityEngine;

public class TabBar : FContainer
{
	public KenoGame game;
	public bool autoPlay;
	public bool showingResult;
	bool roundAsked;
	bool enabled = true;
	FButton menuButton, denominationButton, betOneButton, betMaxButton;
	CreditAmountView creditView;
	float buttonWidth, buttonHeight;

	public TabBar(KenoGame game)
	{
		this.game = game;
	}

	public void createView(float w, float h)
	{
		FSprite background = new FSprite("green");
		background.color = new Color(0f, 0f, 0f);
		background.width = w;
		background.height = h;
		AddChild(background);

		// The width is split into five cells, and buttons sit at cell centres measured from -w/2
		// because the background, left at its default anchor, is centred on the bar's origin; w =
		// 1000 puts START at x 400.
		float cellWidth = w / 5;
		buttonWidth = cellWidth * 0.94f;
		buttonHeight = h * 0.8f;
		menuButton = addButton("MENU", -w / 2 + cellWidth * 0.5f, new Color(1f, 0f, 0.5f), onMenu);
		denominationButton = addButton(string.Empty, -w / 2 + cellWidth * 1.5f, new Color(0f, 0.5f, 1f), onDenomination);
		betOneButton = addButton("BET ONE", -w / 2 + cellWidth * 2.5f, new Color(1f, 0.5f, 0f), onBetOne);
		betMaxButton = addButton("BET MAX", -w / 2 + cellWidth * 3.5f, new Color(1f, 0.5f, 0f), onBetMax);
		addButton("START", -w / 2 + cellWidth * 4.5f, new Color(0f, 1f, 0.5f), onStart);

		// The credit amount menu gets the whole surface size rather than the bar's, and the
		// denomination button opens it.
		creditView = new CreditAmountView(game);
		creditView.createView(game.surfaceWidth, game.surfaceHeight);
		refreshCaptions();
	}

	FButton addButton(string text, float bx, Color color, FButton.ButtonSignalDelegate onPress)
	{
		// One texture per button size is built once and cached in the atlas, so all five buttons
		// share it.
		string key = "TabBarButton" + buttonWidth + buttonHeight;
		if (!Futile.atlasManager.DoesContainElementWithName(key))
		{
			CItem item = new CItem();
			Futile.atlasManager.LoadAtlasFromTexture(key, item.glassBox((int)(buttonWidth * Futile.resourceScale), (int)(buttonHeight * Futile.resourceScale)));
		}
		FButton button = new FButton(key);
		button.AddLabel("HelveticaStroke", string.Empty, new Color(1, 1, 1));
		button.label.SetAnchor(0.5f, 0.55f);
		setCaption(button, text);
		button.SetColors(color, new Color(1, 1, 1));
		button.x = bx;
		button.SignalPress += onPress;
		AddChild(button);
		return button;
	}

	void setCaption(FButton button, string text)
	{
		FLabel label = button.label;
		label.text = text;
		label.scale = 1f;
		label.scale = Math.Min(buttonHeight * 0.4f / label.textRect.height, buttonWidth * 0.85f / Math.Max(1f, label.textRect.width));
	}

	static string denomination(long pennies)
	{
		if (pennies < 100)
		{
			return pennies + "¢";
		}
		// Under 100 pennies the value shows as cents, so 25 gives 25¢. Whole dollars drop the
		// decimals: 100 gives $1 and 150000 gives $1,500. Other amounts keep two decimals: 250
		// gives $2.50.
		return "$" + (pennies / 100m).ToString(pennies % 100 == 0 ? "#,0" : "#,0.00", CultureInfo.InvariantCulture);
	}

	bool inert()
	{
		int state = game.round.state;
		return !enabled || state == 1100 || state == 1200;
	}

	void clearLastRound()
	{
		// BET ONE and BET MAX clear the last round's drawn balls and the result flag before
		// changing the bet.
		game.playingField.ClearDrawn();
		showingResult = false;
	}

	void onMenu(FButton button)
	{
		if (inert())
		{
			return;
		}
		UtilsAudio.play_button();
		game.menu.show();
	}

	void onDenomination(FButton button)
	{
		if (inert())
		{
			return;
		}
		UtilsAudio.play_button();
		creditView.openMenu();
	}

	void onBetOne(FButton button)
	{
		if (inert())
		{
			return;
		}
		UtilsAudio.play_button();
		clearLastRound();
		game.playingField.RaiseBet();
	}

	void onBetMax(FButton button)
	{
		if (inert())
		{
			return;
		}
		UtilsAudio.play_button();
		clearLastRound();
		game.playingField.RaiseBetToMax();
	}

	void onStart(FButton button)
	{
		UtilsAudio.play_button();
		// A press during auto play only stops it. Otherwise it requests a round, saves the active
		// cards and, if game.autoPlayEnabled is set, starts auto play as well.
		if (autoPlay)
		{
			autoPlay = false;
			return;
		}
		roundAsked = true;
		game.playingField.SaveActiveCards();
		if (game.autoPlayEnabled)
		{
			autoPlay = true;
		}
	}

	public bool wantsRound()
	{
		// A pending request is dropped while game.darkenModel has more than one child node; auto
		// play alone still asks for rounds.
		if (roundAsked && game.darkenModel.childNodes.Count > 1)
		{
			roundAsked = false;
		}
		return roundAsked || autoPlay;
	}

	public void showDenomination(int chip)
	{
		if (denominationButton != null)
		{
			setCaption(denominationButton, denomination(chip));
		}
	}

	public void refreshCaptions()
	{
		showDenomination((int)game.playingField.GetChipValue());
	}

	public void enableButtons()
	{
		enabled = true;
	}

	public void roundStarted()
	{
		roundAsked = false;
		// The four gated buttons stay dim and inert until enableButtons is called.
		enabled = false;
	}

	public void process()
	{
		float alpha = inert() ? 0.4f : 1f;
		menuButton.alpha = alpha;
		denominationButton.alpha = alpha;
		betOneButton.alpha = alpha;
		betMaxButton.alpha = alpha;
	}
}
