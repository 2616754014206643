using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// Static configuration: server addresses, app identity, store keys, product ids and per-platform
/// link values, read directly or through the static getters below.
/// </summary>
public class AppSettings
{
	public AppSettings ()
	{
	}

	public static string ServerUrl = "http://kenotriple.example";
	
	private static string AppsServerUrl = "http://apps.example";
	public static string AppIdentifier = "kenoWay1-0";
	public static string AppVersion = "1.0";
	public static string AppName = "kenoway";
	
	public static string PublicKey1 = "YOUR_STORE_PUBLIC_KEY_1";
	public static string PublicKey2 = "YOUR_STORE_PUBLIC_KEY_2";
	public static string PublicKey3 = "YOUR_STORE_PUBLIC_KEY_3";
	public static string PublicKey4 = "YOUR_STORE_PUBLIC_KEY_4";
	
	public static string[] StoreProductIds = new string[]{
		"com.example.kenoway.chip1",
		"com.example.kenoway.chip2",
		"com.example.kenoway.chip3",
		"com.example.kenoway.chip4",
		"com.example.kenoway.chip5",
		"com.example.kenoway.chip6",
		"com.example.kenoway.chip7",
	};
	public static string[] AltStoreProductIds = new string[]{
		"com.example.kenoway.chip1",
		"com.example.kenoway.chip2",
		"com.example.kenoway.chip3",
		"com.example.kenoway.chip4",
		"com.example.kenoway.chip5",
		"com.example.kenoway.chip6",
		"com.example.kenoway.chip7",
	};
	
	private static string ContactEmail = "developer@mail.example";
	private static string SupportEmail = "support@mail.example";
	
	private static string WebsiteUrl = "http://developer.example";
	private static string RateUrlDefault = "http://developer.example";
	private static string ReviewUrlDefault = "http://developer.example";
	private static string MoreGamesUrlDefault = "http://developer.example";
	
	private static string RateUrlIos = "http://itunes.com";
	private static string ReviewUrlIos = "http://itunes.com";
	
	private static string MoreGamesUrlIos = "https://itunes.apple.com/us/artist/example-developer/id000000000?mt=8";
	private static string RateUrlAndroid = "https://play.google.com/store/apps/details?id=com.example.kenoway";	
	private static string ReviewUrlAndroid = "https://play.google.com/store/apps/details?id=com.example.kenoway";
	
	private static string MoreGamesUrlAndroid = "http://developer.example";
	
	private static string RateUrlKindle = "http://kindle.com";
	private static string ReviewUrlKindle = "http://kindle.com";
	
	private static string MoreGamesUrlKindle = "http://developer.example";
	
	private static string RateUrlMac = "http://apple.com";
	private static string ReviewUrlMac = "http://apple.com";
	
	private static string MoreGamesUrlMac = "http://developer.example";
	
	/// <summary>
	/// Joins AppsServerUrl, AppName and AppVersion; with the values here the path part is
	/// /u/kenoway/1.0. InstallView appends /verify.php to the result.
	/// </summary>
	public static string GetApiBaseUrl ()
	{
		string result;
		result = AppsServerUrl + "/u/" + AppName + "/" + AppVersion;
		return result;
	}

	/// <summary>
	/// Returns the SupportEmail value.
	/// </summary>
	public static string GetContactEmail ()
	{
		string result;
		result = ContactEmail;
		result = SupportEmail;
		return result;
	}
	
	public static string GetWebsiteUrl ()
	{
		return WebsiteUrl;
	}
	
	/// <summary>
	/// Returns the Android value whatever the platform; GetRateUrl and GetReviewUrl below follow
	/// the same pattern.
	/// </summary>
	public static string GetMoreGamesUrl ()
	{
		string result;
		result = MoreGamesUrlDefault;
		result = MoreGamesUrlAndroid;
		return result;
	}


	public static string GetRateUrl ()
	{
		string result;
		result = RateUrlDefault;
		result = RateUrlAndroid;
		return result;		
		
	}
	
	
	public static string GetReviewUrl ()
	{
		string result;
		result = ReviewUrlDefault;
		result = ReviewUrlAndroid;
		return result;
	}
	
	
}
/// <summary>
/// Full-screen green panel that lists ServerLog's device report and closes from a button; Show
/// slides it in from below and opens it.
/// </summary>
public class DebugMenuView : ScrollingMenuPanel
{
	public DebugMenuView (KenoGame controller) : base(controller)
	{

	}

	/// <summary>
	/// Tweens from below the screen back to the y that createView set, so createView must have run
	/// first. The 0.5 s BackOut ease overshoots slightly before settling.
	/// </summary>
	public void AnimateIn ()
	{

		float targetY;
		targetY = this.y;
		this.y = -Futile.screen.height / 2;
		
		var config = new TweenConfig ();
		config.floatProp ("y", targetY , false);
		config.setEaseType (EaseType.BackOut);
		Go.to (this, 0.5f, config);
	}
	
	public void Show ()
	{
		AnimateIn ();
		openMenu();
	}

	/// <summary>
	/// A header line followed by the device report. It is read once when the view is built, so the
	/// text does not change while the panel is open.
	/// </summary>
	public string BuildDebugText ()
	{
		string result;
		result = "DEBUG MENU\n";
		
		result += ServerLog.getDeviceReport();	
		
		return result;
	}

