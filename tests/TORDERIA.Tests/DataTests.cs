/*
 * Tests how the data file is stored and upgraded: it is saved as XML in raw deflate form and read
 * back through Data.Read, and a main window started on an old file rewrites it as version 2 with
 * default options and players filled in.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using Xunit;

namespace TORDERIA.Tests
{
	public class DataTests
	{
		/// <summary>
		/// Every counter attribute a player element carries, all zero except Flush at 2, which
		/// later shows that counts survive the upgrade.
		/// </summary>
		private const string Counters = "NoHand=\"0\" JacksOrBetter=\"0\" TwoPair=\"0\" ThreeOfAKind=\"0\" Straight=\"0\" Flush=\"2\" FullHouse=\"0\" FourOfAKind=\"0\" StraightFlush=\"0\" RoyalFlush=\"0\" DoubleSets=\"0\" DoubleSetsWon=\"0\" DoubleHands=\"0\" DoubleHandsWon=\"0\"";

		[Fact]
		public void TheDataFileIsXmlInRawDeflate()
		{
			Data.UseNewFile();
			XXmlDocument doc = Data.Defaults();
			doc.Save(Global.gstrDataFile);

			// A raw DeflateStream with no header inflates the file, showing that the saved bytes
			// are the deflated form of the same XML the document holds.
			using (StreamReader reader = new StreamReader(new DeflateStream(File.OpenRead(Global.gstrDataFile), CompressionMode.Decompress)))
			{
				XmlDocument plain = new XmlDocument();
				plain.LoadXml(reader.ReadToEnd());
				Assert.Equal(doc.OuterXml, plain.OuterXml);
			}
			Assert.Equal(doc.OuterXml, Data.Read().OuterXml);

			File.WriteAllText(Global.gstrDataFile, doc.OuterXml);
			// Plain uncompressed XML, and then a missing file, must each make Data.Read throw
			// ArgumentException.
			Assert.Throws<ArgumentException>(() => Data.Read());
			File.Delete(Global.gstrDataFile);
			Assert.Throws<ArgumentException>(() => Data.Read());
		}

		private static Game StartOn(string xml)
		{
			// The setup replaces the default document with the given XML, so anything the defaults
			// hold comes back only through the upgrade.
			return new Game(doc => doc.LoadXml(xml));
		}

		[Fact]
		public void AFileWithNoOptionsLosesItsTemplatePlayerAndGainsTheDefaults()
		{
			using (Game game = StartOn("<TORDERIA><Player Name=\"Template\" Template=\"1\" Current=\"0\" Credits=\"100\" Purchased=\"100\" Bet=\"5\" " + Counters + " /><Player Name=\"Ann\" Template=\"0\" Current=\"1\" Credits=\"42\" Purchased=\"100\" Bet=\"3\" " + Counters + " /></TORDERIA>"))
			{
				Assert.Equal("Ann", game.Label("lblPlayer").Text);
				Assert.Equal("Credits: 42", game.Label("lblCredits").Text);
				Assert.Equal(3, game.Payouts.Bet);

				XmlDocument doc = Data.Read();
				Assert.Equal("2", doc.DocumentElement.GetAttribute("Version"));
				// The template player is dropped and Players 2 to 4 are added after Ann, making
				// four.
				Assert.Equal(new[] {"Ann", "Player 2", "Player 3", "Player 4"}, Names(doc));
				Assert.Equal("2", Data.Player(doc, "Ann").GetAttribute("Flush"));
				Assert.False(Data.Player(doc, "Ann").HasAttribute("Template"));
				Assert.Equal(1, doc.DocumentElement.SelectNodes("Options").Count);
				Assert.Equal("85", Data.Option(doc, "PaySpeed"));
			}
		}

		[Fact]
		public void AFileWithNoVersionGetsTheDefaultOptionsAndVersion2()
		{
			using (Game game = StartOn("<TORDERIA><Options DealSpeed=\"250\" PaySpeed=\"85\" CountUpPay=\"1\" Sounds=\"1\" /><Player Name=\"Ann\" Current=\"1\" Credits=\"42\" Purchased=\"100\" Bet=\"5\" " + Counters + " /></TORDERIA>"))
			{
				// The file's DealSpeed of 250 is not kept: with no version attribute, the default
				// options, with DealSpeed 50, replace the old ones.
				Assert.Equal(50, game.Field<int>("mdealSpeed"));
				XmlDocument doc = Data.Read();
				Assert.Equal("2", doc.DocumentElement.GetAttribute("Version"));
				Assert.Equal(new[] {"50", "0"}, new[] {Data.Option(doc, "DealSpeed"), Data.Option(doc, "DealButtonLeft")});
				// Unlike the template case, no players are added here, so Ann stays alone.
				Assert.Equal(new[] {"Ann"}, Names(doc));
			}
		}

		private static string[] Names(XmlDocument doc)
		{
			XmlNodeList players = doc.DocumentElement.SelectNodes("Player");
			string[] names = new string[players.Count];
			for (int i=0; i<players.Count; i++)
			{
				names[i] = ((XmlElement) players[i]).GetAttribute("Name");
			}
			return names;
		}
	}
}
