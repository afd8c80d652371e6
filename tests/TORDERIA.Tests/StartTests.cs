/*
 * Checks start-up and shutdown: a first launch fills the window and data file from defaults, the
 * file sits beside the assembly, and Exit ends a real message loop.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORDERIA.Tests
{
	public class StartTests
	{
		[Fact]
		public void FirstStartShowsTheMainWindowAndWritesTheDataFileFromTheDefaults()
		{
			using (Game game = new Game(null))
			{
				Assert.True(File.Exists(Global.gstrDataFile));
				Assert.Equal("Credits: 100", game.Label("lblCredits").Text);
				Assert.Equal("Player 1", game.Label("lblPlayer").Text);
				Assert.Equal("Deal", game.Button("btnDeal").Text);
				Assert.True(game.Button("btnDeal").Enabled);
				Assert.False(game.Button("btnDouble").Enabled);
				for (int i=1; i<=5; i++)
				{
					Assert.False(game.Card(i).Card.FaceUp);
				}
				Assert.Equal("100", Data.Player(Data.Read(), "Player 4").GetAttribute("Credits"));
			}
		}

		[Fact]
		public void TheDataFileLivesBesideTheProgram()
		{
			// Re-runs Global's static initializer so the path is computed fresh.
			typeof(Global).TypeInitializer.Invoke(null, null);
			Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(Global).Assembly.Location), "TORDERIA.dat"), Global.gstrDataFile);
		}

		[Fact]
		public void ExitEndsTheProgramsMessageLoop()
		{
			Data.UseNewFile();
			// Windows Forms needs an STA thread, and Application.Run blocks until its loop ends.
			Thread program = new Thread(() =>
			{
				frmMain form = new frmMain();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 500;
				// This runs once the loop is running, and disposing the timer makes the click
				// happen once.
				timer.Tick += delegate
				{
					timer.Dispose();
					FormDriver.Click(new FormDriver(form).Button("btnExit"));
				};
				timer.Start();
				Application.Run(form);
			});
			program.SetApartmentState(ApartmentState.STA);
			program.Start();
			Assert.True(program.Join(20000));
			Assert.True(File.Exists(Global.gstrDataFile));
		}
	}
}