	/// <summary>
	/// Centers the panel, then lays out one text block anchored at the top-left corner and a CLOSE
	/// button near the bottom edge. Scrolling is switched off at the end.
	/// </summary>
	public override void createView (float width, float height)
	{
		base.createView (width, height);
		
		
		this.x = width / 2;
		this.y = height / 2;
		
		FSprite background;
		background = createBackground (width, height);
		background.color = new Color (0.0f, 0.6f, 0.0f);
		
		float buttonHeight;
		string debugText;
		
		buttonHeight = height * 0.1f;
		
		debugText = BuildDebugText ();
		
		FLabel textLabel;
		
		textLabel = new FLabel ("HelveticaStroke", "M");
		float lineCount;
		float lineHeight;
		float textScale;
		
		lineCount = 32.0f;
		lineHeight = height / lineCount;
		
		textScale = lineHeight / textLabel.textRect.height;
		
		textLabel.scale = textScale;
		textLabel.SetAnchor (0, 1);
		textLabel.x = -(width / 2);
		textLabel.y = height / 2;
		
		this.AddChild (textLabel);
		// The real text is assigned only after scale and anchor are set, so the measurement above
		// used the one-letter label.
		textLabel.text = debugText;
		

		FButton closeButton;
		closeButton = Creset.Button ("CLOSE", buttonHeight, 0.6f);
		closeButton.x = 0;
		// The bottom edge plus one button height keeps the button inside the panel.
		closeButton.y = -height / 2 + buttonHeight;
		closeButton.SignalRelease += new FButton.ButtonSignalDelegate (OnCloseReleased);

		this.AddChild (closeButton);
		

		isScrollEnabled = false;
	}
	
	public void OnCloseReleased (FButton button)
	{
		closeMenu();
		UtilsAudio.play_button();
	}
	
	

	public override void process ()
	{
		base.process ();
	}
	


}
/// <summary>
/// Grid of 16 denomination buttons. Pressing one sets the playing field's chip value, releasing
/// closes the dimming overlay, and a footer button opens the chip store.
/// </summary>
public class CreditAmountView : ScrollingMenuPanel
{
	public CreditAmountView (KenoGame controller) : base(controller)
	{

	}
	
	public override void createView (float width, float height)
	{
		base.createView (width, height);
		
		FSprite background;
		background = createBackground (width, height);
		background.color = new Color (0.0f, 0.6f, 0.0f);
		
		
		background.x = width / 2;
		background.y = height / 2;
		
		
		float titleHeight;
		float footerHeight;
		float margin;
		
		// Vertical bands: the footer takes the bottom 20% and the title the top 15%, leaving 65%
		// for the grid; e.g. height 1000 gives 200, 150 and 650, so each cell row is 162.5 tall.
		titleHeight = height * 0.15f;
		footerHeight = height * 0.2f;
		margin = width * 0.1f;
		
		FLabel title = new FLabel ("HelveticaStroke", "CREDIT AMOUNT");
		float titleScale = titleHeight / title.textRect.height;
		title.scale = titleScale * 0.6f;
		title.color = new Color (1.0f, 1.0f, 1.0f);
		title.y = height - titleHeight / 2;
		title.x = width / 2;
		title.SetAnchor (0.5f, 0.7f);
		AddChild (title);
		
		// Labels use the same index order as the values in OnAmountPressed; each button carries
		// its index in data.
		string[] labels = new string[16];
		labels[0] = "1¢";
		labels[1] = "5¢";
		labels[2] = "25¢";
		labels[3] = "$1";
		labels[4] = "$5";
		labels[5] = "$25";
		labels[6] = "$100";
		labels[7] = "$500";
		labels[8] = "$1,000";
		labels[9] = "$5,000";
		labels[10] = "$10,000";
		labels[11] = "$25,000";
		labels[12] = "$50,000";
		labels[13] = "$100,000";
		labels[14] = "$500,000";
		labels[15] = "$1,000,000";
		
		float gridWidth = width - margin * 2;
		float gridHeight = height - titleHeight - footerHeight;
		float cellWidth = gridWidth / 4;
		float cellHeight = gridHeight / 4;
		int index = 0;
		float paddingX = cellWidth * 0.03f;
		float paddingY = cellHeight * 0.1f;
		
		for (int row = 0; row < 4; row++)
		{
			for (int column = 0; column < 4; column++)
			{
				FButton amountButton = Creset.SwitchButton (labels[index], cellWidth - paddingX * 2, cellHeight - paddingY * 2, new Vector3 (220f, 220f, 0f));
				amountButton.SetAnchor (0f, 0f);
				amountButton.x = cellWidth * column;
				// 3 - row puts row 0 at the top, so labels read left to right, top to bottom;
				// index 5 ($25) lands in the second row, second column.
				amountButton.y = cellHeight * (3 - row);
				amountButton.x += margin;
				amountButton.y += footerHeight;
				amountButton.x += paddingX;
				amountButton.y += paddingY;
				// OnAmountPressed casts this back to int to choose the value.
				amountButton.data = index;
				amountButton.label.color = new Color (0.0f, 0.0f, 0.0f);
				amountButton.SignalPress += new FButton.ButtonSignalDelegate (OnAmountPressed);
				amountButton.SignalRelease += new FButton.ButtonSignalDelegate (OnAmountReleased);
				AddChild (amountButton);
				index++;
			}
		}
		
		float buttonHeight;
		
		buttonHeight = footerHeight * 0.5f;
		FButton moreCreditsButton;
		moreCreditsButton = Creset.Button ("GET MORE CREDITS!", buttonHeight, 0.5f);
		moreCreditsButton.x = width/2;
		moreCreditsButton.y = footerHeight/2;
		moreCreditsButton.SetAnchor (0.5f, 0.5f);
		moreCreditsButton.SignalPress += new FButton.ButtonSignalDelegate (OnMoreCreditsPressed);
		moreCreditsButton.SignalRelease += new FButton.ButtonSignalDelegate (OnMoreCreditsReleased);
		AddChild (moreCreditsButton);
	}
	
	public void OnMoreCreditsPressed (FButton button)
	{
		UtilsAudio.play_button();
	}
	
	/// <summary>
	/// Pops the dimming layer first, then opens the chip store.
	/// </summary>
	public void OnMoreCreditsReleased (FButton button)
	{
		game.darkenModel.pop();
		game.chipStore.showStore();

	}
	
