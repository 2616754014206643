/*
 * Owns every screen component and runs the game. setup, called by KenoApp.start after frame is
 * assigned, lays out the board, pay table, drawn-ball column and bars from fractions of the
 * screen. It also creates the dim layer, dialogs, menus and stores, loads player data and a
 * per-hash-group network config, and tops up a low balance. update, called every frame, polls
 * downloads and purchases, steps each component and lets the darken model run the top dialog. It
 * also turns pending resume signals into one resume pass.
 */
using UnityEngine;

public class KenoGame {

	public float surfaceWidth;
	public float surfaceHeight;
	public FContainer frame;
	public PlayingField playingField;
	public GameRound round;
	public BallMachine ballMachine;
	public TabBar tabBar;
	public DrawnBallsColumn drawnBalls;
	public PayTable payTable;
	public StatsBar statsBar;
	public PlayerData playerData;
	public HighScores cardSwitcher;
	public DarkenModel darkenModel;
	public int frameCount;
	public double framesSampleTimer;
	public InfoPopup popDialog;
	public GameTuningValues networkConfig;
	public Purchases purchases;
	public PopupAdvert advert;
	public DebugMenuView debugMenu;
	public MainMenu menu;
	public OptionsMenu options;
	public GiftGame giftGame;
	public RedeemCode redeemCode;
	public ChipStore chipStore;
	public InstallView installView;
	/// <summary>
	/// KenoApp increments this on focus regain or pause exit, and update resets it.
	/// </summary>
	public int resumeCount;
	public float gameSpeed;
	public bool autoPlayEnabled;
	public bool quickPickEnabled;

	public KenoGame() {
		frameCount = 0;
		framesSampleTimer = Utils.getTimestamp();
	}

	/// <summary>
	/// The logo block is logoFraction of the screen height. The main logo is scaled to 1.5 times
	/// that height and the 4x mark to 0.8 times. Both are left-anchored and centred as a pair on
	/// the top edge.
	/// </summary>
	public void showLogo(float logoFraction) {
		float logoHeight = surfaceHeight * logoFraction;

		FSprite kenologo = new FSprite("kenologo");
		float scale = logoHeight / kenologo.height;
		scale *= 1.5f;
		kenologo.scale = scale;

		FSprite fourXLogo = new FSprite("4x");
		scale = logoHeight / fourXLogo.height;
		scale *= 0.8f;
		fourXLogo.scale = scale;

		float w = fourXLogo.width + kenologo.width;
		
		kenologo.SetAnchor (new Vector2(0f, 0.5f));
		kenologo.x = surfaceWidth / 2f - w / 2f;
		kenologo.y = surfaceHeight - logoHeight / 2f;
		frame.AddChild(kenologo);
		
		fourXLogo.SetAnchor (new Vector2(0f, 0.5f));
		fourXLogo.x = surfaceWidth / 2f - w / 2f + kenologo.width;
		fourXLogo.y = surfaceHeight - logoHeight / 2f;
		frame.AddChild(fourXLogo);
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
		// Lets sortZ 100 put the sprite above the frame's other children.
		frame.shouldSortByZ = true;
		frame.AddChild(green);
	}
	
