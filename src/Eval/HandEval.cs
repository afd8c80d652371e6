/*
 * Scores poker hands given as four per-suit rank bitmasks (hand[0] to hand[3]), where bit 1 is the
 * deuce, bit 13 the ace and bit 0 an ace counted low. The constructor fills lookup tables indexed
 * by a rank mask: counts, highest and lowest ranks, and straight values. Each evaluator ORs the
 * suits for the distinct ranks, XORs them for ranks held an odd number of times and ANDs them for
 * ranks held in several suits, then reads those tables. Results pack the hand type from bit 24 up,
 * a main rank in bits 20–23, a second rank in bits 16–19 and kicker masks below, so the type
 * decides first in an integer comparison. The six- and seven-card evaluators share
 * mStraightAndOrFlush, and HandName reads the type back.
 */
using System.Windows.Forms;

namespace TORDERIA.Eval
{
	public class HandEval
	{
		private bool initted;
		/// <summary>
		/// The order here is the ranking, because Value shifts the ordinal into the top bits.
		/// </summary>
		private enum kHandTypes {kNoPair, kPair, kTwoPair, kThreeOfAKind, kStraight, kFlush, kFullHouse, kFourOfAKind, kStraightFlush};
		private enum kSuits {kClubs, kDiamonds, kHearts, kSpades, k_Nbr_of_masks};
		/// <summary>
		/// Rank numbers run from 1 (low ace) to 14 (ace), so each fits the four bits between its
		/// shift and the next.
		/// </summary>
		private const int kBotRankShift = 16;
		private const int kTopRankShift = 20;
		private const int kValueShift = 24;
		private const int kAce = 14;
		private const int kKing = 13;
		private const int kArraySize = 16257;
		/// <summary>
		/// The ace is bit 13 and the deuce bit 1, and bit 0 is where m_RepositionAce and the low
		/// tables put an ace.
		/// </summary>
		private const int k_ace_mask = 0x00002000;
		private const int k_deuce_mask = 0x00000002;
		/// <summary>
		/// The ace bit plus the bits for deuce through five.
		/// </summary>
		private const int d_wheel = 0x201e;
		/// <summary>
		/// Returned when there is no qualifying low, and above every qualifying low, since those
		/// stay below 0x100.
		/// </summary>
		private const int k_No8Low = 0x0fffffff;

		/// <summary>
		/// For each mask, the packed straight value of the highest five-in-a-row it contains, or 0.
		/// </summary>
		private int[] straightValue;
		/// <summary>
		/// The number of set bits in bits 0–13, with nbrOfRanksGE5 at 1 when that count is at least
		/// five.
		/// </summary>
		private int[] nbrOfRanks;
		private int[] nbrOfRanksGE5;
		/// <summary>
		/// hiTopRank holds the highest rank in the top field plus the two-pair type, hiBotRank
		/// holds that rank in the bottom field, and hiRankMask holds its single bit.
		/// </summary>
		private int[] hiTopRank;
		private int[] hiBotRank;
		private int[] hiRankMask;
		/// <summary>
		/// These hold the masks of the two, three or five highest set bits, used as kickers.
		/// </summary>
		private int[] hi2RanksMask;
		private int[] hi3RanksMask;
		private int[] hi5RanksMask;
		/// <summary>
		/// These hold the lowest five ranks, and the lowest three when all are eight or under, with
		/// an ace counted low.
		/// </summary>
		private int[] lo5RanksMask;
		private int[] lo3RanksMask;
		private long[] loEvalOrNo8Low;

		public HandEval()
		{
			Init_Hand_Eval();
		}

