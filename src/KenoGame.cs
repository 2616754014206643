using UnityEngine;

public class KenoGame {

	public float surfaceWidth;
	public float surfaceHeight;
	public FContainer frame;
	public PlayingField hud;
	public GameRound splash;
	public BallMachine kenoParameters;
	public TabBar tabBar;
	public DrawnBallsColumn topHud;
	public PayTable gameField;
	public StatsBar statsBar;
	public PlayerData playerData;
	public HighScores autoHud;
	public DarkenModel darkenModel;
	public int frameCount;
	public double framesSampleTimer;
	public InfoPopup popDialog;
	public GameTuningValues networkConfig;
	public Purchases transaction;
	public PopupAdvert store;
	public DebugMenuView howTime;
	public MainMenu prize;
	public OptionsMenu options;
	public GiftGame gift;
	public RedeemCode rewards;
	public ChipStore secret;
	public InstallView inputManager;
	public int resumeTime;
	public float earlyMouseDownY;
	public bool allowFrameDings;
	public bool showStatsBar;

	public KenoGame() {
		frameCount = 0;
		framesSampleTimer = Utils.getTimestamp();
	}

	public void showLogo(float logoFraction) {
		float z = surfaceHeight * logoFraction;

		FSprite kenologo = new FSprite("kenologo");
		float scale = z / kenologo.height;
		scale *= 1.5f;
		kenologo.scale = scale;

		FSprite v4x = new FSprite("4x");
		scale = z / v4x.height;
		scale *= 0.8f;
		v4x.scale = scale;

		float w = v4x.width + kenologo.width;
		
		kenologo.SetAnchor (new Vector2(0f, 0.5f));
		kenologo.x = surfaceWidth / 2f - w / 2f;
		kenologo.y = surfaceHeight - z / 2f;
		frame.AddChild(kenologo);
		
		v4x.SetAnchor (new Vector2(0f, 0.5f));
		v4x.x = surfaceWidth / 2f - w / 2f + kenologo.width;
		v4x.y = surfaceHeight - z / 2f;
		frame.AddChild(v4x);
	}
	
	public void addShaderSample() {
		FShader mat = FShader.CreateShader ("Quill", Shader.Find ("Futile/Quill"));
		FSprite green = new FSprite("green");
		green.shader = mat;
		green.alpha = 1f;
		green.width = 500f;
		green.height = 500f;
		green.x = 0f;
		green.y = 0f;
		green.sortZ = 100f;
		frame.shouldSortByZ = true;
		frame.AddChild(green);
	}
	
	public void setup(float surface_width, float surface_height) {
		surfaceWidth = surface_width;
		surfaceHeight = surface_height;

		inputManager = new InstallView(this);
		inputManager.createView(surfaceWidth, surfaceHeight);

		float frameTop = 0f;
		float frameHUD = 0.08f;
		float frameBottom = 0.06f;
		float frameTopBottom = frameTop + frameHUD + frameBottom;
		float frameMiddle = 1 - (frameTopBottom);
		
		float frame_height = surfaceHeight * (frameMiddle);
		float side = frame_height / 5;

		playerData = new PlayerData ();

		playerData.init("PLAYER_DATA", "playerData.txt", null);

		// hud
		hud = new PlayingField(this);
		hud.init (frame_height, this);
		float endX = surfaceWidth - (10f * hud.tileSize);
		hud.x = endX - side;
		hud.y = surfaceHeight * (frameHUD + frameBottom);

		frame.AddChild (hud);
		
		// top_hud
		topHud = new DrawnBallsColumn(this);
		topHud.createView (side, frame_height);
		topHud.x = surfaceWidth - side;
		topHud.y = hud.y;
		frame.AddChild (topHud);
		
		// game_field
		float gameFieldWidth = surfaceWidth - (hud.background.width + side);
		gameField = new PayTable();
		gameField.createView (gameFieldWidth, frame_height);
		gameField.x = 0;
		gameField.y = hud.y;
		frame.AddChild (gameField);
	
		// stats bar
		statsBar = new StatsBar ();
		statsBar.game = this;
		statsBar.createView (surfaceWidth, frameBottom * surfaceHeight);
		statsBar.y += (surfaceHeight * frameHUD);
		frame.AddChild (statsBar);
		
		// tab bar
		tabBar = new TabBar(this);
		float tabHeight = surfaceHeight * frameHUD;
		tabBar.createView (surfaceWidth, tabHeight);
		tabBar.x = surfaceWidth / 2;
		tabBar.y = tabHeight / 2;
		tabBar.game = this;
		frame.AddChild (tabBar);
		
		// autoHud
		if ( hud.cardCount > 1 ) {
			autoHud = new HighScores ();
			autoHud.m_MainGame = this;
			float autoHeight = surfaceHeight * frameTop / 2;
			autoHud.x = hud.x;
			autoHud.y = surfaceHeight - autoHeight * 2;
			autoHud.Create_Mode_HighScore (10 * hud.tileSize, autoHeight);
			frame.AddChild (autoHud);
		}
		
		hud.MoveToFront();
		hud.SelectCard (0);

		darkenModel = new DarkenModel ();
		darkenModel.createBlocker (surfaceWidth, surfaceHeight);
		frame.AddChild (darkenModel);
	
		popDialog = new InfoPopup (this);
		popDialog.createView (surfaceWidth, surfaceHeight);
		
		hud.AddDrawnNumber(7);

		splash = new GameRound ();
		splash.game = this;
	
		kenoParameters = new BallMachine ();
		kenoParameters.init ();

		long currentMoney = playerData.getPennies ();
		if ( currentMoney < 100L ) {
			currentMoney = 1000L;
			playerData.setPennies (currentMoney);
		}

		playerData.save();

		statsBar.refreshCredits();		// tick

		// networkConfig;
		networkConfig = new GameTuningValues();
		int version = DeviceInfo.getVersion ();
		string path = AppSettings.GetApiBaseUrl();
		string fname = path + "/config_" + version + ".txt";
		networkConfig.init ("NETWORK_CONFIG", "networkconfig.txt", fname);

		transaction = new Purchases(this, surfaceWidth, surfaceHeight);

		store = new PopupAdvert(this);
		store.createView (surfaceWidth, surfaceHeight);

		howTime = new DebugMenuView(this);
		howTime.createView (surfaceWidth, surfaceHeight);

		prize = new MainMenu(this);
		prize.createView (surfaceWidth, surfaceHeight);

		options = new OptionsMenu(this);
		options.createView (surfaceWidth, surfaceHeight);
		
		gift = new GiftGame (this);
		gift.createView (surfaceWidth, surfaceHeight);
		if ( gift.isGiftReady() ) {
			popDialog.show ("FREE GIFT!", "YOUR FREE GIFT\nIS READY!\n\nLOOK IN OPTIONS!");
		}

		rewards = new RedeemCode(this);
		rewards.createView (surfaceWidth, surfaceHeight);

		secret = new ChipStore (this);
		secret.createView (surfaceWidth, surfaceHeight);

		inputManager.StartVerification();
		
		ServerLog.logDeviceInfo();
		
		UtilsAudio.play_button_sound ("snd_casino3");

		Application.runInBackground = true;

		if ( options.mainVolumeSetting == 0 ) {
			popDialog.show ("MAIN VOLUME IS OFF", "WARNING\nALL AUDIO DISABLED.\nGO IN OPTIONS AND\nENABLE MAIN VOLUME");
			UtilsAudio.play_wrong();
		}
		
		EtceteraAndroid.setSystemUiVisibilityToLowProfile(true);
	}