	/// <summary>
	/// Maps the button index to a value in cents that matches its label: index 3 ($1) gives 100,
	/// and index 15 ($1,000,000) gives 100000000. Any other index keeps the default of 1.
	/// </summary>
	public void OnAmountPressed (FButton button)
	{

		int amountIndex;
		int chipValue;
		
		amountIndex = (int)button.data;
		chipValue = 1; 

		if (amountIndex == 0)
		{
			chipValue =1;	
		}
		if (amountIndex == 1)
		{
			chipValue =5;	
		}
		if (amountIndex == 2)
		{
			chipValue =25;	
		}
		if (amountIndex == 3)
		{
			chipValue =100;	
		}
		if (amountIndex == 4)
		{
			chipValue =500;	
		}
		if (amountIndex == 5)
		{
			chipValue =2500;	
		}
		if (amountIndex == 6)
		{
			chipValue =10000;	
		}
		if (amountIndex == 7)
		{
			chipValue =50000;	
		}
		if (amountIndex == 8)
		{
			chipValue =100000;	
		}
		if (amountIndex == 9)
		{
			chipValue =500000;	
		}
		if (amountIndex == 10)
		{
			chipValue =1000000;	
		}
		if (amountIndex == 11)
		{
			chipValue =2500000;	
		}
		if (amountIndex == 12)
		{
			chipValue =5000000;	
		}
		if (amountIndex == 13)
		{
			chipValue =10000000;	
		}
		if (amountIndex == 14)
		{
			chipValue =50000000;	
		}
		if (amountIndex == 15)
		{
			chipValue =100000000;	
		}

		
		// SetChipValue also shows the denomination in the tab bar and stores it in player data.
		game.playingField.SetChipValue (chipValue);
		UtilsAudio.play_button();
	}
	
	public void OnAmountReleased (FButton button)
	{
		game.darkenModel.pop();
	}
}
/// <summary>
/// Writes and reads one object graph per file with BinaryFormatter. Both directions use
/// SaveFileBinder, so stored type names resolve against the running assembly.
/// </summary>
public class SaveFileSerializer
{
	public SaveFileSerializer ()
	{
		
	}
	
	public static void Save(object data, string fileName)
	{
        // FileMode.Create truncates an existing file, so each save replaces the earlier contents.
        Stream stream = File.Open(fileName, FileMode.Create);
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Binder = new SaveFileBinder();
								 
        formatter.Serialize(stream, data);
								 
	    stream.Close();
    }

    /// <summary>
    /// Returns null when the file is missing, including when it disappears between the Exists check
    /// and the open. Other open errors and any deserialization exception reach the caller, and the
    /// finally block closes the stream in every case.
    /// </summary>
    public static object Load(string fileName)
    {
        if (!File.Exists (fileName))
			return null;
        
			
		FileStream fileStream = null;
		try 
		{
			fileStream  = File.Open(fileName, FileMode.Open);
		}
		catch (System.IO.FileNotFoundException) 
		{
			return null;
		}

        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Binder = new SaveFileBinder();
			
        try
        {
            object obj = formatter.Deserialize(fileStream);
            return obj;
        }
        finally
        {
            fileStream.Close();
        }
    }
    private static void Prepare ()
    {
    }
}

/// <summary>
/// Maps each serialized type name to a type in the assembly that is running now, whatever assembly
/// the stream recorded.
/// </summary>
public sealed class SaveFileBinder : System.Runtime.Serialization.SerializationBinder
{
    public SaveFileBinder ()
    {
    }

	public override Type BindToType(string assemblyName, string typeName)
	{
		// A null or empty name yields null. So does a type Type.GetType cannot find, because it is
		// called without throwOnError.
		if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName))
		{
			Type typeToDeserialize = null;
			
			// Resolve every type against the executing assembly.
			assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
			
			typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
			return typeToDeserialize;
		}
		return null;
	}
    
 
}
/// <summary>
/// Popup that records a first-run cohort and, once the server confirms the device, shows a welcome
/// message and grants starting credits. The constructor loads or creates the cohort,
/// StartVerification sends the request, and process polls it every frame.
/// </summary>
public  class InstallView : InfoPopup
{
	/// <summary>
	/// Store backed by install.txt that holds COHORT.
	/// </summary>
	private JsonStore installStore;
	private bool isFirstInstall;

	/// <summary>
	/// Pending verify request. It is null when none is in flight, which is what stops process from
	/// polling.
	/// </summary>
	private FileDownloader verifyRequest;

	public InstallView (KenoGame controller) : base(controller)
	{

		installStore = new JsonStore ();
		// Default of 0 before loading; any value under 100 counts as no cohort yet.
		installStore.setDouble ("COHORT", 0);
	
		installStore.init ("FIRST_INSTALL", "install.txt", null);
		double cohort = installStore.getDouble ("COHORT");
		if (cohort < 100)
		{
			// generate new cohort and save it
			
			cohort = Utils.getTimestamp();
			// The timestamp becomes the cohort and is saved right away.
			installStore.setDouble ("COHORT", cohort);
			installStore.save();
			isFirstInstall = true;
		}
		
	
		// ServerLog receives the cohort as whole-number text; e.g. a stored 12345.0 becomes 12345.
		ServerLog.cohort = GetCohort ().ToString();
	}

	/// <summary>
	/// Truncates the stored double toward zero.
	/// </summary>
	public long GetCohort ()
	{
		double storedCohort = installStore.getDouble ("COHORT");
		long result = (long)storedCohort;
		return result;
	}

	public override void createView (float width, float height)
	{
				
		createPanel (width, height);
		
		createCloseButton (width, height);
	}
	
	public void Refresh ()
	{
		

	}
	
	/// <summary>
	/// GrantCredits adds 15000 to player data, saves it, and then clears the win display.
	/// </summary>
	public void GrantWelcomeChips ()
	{
		// give the player some money and store that
		ServerLog.log ("FIRST_INSTALL");
	 	show ("WELCOME", "Here are some FREE Chips!\nGet More FREE chips\nEvery FOUR hours!");
		game.playingField.GrantCredits (15000);
	}
	
	/// <summary>
	/// Builds the URL from the API base plus /verify.php, with the device's hex id as cid and the
	/// app name. Calling this again replaces any request still pending.
	/// </summary>
	public void StartVerification ()
	{
		verifyRequest = new FileDownloader ();
		
	 	string baseUrl = AppSettings.GetApiBaseUrl();
		string clientId = DeviceInfo.getHexUdid();
		string url;
		url = baseUrl + "/verify.php?cid=" + clientId + "&appname=" + AppSettings.AppName;
		verifyRequest.startDownload(url);
	}
	
