using UnityEngine;

public class KenoApp {

	private KenoGame game;
	private O730 background;
	private O766 stage;
	
	public KenoApp() {}

	#region public event
    public void initFutile() {
		Utils.init();
		
		O466 config = new O466(true, true, false, false);
		config.O481 (480.0f,	1.000f, 1.000f, "_Scale1");
		config.O481 (960.0f,	2.000f, 2.000f, "_Scale2");
		config.O481 (1024.0f,	2.000f, 2.000f, "_Scale2");
		config.O481 (1280.0f,	2.000f, 2.000f, "_Scale2");
		config.O481 (2048.0f,	4.000f, 4.000f, "_Scale4");
		config.O468 = new Vector2(0.5f, 0.5f);
		config.O475 = new Color(0f, 0.24f, 0f);
		
		Futile.instance.Init (config);
		
		Futile.atlasManager.O73 ("Sprite_Atlas");
		Futile.atlasManager.O73 ("Sprite1_Atlas");
		Futile.atlasManager.O73 ("Font_Atlas");
		Futile.atlasManager.O73 ("Helvetica_Atlas");
		Futile.atlasManager.O87 ("Helvetica", "Helvetica", "Helvetica", 0, 0);
		Futile.atlasManager.O73 ("HelveticaStroke_Atlas");
		Futile.atlasManager.O87 ("HelveticaStroke", "HelveticaStroke", "HelveticaStroke", 0, 0);
		Futile.atlasManager.O73 ("HelveticaItalic_Atlas");
		Futile.atlasManager.O87 ("HelveticaItalic", "HelveticaItalic", "HelveticaItalic", 0, 0);
		Futile.atlasManager.O100();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		stage = Futile.stage;
	}
	
	public void start() {
		initFutile ();

		float width = Futile.screen.O381;
		float height = Futile.screen.O382;

		O486 frame = new O486();
		stage.AddChild(frame);
		
		background = new O730("black");
		float scaleX = width / background.O746;
		float scaleY = height / background.O747;
		background.O630 = scaleX;
		background.O631 = scaleY;
		frame.AddChild(background);
		
		float startX = -background.O746 / 2;
		float startY = background.O747 / 2;
		O486 frame2 = new O486();
		frame2.O630 = 1f;
		frame2.O631 = 1f;
		frame2.x = startX;
		frame2.y = -startY;
		frame.AddChild(frame2);
		
		game = new KenoGame ();
		game.frame = frame2;
		game.setup(width, height);
		
		frame.ListenForUpdate(onUpdate);

		ServerLog.getDeviceReport();
	}
	
	public void onApplicationQuit() {
		ServerLog.log ("APP_QUIT");
	}
	
	public void onApplicationFocus(bool focused) {
		if ( focused ) {
			ServerLog.log ("APP_FOCUS&state=ENTER");
			game.resumeTime++;
		} else {
			ServerLog.log ("APP_FOCUS&state=EXIT");
		}
	}

	public void onApplicationPause(bool paused) {
		if ( paused ) {
			ServerLog.log ("APP_PAUSE&state=ENTER");
			game.scheduleNotifications();
		} else {
			ServerLog.log ("APP_PAUSE&state=EXIT");
			game.resumeTime++;
		}
	}

	public void onUpdate() {
		game.update();
	}
	#endregion
}