	public void sampleFrameRate() {
		frameCount++;
		double endTime = Utils.getTimestamp();
		double diff = endTime - framesSampleTimer;
		double fps = frameCount / diff;
	}
	
	public void scheduleNotifications() {
		
		EtceteraAndroid.cancelAllNotifications();
		
		string title = "CLICK for FREE CHIPS";
		string ticker = "Hurry! they EXPIRE!";
		string message = "Your FREE GIFT of CHIPS are READY!";
		int delta = gift.secondsUntilReady ();
		if ( delta > 0 ) {
			EtceteraAndroid.scheduleNotification(delta, title, ticker, message, "GIFT_RETURN");
		} else {
			string msg = "You Left without getting your FREE GIFT of CHIPS!";
			EtceteraAndroid.scheduleNotification(10, title, ticker, msg, "GIFT_RETURN_FORGOT");
		}
		
		int ONE_MINUTE = 60;
		int ONE_HOUR = ONE_MINUTE * 60;
		int ONE_DAY = ONE_HOUR * 24;
		int THREE_DAYS = ONE_DAY * 3;
		int ONE_WEEK = ONE_DAY * 7;
		int TWO_WEEKS = ONE_WEEK * 2;
		int ONE_MONTH = ONE_WEEK * 4;
	
		EtceteraAndroid.scheduleNotification(ONE_DAY, title, ticker, message, "GIFT_RETURN_ONE_DAY");
		EtceteraAndroid.scheduleNotification(THREE_DAYS, title, ticker, message, "GIFT_RETURN_THREE_DAYS");
		EtceteraAndroid.scheduleNotification(ONE_WEEK, title, ticker, message, "GIFT_RETURN_ONE_WEEK");
		EtceteraAndroid.scheduleNotification(TWO_WEEKS, title, ticker, message, "GIFT_RETURN_TWO_WEEKS");
		EtceteraAndroid.scheduleNotification(ONE_MONTH, title, ticker, message, "GIFT_RETURN_ONE_MONTH");

		EtceteraAndroid.showToast("Thanks for playing Keno Keno!", false);
		EtceteraAndroid.showToast("Be sure to get your FREE CHIPS every 4 hours!", false);
	}
	
	public void onResume() {
		ServerLog.log("WELCOME_BACK");
		EtceteraAndroid.setSystemUiVisibilityToLowProfile(true);

		EtceteraAndroid.askForReviewSetButtonTitles ("Later", null, "Rate the App!" );
		EtceteraAndroid.askForReview ( 10, 36, 24, "Please Rate the App!",  "If you enjoy playing, please rate the app 5 stars!", false);
	}

	public void update() {
		if ( inputManager != null ) {
			inputManager.process();
		}
		
		if ( networkConfig != null ) {
			networkConfig.checkFetch();
		}
		
		if ( transaction != null ) {
			transaction.process();
		}
		
		if ( secret != null ) {
			secret.refreshCaptions();
		}
		
		hud.UpdateStatus();
		splash.update();
		topHud.process();
		statsBar.process();
		tabBar.process();
		
		if ( darkenModel != null ) {
			darkenModel.processEvents();
		}

		if ( resumeTime > 0 ) {
			resumeTime = 0;

			onResume();
			
			if ( networkConfig != null ) {
				networkConfig.refetch();
			}

			if ( transaction != null ) {
				transaction.restorePurchases();
			}
		}
	}
}