	/// <summary>
	/// Only a finished, error-free response whose first character is 1 grants chips; an empty reply
	/// or an error grants nothing. The request is dropped afterwards, so each request is acted on
	/// once.
	/// </summary>
	public override void process ()
	{
	 	base.process ();
		if (verifyRequest != null && verifyRequest.isDone ())
		{
		 	if (!verifyRequest.hasError ())
			{
				string response = verifyRequest.getText ();
				string firstChar = string.IsNullOrEmpty (response) ? string.Empty : response.Substring (0,1);
				if (firstChar == "1")
				{
					GrantWelcomeChips ();
				}
			}
			
			verifyRequest = null;
		}
	}
}
/// <summary>
/// Keno board of 80 balls in 8 rows of 10, with a gap after the fourth row. It routes touches to
/// the current card, tracks which spots have been drawn, and derives bets and payouts from the
/// cards and the chip value. init must run before SelectCard, ClearDrawn or any touch handling,
/// because init builds the balls.
/// </summary>
public class PlayingField : FContainer, FMultiTouchableInterface
{
	private List<KenoCard> cards = new List<KenoCard>();
	public string statusText = string.Empty;
	/// <summary>
	/// Frames counted since the status text last changed; UpdateStatus uses it for blinking and
	/// color, and 128 means settled.
	/// </summary>
	public int blinkCounter = 128;
	public FSprite background;
	public KenoGame controller;
	private int currentCardIndex;
	public int cardCount = 1;
	private int frameCounter;
	public FLabel statusLabel;
	public bool showStatus;
	public bool isActive;
	public float gapHeight;
	public float tileSize;
	/// <summary>
	/// Last cell a touch acted on. -1 means none, so the next touch into any cell counts as a
	/// change.
	/// </summary>
	private int lastColumn;
	private int lastRow;
	/// <summary>
	/// Last touch point in local coordinates; TrackTouch uses it to fill in cells that fast drags
	/// skip.
	/// </summary>
	private float lastTouchX;
	private float lastTouchY;
	/// <summary>
	/// Keyed by the index createBall returns; the code here reads the keys as row * 10 + column.
	/// </summary>
	private Dictionary<int, KenoBall> spots = new Dictionary<int, KenoBall> ();
	/// <summary>
	/// True for each spot drawn in this game; ClearDrawn resets it.
	/// </summary>
	private bool[] drawn = new bool[80];
	/// <summary>
	/// Value of one bet unit, in the same units as the CreditAmountView values.
	/// </summary>
	private int chipValue;

	private RandomNumbers random = new RandomNumbers ();
	
	public PlayingField (KenoGame gameController)
	{
		controller = gameController;
		chipValue = 1;
		SetStatus ("MARK SPOTS OR TOUCH START");
		statusLabel = new FLabel ("Helvetica", this.statusText);
		statusLabel.SetAnchor (new Vector2 (0.5f, 0.6f)); 
		statusLabel.color = new Color (1.0f, 1.0f, 1.0f);
		showStatus = true;
		isActive = true;
		
		// All 20 card files are loaded up front, and index selects the file; only the first
		// cardCount cards take part.
		for (int index = 0; index < 20; index++)
		{
			KenoCard card = new KenoCard ();
			card.setCardFile (index);
			card.load ();
			cards.Add (card);
		}
		
		cardCount = 1;
		currentCardIndex = 0;
		for (int index = 0; index < cardCount; index++)
		{
			KenoCard card = cards[index];
			card.mark ();
		}
	}
	
	/// <summary>
	/// Restarts the blink only when the text changes, so calling this every frame with the same
	/// text leaves the counter running.
	/// </summary>
	public void SetStatus (string text)
	{
		if (string.Compare (this.statusText, text) == 0)
			return;
		this.statusText = text;
		this.blinkCounter = 0;
	}

	/// <summary>
	/// AddCredits shows the amount as a win; this method then sets the win display back to 0 and
	/// refreshes the credit total.
	/// </summary>
	public void GrantCredits (long amount)
	{
		AddCredits (amount);
		controller.statsBar.setWin (0);
		controller.statsBar.refreshCredits();
	}
	
	/// <summary>
	/// Also resets the chip value to 1 before adding the amount to player data and saving it.
	/// </summary>
	public void AddCredits (long amount)
	{
		controller.playingField.SetChipValue (1); // Start with one chip for 'bet'
		controller.statsBar.setWin (amount);
		
		// store that in chips
		controller.playerData.addPennies (amount);
		controller.playerData.save();
		
	}

	/// <summary>
	/// Union of spots over the cards in play that are marked and have a bet above 0; e.g. one such
	/// card holding spots 3 and 40 yields true at those two indices only.
	/// </summary>
	public bool[] GetMarkedSpots ()
	{
		bool[] result = new bool[80];
		
		for (int spot = 0; spot < 80; spot++)
			result[spot] = false;
		for (int cardIndex = 0; cardIndex < cardCount; cardIndex++)
		{
			KenoCard card = cards[cardIndex];
			if (card.isMarked () && card.bet > 0)
			{
				for (int spot = 0; spot < 80; spot++)
				{
					if (card.spots[spot])
						result[spot] = true;
				}
			}
		}
		
		return result;
	}
	
	public void SaveActiveCards ()
	{
		for (int index = 0; index < cardCount; index++)
		{
			KenoCard card = cards[index];
			if (card.isMarked ())
			{
				card.save ();
			}
		}
	}
	
	public void SetChipValue (int value)
	{
		// the chip to bet on this board
		chipValue = value;
		controller.tabBar.showDenomination (value);

		// store that info
		controller.playerData.setDenomination (value);

	}
	
	public long GetChipValue ()
	{
		return chipValue;
	}

	/// <summary>
	/// Sums bet times chip value over the marked cards in play; e.g. chip value 25 and one marked
	/// card with bet 3 gives 75.
	/// </summary>
	public long GetTotalBet ()
	{
		long chip = GetChipValue ();
		long total = 0;
		for (int index = 0; index < cardCount; index++)
		{
			KenoCard card = cards[index];
			if (card.isMarked ())
			{
				long bet = card.bet;
				long cardBet = bet * chip;
				total = total + cardBet;
			}
		}
		return total;
	}
	
