/*
 * Boots the game. initFutile configures Futile, loads sprite and font atlases and keeps the stage.
 * start must call it first, then builds the root containers, creates KenoGame and hooks its update
 * to every frame. The lifecycle callbacks log to ServerLog, schedule notifications on pause and
 * bump game.resumeCount on return, which KenoGame.update later consumes.
 */
using UnityEngine;

public class KenoApp {

	private KenoGame game;
	private FSprite background;
	private FStage stage;
	
	public KenoApp() {}

	#region public event
    public void initFutile() {
		Utils.init();
		
		FutileParams config = new FutileParams(true, true, false, false);
		// Each level pairs a screen size with display and resource scales and an asset suffix, so
		// larger screens load the _Scale2 or _Scale4 atlases.
		config.AddResolutionLevel (480.0f,	1.000f, 1.000f, "_Scale1");
		config.AddResolutionLevel (960.0f,	2.000f, 2.000f, "_Scale2");
		config.AddResolutionLevel (1024.0f,	2.000f, 2.000f, "_Scale2");
		config.AddResolutionLevel (1280.0f,	2.000f, 2.000f, "_Scale2");
		config.AddResolutionLevel (2048.0f,	4.000f, 4.000f, "_Scale4");
		// Puts the stage origin at the screen centre; start offsets it away below.
		config.origin = new Vector2(0.5f, 0.5f);
		config.backgroundColor = new Color(0f, 0.24f, 0f);
		
		Futile.instance.Init (config);
		
		Futile.atlasManager.LoadAtlas ("Sprite_Atlas");
		Futile.atlasManager.LoadAtlas ("Sprite1_Atlas");
		Futile.atlasManager.LoadAtlas ("Font_Atlas");
		Futile.atlasManager.LoadAtlas ("Helvetica_Atlas");
		Futile.atlasManager.LoadFont ("Helvetica", "Helvetica", "Helvetica", 0, 0);
		Futile.atlasManager.LoadAtlas ("HelveticaStroke_Atlas");
		Futile.atlasManager.LoadFont ("HelveticaStroke", "HelveticaStroke", "HelveticaStroke", 0, 0);
		Futile.atlasManager.LoadAtlas ("HelveticaItalic_Atlas");
		Futile.atlasManager.LoadFont ("HelveticaItalic", "HelveticaItalic", "HelveticaItalic", 0, 0);
		Futile.atlasManager.LogAllElementNames();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		stage = Futile.stage;
	}
	
	public void start() {
		initFutile ();

		float width = Futile.screen.width;
		float height = Futile.screen.height;

		FContainer frame = new FContainer();
		stage.AddChild(frame);
		
		background = new FSprite("black");
		float scaleX = width / background.width;
		float scaleY = height / background.height;
		background.scaleX = scaleX;
		background.scaleY = scaleY;
		frame.AddChild(background);
		
		// The background has been scaled to the screen, so these halves move frame2's origin to
		// the bottom-left corner. Everything KenoGame lays out uses that corner as (0, 0).
		float startX = -background.width / 2;
		float startY = background.height / 2;
		FContainer frame2 = new FContainer();
		frame2.scaleX = 1f;
		frame2.scaleY = 1f;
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
			// Regaining focus and leaving pause can both fire on one return. KenoGame.update
			// treats any count above zero as a single resume.
			game.resumeCount++;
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
			game.resumeCount++;
		}
	}

	public void onUpdate() {
		game.update();
	}
	#endregion
}
