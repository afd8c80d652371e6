using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORDERIA.Tests
{
	public class StartTests
	{
		[Fact]
		public void FirstStartShowsTheMainWindowAndWritesTheDataFileFromTheDefaults()
		{
			using (Game game = new Game(null))
			{
				Assert.True(File.Exists(Global.gstrDataFile));
				Assert.Equal("Credits: 100", game.Label("lblCredits").Text);
				Assert.Equal("Player 1", game.Label("lblPlayer").Text);
				Assert.Equal("Deal", game.Button("btnDeal").Text);
				Assert.True(game.Button("btnDeal").Enabled);
				Assert.False(game.Button("btnDouble").Enabled);
				for (int i=1; i<=5; i++)
				{
					Assert.False(game.Card(i).Card.FaceUp);
				}
				Assert.Equal("100", Data.Player(Data.Read(), "Player 4").GetAttribute("Credits"));
			}
		}
	}
}