	/// <summary>
	/// Multiplies the payout from GetPayout by the chip value; e.g. a payout of 4 at chip value 100
	/// gives 400.
	/// </summary>
	public long GetTotalWin (long round)
	{
		long chip = GetChipValue ();
		long payout = GetPayout (round);
		
		long win = payout * chip;
		
		return win;
	}
	
	/// <summary>
	/// For each marked card in play, asks the pay table using that card's bet and the match counts
	/// for slots A, B and C. The counts come from the current card.
	/// </summary>
	public long GetPayout (long round)
	{
		long total = 0;
		
		for (int index = 0; index < cardCount; index++)
		{
			KenoCard card = cards[index];
			if (card.isMarked ())
			{
				long bet = card.bet;
				long payout = controller.payTable.pay (CountFirstMatches (), CountSecondMatches (), CountThirdMatches (), bet);
				total = total + payout;
			}
			
		}
		return total;
	}
	
	public KenoCard GetCurrentCard ()
	{
		return cards[currentCardIndex];
	}
	
	/// <summary>
	/// Redraws all 80 balls from the chosen card and shows each selected ball with its slot label.
	/// A card with no spots gets 9 random ones, which go through ToggleSpot and so follow its bet
	/// and limit rules.
	/// </summary>
	public void SelectCard (int cardIndex)
	{
		currentCardIndex = cardIndex;
		KenoCard card = GetCurrentCard ();
		
		for (int row = 0; row < 8; row++)
		{
			for (int column = 0; column < 10; column++)
			{
				int spotIndex = row * 10 + column;
				KenoBall spot = this.spots[spotIndex];
				if (card.isSpotSelected (spotIndex))
				{
					spot.label = card.getSlot (spotIndex);
					spot.showSelected ();
				}
				else
				{
					spot.showUnselected ();
				}
			}
		}
		
		int markedCount = card.countSpots ();
		if (markedCount == 0)
		{
		 	ClearSpots ();
			MarkRandomSpots (9);
		}
		
	}
	
	/// <summary>
	/// Raises the bet one step at a time, refreshing the displays each step, until GetCardBet
	/// returns 70 or more. If the bet is already 70 or more, nothing changes.
	/// </summary>
	public void RaiseBetToMax ()
	{
	 	int value;
		do
		{
			value = GetCardBet ();
			if (value >= 70)
				break;
			RaiseBet ();
		}
		while (true);
	}
	
	public int RaiseBet ()
	{
		// raise the current card's bet by one and show it
		KenoCard card = GetCurrentCard ();
		// raiseBet returns the new bet, which SetCardBet then writes back and shows.
		int bet = card.raiseBet ();
		SetCardBet (bet);
		controller.payTable.refreshAmounts ();
		return bet;
	}
	
	public void SetCardBet (int bet)
	{
		// set the current card's bet and show it
		KenoCard card = GetCurrentCard ();
		card.setBet (bet);
		controller.statsBar.showBet (bet);
		// Asks the pay table again using the new bet.
		this.UpdateRanking ();
	}
	
	public int GetCardBet ()
	{
		KenoCard card = GetCurrentCard ();
		return card.bet;
	}
	
	/// <summary>
	/// Counts the drawn spots that the current card holds in slot A; the next two methods do the
	/// same for slots B and C.
	/// </summary>
	public int CountFirstMatches ()
	{
		KenoCard card = GetCurrentCard ();
		
		int count = 0;
		for (int spot = 0; spot < 80; spot++)
		{
			if (drawn[spot] && card.isInSlotA (spot))
				count++;
		}
		
		return count;
	}
	
	public int CountSecondMatches ()
	{
		KenoCard card = GetCurrentCard ();
		
		int count = 0;
		for (int spot = 0; spot < 80; spot++)
		{
			if (drawn[spot] && card.isInSlotB (spot))
				count++;
		}
		
		return count;
	}
	
	public int CountThirdMatches ()
	{
		KenoCard card = GetCurrentCard ();
		
		int count = 0;
		for (int spot = 0; spot < 80; spot++)
		{
			if (drawn[spot] && card.isInSlotC (spot))
				count++;
		}
		
		return count;
	}
	
	/// <summary>
	/// Counts the drawn spots among all of the current card's selected spots.
	/// </summary>
	public int CountHits ()
	{
		KenoCard card = GetCurrentCard ();
		
		int count = 0;
		for (int spot = 0; spot < 80; spot++)
		{
			if (drawn[spot] && card.isSpotSelected (spot))
				count++;
		}
		
		return count;
	}
	
	public int GetMarkedCount ()
	{
		KenoCard card = GetCurrentCard ();
		int markedCount = card.countSpots ();
		return markedCount;
	}
	
	
	