		/// <summary>
		/// The shift drops everything below the type. Unpaired low results carry type 0 and so read
		/// as "High Card", and a type outside the enum gives "".
		/// </summary>
		public string HandName(long res)
		{
			long playerBoardHighHand;
			string handName = "";

			playerBoardHighHand = res >> kValueShift;

			switch ((kHandTypes)playerBoardHighHand)
			{
				case kHandTypes.kNoPair:         
					handName = "High Card";         
					break;
				case kHandTypes.kPair:           
					handName = "Pair";              
					break;
				case kHandTypes.kTwoPair:        
					handName = "Two pair";          
					break;
				case kHandTypes.kThreeOfAKind:   
					handName = "Three of a kind";   
					break;
				case kHandTypes.kStraight:       
					handName = "Straight";          
					break;
				case kHandTypes.kFlush:          
					handName = "Flush";             
					break;
				case kHandTypes.kFullHouse:      
					handName = "Full house";        
					break;
				case kHandTypes.kFourOfAKind:    
					handName = "Four of a kind";    
					break;
				case kHandTypes.kStraightFlush:  
					handName = "Straight flush";    
					break;
			}
			return handName;
		}
		/// <summary>
		/// For example, kFlush (5) gives 0x05000000.
		/// </summary>
		private int Value(kHandTypes a)
		{
			return (int)a << kValueShift;
		}
		public bool NonZero(int i) {if (i == 0) return false; return true;}
		/// <summary>
		/// Looks for a flush in the one suit that can still hold five of the N cards, then for a
		/// straight across all ranks. It returns -1 when there is neither, leaving the straight
		/// value in i and the running suit count in j.
		/// </summary>
		public int mStraightAndOrFlush(ref int i, ref int j, ref int s, int ranks, int N, int c, int d, int h)
		{
			int result = -1;
			j = 0;
  
			// For the 6 or 7 cards passed here, once the suits counted so far hold more than N-5
			// cards, the rest hold under five, so only the last suit counted can be a flush.
			if ( (j += nbrOfRanks[c]) > N - 5 )
			{
				if ( NonZero( nbrOfRanksGE5[c] ) )
				{
					i = straightValue[c];
					if ( ! NonZero( i ) )
					{
						result = Value( kHandTypes.kFlush ) | hi5RanksMask[c];
					}
					else // StraightFlush
					{
						// kStraight ^ kStraightFlush is 12, so XOR with straightValue (type 4)
						// leaves type 8 and keeps the straight's mask.
						result = Value( kHandTypes.kStraight ^ kHandTypes.kStraightFlush ) ^ i;
					}
				}
			}
			else
				if ( (j += nbrOfRanks[d]) > N - 5 )
				{
					if ( NonZero( nbrOfRanksGE5[d] ) )
					{
						i = straightValue[d];
						if ( ! NonZero( i ) )
						{
							result = Value( kHandTypes.kFlush ) | hi5RanksMask[d];
						}
						else // StraightFlush
						{
							result = Value( kHandTypes.kStraight ^ kHandTypes.kStraightFlush ) ^ i;
						}
					}
				}
				else
					if ( (j += nbrOfRanks[h]) > N - 5 )
					{
						if ( NonZero( nbrOfRanksGE5[h] ) )
						{
							i = straightValue[h];
							if ( ! NonZero( i ) )
							{
								result = Value( kHandTypes.kFlush ) | hi5RanksMask[h];
							}
							else // StraightFlush
							{
								result = Value( kHandTypes.kStraight ^ kHandTypes.kStraightFlush ) ^ i;
							}
						}
					}
					else
					{
						// Clubs, diamonds and hearts hold at most N-5 cards together, so this suit
						// holds five or more, and the flush test is skipped.
						if ( ! NonZero( i = straightValue[s] ) )
						{
							return Value( kHandTypes.kFlush ) | hi5RanksMask[s];
						}
						else // StraightFlush
						{
							return Value( kHandTypes.kStraight ^ kHandTypes.kStraightFlush ) ^ i;
						}
					}
  
			if ( result != -1 )
				return result;
   
			if ( 0 != ( i = straightValue[ranks] ) )
				result = i; // straight
   
			return result;
		}
		/// <summary>
		/// Seven cards. The number of distinct ranks limits the possible shapes, and the XOR and
		/// AND masks tell those shapes apart.
		/// </summary>
		public long Hand_7_Eval( int[] hand )
		{
			int s, ss, j;
			int c = hand[0], d = hand[1], h = hand[2], sp = hand[3];
 
			ss = 0;
			j = 0;
 
			switch( nbrOfRanks[ s = (c | d | h | sp) ] )
			{
				// Two ranks among seven cards can only be four plus three, and the three becomes
				// the kicker.
				case 2: // 1 1 1 4 : quads
					ss = c & d & h & sp;
					return Value( kHandTypes.kFourOfAKind ) | hiBotRank[ss] | ( ss ^ s );
				case 3:
					// When all three ranks are odd, the hand is two trips and a single.
					if ( nbrOfRanks[ ss = (c ^ d ^ h ^ sp) ] == 3 ) // 1 1 1 1 1 1 1
					{
						// Each trip rank lies in three suits, so some two suits share both trip
						// ranks, with h & sp as the last pair left. The higher trip is scored as
						// trips and the lower as the pair.
						if ( 2 != nbrOfRanks[ ss = (c & d) ] &&
							2 != nbrOfRanks[ ss = (c & h) ] &&
							2 != nbrOfRanks[ ss = (c & sp) ] &&
							2 != nbrOfRanks[ ss = (d & h) ] &&
							2 != nbrOfRanks[ ss = (d & sp) ] )      
						{
							ss = h & sp;
						}
						// 1 1 1 1 1 1 1 -> AAABBCD : fullhouse
						return Value( kHandTypes.kFullHouse ) | hiBotRank[ss] | ( ss ^ hiRankMask[ss] );
					}
					// Four-two-one scores the higher of the other ranks as the kicker. Otherwise
					// the hand is trips and two pairs, with the trip rank alone in the XOR.
					if ( NonZero( j = c & d & h & sp ) )
						// 1 2 4
						return Value( kHandTypes.kFourOfAKind ) | hiBotRank[j] | hiRankMask[s ^ j];
					else // 1 3 3
						return Value( kHandTypes.kFullHouse ) | hiBotRank[ss] | hiRankMask[s ^ ss];
				case 4:
					// 1 4 2
					ss = c ^ d ^ h ^ sp;
					// Three pairs and a single: the top pair goes to sp, the next one stays in j,
					// and the highest of the third pair and the single is the kicker.
					if ( 1 == nbrOfRanks[ss] )
					{
						j  = s ^ ss;
						sp = hiRankMask[j];
						j ^= sp;
						return (hiTopRank[sp] | hiBotRank[j] | hiRankMask[ hiRankMask[j] ^ j | ss ]);
					}
					else // 2 1 1 3    
						if ( NonZero( j = c & d & h & sp ) )
						// 2 2 1 2
						return Value( kHandTypes.kFourOfAKind ) | hiBotRank[j] | hiRankMask[ss];
					else
					{
						// ss now holds the pair rank. The trip rank is in three suits, so it
						// survives c & d or h & sp, while singles drop out of any AND.
						ss ^= s;
						// 2 2 1 1 2
						if ( ! NonZero( j = c & d & ~ss ) )
							// 2 1 2 1 2
							j = h & sp & ~ss;
						// 2 1 1 2 2
						// 2 1 1 2 1 1
						return Value( kHandTypes.kFullHouse ) | hiBotRank[j] | ss;
					}
				case 5:
					if ( -1 != ( ss = mStraightAndOrFlush( ref ss, ref j, ref sp, s, 7, c, d, h ) ) )
						return ss;

					// Trips with four singles leave all five ranks odd, and two pairs with three
					// singles leave three, which picks the branch.
					ss = c ^ d ^ h ^ sp;
					if ( ! NonZero( nbrOfRanksGE5[ss] ) )
					{
						j = ss ^ s;
						return hiTopRank[j] | hiBotRank[ hiRankMask[j] ^ j ] | hiRankMask[ss];
					}
					else
					{
						if ( ! NonZero( j = c & d ) )
						{
							j = h & sp;
						}
						// 2 1 1 1 1 1 1 
						return Value( kHandTypes.kThreeOfAKind ) | 
							hiBotRank[j] | hi2RanksMask[ss ^ j];
					}
				case 6:
					if ( -1 != ( ss = mStraightAndOrFlush( ref ss, ref j, ref sp, s, 7, c, d, h ) ) )
						return ss;
					// Six distinct ranks are one pair and five singles, and the top three singles
					// are the kickers.
					ss = c ^ d ^ h ^ sp;
					// 3 1 1 1 1 1
					return Value(kHandTypes.kPair) | hiBotRank[s ^ ss] | 
						hi3RanksMask[ss];
				case 7:     
					if ( -1 != ( ss = mStraightAndOrFlush( ref ss, ref j, ref sp, s, 7, c, d, h ) ) )
						return ss;
					// No pair, no straight and no flush: the five highest ranks with type 0.
					return hi5RanksMask[s];
				default:
					return 0;
			}
		}
		/// <summary>
		/// This moves the ace from bit 13 to bit 0. For example, 0x2004 becomes 0x0005.
		/// </summary>
		public int m_RepositionAce(int mask)
		{
			if ( NonZero( mask & k_ace_mask ) ) // ace
				return mask ^ (k_ace_mask|1);
			else
				return mask;
		}

