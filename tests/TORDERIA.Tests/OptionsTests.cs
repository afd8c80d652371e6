/*
 * Tests the Options dialog, opened either from the main window through InOptions or alone on its
 * own data file. OK saves the choices and the main window then applies them, while Cancel drops
 * them. The rename, add-credits and delete buttons in the players panel are reached through the
 * hit areas that the panel records as it paints. The last tests check the statistics arrow, that a
 * partial repaint matches a full one, and the About version text.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace TORDERIA.Tests
{
	public class OptionsTests
	{
		[Fact]
		public void OkSavesTheDialogAndTheMainWindowReloadsIt()
		{
			using (Game game = new Game(Data.Quick))
			{
				// The default layout puts Deal to the right of Exit, which gives the later
				// reversal something to be checked against.
				Assert.True(game.Button("btnDeal").Left > game.Button("btnExit").Left);
				game.InOptions(dialog =>
				{
					dialog.ClickPlayers(dialog.Where("SelectPlayerButtons", "Player 2"));
					FormDriver.Click(dialog.Field<CheckBox>("chkDealButtonLeft"));
					FormDriver.Click(dialog.Field<CheckBox>("chkSounds"));
					FormDriver.Click(dialog.Field<CheckBox>("chkCountUpPay"));
					// Slow deal is saved as 250, the value the main window then reads into
					// mdealSpeed.
					FormDriver.Click(dialog.Field<RadioButton>("optDealSlow"));
				}, "btnOK");

				Assert.Equal("Player 2", game.Label("lblPlayer").Text);
				Assert.True(game.Button("btnDeal").Left < game.Button("btnExit").Left);
				Assert.Equal(250, game.Field<int>("mdealSpeed"));
				Assert.False(game.Field<bool>("mPlaySounds"));
				Assert.True(game.Field<bool>("mCountUpPay"));
				XmlDocument doc = Data.Read();
				Assert.Equal(new[] {"1", "0", "1", "250"}, new[] {Data.Option(doc, "DealButtonLeft"), Data.Option(doc, "Sounds"), Data.Option(doc, "CountUpPay"), Data.Option(doc, "DealSpeed")});
				Assert.Equal("1", Data.Player(doc, "Player 2").GetAttribute("Current"));
				Assert.Equal("0", Data.Player(doc, "Player 1").GetAttribute("Current"));
			}
		}

		[Fact]
		public void CancelDiscardsEveryChange()
		{
			// Player 3 starts at 10 credits, so it has an Add Credits button and any top-up that
			// was kept would show in the file.
			using (Game game = new Game(doc => { Data.Quick(doc); Data.Player(doc, "Player 3").SetAttribute("Credits", "10"); }))
			{
				game.InOptions(dialog =>
				{
					dialog.ClickPlayers(dialog.Where("AddCreditsButtons", "Player 3"));
					dialog.ClickPlayers(dialog.Where("SelectPlayerButtons", "Player 3"));
					FormDriver.Click(dialog.Field<CheckBox>("chkDealButtonLeft"));
					// Normal is clicked, but Cancel leaves DealSpeed at the 0 that Data.Quick set.
					FormDriver.Click(dialog.Field<RadioButton>("optDealNormal"));
				}, "btnCancel");

				Assert.Equal("Player 1", game.Label("lblPlayer").Text);
				Assert.True(game.Button("btnDeal").Left > game.Button("btnExit").Left);
				XmlDocument doc = Data.Read();
				Assert.Equal("10", Data.Player(doc, "Player 3").GetAttribute("Credits"));
				Assert.Equal("1", Data.Player(doc, "Player 1").GetAttribute("Current"));
				Assert.Equal(new[] {"0", "0"}, new[] {Data.Option(doc, "DealButtonLeft"), Data.Option(doc, "DealSpeed")});
			}
		}

		[Fact]
		public void DealSpeedIsShownAndStoredAsTheTagOfItsButton()
		{
			using (OptionsDialog dialog = new OptionsDialog(doc => Data.Options(doc, "DealSpeed", "250")))
			{
				Assert.True(dialog.Field<RadioButton>("optDealSlow").Checked);
				FormDriver.Click(dialog.Field<RadioButton>("optDealFast"));
				FormDriver.Click(dialog.Button("btnOK"));
				// The Fast button's tag, 0, is what gets stored.
				Assert.Equal("0", Data.Option(Data.Read(), "DealSpeed"));
			}
		}

		[Fact]
		public void RenameTakesTheNameOnOkOrEnterAndCancelKeepsTheOld()
		{
			using (OptionsDialog dialog = new OptionsDialog(Data.Quick))
			{
				TextBox text = dialog.Field<TextBox>("txtRename");
				dialog.ClickPlayers(dialog.Where("RenamePlayerButtons", "Player 2"));
				Assert.True(dialog.Field<Panel>("pnlRename").Visible);
				Assert.Equal("Player 2", text.Text);
				// The padded name is saved as "Ann", so the rename trims spaces.
				text.Text = "  Ann ";
				FormDriver.Click(dialog.Button("btnRenameOK"));
				Assert.False(dialog.Field<Panel>("pnlRename").Visible);

				dialog.ClickPlayers(dialog.Where("RenamePlayerButtons", "Player 3"));
				text.Text = "Bob";
				// Enter in the text box accepts the rename as OK does.
				FormDriver.KeyPress(text, '\r');

				dialog.ClickPlayers(dialog.Where("RenamePlayerButtons", "Player 4"));
				text.Text = "Cid";
				FormDriver.Click(dialog.Button("btnRenameCancel"));
				// Cancel brings the statistics panel back and leaves Player 4 with its old name.
				Assert.True(dialog.Field<Panel>("pnlStats").Visible);

				FormDriver.Click(dialog.Button("btnOK"));
				XmlDocument doc = Data.Read();
				Assert.NotNull(Data.Player(doc, "Ann"));
				Assert.NotNull(Data.Player(doc, "Bob"));
				Assert.NotNull(Data.Player(doc, "Player 4"));
			}
		}

		[Fact]
		public void AddCreditsTopsUpTo100OnlyUnder100()
		{
			using (OptionsDialog dialog = new OptionsDialog(doc => Data.Player(doc, "Player 1").SetAttribute("Credits", "37")))
			{
				// Player 2 is at the default credits, so no Add Credits area is recorded for it
				// and Where throws.
				Assert.Throws<System.ArgumentException>(() => dialog.Where("AddCreditsButtons", "Player 2"));
				Point addCredits = dialog.Where("AddCreditsButtons", "Player 1");
				dialog.ClickPlayers(addCredits);
				dialog.Field<Panel>("pnlPlayers").Refresh();
				// After the repaint Player 1 is already at 100, so the second click adds nothing:
				// 37 is topped up by 63 to 100, and Purchased grows from 100 to 163.
				dialog.ClickPlayers(addCredits);

				FormDriver.Click(dialog.Button("btnOK"));
				XmlElement player = Data.Player(Data.Read(), "Player 1");
				Assert.Equal("100", player.GetAttribute("Credits"));
				Assert.Equal("163", player.GetAttribute("Purchased"));
			}
		}

		[Fact]
		public void ResetAsksAndOnYesGivesFreshValuesUnderAFreeName()
		{
			using (OptionsDialog dialog = new OptionsDialog(doc =>
			{
				XmlElement player = Data.Player(doc, "Player 1");
				player.SetAttribute("Name", "Ann");
				player.SetAttribute("Credits", "7");
				player.SetAttribute("Flush", "3");
				player.SetAttribute("DoubleSets", "2");
				Data.Player(doc, "Player 2").SetAttribute("Credits", "50");
			}))
			{
				// The answer is armed before the click because the message box blocks until it is
				// answered; No keeps Player 2 and its 50 credits.
				OptionsDialog.Answer("Delete Player?", "No");
				dialog.ClickPlayers(dialog.Where("DeletePlayerButtons", "Player 2"));
				OptionsDialog.Answer("Delete Player?", "Yes");
				// Yes resets Ann to fresh values under the free name Player 1, and it stays the
				// current player.
				dialog.ClickPlayers(dialog.Where("DeletePlayerButtons", "Ann"));

				FormDriver.Click(dialog.Button("btnOK"));
				XmlDocument doc = Data.Read();
				Assert.Equal("50", Data.Player(doc, "Player 2").GetAttribute("Credits"));
				XmlElement player = Data.Player(doc, "Player 1");
				Assert.Equal("1", player.GetAttribute("Current"));
				Assert.Equal(new[] {"100", "100", "0", "0"}, new[] {player.GetAttribute("Credits"), player.GetAttribute("Purchased"), player.GetAttribute("Flush"), player.GetAttribute("DoubleSets")});
			}
		}

		[Fact]
		public void TheArrowSwitchesTheStatisticsBetweenHandsAndCredits()
		{
			using (OptionsDialog dialog = new OptionsDialog(doc => Data.Player(doc, "Player 1").SetAttribute("DoubleSets", "3")))
			{
				Panel stats = dialog.Field<Panel>("pnlStats");
				Button arrow = dialog.Button("btnStatsNext");
				Assert.Equal("HANDS", arrow.Tag);
				FormDriver.Click(arrow);
				Assert.Equal("OTHER", arrow.Tag);
				// Drawing the panel while OTHER is showing checks that the second page paints.
				stats.DrawToBitmap(new Bitmap(stats.Width, stats.Height), stats.ClientRectangle);
				FormDriver.Click(arrow);
				Assert.Equal("HANDS", arrow.Tag);
			}
		}

		[Fact]
		public void APartialRepaintLaysOutAndDrawsThePanelsAsAWholeOne()
		{
			using (OptionsDialog dialog = new OptionsDialog(Data.Quick))
			{
				Point delete = dialog.Where("DeletePlayerButtons", "Player 1");
				Panel players = dialog.Field<Panel>("pnlPlayers");
				using (Bitmap bitmap = new Bitmap(players.Width, players.Height))
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// Painting only a clipped part must not move the hit areas recorded for the
					// whole panel.
					FormDriver.Paint(players, graphics, new Rectangle(100, 100, 50, 50));
				}
				Assert.Equal(delete, dialog.Where("DeletePlayerButtons", "Player 1"));

				Panel stats = dialog.Field<Panel>("pnlStats");
				Rectangle part = new Rectangle(0, stats.Height / 4, stats.Width, stats.Height / 2);
				using (Bitmap whole = new Bitmap(stats.Width, stats.Height))
				using (Bitmap repainted = new Bitmap(stats.Width, stats.Height))
				using (Graphics graphics = Graphics.FromImage(whole))
				using (Graphics graphicsPart = Graphics.FromImage(repainted))
				{
					FormDriver.Paint(stats, graphics, stats.ClientRectangle);
					// The magenta background shows up any pixel inside the part that the repaint
					// leaves unpainted.
					graphicsPart.Clear(Color.Magenta);
					FormDriver.Paint(stats, graphicsPart, part);
					// Only rows inside the repainted part are compared with the full paint.
					for (int y=part.Top; y<part.Bottom; y++)
					{
						for (int x=0; x<part.Width; x++)
						{
							Assert.Equal(whole.GetPixel(x, y), repainted.GetPixel(x, y));
						}
					}
				}
			}
		}

		[Fact]
		public void AboutShowsTheAssemblyVersion()
		{
			using (OptionsDialog dialog = new OptionsDialog(Data.Quick))
			{
				FormDriver.Click(dialog.Button("btnAbout"));
				Assert.True(dialog.Field<Panel>("pnlAbout").Visible);
				Assert.Equal("Version 1.0 (Build 0)", dialog.Label("lblAboutVersion").Text);
			}
		}
	}
}
