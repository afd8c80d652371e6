using System.Drawing;
using System.Reflection;

namespace TORDERIA
{
	public static class Cards
	{
		/// <summary>
		/// The names are attribute names in the data file. The values follow the list order of
		/// the statistics, whose rows are shaded by odd value.
		/// </summary>
		public enum Hands {NoHand, JacksOrBetter, TwoPair, ThreeOfAKind, Straight, Flush, FullHouse, FourOfAKind, StraightFlush, RoyalFlush};

		/// <summary>
		/// The order of the suit masks that HandEval reads.
		/// </summary>
		public enum Suits {Clubs, Diamonds, Hearts, Spades};

		private static Image mimgBack;
		private static Image[] marrSuitImages = new Image[4];

		public static Image BackImage()
		{
			if (mimgBack == null)
			{
				mimgBack = LoadImage("Back");
			}
			return mimgBack;
		}

		public static Image SuitImage(Suits suit)
		{
			if (marrSuitImages[(int) suit] == null)
			{
				marrSuitImages[(int) suit] = LoadImage(suit.ToString());
			}
			return marrSuitImages[(int) suit];
		}

		private static Image LoadImage(string name)
		{
			Assembly objAssembly = Assembly.GetExecutingAssembly();
			return new Bitmap(objAssembly.GetManifestResourceStream(string.Format("{0}.Images.{1}.png", objAssembly.GetName().Name, name)));
		}
	}
}