	/// <summary>
	/// Runs once per frame. It picks a prompt from the current card's bet, its spot count and
	/// whether the tab bar is showing a result, then renders the prompt with blinking. A bet of 0
	/// always takes priority; with 2 or more spots and no result showing, 9 spots (the maximum)
	/// gives the change-spots prompt.
	/// </summary>
	public void UpdateStatus ()
	{
		frameCounter++;
		blinkCounter++;

		int markedCount = GetCurrentCard ().countSpots ();
		if (GetCardBet () == 0)
		{
			SetStatus ("MAKE BET ON THIS CARD");	
		}
		else
		if (markedCount >= 2)
		{
			if (controller.tabBar.showingResult)
			{
				SetStatus ("MAKE BET OR TOUCH START");
			}
			else
			{
				if (markedCount == 9)
					SetStatus ("CHANGE SPOTS OR TOUCH START");
				else
					SetStatus ("MARK SPOTS");
			}
		}
		else
		{
			if (controller.tabBar.showingResult)
			{
				SetStatus ("MAKE BET");
			}
			else
			{
				SetStatus ("MARK SPOTS");
			}
		}
		
		
		// While the status is hidden the counter is held at 128, so the text shows steadily in
		// white once it is shown again.
		if (! showStatus)
		{
			this.statusLabel.text = string.Empty;
			this.blinkCounter = 128;
			return;
		}
		
		string text;
		// Bit 64 controls visibility. After a change the counter runs 0 to 63 with yellow text,
		// then 64 to 127 hidden, with an extra increment per frame so this phase lasts about half
		// as long. From 128 the text is white, and the same on-off cycle repeats.
		if ((blinkCounter & 64) == 0)
		{
			text = this.statusText;
		}
		else
		{
			text = string.Empty;
			blinkCounter++;
		}
		
		for (int pass = 0; pass < 2; pass++)
		{
			float labelScale;
			
			// Scale goes back to 1 before the text is set and measured, then is set to 45% of the
			// tile height.
			this.statusLabel.scale = 1.0f;
			this.statusLabel.text = text;
			
					
			labelScale = this.tileSize / statusLabel.textRect.height;
			this.statusLabel.scale = labelScale * 0.45f;
			if (blinkCounter < 128)
			{
				this.statusLabel.color = new Color (1.0f, 1.0f, 0.0f);
			}
			else
			{
				this.statusLabel.color = new Color (1.0f, 1.0f, 1.0f);
			}
		}
	}
	
	
	/// <summary>
	/// Unmarks every selected spot of the current card through animated ToggleSpot calls, which
	/// also frees their slots. Like any ToggleSpot call, it does nothing while the card's bet is 0.
	/// </summary>
	public void ClearSpots ()
	{
		// remove all spots
		KenoCard card = GetCurrentCard ();
		for (int row = 0; row < 8; row++)
		{
			for (int column = 0; column < 10; column++)
			{
				int spotIndex = row * 10 + column;
				if (card.isSpotSelected (spotIndex))
				{
					this.ToggleSpot (column, row, true);
				}
			}
		}

	}
		
	/// <summary>
	/// Replaces the card's spots with the same number of random ones.
	/// </summary>
	public void RemarkSpots ()
	{
		// mark the same spots anew
		KenoCard card = GetCurrentCard ();
		int markedCount = card.countSpots ();
		ClearSpots ();
		MarkRandomSpots (markedCount);
	}
	
	/// <summary>
	/// Also resets each ball's look through refresh; the card's own spots stay as they are.
	/// </summary>
	public void ClearDrawn ()
	{
		// remove all selections but keep the card
		for (int index = 0; index < 80; index++)
		{
			KenoBall spot = spots[index];
			spot.refresh ();
			drawn[index] = false;
		}
	}
	/// <summary>
	/// Calls the pay table with the current card's match counts and bet, and does not keep the
	/// result. Returns early while the pay table does not exist yet.
	/// </summary>
	private void UpdateRanking ()
	{
		KenoCard card = GetCurrentCard ();
		int bet = card.bet;
		if (controller.payTable == null)
			return;
			
		controller.payTable.pay (CountFirstMatches (), CountSecondMatches (), CountThirdMatches (), bet);
	}
	

	/// <summary>
	/// Flags the spot as drawn before updating the ball, so the ranking below counts it. Returns
	/// the ball's markDrawn result.
	/// </summary>
	public bool MarkDrawn (int spotIndex)
	{
		drawn [spotIndex] = true;
		
		KenoBall spot = spots[spotIndex];
		bool result = spot.markDrawn ();
		
		UpdateRanking (); // update ranking
		
		return result;
		
	}
	
	/// <summary>
	/// Masks a random value to 0 to 127, then subtracts 80 from values of 80 or more; e.g. 100
	/// becomes 20. One subtraction is always enough, so the loop runs at most twice.
	/// </summary>
	private int RandomSpotIndex ()
	{
		int index = 0;
		
		index = (int)random.next () & 127;
		
		while (true)
		{
			if (index < 80) break;
			index -= 80;
		}
				
		return index;
	}
	
	public void MarkRandomSpot ()
	{
		
		KenoCard card = GetCurrentCard ();
		
		do
		{
			// randomly select one location
			int randomIndex = RandomSpotIndex ();
		 	// Splits the index into row and column; e.g. 57 gives row 5, column 7, and spotIndex
		 	// rebuilds 57.
		 	int row = randomIndex / 10;
			int column = randomIndex - ((randomIndex / 10) * 10);


			
			int spotIndex = row * 10 + column;
			// Retries only on spots that are already selected. After one ToggleSpot call the loop
			// ends, even if ToggleSpot refused the spot.
			if (card.isSpotSelected (spotIndex))
				continue;
			else
			{
				this.ToggleSpot (column, row, true);
				break;
			}
			
			
		}
		while (true);
	}
	
	public void MarkRandomSpots (int count)
	{
		// Resets the drawn flags and ball looks before the new spots are marked.
		ClearDrawn (); // all selects should also be gone
		for (int index = 0; index < count; index++)
		{
			MarkRandomSpot ();
		}
	}

	/// <summary>
	/// Adds or removes one spot on the current card. Cells outside the grid are ignored. A card
	/// with bet 0, or an addition beyond 9 spots, shows a dialog and plays the wrong sound instead.
	/// An addition takes a free slot label from the card and stores it on the ball; a removal hands
	/// the ball's label back to the card.
	/// </summary>
	public void ToggleSpot (int column, int row, bool animate)
	{
		
        
		if (column < 0) return;
		if (row < 0) return;
		if (column >= 10) return;
		if (row >= 8) return;
		
		// if no bet was made yet, then ignore


		KenoCard card = GetCurrentCard ();
		int bet = card.bet;
		if (bet == 0)
		{
			controller.popDialog.show ("BET ON THIS CARD", "Bet on this card\nBefore marking spots");
			UtilsAudio.play_wrong();
			return;
		}
		
		
		int spotIndex = row * 10 + column;
		int markedCount = card.countSpots ();
		KenoBall spot = this.spots[spotIndex];
		if (! card.isSpotSelected (spotIndex))
		{
			if (markedCount == 9)
			{
				// at max spots selection
				
				this.controller.popDialog.show ("MAX SPOTS SELECTED", "MAXIMUM SPOTS YOU CAN\nSELECT IS 9");
				UtilsAudio.play_wrong();
				return;
			}
		}
		
		if (card.isSpotSelected (spotIndex))
		{
			
			// remove spot
			string color = spot.label;
			// The ball's label names the slot the spot was added to.
			card.removeFromSlot (spotIndex, color);
		}
		else
		{
			// add spot
			
			string color = spot.label;
			color = card.getFreeSlot ();
			
			card.addToSlot (spotIndex, color);
			
			spot.label = color;
			
		}
		
		// The card's spot flag flips after the slot update in both branches.
		card.toggleSpot (spotIndex);
		
		// animate chooses the toggle animation; the touch path passes false and gets onTouch
		// instead.
		if (animate)
			spot.toggle ();
		else
			spot.onTouch ();
			
		// Update the bonus rule and display in bank
		this.UpdateRanking (); // update ranking
		
		
		// tabBar may be null; when it is, only the caption refresh is skipped.
		if (controller.tabBar == null) return;
		controller.tabBar.refreshCaptions ();
	}

