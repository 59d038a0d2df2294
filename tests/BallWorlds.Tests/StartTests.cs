using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashClosesIntoHomeAndPlayOpensTheWorlds()
	{
		using (Game game = new Game())
		{
			game.Start();
			Assert.NotNull(game.Find("splashScene"));
			game.Run("wait 3");
			Assert.Null(game.Find("splashScene"));
			Assert.NotNull(game.Find("homeScene/button_play"));
			game.Run("tap button_play");
			Assert.Equal("0/270", game.Text("worldsScene/Stars_all_background/text_star_count"));
			Assert.Equal("Forest", game.Text("WorldItem0/world_name"));
			Assert.Empty(Player.errors);
		}
	}
}
