using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void ALevelIsPlayedToTheFinishScreen()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.Run("wait 3", "tap button_play", "tap WorldItem0", "tap LevelItem0");
			Assert.Equal("Level\n1/15", game.Text("levelNumText").Replace("\r", ""));
			game.Run("tap howToPlayScene/background/button_yes", "tap gameScene/messageScene/background/button_yes", "wait 1");
			game.Solve();
			game.Run("wait 5");
			Assert.NotNull(game.Find("finishScene"));
			Assert.Equal("#1", game.Text("textLevelNumber"));
			Assert.Empty(Player.errors);
		}
	}
}
