using Xunit;
using UnityEngine;

public class MenuTests : Scene
{
	[Fact]
	public void continueLoadsTheWorldAndNewGamesAsksToResetTheSecondTime()
	{
		run("wait 0.1", "click newGames");
		Assert.Equal("ChooseCharacter", Application.loadedLevelName);
		run("load Menu", "wait 0.1", "click newGames");
		Assert.NotNull(find("UI Root/Camera/Panel/ResetMenu(Clone)"));
		run("click continueGame");
		Assert.Equal("WorldScene", Application.loadedLevelName);
	}
}