	public void ResetLastTouch ()
	{
		lastColumn = -1;
		lastRow = -1;
	}
	
	/// <summary>
	/// Converts a local point to a cell and toggles that cell when it differs from the last one
	/// touched. The board has four rows, then a gap of gapHeight, then four more rows. Points
	/// inside the gap are ignored, and points above it are shifted down by the gap. E.g. with
	/// tileSize 100, gap 75 and y 520, the point shifts to 445, which is row 4 from the bottom and
	/// inverts to row 3.
	/// </summary>
	public bool HandleTouchAt (Vector2 position)
	{
		if (position.y > 4 * tileSize)
		{
			if (position.y < 4* tileSize + this.gapHeight)
			{
				this.ResetLastTouch ();
				return false; // skip that area.
			}
			position.y -= this.gapHeight;
		}
		
		// Negative coordinates are rejected before the int casts, because the casts truncate
		// toward zero and would turn -0.5 into cell 0.
		if (position.x < 0) 
		{
			this.ResetLastTouch ();
			return false;
		}
		if (position.y < 0) 
		{
			this.ResetLastTouch ();
			return false;
		}
		
		float columnPosition = position.x / this.tileSize;
		float rowPosition = position.y / this.tileSize;
		int column = (int)columnPosition;
		int row = (int)rowPosition;
		
		// Row 0 is the top row. Points above the board give a negative row, which ToggleSpot's
		// bounds check rejects.
		row = 7 - row; // invert
		
		if (row >= 8)
		{
			this.ResetLastTouch ();
			return false;
		}
		if (column >= 10) 
		{
			this.ResetLastTouch ();
			return false;
		}
		
		
		bool changed = false;
		if (column != lastColumn)
		{
			changed = true;
		}
		if (row != lastRow)
		{
			changed = true;
		}
		
		if (changed)
		{
			
			bool ignore = false;
			
			if (! this.isActive) 
				ignore = true;
			
			if (this.controller.tabBar.showingResult && this.isActive)
			{
				// its not active yet, so we show notice that bet first
				// if the playfield is active
				
				this.controller.popDialog.show ("MAKE A BET FIRST", "MAKE A BET ON THIS CARD\nBEFORE SELECTING SPOTS");
				UtilsAudio.play_wrong();
				ignore = true;
			}

			if (! ignore)
				ToggleSpot (column, row, false);
				
			// The cell is recorded even when the touch is ignored, so holding a finger in one cell
			// shows the dialog once rather than every frame.
			lastColumn = column;
			lastRow = row;
			
			if (! ignore)
				return true;
		}
		
		return false;
		
		
	}

	
	
	
	/// <summary>
	/// Moves from the last touch point to position in steps no longer than half a tile on either
	/// axis, so a fast drag visits every cell it crosses. A long move is split at its midpoint and
	/// each half is handled recursively. The base case updates the last point, and the second half
	/// starts from there. E.g. with tile 100, a jump of 250 in x becomes steps of 31.25. Returns
	/// true if any step toggled a cell; handled only sets the starting result.
	/// </summary>
	private bool TrackTouch (Vector2 position, bool handled)
	{
		
		bool result = handled;
		
		float deltaX = Math.Abs (position.x - lastTouchX);
		float deltaY = Math.Abs (position.y - lastTouchY);
		
		bool tooFar;
		
		float maxStep = this.tileSize / 2;
		
		tooFar = false;
		if (deltaX > maxStep) tooFar = true;
		if (deltaY > maxStep) tooFar = true;
		
		if (tooFar)
		{
			// recursive call
			
			float halfX = position.x - lastTouchX;
			float halfY = position.y - lastTouchY;
			
			halfX /= 2.0f;
			halfY /= 2.0f;
			
			Vector2 midpoint = new Vector2 (this.lastTouchX + halfX, this.lastTouchY + halfY);
			
			bool firstHalf = this.TrackTouch (midpoint, result);
			bool secondHalf = this.TrackTouch (position, result);

			
			if (firstHalf)
				result = true;
			if (secondHalf)
				result = true;

			
			return result;
		}

		bool touched = HandleTouchAt (position);

		this.lastTouchX = position.x;
		this.lastTouchY = position.y;
		return touched;

	}
	
	/// <summary>
	/// Clears the last cell and sets the last point to this point, so the first TrackTouch handles
	/// it directly with no interpolation from an earlier touch.
	/// </summary>
	public bool HandleSingleTouchBegan (FTouch touch)
	{
		
		// if this view is not active, simply disregard everything
		if (! this.isActive) return false;
		Vector2 position = GlobalToLocal (touch.position);
		
		this.ResetLastTouch ();
		
		this.lastTouchX = position.x;
		this.lastTouchY = position.y;
		
		bool result = this.TrackTouch (position, false);
		
		return result;
	}	
	
	public void HandleSingleTouchMoved (FTouch touch)
	{
		// if this view is not active, simply disregard everything
		if (! this.isActive) return;
		Vector2 position = GlobalToLocal (touch.position);
		this.TrackTouch (position, false);
			

	}
		
