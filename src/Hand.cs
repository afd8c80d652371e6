/*
 * Wraps one pay category and turns it into the text shown for it and the credits it pays. Both are
 * chosen by a switch on the stored category, and any category not listed gives "No Hand" and a
 * payoff of 0.
 */
namespace TORDERIA
{
	public class Hand
	{
		public Hand(Cards.Hands hand)
		{
			ThisHand = hand;
		}

		public Cards.Hands ThisHand { get; private set; }

		public string Name
		{
			get
			{
				switch (ThisHand)
				{
					case Cards.Hands.RoyalFlush:
						return "Royal Flush";
					case Cards.Hands.StraightFlush:
						return "Straight Flush";
					case Cards.Hands.FourOfAKind:
						return "Four of a Kind";
					case Cards.Hands.FullHouse:
						return "Full House";
					case Cards.Hands.Flush:
						return "Flush";
					case Cards.Hands.Straight:
						return "Straight";
					case Cards.Hands.ThreeOfAKind:
						return "Three of a Kind";
					case Cards.Hands.TwoPair:
						return "Two Pair";
					case Cards.Hands.JacksOrBetter:
						return "Jacks or Better";
					default:
						return "No Hand";
				}
			}
		}

		/// <summary>
		/// Credits paid for a bet of 1 to 5. A royal flush pays 250 a credit, and 4000 in all for
		/// the full bet of 5.
		/// </summary>
		public int Payoff(int bet)
		{
			switch (ThisHand)
			{
				case Cards.Hands.RoyalFlush:
					// Only the full bet gets the bonus: a bet of 4 pays 250 × 4 = 1000, but a bet
					// of 5 pays 4000 rather than 1250.
					return bet == 5 ? 4000 : 250 * bet;
				case Cards.Hands.StraightFlush:
					return 50 * bet;
				case Cards.Hands.FourOfAKind:
					return 25 * bet;
				case Cards.Hands.FullHouse:
					return 9 * bet;
				case Cards.Hands.Flush:
					return 6 * bet;
				case Cards.Hands.Straight:
					return 4 * bet;
				case Cards.Hands.ThreeOfAKind:
					return 3 * bet;
				case Cards.Hands.TwoPair:
					return 2 * bet;
				case Cards.Hands.JacksOrBetter:
					// Jacks or better pays one credit per credit bet, so a bet of 3 pays 3.
					return bet;
				default:
					return 0;
			}
		}
	}
}
