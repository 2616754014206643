/*
 * Builds the main menu panel: a centred column of six action buttons, a bottom row with a close
 * button on the left and an email button on the right, and a version label. Each handler closes
 * the menu and hands off to another panel of the game or opens a URL. The email button times the
 * gap between press and release to choose between the email dialog and the code redemption flow.
 */
using UnityEngine;

public class MainMenu : ScrollingMenuPanel
{
	/// <summary>
	/// Replaced in the constructor by the trimmed text of the "myversion" resource when that asset
	/// exists.
	/// </summary>
	string versionText = "unknown";
	protected float nextButtonY;

	protected float rowStep;
	   
	protected float viewWidth;
	   
	protected float viewHeight;
	   
	/// <summary>
	/// Timestamp of the last press on the email button, compared on release.
	/// </summary>
	protected double pressTime;
	   
	  
	public MainMenu(KenoGame theGame):base(theGame){
		TextAsset versionAsset = (TextAsset)Resources.Load("myversion", typeof(TextAsset));
		if (versionAsset != null)
		{
			versionText = Utils.TRIM_EOL(versionAsset.text);
		}
           
	}
	public void slideIn()
	{
		float targetY = y ;
		y = -Futile.screen.height / 2f;
		TweenConfig tc=new TweenConfig().floatProp("y",targetY);
		tc.setEaseType(EaseType.BackOut);
		Go.to(this, 4f/10, tc);
	}
	
	public void show()
	{
		
		
		slideIn();
		
		openMenu();
	}
	 
	 
	public FButton createButton(string txt, float w, float h)
	{
		string key = "TheCycleButton" + w + h;
		if (!Futile.atlasManager.DoesContainElementWithName(key))
		{
			CItem boxMaker = new CItem();
			Texture2D tex = boxMaker.glassBox((int)(w * Futile.resourceScale), (int)(h * Futile.resourceScale));
			Futile.atlasManager.LoadAtlasFromTexture(key, tex);
		}
		FButton button = new FButton(key);
		button.AddLabel("HelveticaStroke", txt, new Color(1, 1, 1));
		
		button.label.scale = h / button.label.textRect.height*0.4f;
		button.label.SetAnchor(0.5f, 0.55f);
		button.y = nextButtonY;
		button.x = 0;
		nextButtonY -= rowStep;
		AddChild(button);
		return button;
		
	}
	 
	/// <summary>
	/// The panel is centred on the w × h area, with a background w/2 wide. Each button is placed
	/// one rowStep (h/9) below the previous one by createButton.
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
		float buttonRows = 5;
		float buttonsHeight = buttonRows * rowStep;
		// The column starts at half of five rows minus half a row, i.e. 2 rowStep. With h=900 the
		// six buttons land at y=200, 100, 0, -100, -200 and -300.
		nextButtonY += buttonsHeight / 2;
		nextButtonY -= rowStep / 2f;
		float bw = rowStep * 5f;
		float bh = rowStep * 0.8f;
		float cw = w  /2;
		float ch = h / 1f;
		x = w / 2;
		y = h / 2;
		FSliceSprite background=createBackground(cw, ch);
		background.color = new Color(0, 0.6f, 0);
		// Buttons are created top to bottom in this order, so reordering these calls changes their
		// positions.
		FButton moreCreditsButton = createButton("GET MORE CREDITS", bw, bh);
		moreCreditsButton.SetColors(new Color(0, 0.5f, 1), new Color(1, 1, 1));
		moreCreditsButton.SignalPress += new FButton.ButtonSignalDelegate(onMoreCreditsPress);
		FButton giftGameButton = createButton("FREE GIFT GAME!", bw, bh);
		giftGameButton.SetColors(new Color(0, 1, 0.5f), new Color(1, 1, 1));
		giftGameButton.SignalPress += new FButton.ButtonSignalDelegate(onGiftGamePress);
		
		
		FButton debugMenuButton = createButton("DEBUG MENU", bw, bh);
		debugMenuButton.SignalPress += new FButton.ButtonSignalDelegate(onDebugMenuPress);
		
		FButton optionsButton = createButton("GAME OPTIONS", bw, bh);
		optionsButton.SetColors(new Color(1, 0, .5f), new Color(1, 1, 1));
		
		optionsButton.SignalPress += new FButton.ButtonSignalDelegate(onOptionsPress);
		
		
		FButton moreGamesButton = createButton("MORE GAMES", bw, bh);
		moreGamesButton.SetColors(new Color(.5f, 1, 0), new Color(1, 1, 1));
		moreGamesButton.SignalRelease += new FButton.ButtonSignalDelegate(onMoreGamesRelease);
		
		
		