		/// <summary>
		/// Low hand with the ace counted low. Repeated ranks are scored under nonzero types, so any
		/// of them scores above an unpaired result, which carries type 0.
		/// </summary>
		public long Hand_Razz_Eval( int[] hand )
		{
			int s, ss, ace;

			int c = m_RepositionAce( hand[0] );
			int d = m_RepositionAce( hand[1] );
			int h = m_RepositionAce( hand[2] );
			int sp = m_RepositionAce( hand[3] );
 
			switch( nbrOfRanks[ s = (c | d | h | sp) ] ) 
			{
				case 2: // 1 1 1 4 : quads
					ss = c & d & h & sp;
					return Value( kHandTypes.kFullHouse ) | hiBotRank[ (ss ^s)] | ss;
				case 3:
					if ( nbrOfRanks[ ss = (c ^ d ^ h ^ sp) ] == 3 ) // 1 1 1 1 1 1 1
					{
						if ( 2 != nbrOfRanks[ ss = (c & d) ] &&
							2 != nbrOfRanks[ ss = (c & h) ] &&
							2 != nbrOfRanks[ ss = (c & sp) ] &&
							2 != nbrOfRanks[ ss = (d & h) ] &&
							2 != nbrOfRanks[ ss = (d & sp) ] )      
						{
							ss = h & sp;
						}
						// 1 1 1 1 1 1 1 -> AAABBCD : fullhouse
						return hiTopRank[ss] | hiBotRank[ss ^ hiRankMask[ss]] | (s^ss);
					}
					// 1 1 2
					if ( NonZero( ace = c & d & h & sp ) ) 
					{	
						ace = s^ss;
						// 1 2 4
						return hiTopRank[ace] | hiBotRank[ace^hiRankMask[ace]] | ss;
					} 
					else // 1 3 3
					{
						// Trips and two pairs: the two lowest ranks form the two pair, and the
						// highest rank is the kicker.
						ace = hiRankMask[s];
						ace = s ^ ace;
						return hiTopRank[ace] | hiBotRank[ace^hiRankMask[ace]] | hiRankMask[s];
					}
				case 4:
					// 1 4 2
					ss = c ^ d ^ h ^ sp;
					if ( 1 == nbrOfRanks[ss] )
					{
						// Three pairs: the lowest pair is kept as the pair, and the other two
						// pairs and the single become kickers.
						c=hi2RanksMask[s^ss] | ss;
						return Value( kHandTypes.kPair ) | hiBotRank[s ^ c] | c;
					} 
					else // 2 1 1 3    
						if ( NonZero( ace = c & d & h & sp ) )
						// 2 2 1 2 = 1 2 2 2 = 131132
						return Value ( kHandTypes.kPair ) | hiBotRank[ace] | ss;
					else
					{
						ss ^= s;
						// 2 2 1 1 2
						if ( ! NonZero( ace = c & d & ~ss ) )
							// 2 1 2 1 2
							ace = h & sp & ~ss;

						// Both masks hold one bit, so the smaller one is the lower rank, and that
						// rank is kept as the pair.
						if(ss<ace)
							return Value ( kHandTypes.kPair ) | hiBotRank[ss] | s^ss;  
						else
							return Value ( kHandTypes.kPair ) | hiBotRank[ace] | s^ace; 
					}
				case 5:
					// 1 1 1 1 1
					return s;
				case 6:
					// 2 1 1 1 
					return lo5RanksMask[s];
				case 7:     
					// 2 1 1 1 1
					return lo5RanksMask[s];
				default:
					return 0;
			}
		}

