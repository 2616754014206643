using UnityEngine;

public class MainMenu : ScrollingMenuPanel
{
	string versionText = "unknown";
	protected float nextButtonY;

	protected float rowStep;
	   
	protected float viewWidth;
	   
	protected float viewHeight;
	   
	protected double pressTime;
	   
	  
	public MainMenu(KenoGame theGame):base(theGame){
		TextAsset tt = (TextAsset)Resources.Load("myversion", typeof(TextAsset));
		if (tt != null)
		{
			versionText = Utils.TRIM_EOL(tt.text);
		}
           
	}
	public void slideIn()
	{
		float h = y ;
		y = -Futile.screen.height / 2f;
		TweenConfig tc=new TweenConfig().floatProp("y",h);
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
			CItem hd = new CItem();
			Texture2D tex = hd.glassBox((int)(w * Futile.resourceScale), (int)(h * Futile.resourceScale));
			Futile.atlasManager.LoadAtlasFromTexture(key, tex);
		}
		FButton t = new FButton(key);
		t.AddLabel("HelveticaStroke", txt, new Color(1, 1, 1));
		
		t.label.scale = h / t.label.textRect.height*0.4f;
		t.label.SetAnchor(0.5f, 0.55f);
		t.y = nextButtonY;
		t.x = 0;
		nextButtonY -= rowStep;
		AddChild(t);
		return t;
		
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
		float kk = 5;
		float tt = kk * rowStep;
		nextButtonY += tt / 2;
		nextButtonY -= rowStep / 2f;
		float bw = rowStep * 5f;
		float bh = rowStep * 0.8f;
		float cw = w  /2;
		float ch = h / 1f;
		float mmw = (w - cw) / 2;
		float mmh = (h - ch) / 2;
		x = w / 2;
		y = h / 2;
		FSliceSprite ash=createBackground(cw, ch);
		ash.color = new Color(0, 0.6f, 0);
		FButton t6 = createButton("GET MORE CREDITS", bw, bh);
		t6.SetColors(new Color(0, 0.5f, 1), new Color(1, 1, 1));
		t6.SignalPress += new FButton.ButtonSignalDelegate(onMoreCreditsPress);
		FButton t9 = createButton("FREE GIFT GAME!", bw, bh);
		t9.SetColors(new Color(0, 1, 0.5f), new Color(1, 1, 1));
		t9.SignalPress += new FButton.ButtonSignalDelegate(onGiftGamePress);
		
		
		FButton tlb = createButton("DEBUG MENU", bw, bh);
		tlb.SignalPress += new FButton.ButtonSignalDelegate(onDebugMenuPress);
		
		FButton t8 = createButton("GAME OPTIONS", bw, bh);
		t8.SetColors(new Color(1, 0, .5f), new Color(1, 1, 1));
		
		t8.SignalPress += new FButton.ButtonSignalDelegate(onOptionsPress);
		
		
		FButton ttt2 = createButton("MORE GAMES", bw, bh);
		ttt2.SetColors(new Color(.5f, 1, 0), new Color(1, 1, 1));
		ttt2.SignalRelease += new FButton.ButtonSignalDelegate(onMoreGamesRelease);
		
		
		
		FButton ts = createButton("TIPS & HELP", bw, bh);
		ts.SetColors(new Color(.5f, 0, 1), new Color(1, 1, 1));
		
		ts.SignalRelease += new FButton.ButtonSignalDelegate(onTipsRelease);
		 
		 
		 
		nextButtonY = -(h / 2f);

		nextButtonY +=  rowStep/2f;
		float tz = 8;
		float tempoo = nextButtonY;
		FButton TheMyButton2 = createButton("CLOSE", bw / 2, bh);
		TheMyButton2.SetColors(new Color(1, 0, .5f), new Color(1, 1, 1));
		TheMyButton2.x = -(cw/2);
		TheMyButton2.x += bw / 2 / 2;
		TheMyButton2.x += tz;
		TheMyButton2.y += tz;
		
		
		TheMyButton2.SignalPress += new FButton.ButtonSignalDelegate(onClosePress);
		nextButtonY = tempoo;
		
		FButton p = createButton("EMAIL ME!", bw / 2, bh);
		p.SetColors(new Color(0, 0.5f, 1), new Color(1, 1, 1));
		p.x = (cw/2);
		p.x -= bw / 2 / 2;
		p.x -= tz;
		p.y += tz;
		
		
		p.SignalPress += new FButton.ButtonSignalDelegate(onEmailPress);
		p.SignalRelease += new FButton.ButtonSignalDelegate(onEmailRelease);
		FLabel aaaa = new FLabel("Helvetica", versionText);
		aaaa.scale = 8f / aaaa.textRect.height ;
		aaaa.x = 0;
		aaaa.y = -(h/2)+8;
		AddChild(aaaa);
		isScrollEnabled = false;
		
		
		
	}
	 
	public void onDismissPress(FButton thb)
	{
		UtilsAudio.play_button();
		closeMenu();
	}
	 
	 
	
	 
	public void onMoreCreditsPress(FButton thb)
	{
		UtilsAudio.play_button();
		
		closeMenu();
		
		
		game.chipStore.showStore();
		
	}
	 
	public void onGiftGamePress(FButton thb)
	{
		UtilsAudio.play_button();
		closeMenu();
		
		
		game.giftGame.tryShow();
	}
	public void onDebugMenuPress(FButton thb)
	{
		UtilsAudio.play_button();

		closeMenu();
		game.debugMenu.Show();
		
	}
	
	 
	public void onOptionsPress(FButton thb)
	{
		UtilsAudio.play_button();
		
		closeMenu();
		game.options.showMenu();
		
	}
	
	
	public void onMoreGamesRelease(FButton thb)
	{
		closeMenu();

		UtilsAudio.play_button();
		
		
		Application.OpenURL(AppSettings.GetMoreGamesUrl());
		
		 
		
	}
	public void onTipsRelease(FButton thb)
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
	public void onEmailPress(FButton thb)
	{
		pressTime = Utils.getTimestamp();
	}
	public void onEmailRelease(FButton thb)
	{
		double lt = Utils.getTimestamp();
		double d = lt - pressTime;
		if (d > 3)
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
	 
	 
	public void onClosePress(FButton thb)
	{
		closeMenu();
		UtilsAudio.play_button();
			
	}
	 
	public override void process()
	{
		base.process();
	}
}
