/*
 * Tests the card-level rules: Deck.EvaluateHand's mapping of five cards to a pay category,
 * Hand.Payoff's credits, dealing from a fresh deck, and HandEval's ordering of high and low hands.
 * Cards are written as short text and turned into Card objects by Parse, which HandEvalTests
 * reuses to build the per-suit rank masks that HandEval takes.
 */
using System.Collections.Generic;
using TORDERIA.Eval;
using Xunit;

namespace TORDERIA.Tests
{
	public class CardsTests
	{
		/// <summary>
		/// Cards written as "Ah Td 2c": rank 2 to 9, T, J, Q, K, A and suit c, d, h, s.
		/// </summary>
		internal static Card[] Parse(string cards)
		{
			List<Card> list = new List<Card>();
			foreach (string card in cards.Split(' '))
			{
				// For "Ah", the rank letter's index 12 plus 2 gives 14, and the suit letter's
				// index 2 gives Hearts.
				list.Add(new Card((Cards.Suits) "cdhs".IndexOf(card[1]), "23456789TJQKA".IndexOf(card[0]) + 2));
			}
			return list.ToArray();
		}

		[Theory]
		[InlineData("Ah Kh Qh Jh Th", Cards.Hands.RoyalFlush)]
		[InlineData("Kh Qh Jh Th 9h", Cards.Hands.StraightFlush)]
		[InlineData("5s 4s 3s 2s As", Cards.Hands.StraightFlush)]
		[InlineData("9c 9d 9h 9s 2c", Cards.Hands.FourOfAKind)]
		[InlineData("3c 3d 3h Ks Kc", Cards.Hands.FullHouse)]
		[InlineData("2d 7d 9d Jd Kd", Cards.Hands.Flush)]
		[InlineData("9c Td Jh Qs Kc", Cards.Hands.Straight)]
		[InlineData("Ac 2d 3h 4s 5c", Cards.Hands.Straight)]
		[InlineData("Qc Kd Ah 2s 3c", Cards.Hands.NoHand)]
		[InlineData("7c 7d 7h 2s Kc", Cards.Hands.ThreeOfAKind)]
		[InlineData("4c 4d 8h 8s Kc", Cards.Hands.TwoPair)]
		[InlineData("Jc Jd 8h 3s 2c", Cards.Hands.JacksOrBetter)]
		[InlineData("Ac Ad 8h 3s 2c", Cards.Hands.JacksOrBetter)]
		[InlineData("Tc Td 8h 3s Ac", Cards.Hands.NoHand)]
		[InlineData("2c 5d 8h Js Kc", Cards.Hands.NoHand)]
		public void EvaluateHandNamesTheHand(string cards, Cards.Hands hand)
		{
			Assert.Equal(hand, new Deck().EvaluateHand(Parse(cards)));
		}

		[Theory]
		[InlineData(Cards.Hands.RoyalFlush, 250)]
		[InlineData(Cards.Hands.StraightFlush, 50)]
		[InlineData(Cards.Hands.FourOfAKind, 25)]
		[InlineData(Cards.Hands.FullHouse, 9)]
		[InlineData(Cards.Hands.Flush, 6)]
		[InlineData(Cards.Hands.Straight, 4)]
		[InlineData(Cards.Hands.ThreeOfAKind, 3)]
		[InlineData(Cards.Hands.TwoPair, 2)]
		[InlineData(Cards.Hands.JacksOrBetter, 1)]
		[InlineData(Cards.Hands.NoHand, 0)]
		public void PayoffForABetOfOne(Cards.Hands hand, int payoff)
		{
			Assert.Equal(payoff, new Hand(hand).Payoff(1));
		}

		[Fact]
		public void RoyalFlushPays4000ForTheFullBet()
		{
			// Below the full bet a royal flush pays 250 a credit; at 5 the fixed 4000 applies,
			// while other hands stay linear, 9 × 5 = 45.
			Assert.Equal(1000, new Hand(Cards.Hands.RoyalFlush).Payoff(4));
			Assert.Equal(4000, new Hand(Cards.Hands.RoyalFlush).Payoff(5));
			Assert.Equal(45, new Hand(Cards.Hands.FullHouse).Payoff(5));
		}

		[Fact]
		public void DeckDeals52DifferentCardsFaceUp()
		{
			Deck deck = new Deck();
			HashSet<string> seen = new HashSet<string>();
			for (int i=0; i<52; i++)
			{
				Card card = deck.Deal();
				Assert.True(card.FaceUp);
				// Rank text plus suit name is unique per card, so 52 distinct keys means no card
				// was dealt twice.
				seen.Add(card.DisplayRank + card.Suit);
			}
			Assert.Equal(52, seen.Count);
		}
	}

	public class HandEvalTests
	{
		private HandEval eval = new HandEval();

		private static int[] Masks(string cards)
		{
			int[] masks = new int[4];
			foreach (Card card in CardsTests.Parse(cards))
			{
				// Uses the same layout as Deck.EvaluateHand: rank r sets bit r-1 in its suit's
				// mask, so an ace sets bit 13.
				masks[(int) card.Suit] |= 1 << (card.InternalRank - 1);
			}
			return masks;
		}

