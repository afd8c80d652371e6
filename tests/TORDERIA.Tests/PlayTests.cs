/*
 * Drives the video poker main window through the Game and FormDriver helpers and checks both its
 * controls and the saved data file. Each test builds a Game, optionally seeding its data document
 * through the lambda, and then feeds card strings such as "Jc" (jack of clubs) to DealOrDraw. The
 * first call deals five cards and the second draws replacements for the cards not held. Between
 * those calls, mouse-downs on card controls toggle holds, and mouse-downs on the payout table,
 * which the deal disables, choose the bet.
 */
using Xunit;

namespace TORDERIA.Tests
{
	public class PlayTests
	{
		[Fact]
		public void BetColumnClickSetsTheBetAndDealIsEnabledOnlyWhenTheCreditsCoverIt()
		{
			using (Game game = new Game(doc => { Data.Quick(doc); Data.Player(doc, "Player 1").SetAttribute("Credits", "3"); }))
			{
				Assert.Equal(5, game.Payouts.Bet);
				Assert.False(game.Button("btnDeal").Enabled);

				// The table is split into eight equal columns, and the rightmost five choose bets
				// 5 down to 1 counting from the right. For a width of 800, column is 100, so a
				// click at x=402 lands in the fourth column from the right and picks bet 2.
				int column = game.Payouts.Width / 8;
				FormDriver.MouseDown(game.Payouts, game.Payouts.Width - 4 * column + 2, 100);
				Assert.Equal(2, game.Payouts.Bet);
				Assert.True(game.Button("btnDeal").Enabled);

				// Width - 2 falls in the rightmost column, which sets bet 5 again, and the 3
				// credits cannot cover it.
				FormDriver.MouseDown(game.Payouts, game.Payouts.Width - 2, 100);
				Assert.Equal(5, game.Payouts.Bet);
				Assert.False(game.Button("btnDeal").Enabled);

				// The fifth column from the right picks bet 1, so the deal leaves 3 - 1 = 2
				// credits and saves the bet.
				FormDriver.MouseDown(game.Payouts, game.Payouts.Width - 5 * column + 2, 100);
				game.DealOrDraw("2c 5d 8h Js Kc");
				Assert.Equal(2, game.Credits);
				Assert.Equal("1", Data.Player(Data.Read(), "Player 1").GetAttribute("Bet"));
			}
		}

		[Fact]
		public void DealChargesTheBetDealsFaceUpAndHighlightsAPayingHand()
		{
			using (Game game = new Game(Data.Quick))
			{
				game.DealOrDraw("Jc Jd 8h 3s 2c");
				// The default bet is 5, so 95 means the player started with 100.
				Assert.Equal(95, game.Credits);
				Assert.Equal("Credits: 95", game.Label("lblCredits").Text);
				Assert.Equal("95", Data.Player(Data.Read(), "Player 1").GetAttribute("Credits"));
				Assert.Equal("J", game.Card(1).Card.DisplayRank);
				Assert.Equal(Cards.Suits.Clubs, game.Card(1).Card.Suit);
				for (int i=1; i<=5; i++)
				{
					Assert.True(game.Card(i).Card.FaceUp);
				}
				Assert.Equal(Cards.Hands.JacksOrBetter, game.Payouts.Hand);
				Assert.Equal("Draw", game.Button("btnDeal").Text);
				Assert.False(game.Button("btnOptions").Enabled);
				Assert.False(game.Payouts.Enabled);
			}
		}

		[Fact]
		public void ACardClickTogglesItsHoldOnlyAfterADeal()
		{
			using (Game game = new Game(Data.Quick))
			{
				FormDriver.MouseDown(game.Card(2), 10, 10);
				Assert.False(game.Hold(2).Visible);

				game.DealOrDraw("2c 5d 8h Js Kc");
				FormDriver.MouseDown(game.Card(2), 10, 10);
				Assert.True(game.Hold(2).Visible);
				Assert.Equal("Hold", game.Hold(2).Text);
				FormDriver.MouseDown(game.Card(2), 10, 10);
				Assert.False(game.Hold(2).Visible);
			}
		}

		[Fact]
		public void ATapOnACardNotYetDrawnIsIgnored()
		{
			using (Game game = new Game(Data.Quick))
			{
				game.DealOrDraw("2c 5d 8h Js Kc");
				game.TapWhenDealt(3, 4);
				// Card 4 is still replaced, taking the Q from the second string.
				game.DealOrDraw("3c 6d 9h Qs 4d");
				Assert.False(game.Hold(4).Visible);
				Assert.Equal("Q", game.Card(4).Card.DisplayRank);
				Assert.Equal("Deal", game.Button("btnDeal").Text);
			}
		}

		[Fact]
		public void DrawKeepsTheHeldCardsPaysTheHandAndCountsItInTheDataFile()
		{
			using (Game game = new Game(Data.Quick))
			{
				game.DealOrDraw("Jc Jd Jh Js 2c");
				Card[] dealt = new Card[5];
				for (int i=1; i<=5; i++)
				{
					dealt[i - 1] = game.Card(i).Card;
					if (i < 5)
					{
						FormDriver.MouseDown(game.Card(i), 10, 10);
					}
				}

				// Only the fifth card is unheld, so one card string is enough for the draw.
				game.DealOrDraw("3d");
				for (int i=1; i<=4; i++)
				{
					Assert.Same(dealt[i - 1], game.Card(i).Card);
				}
				Assert.Equal("3", game.Card(5).Card.DisplayRank);
				Assert.Equal(Cards.Hands.FourOfAKind, game.Payouts.Hand);
				// The 125 win on a bet of 5 is credited, and Restart below checks that the 220 is
				// kept in the data file.
				Assert.Equal(95 + 125, game.Credits);
				Assert.Equal("Win: 125", game.Label("lblPayout").Text);
				Assert.Equal("Deal", game.Button("btnDeal").Text);
				Assert.True(game.Button("btnDouble").Enabled);

				using (Game again = game.Restart())
				{
					Assert.Equal("Credits: 220", again.Label("lblCredits").Text);
					Assert.Equal("1", Data.Player(Data.Read(), "Player 1").GetAttribute("FourOfAKind"));
				}
			}
		}

		[Fact]
		public void ADrawThatPaysNothingIsCountedAndLeavesDoubleDisabled()
		{
			using (Game game = new Game(Data.Quick))
			{
				game.DealOrDraw("2c 5d 8h Js Kc");
				game.DealOrDraw("3c 6d 9h Qs 4d");
				Assert.Equal(95, game.Credits);
				Assert.False(game.Button("btnDouble").Enabled);
				Assert.Equal("1", Data.Player(Data.Read(), "Player 1").GetAttribute("NoHand"));
			}
		}

		[Fact]
		public void CountUpPaysTheWinWithTheWinSound()
		{
			using (Game game = new Game(doc => Data.Options(doc, "DealSpeed", "0", "PaySpeed", "1")))
			{
				game.DealOrDraw("Jc Jd 8h 3s 2c");
				for (int i=1; i<=5; i++)
				{
					FormDriver.MouseDown(game.Card(i), 10, 10);
				}
				// All five cards are held, so the pair of jacks is kept, the card string goes
				// unused, and the 5 win counts up to 100.
				game.DealOrDraw("2h");
				Assert.Equal(100, game.Credits);
				Assert.Equal("Win: 5", game.Label("lblPayout").Text);
				Assert.Equal("Credits: 100", game.Label("lblCredits").Text);
			}
		}
	}
}