		public long Hand_6_Eval( int[] hand )
		{
			int s, ss, j;
			int c = hand[0], d = hand[1], h = hand[2], sp = hand[3];
 
			ss = 0;
			j = 0;
 
			switch( nbrOfRanks[ s = (c | d | h | sp) ] )
			{
				case 2: // 1 1 1 4 : quads
					// Four plus two leaves an XOR of 0, and three plus three leaves both ranks.
					if( NonZero( nbrOfRanks[ss = (c ^d ^ h ^sp) ] ) )
						// 1 1 2 2
						return Value( kHandTypes.kFullHouse ) | 
							hiBotRank[ss] | ( ss ^ hiRankMask[ss] );
					else
					{
						ss = c & d & h & sp;
						return Value(kHandTypes.kFourOfAKind) | hiBotRank[ss] | ( ss ^ s );
					}									
				case 3:
					// An XOR of zero means three pairs. j takes the top pair, sp the next, and the
					// third pair becomes the kicker.
					if ( ! NonZero( ss = (c ^ d ^ h ^ sp) ) )
					{
						j = hiRankMask[s];
						s ^= j;
						sp = hiRankMask[s];
						return hiTopRank[j] | hiBotRank[sp] | s ^ sp;
					}
					else
					{
						//2 1 1 2 1
						if ( NonZero( ss = c & d & h & sp ) )													
						{
							// 2 1 1 3
							return Value( kHandTypes.kFourOfAKind ) | hiBotRank[ss] | hiRankMask[ss ^ s];
						}
						else			
						{
							// The trip rank lies in three suits, so one three-suit AND holds it,
							// and d & h & sp is the last one left.
							if( ! NonZero( ss = c & d & h ) )
								if( ! NonZero( ss = c & d & sp ) )
									if ( ! NonZero( ss = c & h & sp ) )
										// 1 2 3 => XXXAB : fullhouse
										ss = d & h & sp;
							j = c ^ d ^ h ^ sp;
							return Value( kHandTypes.kFullHouse ) | hiBotRank[ss] | ( j ^ s );
						}
					}
				case 4:
					// The XOR differs from the union only for two pairs and two singles, and the
					// singles remain in j.
					if( ( j = (c ^ d ^ h ^ sp) ) != s )
					{
						ss = j ^ s;
						return hiTopRank[ss] | hiBotRank[hiRankMask[ss] ^ ss] | hiRankMask[j];
					}
					if ( ! NonZero( ss = c & d ) )
					{
						ss = h & sp;
					}
					return Value( kHandTypes.kThreeOfAKind ) | hiBotRank[ss] | hi2RanksMask[ss ^ s];
				case 5:
					if ( -1 != ( ss = mStraightAndOrFlush( ref ss, ref j, ref sp, s, 6, c, d, h ) ) )
						return ss;

					j = c ^ d ^ h ^ sp;
					return Value( kHandTypes.kPair ) | hiBotRank[s ^ j] | hi3RanksMask[j];
				case 6:            
					if ( -1 != ( ss = mStraightAndOrFlush( ref ss, ref j, ref sp, s, 6, c, d, h ) ) )
						return ss;
					// a b c d e f
					// 1 1 1 1 1 1
					return hi5RanksMask[s];
				default:
					return 0;
			}
		}
 
