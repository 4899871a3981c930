// Stand-in for the game services, notifications, social and Facebook plug-ins: keeps what they were asked in static lists and prints it.
using System;
using System.Collections.Generic;

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
	public static readonly List<KeyValuePair<string, long>> submittedScores = new List<KeyValuePair<string, long>>();

	public void SubmitScore(string leaderboardId, long score)
	{
		Console.WriteLine("UM_GameServiceManager.SubmitScore " + leaderboardId + " " + score);
		submittedScores.Add(new KeyValuePair<string, long>(leaderboardId, score));
	}
}

public class AndroidNotificationBuilder
{
	public readonly int id;
	public readonly string title;
	public readonly string message;
	public readonly int time;
	public string iconName, largeIcon;
	public bool vibration;

	public AndroidNotificationBuilder(int id, string title, string message, int time)
	{
		this.id = id;
		this.title = title;
		this.message = message;
		this.time = time;
	}

	public void SetIconName(string name) { iconName = name; }
	public void SetLargeIcon(string name) { largeIcon = name; }
	public void SetVibration(bool on) { vibration = on; }
}

public class AndroidNotificationManager
{
	public static readonly AndroidNotificationManager instance = new AndroidNotificationManager();
	public static readonly List<AndroidNotificationBuilder> scheduled = new List<AndroidNotificationBuilder>();

	public void ScheduleLocalNotification(AndroidNotificationBuilder notification)
	{
		Console.WriteLine("AndroidNotificationManager.ScheduleLocalNotification " + notification.id + " in " + notification.time + ": " + notification.title + " - " + notification.message);
		scheduled.Add(notification);
	}
}

public class IOSSocialManager
{
	public static readonly IOSSocialManager instance = new IOSSocialManager();
	public static readonly List<string> facebookPosts = new List<string>();

	public void FacebookPost(string text, string url, UnityEngine.Texture image)
	{
		// The image is ignored and nothing is posted; the text and link are only printed, and the
		// text is kept.
		Console.WriteLine("IOSSocialManager.FacebookPost " + text + (url == null ? "" : " " + url));
		facebookPosts.Add(text);
	}
}

namespace Facebook.Unity
{
	public static class FB
	{
		public class Share { public Uri contentURL; public string contentTitle, contentDescription; public Uri photoURL; }

		public static readonly List<Share> sharedLinks = new List<Share>();

		public static void LogPurchase(float amount, string currency, Dictionary<string, object> parameters)
		{
			// Only prints; the parameters are dropped and no purchase event reaches Facebook,
			// unlike the Facebook SDK, which logs it as an app event.
			Console.WriteLine("FB.LogPurchase " + amount + " " + currency);
		}

		// No callback: the game gives nothing for a share.
		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL)
		{
			Console.WriteLine("FB.ShareLink " + contentURL + " " + contentTitle);
			sharedLinks.Add(new Share { contentURL = contentURL, contentTitle = contentTitle, contentDescription = contentDescription, photoURL = photoURL });
		}
	}
}
