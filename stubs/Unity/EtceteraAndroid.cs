// Stand-in for the Prime31 Etcetera Android plugin: what a device would show is printed and kept in a list.
using System;
using System.Collections.Generic;

public static class EtceteraAndroid
{
	public static List<string> shown = new List<string> ();

	static void Show (string line)
	{
		line = line.Replace ("\n", " ");
		Console.WriteLine (line);
		shown.Add (line);
	}

	public static void setSystemUiVisibilityToLowProfile (bool useLowProfile)
	{
		Show ("SYSTEM UI LOW PROFILE " + useLowProfile);
	}

	public static void cancelAllNotifications ()
	{
		Show ("NOTIFICATIONS CANCELLED");
	}

	public static void scheduleNotification (int secondsFromNow, string title, string subtitle, string tickerText, string extraData)
	{
		Show ("NOTIFICATION in " + secondsFromNow + "s: " + title + " | " + subtitle + " | " + tickerText + " [" + extraData + "]");
	}

	public static void showToast (string text, bool useShortDuration)
	{
		// The duration flag is ignored in this stub, unlike the plugin, which shows a short or a
		// long toast.
		Show ("TOAST " + text);
	}

	public static void askForReviewSetButtonTitles (string remindMeLaterTitle, string dontAskAgainTitle, string rateItTitle)
	{
		Show ("REVIEW BUTTONS " + remindMeLaterTitle + " | " + dontAskAgainTitle + " | " + rateItTitle);
	}

	public static void askForReview (int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
	{
		Show ("REVIEW PROMPT after " + launchesUntilPrompt + " launches, " + hoursUntilFirstPrompt + " h, every " + hoursBetweenPrompts + " h: " + title + " | " + message);
	}

	public static void showAlert (string title, string message, string positiveButton)
	{
		Show ("ALERT " + title + " | " + message + " [" + positiveButton + "]");
	}
}