		public long
			Hand_5_Eval( int[] hand )
		{
			int s, ss;
			int c = hand[0], d = hand[1], h = hand[2], sp = hand[3];
 
			switch( nbrOfRanks[ s = (c | d | h | sp) ] )
			{
				case 2: // 1 1 1 2
					if ( NonZero( ss = c & d & h & sp ) )
						// 2 2
						return Value( kHandTypes.kFourOfAKind ) | hiBotRank[ss] | ( ss ^ s );
					else // 2 1 2
					{
						ss = c ^ d ^ h ^ sp;
						return Value( kHandTypes.kFullHouse ) | hiBotRank[ss] | ( ss ^ s );
					}
				case 3:
					if ( (ss = c ^ d ^ h ^ sp) == s )  // 1 1 1 1 1
					{
						if ( 0 != ( ss = c & d ) )                      
							return Value( kHandTypes.kThreeOfAKind ) | hiBotRank[ss] | ( ss ^ s );
						else
							if ( NonZero( ss = c & h ) )
							// 3 1 1
							return Value( kHandTypes.kThreeOfAKind ) | hiBotRank[ss] | ( ss ^ s );
					else
					{	
						ss = d & h;
						// 3
						return Value( kHandTypes.kThreeOfAKind ) | hiBotRank[ss] | ( ss ^ s ); 
					}
					}
					else
					{
						sp = ss ^ s;
						// 1 2 1    
						// 1 1 2
						return hiTopRank[sp] | 
							hiBotRank[ sp ^ hiRankMask[sp] ] | ss; 
					}
				case 4: // 2 1 1 1     
					ss = c ^ d ^ h ^ sp;
					return Value( kHandTypes.kPair ) | hiBotRank[s ^ ss] | ss;
				case 5:
					// A plain straight keeps its straight value. Otherwise ss is the raw mask,
					// which scores as a high-card hand under type 0.
					if ( ! NonZero( ss = straightValue[ s ] ) )
						ss = s;

					// A flush needs the first non-empty suit among c, d and h to hold all five
					// ranks. If all three are empty, the five cards are spades.
					if ( NonZero( c ) )
					{
						if ( c != s )
							return ss;
					} 
					else
						if ( NonZero( d ) )
					{
						if ( d != s )
							return ss;
					} 
					else
						if ( NonZero( h ) )
					{
						if ( h != s )
							return ss;
					} 

					if ( ss == s )  // flush
						return Value( kHandTypes.kFlush ) | s;	
					else
						// straight flush                   
						return Value( kHandTypes.kStraight ^ kHandTypes.kStraightFlush ) ^ ss;
				default:
					return 0;
			}
		}

