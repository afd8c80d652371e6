/*
 * Represents one playing card as a suit and a numeric rank from 2 to 14, with a face-up flag, a
 * display label and a black or red test.
 */
namespace TORDERIA
{
	public class Card
	{
		private static string[] marrDisplayRanks = {"2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A"};

		/// <summary>
		/// Rank runs from 2 to 14, the ace high.
		/// </summary>
		public Card(Cards.Suits suit, int rank)
		{
			Suit = suit;
			InternalRank = rank;
		}

		public bool FaceUp { get; set; }

		public Cards.Suits Suit { get; private set; }

		public int InternalRank { get; private set; }

		public string DisplayRank
		{
			get
			{
				// Rank 2 maps to index 0, so an ace (14) reads index 12, "A"; a rank outside 2 to
				// 14 falls outside the array and throws.
				return marrDisplayRanks[InternalRank - 2];
			}
		}

		public bool IsBlack
		{
			get
			{
				return Suit == Cards.Suits.Clubs || Suit == Cards.Suits.Spades;
			}
		}
	}
}
