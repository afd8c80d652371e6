/*
 * Tests the double-up round after a winning draw: the dealer's face-up card is played against one
 * card the player picks from four face-down ones, and the stake is lost, kept or doubled. Each
 * result is also checked in the set and hand counters saved for the player.
 */
using System.Xml;
using Xunit;

namespace TORDERIA.Tests
{
	public class DoubleTests
	{
		/// <summary>
		/// A game whose last draw paid 5: jacks or better at a bet of 5, from 100 credits.
		/// </summary>
		private static Game AfterAWinOf5()
		{
			Game game = new Game(Data.Quick);
			// A pair of jacks at a bet of 5 pays 5, so the credits are 100 - 5 + 5 = 100 before
			// doubling.
			game.DealOrDraw("Jc Jd 8h 3s 2c");
			for (int i=1; i<=5; i++)
			{
				FormDriver.MouseDown(game.Card(i), 10, 10);
			}
			game.DealOrDraw("2h");
			return game;
		}

		private static void AssertCounters(string sets, string setsWon, string hands, string handsWon)
		{
			XmlElement player = Data.Player(Data.Read(), "Player 1");
			Assert.Equal(new[] {sets, setsWon, hands, handsWon}, new[] {player.GetAttribute("DoubleSets"), player.GetAttribute("DoubleSetsWon"), player.GetAttribute("DoubleHands"), player.GetAttribute("DoubleHandsWon")});
		}

		[Fact]
		public void DoubleStakesTheWinAndALowerCardLosesIt()
		{
			using (Game game = AfterAWinOf5())
			{
				FormDriver.Click(game.Button("btnDouble"));
				game.DoubleHand("9c", "Ah 8d Kc Qs");
				// Starting the double takes the 5 won back off the credits, from 100 to 95, as the
				// stake.
				Assert.Equal(95, game.Credits);
				Assert.True(game.Card(1).Card.FaceUp);
				Assert.False(game.Card(3).Card.FaceUp);
				Assert.Equal("DLR", game.Hold(1).Text);
				Assert.Equal("YOU", game.Hold(3).Text);
				Assert.False(game.Payouts.Visible);

				FormDriver.MouseDown(game.Card(3), 10, 10);
				Assert.True(game.Card(2).Card.FaceUp);
				// The picked 8 is below the dealer's 9, so the stake is lost and the credits stay
				// at 95.
				Assert.Equal(95, game.Credits);
				Assert.Equal("Double", game.Button("btnDouble").Text);
				Assert.Equal("Options", game.Button("btnOptions").Text);
				Assert.True(game.Button("btnDeal").Enabled);
				AssertCounters("1", "0", "1", "0");
			}
		}

		[Fact]
		public void ATapWhileTheDoubleHandIsDealtIsIgnored()
		{
			using (Game game = AfterAWinOf5())
			{
				FormDriver.Click(game.Button("btnDouble"));
				// Card 2 is tapped while the deal is underway, once card 2 is dealt but card 3 is
				// not; the tap must not turn it up.
				game.TapWhenDealt(2, 2);
				game.Tick("timDouble");
				Assert.False(game.Card(2).Card.FaceUp);
				Assert.Equal("DOUBLE", game.Button("btnDeal").Tag);
				Assert.Equal(95, game.Credits);
			}
		}

		[Fact]
		public void ATieKeepsTheStakeAndNoCollectsIt()
		{
			using (Game game = AfterAWinOf5())
			{
				FormDriver.Click(game.Button("btnDouble"));
				game.DoubleHand("9c", "Ah 9d Kc Qs");
				FormDriver.MouseDown(game.Card(3), 10, 10);
				// The picked 9 ties the dealer's 9, so the stake of 5 stays and the offer is 10.
				Assert.Equal("TIE!\n\nYou Have 5\n\nTry For 10?", game.Label("lblDoubleStatus").Text);
				Assert.Equal("No", game.Button("btnDouble").Text);
				Assert.Equal("Yes", game.Button("btnOptions").Text);

				FormDriver.Click(game.Button("btnDouble"));
				// No collects the stake: 95 + 5 = 100.
				Assert.Equal(100, game.Credits);
				Assert.True(game.Payouts.Visible);
				// A tie counts both the set and the hand as won.
				AssertCounters("1", "1", "1", "1");
			}
		}

		[Fact]
		public void AHigherCardDoublesTheStakeAndYesPlaysAgain()
		{
			using (Game game = AfterAWinOf5())
			{
				FormDriver.Click(game.Button("btnDouble"));
				game.DoubleHand("9c", "Ah Td Kc Qs");
				FormDriver.MouseDown(game.Card(3), 10, 10);
				// A ten beats the nine, so the stake of 5 becomes 10 and the offer rises to 20.
				Assert.Equal("\n\nYou Have 10\n\nTry For 20?", game.Label("lblDoubleStatus").Text);

				FormDriver.Click(game.Button("btnOptions"));
				game.DoubleHand("4c", "Ah 9d Kc Qs");
				FormDriver.MouseDown(game.Card(5), 10, 10);
				Assert.Equal("\n\nYou Have 20\n\nTry For 40?", game.Label("lblDoubleStatus").Text);

				FormDriver.Click(game.Button("btnDouble"));
				// Collecting adds the 20 to the 95 left after the stake was taken.
				Assert.Equal(95 + 20, game.Credits);
				// Both hands of the one set were won.
				AssertCounters("1", "1", "2", "2");
			}
		}
	}
}