		FButton tipsButton = createButton("TIPS & HELP", bw, bh);
		tipsButton.SetColors(new Color(.5f, 0, 1), new Color(1, 1, 1));
		
		tipsButton.SignalRelease += new FButton.ButtonSignalDelegate(onTipsRelease);
		 
		 
		 
		// Moves the cursor to the bottom row, half a row above the panel's bottom edge.
		nextButtonY = -(h / 2f);

		nextButtonY +=  rowStep/2f;
		float margin = 8;
		// Saved because createButton moves nextButtonY down. It is restored below so the email
		// button shares the close button's row.
		float closeRowY = nextButtonY;
		FButton closeBtn = createButton("CLOSE", bw / 2, bh);
		closeBtn.SetColors(new Color(1, 0, .5f), new Color(1, 1, 1));
		// Left-aligns the close button, e.g. w=1600 and h=900 give cw=800 and bw=500, so
		// x=-400+125+8=-267.
		closeBtn.x = -(cw/2);
		closeBtn.x += bw / 2 / 2;
		closeBtn.x += margin;
		closeBtn.y += margin;
		
		
		closeBtn.SignalPress += new FButton.ButtonSignalDelegate(onClosePress);
		nextButtonY = closeRowY;
		
		FButton emailButton = createButton("EMAIL ME!", bw / 2, bh);
		emailButton.SetColors(new Color(0, 0.5f, 1), new Color(1, 1, 1));
		// Mirrors the close button on the right edge, x=400-125-8=267 in the same example.
		emailButton.x = (cw/2);
		emailButton.x -= bw / 2 / 2;
		emailButton.x -= margin;
		emailButton.y += margin;
		
		
		emailButton.SignalPress += new FButton.ButtonSignalDelegate(onEmailPress);
		emailButton.SignalRelease += new FButton.ButtonSignalDelegate(onEmailRelease);
		FLabel versionLabel = new FLabel("Helvetica", versionText);
		// Scales the version text to 8 units tall and places it 8 units above the bottom edge.
		versionLabel.scale = 8f / versionLabel.textRect.height ;
		versionLabel.x = 0;
		versionLabel.y = -(h/2)+8;
		AddChild(versionLabel);
		isScrollEnabled = false;
		
		
		
	}
	 
	public void onDismissPress(FButton theButton)
	{
		UtilsAudio.play_button();
		closeMenu();
	}
	 
	 
	
	 
	public void onMoreCreditsPress(FButton theButton)
	{
		UtilsAudio.play_button();
		
		closeMenu();
		
		
		game.chipStore.showStore();
		
	}
	 
	public void onGiftGamePress(FButton theButton)
	{
		UtilsAudio.play_button();
		closeMenu();
		
		
		game.giftGame.tryShow();
	}
	public void onDebugMenuPress(FButton theButton)
	{
		UtilsAudio.play_button();

		closeMenu();
		game.debugMenu.Show();
		
	}
	
	 
	public void onOptionsPress(FButton theButton)
	{
		UtilsAudio.play_button();
		
		closeMenu();
		game.options.showMenu();
		
	}
	
	
	/// <summary>
	/// Wired to release rather than press, as is the tips button.
	/// </summary>
	public void onMoreGamesRelease(FButton theButton)
	{
		closeMenu();

		UtilsAudio.play_button();
		
		
		Application.OpenURL(AppSettings.GetMoreGamesUrl());
		
		 
		
	}
	public void onTipsRelease(FButton theButton)
	{
		closeMenu();

		UtilsAudio.play_button();
		Application.OpenURL(AppSettings.GetWebsiteUrl());
	}
	 
	public void showEmail()
	{
		closeMenu();
		UtilsAudio.play_button();
		game.popDialog.show("EMAIL ME", "Email me at\n" + AppSettings.GetContactEmail() + "\nvisit\nhttp://games.example");
					
		
	}
	public void onEmailPress(FButton theButton)
	{
		pressTime = Utils.getTimestamp();
	}
	/// <summary>
	/// A hold longer than 3 s between press and release opens code redemption; a shorter hold shows
	/// the email dialog.
	/// </summary>
	public void onEmailRelease(FButton theButton)
	{
		double now = Utils.getTimestamp();
		double heldTime = now - pressTime;
		if (heldTime > 3)
		{
			closeMenu();
			UtilsAudio.play_button();
			game.redeemCode.startRedeem();
		}
		else
		{
				showEmail();
		}
	}
	 
	 
	public void onClosePress(FButton theButton)
	{
		closeMenu();
		UtilsAudio.play_button();
			
	}
	 
	public override void process()
	{
		base.process();
	}
}
