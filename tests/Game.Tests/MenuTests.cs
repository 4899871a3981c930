/*
 * Covers the menu and the world scene: the first launch, reading the rating config saved under the
 * Ratting key, profile payment, rating and share bonuses, reminder scheduling, language changes,
 * and the sound and music buttons. plist builds the config with three switchable flags, printed
 * captures what the host writes to the console while commands run, and gameOver plays a day to its
 * end so the popups opened at game over can be checked.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;
using UnityEngine;

public class MenuTests : Scene
{
	static readonly string key = GamePublic.sceneObjectFile + "?tag=";

	/// <summary>
	/// CoinsSrBonus 70 and GemsSrBonus 4 are the share bonus, rateCounter1 3 and rateCounter2 5 set
	/// the rating cadence, and the TimePushNotification entries set the reminder times.
	/// </summary>
	static string plist(string canRate = "YES", string srDialog = "YES", string testMode = "YES") =>
		"<?xml version=\"1.0\" encoding=\"UTF-8\"?><plist version=\"1.0\"><dict>"
		+ "<key>rateCounter1</key><integer>3</integer><key>rateCounter2</key><integer>5</integer>"
		+ "<key>CanRate_</key><string>" + canRate + "</string><key>CanshowSrDialog</key><string>" + srDialog + "</string>"
		+ "<key>CoinsSrBonus</key><string>70</string><key>GemsSrBonus</key><string>4</string>"
		+ "<key>TestMode_PN</key><string>" + testMode + "</string><key>TimePushNotificationByMinutes</key><string>2|5</string>"
		+ "<key>TimePushNotificationByDays</key><string>1|2|3</string></dict></plist>";

	/// <summary>What the host prints while it runs the commands.</summary>
	static string printed(params string[] lines)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		run(lines);
		// Puts the previous writer back so that only output from these commands is captured.
		Console.SetOut(console);
		return output.ToString();
	}

	/// <summary>Plays day 8, serving the burger that its first customer orders with seed 0, until its
	/// clock runs out and the game-over popup opens.</summary>
	static void gameOver()
	{
		const string customer = "\"UI Root/Camera/Panel/Character1(Clone)\"";
		UnityEngine.Random.InitState(0);
		// Day 8 first opens the new-character panel, which has to be dismissed before the goal
		// popup appears.
		run("set GamePublic.current_level 7", "load GamePlay", "wait 2",
			"click \"UI Root/Camera/Panel/UnlockNewCharacter(Clone)/BtnGotIt\"", "wait 3",
			"click \"UI Root/Camera/Panel/popupGoalLevel(Clone)/yesButton\"", "wait 8", "tap " + customer, "wait 3");
		onTray("Dia", "Food/Buns", "Food/Meat", "Food/Cheese", "Food/Lectuce");
		// A wait of 160 seconds runs out the day clock so the game-over popup opens.
		run("drag \"UI Root/Camera/Panel/objectContain\" " + customer, "wait 160");
	}

	[Fact]
	public void menuStartsOnceReadsTheConfigPaysTheProfileAndLeadsOn()
	{
		ES2.Save<string>(plist(), key + "Ratting");
		ES2.Save<int>(1, key + "lastSelectProfile");
		run("wait 0.1");
		Assert.True(ES2.Load<bool>(key + "firstGame"));
		Assert.Equal((70, 4, true), (GamePublic.coinSr, GamePublic.gemSr, GamePublic.shareBonus));
		// After 0.1 seconds the menu has read the share bonus of 70 coins and 4 gems and paid the
		// selected profile 5 coins and 5 gems.
		Assert.Equal((5L, 5L), (GamePublic.getCoins(), GamePublic.getGems()));
		string firstLaunch = new DateTime(2020, 1, 2).ToString(CultureInfo.InvariantCulture);
		ES2.Save<string>(firstLaunch, key + "srTime");
		// Rating opens GamePublic.gameurl, which shows up only in the printed output.
		Assert.Contains("OpenURL: " + GamePublic.gameurl, printed("click ratingGame"));
		run("click newGames");
		Assert.Equal("ChooseCharacter", Application.loadedLevelName);
		// The second time, newGames opens ResetMenu instead of leaving; srTime and the balances
		// stay as they were, so neither the first-launch time nor the profile payment is redone.
		run("load Menu", "wait 0.1", "click newGames");
		Assert.Equal(firstLaunch, ES2.Load<string>(key + "srTime"));
		Assert.Equal((5L, 5L), (GamePublic.getCoins(), GamePublic.getGems()));
		Assert.NotNull(find("UI Root/Camera/Panel/ResetMenu(Clone)"));
		run("click continueGame");
		Assert.Equal("WorldScene", Application.loadedLevelName);
	}

	[Fact]
	public void menuStartsInTheProVersionAndAfterTheDevicesLanguageChanges()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		try
		{
			// The culture changes between the first start and the reloaded menu; finally puts the
			// old culture back so later tests are not affected.
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			run("wait 0.1");
			CultureInfo.CurrentCulture = new CultureInfo("ar-SA");
			GamePublic.isProVersion = true;
			GamePublic.isShowDailybonus = false;
			run("load Menu", "wait 0.1");
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
		// The pro version with a changed language still turns the daily bonus back on.
		Assert.True(GamePublic.isShowDailybonus);
	}

	[Fact]
	public void sharingPostsAndPaysTheBonusOnceOnlyWhenTheConfigEnablesIt()
	{
		// These recorded posts and links live in static lists, so they are cleared before
		// counting.
		IOSSocialManager.facebookPosts.Clear();
		Facebook.Unity.FB.sharedLinks.Clear();
		ES2.Save<string>(plist(srDialog: "NO"), key + "Ratting");
		run("wait 0.1", "click shareFB");
		// With the share dialog switched off, a post is still made but nothing is paid.
		Assert.Equal((1, 0L, 0L), (IOSSocialManager.facebookPosts.Count, GamePublic.getCoins(), GamePublic.getGems()));
		ES2.Save<string>(plist(), key + "Ratting");
		run("load Menu", "wait 0.1", "click shareFB", "click shareFB");
		// Two more posts with the dialog switched on pay the 70 coins and 4 gems only once.
		Assert.Equal((3, 70L, 4L), (IOSSocialManager.facebookPosts.Count, GamePublic.getCoins(), GamePublic.getGems()));
		GamePublic.addCoins(5000L);
		gameOver();
		run("click \"UI Root/Camera/Panel/GameOverPrefab(Clone)/shareFB\" GameOverController shareFB");
		Assert.Single(Facebook.Unity.FB.sharedLinks);
	}

	[Fact]
	public void ratingConfigIsDownloadedAndItsPromptOpensAtGameOver()
	{
		string file = Path.Combine(saves, "rating.plist");
		Directory.CreateDirectory(saves);
		File.WriteAllText(file, plist());
		// A file URL makes the download read from disk, and the text it reads is cached under the
		// Ratting key.
		run("set GamePublic.urlratting file://" + file, "wait 0.1");
		Assert.Equal(plist(), ES2.Load<string>(key + "Ratting"));
		// With the counter preset to 2, this game over opens the rating menu.
		run("set PlayGameController.coutGameOverRating 2");
		gameOver();
		Assert.NotNull(find("UI Root/Camera/Panel/RatingMenu(Clone)"));
	}

	[Fact]
	public void ratingCacheIsKeptWhenTheDownloadFails()
	{
		ES2.Save<string>(plist(), key + "Ratting");
		// Reading a missing file fails, and the cached config stays as saved.
		run("set GamePublic.urlratting file:///nonexistent/rating.plist", "wait 0.1");
		Assert.Equal(plist(), ES2.Load<string>(key + "Ratting"));
	}

	[Fact]
	public void ratingPromptFollowsTheConfiguredCadenceUntilRated()
	{
		Transform panel = find("UI Root/Camera/Panel").transform;
		// Calls showCustomRate for 1 to 21 and returns the values whose call added a RatingMenu
		// child to the panel.
		Func<int[]> shown = () => Enumerable.Range(1, 21).Where(i =>
		{
			int before = panel.Cast<Transform>().Count(t => t.name == "RatingMenu(Clone)");
			GamePublic.showCustomRate(i);
			return panel.Cast<Transform>().Count(t => t.name == "RatingMenu(Clone)") > before;
		}).ToArray();
		ES2.Save<string>(plist(), key + "Ratting");
		// With counters 3 and 5, prompts come at 3 and 6 and then every 5 calls: 11, 16, 21.
		Assert.Equal(new[] { 3, 6, 11, 16, 21 }, shown());
		ES2.Save<string>(plist(canRate: "NO"), key + "Ratting");
		Assert.Empty(shown());
		ES2.Save<string>(plist(), key + "Ratting");
		// Once isRating is saved, no prompt opens even though the config allows rating.
		ES2.Save<bool>(true, key + "isRating");
		Assert.Empty(shown());
	}

	[Fact]
	public void menuSchedulesRemindersOnceARunWithTheConfiguredTimesAndARandomMessage()
	{
		AndroidNotificationManager.scheduled.Clear();
		ES2.Save<string>(plist(), key + "Ratting");
		run("wait 0.02", "load Menu", "wait 0.02");
		GamePublic.settingNotification(9);
		// Loading the menu twice schedules the configured 2 and 5 minutes (120 and 300 seconds)
		// only once; the last entry, with id 9, comes from settingNotification(9).
		Assert.Equal(new[] { 120, 300, 5 }, AndroidNotificationManager.scheduled.Select(n => n.time));
		Assert.Equal(9, AndroidNotificationManager.scheduled.Last().id);
		Assert.All(AndroidNotificationManager.scheduled, n => Assert.Contains(n.message, GamePublic.localNotify));
	}

	[Fact]
	public void reminderTimesAreInDaysUnlessTheConfigTestsInMinutes()
	{
		AndroidNotificationManager.scheduled.Clear();
		ES2.Save<string>(plist(testMode: "NO"), key + "Ratting");
		GamePublic.localNotifyMessage();
		ES2.Delete(key + "Ratting");
		GamePublic.localNotifyMessage();
		// With test mode off, the configured 1|2|3 gives 1, 2 and 3 days; with the config deleted,
		// the fallback gives 1, 3, 7, 14, 30, 40 and 50 days.
		int day = 86400;
		Assert.Equal(new[] { day, 2 * day, 3 * day, day, 3 * day, 7 * day, 14 * day, 30 * day, 40 * day, 50 * day },
			AndroidNotificationManager.scheduled.Select(n => n.time));
	}

	[Fact]
	public void musicIsToggledAndSavedAndSoundMutesAndComesBack()
	{
		AudioListener.volume = NGUITools.soundVolume = 0;
		run("click soundButton");
		// The first click brings NGUI sound back to 1 while AudioListener stays at 0; the second
		// click restores AudioListener.
		Assert.Equal((0f, 1f), (AudioListener.volume, NGUITools.soundVolume));
		run("click soundButton");
		Assert.Equal(1f, AudioListener.volume);
		run("click soundButton");
		// Saving the day-4 tutorial as done makes play lead to the world scene.
		GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY);
		run("click \"UI Root/Camera/Panel/playButton\"", "wait 1");
		Assert.Equal("WorldScene", Application.loadedLevelName);
		// The third sound click left sound muted, so opening and closing the coin panel prints no
		// PlaySound.
		Assert.DoesNotContain("PlaySound", printed("click \"UI Root/Camera/Panel/TopBar/CoinButton\"",
			"click \"UI Root/Camera/Panel/CoinPanel(Clone)\" CoinPanelManager closeDialog"));
		run("load WorldScene", "wait 0.02", "click \"UI Root/Camera/Panel/musicButton\"");
		// The music choice is saved and still applies after the world scene is reloaded: the music
		// stays stopped until it is toggled back on.
		Assert.False(ES2.Load<bool>(key + "enableSound"));
		Assert.Equal("btn-music-off", find("UI Root/Camera/Panel/musicButton").GetComponent<UITexture>().mainTexture.name);
		run("load WorldScene", "wait 0.02");
		Assert.False(find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
		run("click \"UI Root/Camera/Panel/musicButton\"");
		Assert.True(ES2.Load<bool>(key + "enableSound"));
		Assert.True(find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
	}
}