		private static int Ranks(string cards)
		{
			int[] masks = Masks(cards);
			// OR-ing the four masks drops the suits and leaves one rank set, the form the Omaha
			// low evaluator takes; paired ranks collapse to one bit.
			return masks[0] | masks[1] | masks[2] | masks[3];
		}

		[Fact]
		public void HighHandsOrderByTypeThenRank()
		{
			Assert.True(eval.Hand_5_Eval(Masks("Jc Jd 8h 3s 2c")) > eval.Hand_5_Eval(Masks("Tc Td Ah Ks Qc")));
			// A six-high straight flush beats the ace-to-five one, so the ace counts low there;
			// the plain straights below check the same without a flush.
			Assert.True(eval.Hand_5_Eval(Masks("2c 3c 4c 5c 6c")) > eval.Hand_5_Eval(Masks("Ac 2c 3c 4c 5c")));
			Assert.True(eval.Hand_5_Eval(Masks("9s Ts Js Qs Ks")) > eval.Hand_5_Eval(Masks("Ac 2c 3c 4c 5c")));
			Assert.True(eval.Hand_5_Eval(Masks("2d 3h 4s 5c 6c")) > eval.Hand_5_Eval(Masks("Ad 2h 3s 4c 5c")));
			Assert.Equal("Straight flush", eval.HandName(eval.Hand_5_Eval(Masks("Ac 2c 3c 4c 5c"))));
		}

		[Fact]
		public void SixAndSevenCardsTakeTheBestFive()
		{
			// The best five of seven are kept: the two kings are dropped because no hand they join
			// outranks the straight flush.
			Assert.Equal(eval.Hand_5_Eval(Masks("Ac 2c 3c 4c 5c")), eval.Hand_7_Eval(Masks("Ac 2c 3c 4c 5c Kd Kh")));
			Assert.Equal(eval.Hand_5_Eval(Masks("9h 9d 9s 4c 4d")), eval.Hand_7_Eval(Masks("9h 9d 9s 4c 4d 4h 2s")));
			Assert.Equal(eval.Hand_5_Eval(Masks("Ks Kd 8s 8d Qc")), eval.Hand_6_Eval(Masks("Ks Kd 8s 8d 3c Qc")));
			Assert.Equal(eval.Hand_5_Eval(Masks("Ac 2c 3c 4c 5c")), eval.Hand_6_Eval(Masks("Ac 2c 3c 4c 5c 6d")));
		}

		[Fact]
		public void LowHandsTakeTheFiveLowestRanksWithTheAceLow()
		{
			Assert.Equal(eval.Hand_5_Ato5Lo_Eval(Masks("Ac 2d 6h 8s Jc")), eval.Hand_Razz_Eval(Masks("Ac 2d 6h 8s Jc Qd Kh")));
			Assert.Equal(eval.Hand_5_Ato5Lo_Eval(Masks("Ac 2d 3h 4s 5c")), eval.Hand_Razz_Eval(Masks("Ac 2d 3h 4s 5c 5d Kh")));
			// Lower values are better lows: A-2-3-4-6 beats 2-3-4-5-7, and a king-high hand with
			// no pair beats a pair of aces.
			Assert.True(eval.Hand_5_Ato5Lo_Eval(Masks("Ac 2d 3h 4s 6c")) < eval.Hand_5_Ato5Lo_Eval(Masks("2c 3d 4h 5s 7c")));
			Assert.True(eval.Hand_5_Ato5Lo_Eval(Masks("Kc Qd Jh 9s 8c")) < eval.Hand_5_Ato5Lo_Eval(Masks("Ac Ad 2h 3s 4c")));
		}

		[Fact]
		public void EightOrBetterLowQualifiesOnlyWithFiveRanksToEight()
		{
			// 0x1f sets bits 0 to 4, the ranks ace through five with the ace at bit 0; 0xae sets
			// bits 1, 2, 3, 5 and 7, the ranks 2, 3, 4, 6 and 8.
			Assert.Equal(0x1f, eval.Hand_8Low_Eval(Masks("Ac 2d 3h 4s 5c Kd Kh")));
			Assert.Equal(0xae, eval.Hand_8Low_Eval(Masks("2c 3d 4h 6s 8c 8d Kh")));
			// With a nine as the fifth lowest rank the eight limit is missed, so the no-low value
			// comes back.
			Assert.Equal(eval.No8LowValue(), eval.Hand_8Low_Eval(Masks("Ac 2d 3h 4s 9c Kd Kh")));
			// Two hole cards with the three lowest of the board's other ranks.
			Assert.Equal(0x1f, eval.Omaha8_Low_Eval(Ranks("Ac 2d"), Ranks("2c 3h 4s 5c Kd")));
			// Besides the hole ace and deuce, the board's only rank of eight or under is the five,
			// fewer than the three needed, so there is no low.
			Assert.Equal(eval.No8LowValue(), eval.Omaha8_Low_Eval(Ranks("Ac 2d"), Ranks("2c 9h Ts 5c Kd")));
		}
	}
}