		/// <summary>
		/// The same shapes as Hand_5_Eval with the ace moved low, except that five distinct ranks
		/// return the raw mask, so straights and flushes are not scored.
		/// </summary>
		public long
			Hand_5_Ato5Lo_Eval( int[] hand )
		{
			int s, ss;

			int c = m_RepositionAce( hand[0] );
			int d = m_RepositionAce( hand[1] );
			int h = m_RepositionAce( hand[2] );
			int sp = m_RepositionAce( hand[3] );

			switch( nbrOfRanks[ s = (c | d | h | sp) ] )
			{
				case 2: // 1 1 1 2
					if ( NonZero( ss= c & d & h & sp ) )
						// 2 2
						return Value( kHandTypes.kFourOfAKind ) | hiBotRank[ss] | ( ss ^ s );
					else // 2 1 2
					{
						ss = c ^ d ^ h ^ sp;
						return Value( kHandTypes.kFullHouse ) | hiBotRank[ss] | ( ss ^ s );
					}
				case 3:
					if ( (ss = c ^ d ^ h ^ sp) == s )  // 1 1 1 1 1
					{
						if ( 0 != ( ss = c & d ) )                      
							return Value( kHandTypes.kThreeOfAKind ) | hiBotRank[ss] | ( ss ^ s );
						else
							if ( NonZero( ss = c & h ) )
							// 3 1 1
							return Value( kHandTypes.kThreeOfAKind ) | hiBotRank[ss] | ( ss ^ s );
					else
					{	
						ss = d & h;
						// 3
						return Value( kHandTypes.kThreeOfAKind ) | hiBotRank[ss] | ( ss ^ s ); 
					}
					}
					else
					{
						sp = ss ^ s;
						// 1 2 1    
						// 1 1 2
						return hiTopRank[sp] | 
							hiBotRank[ sp ^ hiRankMask[sp] ] | ss; 
					}
				case 4: // 2 1 1 1     
					ss = c ^ d ^ h ^ sp;
					return Value( kHandTypes.kPair ) | hiBotRank[s ^ ss] | ss;
				case 5:
					return s;
				default:
					return 0;
			}
		}
		public int
			Hi_Card_Mask(short mask)
		{
			return hiRankMask[mask];
		}
		public int
			Number_Of_Ranks(short mask)
		{
			return nbrOfRanks[mask];
		}
		public int
			Rank_Of_Hi_Card(short mask)
		{
			// For example, this gives 14 for the ace, and 1 when only bit 0 is set.
			return (hiBotRank[mask] >> kBotRankShift);
		}