	/// <summary>
	/// The last point and cell are cleared before the final TrackTouch, so that call measures from
	/// (-1, -1).
	/// </summary>
	public void HandleSingleTouchEnded (FTouch touch)
	{
		this.lastColumn = -1;
		this.lastRow = -1;
		this.lastTouchX = -1.0f;
		this.lastTouchY = -1.0f;
		Vector2 position = GlobalToLocal (touch.position);
		this.TrackTouch (position, false);

			
	}
		
	/// <summary>
	/// Clears tracking state without changing any cell.
	/// </summary>
	public void HandleSingleTouchCanceled (FTouch touch)
	{
		this.lastColumn = -1;
		this.lastRow = -1;
		this.lastTouchX = -1.0f;
		this.lastTouchY = -1.0f;
	}

	
	
	/// <summary>
	/// While the darkening overlay is not idle, every touch is swallowed by returning true.
	/// Otherwise each touch goes through the same tracking as the single-touch handlers, and the
	/// method returns false.
	/// </summary>
	public bool HandleMultiTouch (FTouch[] touches)
	{
		if (! controller.darkenModel.isIdle ()) return true;
            foreach (FTouch touch in touches)
            {
                Vector2 position = GlobalToLocal (touch.position);
                if (touch.phase == TouchPhase.Began)
                {
                    this.ResetLastTouch ();
                    this.lastTouchX = position.x;
                    this.lastTouchY = position.y;
                }
                this.TrackTouch (position, false);
			
                if (touch.phase == TouchPhase.Ended)
                {
                    this.lastColumn = -1;
                    this.lastRow = -1;
                    this.lastTouchX = -1.0f;
                    this.lastTouchY = -1.0f;
			
                }
            }
			
            return false;
	}
	
	
	/// <summary>
	/// Fits 8 tile rows plus a gap of three quarters of a provisional tile into fieldHeight; e.g.
	/// 900 gives a provisional 100, a gap of 75 and tiles of (900 - 75) / 8 = 103.125. Also sets
	/// gapHeight and tileSize.
	/// </summary>
	public float CalculateTileSize (float fieldHeight)
	{
		
		float size = fieldHeight / 9;
		
		float gap = size * 0.75f;
		
		size = (fieldHeight - gap) / 8;
		
		gapHeight = gap;
		tileSize = size;
		
		return size;
	}
	
	/// <summary>
	/// Builds the background, the 80 balls and the status label for a field 10 tiles wide, then
	/// selects card 0. Calling it a second time makes Dictionary.Add throw on duplicate keys in
	/// spots.
	/// </summary>
	public void init (float fieldHeight, KenoGame gameController)
	{
		controller = gameController;
		
		background = new FSprite ("green");
		background.color = new Color (0, 0, 0);
		
		background.SetAnchor (new Vector2 (0f, 0f));
		
		CalculateTileSize (fieldHeight);

		float fieldWidth = 10 * this.tileSize;
		
		background.width = fieldWidth;
		background.height = fieldHeight;
		
		
		
		AddChild (background);
		
		EnableMultiTouch ();
		
		for (int row = 0; row < 8; row++)
		{
			for (int column = 0; column < 10; column++)
			{
				KenoBall spot = new KenoBall ();
				// Each ball gets the tile size and the gap for its own placement.
				spot.ballWidth = this.tileSize;
				spot.ballOffset = this.gapHeight;
				int spotIndex = spot.createBall (column, row);
				spots.Add (spotIndex, spot);
				AddChild (spot);
			}
		}
		
		statusLabel.x = background.width/2;
		statusLabel.y = background.height/2;
				
		float labelScale = this.tileSize / statusLabel.textRect.height;
		
		
		statusLabel.scaleX = labelScale * 0.55f;
		statusLabel.scaleY = labelScale * 0.55f;
		AddChild (statusLabel);

		// SelectCard reads spots, so it must come after the balls are added.
		SelectCard(0);

	}
	

}
/// <summary>
/// Plays a pop-in then fade-out on an assigned sprite. Play starts a bounce to targetScale, the
/// bounce's completion starts FadeOut, and the fade's completion hides the sprite. sprite and
/// position must be set before Play.
/// </summary>
public class FloatingSprite
{
	public FSprite sprite;
	public Vector2 position;
	public float targetScale;
	/// <summary>
	/// How far the sprite rises during the fade, relative to where it starts.
	/// </summary>
	public float riseDistance;
	
	public FloatingSprite ()
	{
		riseDistance = 5;
	}
	
	private void Hide ()
	{
		this.sprite.isVisible = false;
	}
	
	/// <summary>
	/// After a 1 s delay, fades alpha to 0 over 2 s while moving y up by riseDistance relative to
	/// the current y.
	/// </summary>
	private void FadeOut ()
	{
		var config = new TweenConfig();
		config.floatProp ("alpha", 0, false);
		config.floatProp ("y", riseDistance, true);
		config.setEaseType (EaseType.Linear);
		config.onComplete (OnFadeComplete);
		config.setDelay (1);
		Go.to (this.sprite, 2.0f, config);
	}

	/// <summary>
	/// Only hides the sprite; it does not stop any tween.
	/// </summary>
	public void Stop ()
	{
		this.sprite.isVisible = false;
	}

	/// <summary>
	/// Resets position, alpha and visibility so the effect can replay. The sprite starts at 1.5
	/// times targetScale and bounces down to it in 0.2 s.
	/// </summary>
	public void Play ()
	{
		
		this.sprite.x = position.x;
		this.sprite.y = position.y;
		this.sprite.scale = targetScale * 1.5f;
		this.sprite.alpha = 1;
		this.sprite.isVisible = true;

		var config = new TweenConfig();
		config.floatProp ("scale", targetScale, false);
		config.setEaseType (EaseType.BounceOut);
		config.onComplete (OnPopComplete);
		Go.to (this.sprite, 0.2f, config);
	}
	
	
	private void OnFadeComplete(AbstractTween tween)
	{
		Hide ();
	}
	
	private void OnPopComplete (AbstractTween tween)
	{
		FadeOut ();
		
	}
	
	
}
