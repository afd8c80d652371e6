using System;
using TORDERIA.Eval;

namespace TORDERIA
{
	public class Deck
	{
		// One generator for all decks, since decks made in the same tick would share a seed.
		private static Random mobjRandom = new Random();
		private static HandEval mobjEval = new HandEval();
		private Card[] marrCards = new Card[52];
		private int mintNext = 0;

		/// <summary>
		/// Holds the 52 cards, shuffled.
		/// </summary>
		public Deck()
		{
			for (int i=0; i<52; i++)
			{
				marrCards[i] = new Card((Cards.Suits) (i / 13), i % 13 + 2);
			}

			for (int i=51; i>0; i--)
			{
				int j = mobjRandom.Next(i + 1);
				Card objCard = marrCards[i];
				marrCards[i] = marrCards[j];
				marrCards[j] = objCard;
			}
		}

		/// <summary>
		/// Hands out the next card, face up.
		/// </summary>
		public Card Deal()
		{
			Card objCard = marrCards[mintNext++];
			objCard.FaceUp = true;
			return objCard;
		}

		public Cards.Hands EvaluateHand(Card[] five)
		{
			// One rank mask per suit, rank r at bit r-1.
			int[] hand = new int[4];
			foreach (Card objCard in five)
			{
				hand[(int) objCard.Suit] |= 1 << (objCard.InternalRank - 1);
			}

			// The result holds the hand's type from bit 24 and the rank of a pair from bit 16.
			long res = mobjEval.Hand_5_Eval(hand);
			switch (mobjEval.HandName(res))
			{
				case "Pair":
					return ((res >> 16) & 0xf) >= 11 ? Cards.Hands.JacksOrBetter : Cards.Hands.NoHand;
				case "Two pair":
					return Cards.Hands.TwoPair;
				case "Three of a kind":
					return Cards.Hands.ThreeOfAKind;
				case "Straight":
					return Cards.Hands.Straight;
				case "Flush":
					return Cards.Hands.Flush;
				case "Full house":
					return Cards.Hands.FullHouse;
				case "Four of a kind":
					return Cards.Hands.FourOfAKind;
				case "Straight flush":
					// Ten to ace sits at bits 9 to 13.
					return (res & 0x3e00) == 0x3e00 ? Cards.Hands.RoyalFlush : Cards.Hands.StraightFlush;
				default:
					return Cards.Hands.NoHand;
			}
		}
	}
}