		public long
			Hand_8Low_Eval( int[] hand )
		{
			// The table moves a high ace to bit 0 by itself, so the union is used directly.
			return loEvalOrNo8Low[ hand[0] | hand[1] | 
				hand[2] | hand[3] ];
		}
  
		public long
			Ranks_8Low_Eval( int ranks )
		{
			return loEvalOrNo8Low[ ranks ];
		}
  
		public long
			Omaha8_Low_Eval( int twoHoleRanks, int boardRanks )
		{
			// Board ranks the hole cards already hold are removed, then the three lowest board
			// ranks are added. When the board lacks three of eight or under, lo3RanksMask is 0.
			return loEvalOrNo8Low[ 
				lo3RanksMask[boardRanks & ~twoHoleRanks] |
				twoHoleRanks ];
		}  
  
		public long
			No8LowValue()
		{
			return k_No8Low;
		}
  
		/// <summary>
		/// Marks every mask made of ts plus up to two more ranks with the value of straight ts.
		/// </summary>
		public void SetStraight(int ts)
		{
			int i;
			// The outer loop's body is the inner loop, so each pair of single bits from ace down
			// to deuce is tried, including a pair with the same bit twice.
			for ( i = k_ace_mask; 2 <= i; i >>= 1 )
	
			for ( int i2 = k_ace_mask; 2 <= i2; i2 >>= 1 )
			{
				int mask = ts | i | i2;
				// The first writer wins. Init calls this from ace-high down, so 0x7e (deuce to
				// seven) keeps the seven-high straight from 0x7c and not the six-high one from
				// 0x3e.
				if ( ! NonZero( straightValue[ mask ] ) )
				{
					// The wheel is stored as 0x1f, below the six-high 0x3e.
					if ( ts == d_wheel )
						// A2345 is a 5-high straight
						straightValue[ mask ] = 
							Value( kHandTypes.kStraight ) | 0x1f;
					else
						straightValue[ mask ] = 
							Value( kHandTypes.kStraight ) | ts;
				}
			}
		}