	public void setup(float surface_width, float surface_height) {
		surfaceWidth = surface_width;
		surfaceHeight = surface_height;

		installView = new InstallView(this);
		installView.createView(surfaceWidth, surfaceHeight);

		// Screen bands from the bottom: the tab bar takes 8% of the height, the stats bar 6% above
		// it, and the board area the remaining 86%. With a height of 1000 that is 80, 60 and 860,
		// and side, the width of the drawn-balls column, is 172.
		float frameTop = 0f;
		float frameHUD = 0.08f;
		float frameBottom = 0.06f;
		float frameTopBottom = frameTop + frameHUD + frameBottom;
		float frameMiddle = 1 - (frameTopBottom);
		
		float frame_height = surfaceHeight * (frameMiddle);
		float side = frame_height / 5;

		playerData = new PlayerData ();

		playerData.init("PLAYER_DATA", "playerData.txt", null);

		// playing field
		playingField = new PlayingField(this);
		playingField.init (frame_height, this);
		// Puts the board's left edge ten tiles left of the drawn-balls column, which fills the
		// last side of width at the right edge.
		float endX = surfaceWidth - (10f * playingField.tileSize);
		playingField.x = endX - side;
		playingField.y = surfaceHeight * (frameHUD + frameBottom);

		frame.AddChild (playingField);
		
		// drawn balls
		drawnBalls = new DrawnBallsColumn(this);
		drawnBalls.createView (side, frame_height);
		drawnBalls.x = surfaceWidth - side;
		drawnBalls.y = playingField.y;
		frame.AddChild (drawnBalls);
		
		// pay table
		float payTableWidth = surfaceWidth - (playingField.background.width + side);
		payTable = new PayTable();
		payTable.createView (payTableWidth, frame_height);
		payTable.x = 0;
		payTable.y = playingField.y;
		frame.AddChild (payTable);
	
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
		
		// card switcher
		if ( playingField.cardCount > 1 ) {
			cardSwitcher = new HighScores ();
			cardSwitcher.m_MainGame = this;
			// With frameTop at 0 this height is 0, so the switcher sits at the top edge and is
			// passed a height of 0.
			float autoHeight = surfaceHeight * frameTop / 2;
			cardSwitcher.x = playingField.x;
			cardSwitcher.y = surfaceHeight - autoHeight * 2;
			cardSwitcher.Create_Card_Buttons (10 * playingField.tileSize, autoHeight);
			frame.AddChild (cardSwitcher);
		}
		
		playingField.MoveToFront();
		playingField.SelectCard (0);

		darkenModel = new DarkenModel ();
		darkenModel.createBlocker (surfaceWidth, surfaceHeight);
		// Added after the board pieces so the blocker and the dialogs it holds draw over them.
		frame.AddChild (darkenModel);
	
		popDialog = new InfoPopup (this);
		popDialog.createView (surfaceWidth, surfaceHeight);
		
		playingField.SetCardBet(7);

		round = new GameRound ();
		round.game = this;
	
		ballMachine = new BallMachine ();
		ballMachine.init ();

		long currentMoney = playerData.getPennies ();
		// A balance under 100 is reset to 1000 and saved before the stats bar shows it.
		if ( currentMoney < 100L ) {
			currentMoney = 1000L;
			playerData.setPennies (currentMoney);
		}

		playerData.save();

		statsBar.refreshCredits();		// tick

		// network config
		networkConfig = new GameTuningValues();
		// The file name uses the device's hash group, so every device in one group fetches the
		// same config. The saved copy loads first, and the download is merged in once checkFetch
		// sees it finish.
		int version = DeviceInfo.getHashGroup ();
		string path = AppSettings.GetApiBaseUrl();
		string fname = path + "/config_" + version + ".txt";
		networkConfig.init ("NETWORK_CONFIG", "networkconfig.txt", fname);

		purchases = new Purchases(this, surfaceWidth, surfaceHeight);

		advert = new PopupAdvert(this);
		advert.createView (surfaceWidth, surfaceHeight);

		debugMenu = new DebugMenuView(this);
		debugMenu.createView (surfaceWidth, surfaceHeight);

		menu = new MainMenu(this);
		menu.createView (surfaceWidth, surfaceHeight);

		options = new OptionsMenu(this);
		options.createView (surfaceWidth, surfaceHeight);
		
		giftGame = new GiftGame (this);
		giftGame.createView (surfaceWidth, surfaceHeight);
		if ( giftGame.isGiftReady() ) {
			popDialog.show ("FREE GIFT!", "YOUR FREE GIFT\nIS READY!\n\nLOOK IN OPTIONS!");
		}

		redeemCode = new RedeemCode(this);
		redeemCode.createView (surfaceWidth, surfaceHeight);

		chipStore = new ChipStore (this);
		chipStore.createView (surfaceWidth, surfaceHeight);

		installView.StartVerification();
		
		ServerLog.logDeviceInfo();
		
		UtilsAudio.play_ambient ("snd_casino3");

		Application.runInBackground = true;

		if ( options.mainVolumeSetting == 0 ) {
			popDialog.show ("MAIN VOLUME IS OFF", "WARNING\nALL AUDIO DISABLED.\nGO IN OPTIONS AND\nENABLE MAIN VOLUME");
			UtilsAudio.play_wrong();
		}
		
		EtceteraAndroid.setSystemUiVisibilityToLowProfile(true);
	}

	public void sampleFrameRate() {
		frameCount++;
	}
	
	public void scheduleNotifications() {
		
		// Cancelling first keeps repeated pauses from stacking duplicate notifications.
		EtceteraAndroid.cancelAllNotifications();
		
		string title = "CLICK for FREE CHIPS";
		string ticker = "Hurry! they EXPIRE!";
		string message = "Your FREE GIFT of CHIPS are READY!";
		int delta = giftGame.secondsUntilReady ();
		// If the gift is not ready yet, the notice fires when it becomes ready. Otherwise a
		// "forgot" notice fires 10 seconds after leaving.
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
		// ONE_MONTH is four weeks, 2,419,200 seconds. The reminders below fire after 86,400,
		// 259,200, 604,800, 1,209,600 and 2,419,200 seconds.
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
		// Network and store work is polled first, then the board, round and bars step. The darken
		// model goes last, fading its blocker and running its top dialog.
		if ( installView != null ) {
			installView.process();
		}
		
		if ( networkConfig != null ) {
			networkConfig.checkFetch();
		}
		
		if ( purchases != null ) {
			purchases.process();
		}
		
		if ( chipStore != null ) {
			chipStore.refreshCaptions();
		}
		
		playingField.UpdateStatus();
		round.update();
		drawnBalls.process();
		statsBar.process();
		tabBar.process();
		
		if ( darkenModel != null ) {
			darkenModel.processEvents();
		}

		// Any number of resume signals since the last frame collapse into one pass that greets the
		// player, refetches the network config and restores purchases.
		if ( resumeCount > 0 ) {
			resumeCount = 0;

			onResume();
			
			if ( networkConfig != null ) {
				networkConfig.refetch();
			}

			if ( purchases != null ) {
				purchases.restorePurchases();
			}
		}
	}
}