		/// <summary>
		/// Straights are filled before the per-mask tables, high to low and then the wheel, because
		/// SetStraight keeps the first value it writes.
		/// </summary>
		public bool Init_Hand_Eval()
		{
			initted = false;
			int i;  
    
			if (initted) return true;

			straightValue = new int[kArraySize];
			nbrOfRanks = new int[kArraySize];
			nbrOfRanksGE5 = new int[kArraySize];
			hiTopRank = new int[kArraySize];
			hiBotRank = new int[kArraySize];
			hiRankMask = new int[kArraySize];
			hi2RanksMask = new int[kArraySize];
			hi3RanksMask = new int[kArraySize];
			hi5RanksMask = new int[kArraySize];
			lo5RanksMask = new int[kArraySize];
			lo3RanksMask = new int[kArraySize];
			loEvalOrNo8Low = new long[kArraySize];

			//
			// initialize stuff for straights
			//
    
			// all straights from ace high down to six high
			for ( i =  0x00003e00 ; 0x0000003e <= i ; i >>= 1 )
				SetStraight(i);

			// set up the wheel
			SetStraight(d_wheel);
    
			////////////////////////////////////////////////////////////////////
			// set up all the hand ranking values
			////////////////////////////////////////////////////////////////////
    
			for ( i = 1; i < kArraySize; i++ )
			{
				int nbrOfCards = 0;

				// kHighCard
				int m = i;
				// Shifting m left brings bits 13, 12, … 0 of i into bit 13 in turn, while r counts
				// down from 14.
				for ( int r = kAce; 1 <= r; r--, m <<= 1 )
				{
					if ( NonZero( m & k_ace_mask) )
						switch ( ++nbrOfCards )
						{
							case 1:
								hiTopRank[i] = Value( kHandTypes.kTwoPair ) |
									(r << kTopRankShift);

								hiBotRank[i] = ( r << kBotRankShift );
								// For example, r = 14 gives 0x2000 and r = 2 gives 0x2.
								hiRankMask[i]= k_ace_mask >> (kAce - r); 

								break;                  
							case 2:
								// m has been shifted left by 14 - r, so keeping bits 13–26 and
								// shifting back gives the original bits from the current rank
								// upward, which are the highest ranks found so far.
								hi2RanksMask[i] = ( m & (k_ace_mask | 0x07ffc000) ) >> (kAce - r);
								break;
							case 3:
								hi3RanksMask[i] = ( m & (k_ace_mask | 0x07ffc000) ) >> (kAce - r);
								break;
							case 5:
								hi5RanksMask[i] = ( m & (k_ace_mask | 0x07ffc000) ) >> (kAce - r);
								break;
						}
				}
				if ( 5 <= nbrOfCards )
					nbrOfRanksGE5[i] = 1;
				nbrOfRanks[i] = nbrOfCards;

				nbrOfCards = 0;
				m = i;
				// For the low tables the ace moves to bit 0, and the loop below reads bits 0–12
				// from the bottom.
				if ( NonZero( i & k_ace_mask ) ) // ace - set nextmost ace 
					// otherwise a kAce will give better lowvalues
					m = (i ^ k_ace_mask)|1;    
					
				int lo = 0;
				for ( int l = 1; l < 14; l++ )
				{
					if ( NonZero( m & 0x00000001) )
					{
						// lo keeps the same bit positions as m, building up the lowest ranks.
						lo |= 1 << (l - 1);

						if ( ++nbrOfCards == 5 )
							{ lo5RanksMask[i] = lo; break; }
						else if ( nbrOfCards == 3 && lo < 0x100 )
							lo3RanksMask[i] = lo;
					}
					m >>= 1;
				}
				// A qualifying low needs five distinct ranks, all in bits 0–7.
				loEvalOrNo8Low[i] = ( nbrOfCards == 5 && lo < 0x100 ? 
					lo : k_No8Low );
			}
			initted = true;
			return true;
		}
	}
}
