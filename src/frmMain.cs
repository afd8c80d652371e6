/*
 * Runs a single-player five-card video poker table that keeps credits, bets, hand statistics and
 * options in an XML data file. Play is a small state machine held in the Deal button's Tag: "DEAL"
 * starts a hand, "DRAW" lets the player toggle holds, "DOUBLE" lets them pick a card in the
 * double-or-nothing game, and an empty Tag means input is ignored while cards are being dealt.
 * Clicks start the deal and double timers, and each timer's tick deals cards with short sleeps so
 * the deal looks animated. AddCredits is the one path that changes credits, and it saves the file
 * every time.
 */
namespace TORDERIA
{
	#region Using Directives
	using System;
	using System.IO;
	using System.Xml;
	using System.Xml.XPath;
	using System.Drawing;
	using System.Timers;
	using System.Threading;
	using System.Reflection;
	using System.Collections;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Media;
	#endregion

	public class frmMain : System.Windows.Forms.Form
	{
		#region Private Members
		private Button splashDisplay = new Button();
		private System.Windows.Forms.Timer splashTimer = new System.Windows.Forms.Timer();
		private System.ComponentModel.IContainer components;
		private Button btnExit;
		private Button btnOptions;
		private Payouts lstPayouts;
		private Button btnDouble;
		private Button btnDeal;
		private System.Windows.Forms.Label lblPayout;
		private System.Windows.Forms.Label lblCredits;
		private TORDERIA.CardControl btnCard1;
		private TORDERIA.CardControl btnCard2;
		private TORDERIA.CardControl btnCard3;
		private TORDERIA.CardControl btnCard4;
		private TORDERIA.CardControl btnCard5;
		private Button btnHold1;
		private System.Windows.Forms.Label lblPlayer;
		private Button btnHold2;
		private Button btnHold3;
		private Button btnHold4;
		private Button btnHold5;
		private System.Windows.Forms.Timer timDeal;
		/// <summary>
		/// Keys are the strings "1" to "5", so code can reach a card control or its hold button
		/// from a loop index or from the digit in a control's Name.
		/// </summary>
		private System.Collections.Hashtable marrCardButtons = new System.Collections.Hashtable();
		private System.Collections.Hashtable marrHoldButtons = new System.Collections.Hashtable();
		/// <summary>
		/// Indexed by casting a Sounds value to int.
		/// </summary>
		private Stream[] marrSounds = new System.IO.Stream[3]; // 3 Total Sounds
		private enum Sounds : int {Deal=0, Flop=1, Win=2};
		private bool bLoaded = false;
		private Deck mobjDeck;
		private XXmlDocument mxmlData;
		private XmlElement mxmlPlayer;
		/// <summary>
		/// Delays in milliseconds. LoadData overwrites them from the Options element, so these
		/// values only apply before the first load.
		/// </summary>
		private int mdealSpeed = 50;
		private int mpaySpeed = 85;
		private bool mCountUpPay = true;
		private bool mPlaySounds = true;
		/// <summary>
		/// Winnings of the current hand, carried into the double game and doubled, kept or zeroed
		/// there.
		/// </summary>
		private int mintPayout = 0;
		private System.Windows.Forms.Timer timDouble;
		private System.Windows.Forms.Label lblDoubleStatus;
		/// <summary>
		/// Number of double hands dealt in the current double set, used for the statistics written
		/// when the set ends.
		/// </summary>
		private int mintDblHands = 0;
		#endregion

		/// <summary>
		/// Shows only a full-window "Loading..." button and defers the real setup to a 20 ms timer,
		/// so the form can appear before the slower work runs.
		/// </summary>
		public frmMain()
		{
			WindowState = FormWindowState.Maximized;

			splashDisplay.Size = new Size(ClientSize.Width + 2, ClientSize.Height + 2);
			splashDisplay.Location = new Point(0, 0);
			splashDisplay.BackColor1 = Color.Black;
			splashDisplay.BackColor2 = Color.Black;
			splashDisplay.ForeColor = Color.White;
			splashDisplay.TextAlignment = HorizontalAlignment.Center;
			splashDisplay.Text = "Loading...";
			Controls.Add(splashDisplay);
			splashDisplay.Refresh();

			splashTimer.Interval = 20;
			splashTimer.Tick += new EventHandler(splashTimer_Tick);
			splashTimer.Enabled = true;
		}

		private void splashTimer_Tick(object sender, EventArgs e)
		{
			// Stops the timer first so the tick runs only once. The bLoaded flag also guards
			// against a second entry.
			splashTimer.Enabled = false;
			if (!bLoaded)
			{
				bLoaded = true;

				// Load the user interface...
				InitializeComponent();
				SuspendLayout();

				// Set some default values...
				btnDouble.Enabled = false;
				lblPayout.Visible = false;
				btnDeal.Tag = "DEAL";
				btnDouble.Tag = string.Empty;

				// Attempt to load the various sounds...
				Assembly objAssembly = Assembly.GetExecutingAssembly();
				// Sound resources are looked up by the assembly's name plus a fixed path. A
				// missing resource leaves its slot null.
				marrSounds[(int) Sounds.Flop] = objAssembly.GetManifestResourceStream(string.Format("{0}.Sounds.Flop.wav", objAssembly.GetName().Name));
				marrSounds[(int) Sounds.Win] = objAssembly.GetManifestResourceStream(string.Format("{0}.Sounds.Win.wav", objAssembly.GetName().Name));

				// Create a HashTable for the card buttons...
				marrCardButtons.Add("1", btnCard1);
				marrCardButtons.Add("2", btnCard2);
				marrCardButtons.Add("3", btnCard3);
				marrCardButtons.Add("4", btnCard4);
				marrCardButtons.Add("5", btnCard5);
				marrHoldButtons.Add("1", btnHold1);
				marrHoldButtons.Add("2", btnHold2);
				marrHoldButtons.Add("3", btnHold3);
				marrHoldButtons.Add("4", btnHold4);
				marrHoldButtons.Add("5", btnHold5);

				// Load User Data...
				LoadData();

				// Create a new, empty deck of cards...
				mobjDeck = new Deck();

				// Create a temporary arraylist to hold our five cards...
				ArrayList arrCards = new ArrayList();

				// Setup the card and hold buttons...
				for (int i=1; i<=5; i++)
				{
					// Fills the table with five face-down cards so card backs show before the
					// first deal.
					CardControl objCard = (CardControl) marrCardButtons[i.ToString()];
					Card objTheCard = mobjDeck.Deal();
					objTheCard.FaceUp = false;
					arrCards.Add(objTheCard);
					objCard.Card = objTheCard;
				}

				mobjDeck.EvaluateHand((Card[]) arrCards.ToArray(typeof (Card)));

				// Close the splash screen
				Controls.Remove(splashDisplay);
				// Both splash objects are disposed after the interface is built because neither is
				// used again.
				splashDisplay.Dispose();
				splashTimer.Dispose();

				// Display the whole user interface...
				ResumeLayout(true);
			}
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All five card controls share btnCard_MouseDown, which reads the card index from the
		/// eighth character of each Name, so the names "btnCard1" to "btnCard5" must stay in that
		/// form.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TORDERIA.frmMain));
			this.lblPayout = new System.Windows.Forms.Label();
			this.lblCredits = new System.Windows.Forms.Label();
			this.lblPlayer = new System.Windows.Forms.Label();
			this.timDeal = new System.Windows.Forms.Timer();
			this.timDouble = new System.Windows.Forms.Timer();
			this.lblDoubleStatus = new System.Windows.Forms.Label();
			this.btnHold5 = new TORDERIA.Button();
			this.btnHold4 = new TORDERIA.Button();
			this.btnHold3 = new TORDERIA.Button();
			this.btnHold2 = new TORDERIA.Button();
			this.btnHold1 = new TORDERIA.Button();
			this.btnCard5 = new TORDERIA.CardControl();
			this.btnCard4 = new TORDERIA.CardControl();
			this.btnCard3 = new TORDERIA.CardControl();
			this.btnCard2 = new TORDERIA.CardControl();
			this.btnCard1 = new TORDERIA.CardControl();
			this.btnDeal = new TORDERIA.Button();
			this.btnDouble = new TORDERIA.Button();
			this.lstPayouts = new TORDERIA.Payouts();
			this.btnOptions = new TORDERIA.Button();
			this.btnExit = new TORDERIA.Button();
			this.SuspendLayout();
			// 
			// lblPayout
			// 
			this.lblPayout.Font = new System.Drawing.Font("Tahoma", 11F);
			this.lblPayout.ForeColor = System.Drawing.Color.White;
			this.lblPayout.Location = new System.Drawing.Point(6, 488);
			this.lblPayout.Name = "lblPayout";
			this.lblPayout.Size = new System.Drawing.Size(166, 40);
			this.lblPayout.Text = "Win: 4000";
			// 
			// lblCredits
			// 
			this.lblCredits.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.lblCredits.ForeColor = System.Drawing.Color.White;
			this.lblCredits.Location = new System.Drawing.Point(184, 488);
			this.lblCredits.Name = "lblCredits";
			this.lblCredits.Size = new System.Drawing.Size(290, 40);
			this.lblCredits.Text = "Credits: 100000";
			this.lblCredits.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblPlayer
			// 
			this.lblPlayer.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lblPlayer.ForeColor = System.Drawing.Color.Silver;
			this.lblPlayer.Location = new System.Drawing.Point(3, 608);
			this.lblPlayer.Name = "lblPlayer";
			this.lblPlayer.Size = new System.Drawing.Size(474, 27);
			this.lblPlayer.Text = "Player 1";
			this.lblPlayer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// timDeal
			// 
			this.timDeal.Tick += new System.EventHandler(this.timDeal_Tick);
			// 
			// timDouble
			// 
			this.timDouble.Tick += new System.EventHandler(this.timDouble_Tick);
			// 
			// lblDoubleStatus
			// 
			this.lblDoubleStatus.Font = new System.Drawing.Font("Tahoma", 11F);
			this.lblDoubleStatus.ForeColor = System.Drawing.Color.White;
			this.lblDoubleStatus.Location = new System.Drawing.Point(6, 29);
			this.lblDoubleStatus.Name = "lblDoubleStatus";
			this.lblDoubleStatus.Size = new System.Drawing.Size(468, 214);
			this.lblDoubleStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblDoubleStatus.Visible = false;
			// 
			// btnHold5
			// 
			this.btnHold5.BackColor = System.Drawing.Color.Black;
			this.btnHold5.BackColor1 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnHold5.BackColor2 = System.Drawing.Color.Yellow;
			this.btnHold5.DisabledBackColor1 = System.Drawing.Color.Silver;
			this.btnHold5.DisabledBackColor2 = System.Drawing.Color.Black;
			this.btnHold5.DisabledForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnHold5.DualFill = true;
			this.btnHold5.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnHold5.ForeColor = System.Drawing.Color.Black;
			this.btnHold5.Location = new System.Drawing.Point(401, 301);
			this.btnHold5.Name = "btnHold5";
			this.btnHold5.RoundingRadius = 5;
			this.btnHold5.Size = new System.Drawing.Size(55, 23);
			this.btnHold5.TabIndex = 9;
			this.btnHold5.TabStop = false;
			this.btnHold5.Text = "Hold";
			this.btnHold5.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.btnHold5.Visible = false;
			// 
			// btnHold4
			// 
			this.btnHold4.BackColor = System.Drawing.Color.Black;
			this.btnHold4.BackColor1 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnHold4.BackColor2 = System.Drawing.Color.Yellow;
			this.btnHold4.DisabledBackColor1 = System.Drawing.Color.Silver;
			this.btnHold4.DisabledBackColor2 = System.Drawing.Color.Black;
			this.btnHold4.DisabledForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnHold4.DualFill = true;
			this.btnHold4.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnHold4.ForeColor = System.Drawing.Color.Black;
			this.btnHold4.Location = new System.Drawing.Point(307, 301);
			this.btnHold4.Name = "btnHold4";
			this.btnHold4.RoundingRadius = 5;
			this.btnHold4.Size = new System.Drawing.Size(55, 23);
			this.btnHold4.TabIndex = 8;
			this.btnHold4.TabStop = false;
			this.btnHold4.Text = "Hold";
			this.btnHold4.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.btnHold4.Visible = false;
			// 
			// btnHold3
			// 
			this.btnHold3.BackColor = System.Drawing.Color.Black;
			this.btnHold3.BackColor1 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnHold3.BackColor2 = System.Drawing.Color.Yellow;
			this.btnHold3.DisabledBackColor1 = System.Drawing.Color.Silver;
			this.btnHold3.DisabledBackColor2 = System.Drawing.Color.Black;
			this.btnHold3.DisabledForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnHold3.DualFill = true;
			this.btnHold3.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnHold3.ForeColor = System.Drawing.Color.Black;
			this.btnHold3.Location = new System.Drawing.Point(213, 301);
			this.btnHold3.Name = "btnHold3";
			this.btnHold3.RoundingRadius = 5;
			this.btnHold3.Size = new System.Drawing.Size(55, 23);
			this.btnHold3.TabIndex = 7;
			this.btnHold3.TabStop = false;
			this.btnHold3.Text = "Hold";
			this.btnHold3.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.btnHold3.Visible = false;
			// 
			// btnHold2
			// 
			this.btnHold2.BackColor = System.Drawing.Color.Black;
			this.btnHold2.BackColor1 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnHold2.BackColor2 = System.Drawing.Color.Yellow;
			this.btnHold2.DisabledBackColor1 = System.Drawing.Color.Silver;
			this.btnHold2.DisabledBackColor2 = System.Drawing.Color.Black;
			this.btnHold2.DisabledForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnHold2.DualFill = true;
			this.btnHold2.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnHold2.ForeColor = System.Drawing.Color.Black;
			this.btnHold2.Location = new System.Drawing.Point(119, 301);
			this.btnHold2.Name = "btnHold2";
			this.btnHold2.RoundingRadius = 5;
			this.btnHold2.Size = new System.Drawing.Size(55, 23);
			this.btnHold2.TabIndex = 6;
			this.btnHold2.TabStop = false;
			this.btnHold2.Text = "Hold";
			this.btnHold2.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.btnHold2.Visible = false;
			// 
			// btnHold1
			// 
			this.btnHold1.BackColor = System.Drawing.Color.Black;
			this.btnHold1.BackColor1 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnHold1.BackColor2 = System.Drawing.Color.Yellow;
			this.btnHold1.DisabledBackColor1 = System.Drawing.Color.Silver;
			this.btnHold1.DisabledBackColor2 = System.Drawing.Color.Black;
			this.btnHold1.DisabledForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnHold1.DualFill = true;
			this.btnHold1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnHold1.ForeColor = System.Drawing.Color.Black;
			this.btnHold1.Location = new System.Drawing.Point(25, 301);
			this.btnHold1.Name = "btnHold1";
			this.btnHold1.RoundingRadius = 5;
			this.btnHold1.Size = new System.Drawing.Size(55, 23);
			this.btnHold1.TabIndex = 5;
			this.btnHold1.TabStop = false;
			this.btnHold1.Text = "Hold";
			this.btnHold1.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.btnHold1.Visible = false;
			// 
			// btnCard5
			// 
			this.btnCard5.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.btnCard5.Location = new System.Drawing.Point(384, 330);
			this.btnCard5.Name = "btnCard5";
			this.btnCard5.Size = new System.Drawing.Size(88, 128);
			this.btnCard5.TabIndex = 14;
			this.btnCard5.TabStop = false;
			this.btnCard5.Text = "cardControl4";
			this.btnCard5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCard_MouseDown);
			// 
			// btnCard4
			// 
			this.btnCard4.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.btnCard4.Location = new System.Drawing.Point(290, 330);
			this.btnCard4.Name = "btnCard4";
			this.btnCard4.Size = new System.Drawing.Size(88, 128);
			this.btnCard4.TabIndex = 13;
			this.btnCard4.TabStop = false;
			this.btnCard4.Text = "cardControl3";
			this.btnCard4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCard_MouseDown);
			// 
			// btnCard3
			// 
			this.btnCard3.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.btnCard3.Location = new System.Drawing.Point(196, 330);
			this.btnCard3.Name = "btnCard3";
			this.btnCard3.Size = new System.Drawing.Size(88, 128);
			this.btnCard3.TabIndex = 12;
			this.btnCard3.TabStop = false;
			this.btnCard3.Text = "cardControl2";
			this.btnCard3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCard_MouseDown);
			// 
			// btnCard2
			// 
			this.btnCard2.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.btnCard2.Location = new System.Drawing.Point(102, 330);
			this.btnCard2.Name = "btnCard2";
			this.btnCard2.Size = new System.Drawing.Size(88, 128);
			this.btnCard2.TabIndex = 11;
			this.btnCard2.TabStop = false;
			this.btnCard2.Text = "cardControl1";
			this.btnCard2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCard_MouseDown);
			// 
			// btnCard1
			// 
			this.btnCard1.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.btnCard1.Location = new System.Drawing.Point(8, 330);
			this.btnCard1.Name = "btnCard1";
			this.btnCard1.Size = new System.Drawing.Size(88, 128);
			this.btnCard1.TabIndex = 10;
			this.btnCard1.TabStop = false;
			this.btnCard1.Text = "card1";
			this.btnCard1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCard_MouseDown);
			// 
			// btnDeal
			// 
			this.btnDeal.BackColor = System.Drawing.Color.Black;
			this.btnDeal.BackColor1 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnDeal.BackColor2 = System.Drawing.Color.Yellow;
			this.btnDeal.DisabledBackColor1 = System.Drawing.Color.Silver;
			this.btnDeal.DisabledBackColor2 = System.Drawing.Color.Black;
			this.btnDeal.DisabledForeColor = System.Drawing.Color.DarkGray;
			this.btnDeal.DualFill = true;
			this.btnDeal.Font = new System.Drawing.Font("Tahoma", 11F);
			this.btnDeal.ForeColor = System.Drawing.Color.Black;
			this.btnDeal.Location = new System.Drawing.Point(366, 534);
			this.btnDeal.Name = "btnDeal";
			this.btnDeal.PressedAllowed = true;
			this.btnDeal.PressedBackColor1 = System.Drawing.Color.Yellow;
			this.btnDeal.PressedBackColor2 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnDeal.PressedForeColor = System.Drawing.Color.Black;
			this.btnDeal.RoundingRadius = 15;
			this.btnDeal.Size = new System.Drawing.Size(108, 72);
			this.btnDeal.TabIndex = 3;
			this.btnDeal.Text = "Deal";
			this.btnDeal.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.btnDeal.Click += new System.EventHandler(this.btnDeal_Click);
			// 
			// btnDouble
			// 
			this.btnDouble.BackColor = System.Drawing.Color.Black;
			this.btnDouble.BackColor1 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnDouble.BackColor2 = System.Drawing.Color.Yellow;
			this.btnDouble.DisabledBackColor1 = System.Drawing.Color.Silver;
			this.btnDouble.DisabledBackColor2 = System.Drawing.Color.Black;
			this.btnDouble.DisabledForeColor = System.Drawing.Color.DarkGray;
			this.btnDouble.DualFill = true;
			this.btnDouble.Font = new System.Drawing.Font("Tahoma", 11F);
			this.btnDouble.ForeColor = System.Drawing.Color.Black;
			this.btnDouble.Location = new System.Drawing.Point(246, 534);
			this.btnDouble.Name = "btnDouble";
			this.btnDouble.PressedAllowed = true;
			this.btnDouble.PressedBackColor1 = System.Drawing.Color.Yellow;
			this.btnDouble.PressedBackColor2 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnDouble.PressedForeColor = System.Drawing.Color.Black;
			this.btnDouble.RoundingRadius = 15;
			this.btnDouble.Size = new System.Drawing.Size(108, 72);
			this.btnDouble.TabIndex = 2;
			this.btnDouble.Text = "Double";
			this.btnDouble.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.btnDouble.Click += new System.EventHandler(this.btnDouble_Click);
			// 
			// lstPayouts
			// 
			this.lstPayouts.BackColor = System.Drawing.Color.Black;
			this.lstPayouts.Bet = 5;
			this.lstPayouts.BetBackColor1 = System.Drawing.Color.LightSteelBlue;
			this.lstPayouts.BetBackColor2 = System.Drawing.Color.RoyalBlue;
			this.lstPayouts.BetForeColor = System.Drawing.Color.White;
			this.lstPayouts.BorderColor = System.Drawing.Color.LightGray;
			this.lstPayouts.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lstPayouts.ForeColor = System.Drawing.Color.LightGray;
			this.lstPayouts.HandBackColor1 = System.Drawing.Color.Lime;
			this.lstPayouts.HandBackColor2 = System.Drawing.Color.Green;
			this.lstPayouts.HandForeColor = System.Drawing.Color.White;
			this.lstPayouts.Location = new System.Drawing.Point(6, 6);
			this.lstPayouts.Name = "lstPayouts";
			this.lstPayouts.Size = new System.Drawing.Size(468, 264);
			this.lstPayouts.TabIndex = 4;
			this.lstPayouts.TabStop = false;
			this.lstPayouts.BetChanged += new System.EventHandler(this.lstPayouts_BetChanged);
			// 
			// btnOptions
			// 
			this.btnOptions.BackColor = System.Drawing.Color.Black;
			this.btnOptions.BackColor1 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnOptions.BackColor2 = System.Drawing.Color.Yellow;
			this.btnOptions.DisabledBackColor1 = System.Drawing.Color.Silver;
			this.btnOptions.DisabledBackColor2 = System.Drawing.Color.Black;
			this.btnOptions.DisabledForeColor = System.Drawing.Color.DarkGray;
			this.btnOptions.DualFill = true;
			this.btnOptions.Font = new System.Drawing.Font("Tahoma", 11F);
			this.btnOptions.ForeColor = System.Drawing.Color.Black;
			this.btnOptions.Location = new System.Drawing.Point(126, 534);
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.PressedAllowed = true;
			this.btnOptions.PressedBackColor1 = System.Drawing.Color.Yellow;
			this.btnOptions.PressedBackColor2 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.btnOptions.PressedForeColor = System.Drawing.Color.Black;
			this.btnOptions.RoundingRadius = 15;
			this.btnOptions.Size = new System.Drawing.Size(108, 72);
			this.btnOptions.TabIndex = 1;
			this.btnOptions.Text = "Options";
			this.btnOptions.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.Black;
			this.btnExit.BackColor1 = System.Drawing.Color.LightSteelBlue;
			this.btnExit.BackColor2 = System.Drawing.Color.RoyalBlue;
			this.btnExit.DisabledBackColor1 = System.Drawing.Color.Silver;
			this.btnExit.DisabledBackColor2 = System.Drawing.Color.Black;
			this.btnExit.DisabledForeColor = System.Drawing.Color.DarkGray;
			this.btnExit.DualFill = true;
			this.btnExit.ForeColor = System.Drawing.Color.Black;
			this.btnExit.Location = new System.Drawing.Point(6, 534);
			this.btnExit.Name = "btnExit";
			this.btnExit.PressedAllowed = true;
			this.btnExit.PressedBackColor1 = System.Drawing.Color.RoyalBlue;
			this.btnExit.PressedBackColor2 = System.Drawing.Color.LightSteelBlue;
			this.btnExit.PressedForeColor = System.Drawing.Color.Black;
			this.btnExit.RoundingRadius = 15;
			this.btnExit.Size = new System.Drawing.Size(108, 72);
			this.btnExit.TabIndex = 0;
			this.btnExit.Text = "Exit";
			this.btnExit.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(480, 640);
			this.Controls.Add(this.btnHold5);
			this.Controls.Add(this.btnHold4);
			this.Controls.Add(this.btnHold3);
			this.Controls.Add(this.btnHold2);
			this.Controls.Add(this.lblPlayer);
			this.Controls.Add(this.btnHold1);
			this.Controls.Add(this.btnCard5);
			this.Controls.Add(this.btnCard4);
			this.Controls.Add(this.btnCard3);
			this.Controls.Add(this.btnCard2);
			this.Controls.Add(this.btnCard1);
			this.Controls.Add(this.lblCredits);
			this.Controls.Add(this.lblPayout);
			this.Controls.Add(this.btnDeal);
			this.Controls.Add(this.btnDouble);
			this.Controls.Add(this.lstPayouts);
			this.Controls.Add(this.btnOptions);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lblDoubleStatus);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "frmMain";
			this.Text = "Pocket Video Poker";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void btnDeal_Click(object sender, System.EventArgs e)
		{
			// A new hand needs at least the bet in credits. In the "DRAW" state no money moves, so
			// the check is skipped.
			if (btnDeal.Tag.ToString() == "DEAL" && Convert.ToInt32(mxmlPlayer.GetAttribute("Credits")) < lstPayouts.Bet)
			{
				return;
			}

			lblPayout.Visible = false;

			// Disable buttons...
			btnDeal.Enabled = false;
			btnOptions.Enabled = false;
			btnDouble.Enabled = false;
			lstPayouts.Enabled = false;

			// If we are dealing a new hand, clear the holds
			if (btnDeal.Tag.ToString() == "DEAL")
			{
				// Clears the highlighted winning row left over from the previous hand.
				lstPayouts.Hand = Cards.Hands.NoHand;

				for (int i=1; i<=5; i++)
				{
					Button btnHold = (Button) marrHoldButtons[i.ToString()];
					btnHold.Text = "Hold";
					btnHold.Visible = false;
				}

				// Each hand draws from a fresh Deck. The bet is saved as the player's default,
				// then taken from credits through AddCredits, which also writes the data file.
				mobjDeck = new Deck();
				mxmlPlayer.SetAttribute("Bet", lstPayouts.Bet.ToString());
				AddCredits(-lstPayouts.Bet, false);
				mintPayout = 0;
			}

			// Clear any cards that are not being held
			for (int i=1; i<=5; i++)
			{
				// A visible hold button marks a held card, so only cards without one are blanked
				// for dealing.
				if (! ((Button) marrHoldButtons[i.ToString()]).Visible)
				{
					((CardControl) marrCardButtons[i.ToString()]).Card = null;
				}
			}

			// Now start dealing/drawing cards, with a timer...
			timDeal.Enabled = true;
		}

		private void timDeal_Tick(object sender, System.EventArgs e)
		{
			// The timer only serves as a deferred start, so it is disabled at once and each click
			// produces a single tick.
			timDeal.Enabled = false;

			// Array to hold our card objects...
			ArrayList arrCards = new ArrayList();

			// Check to see if we are dealing or drawing
			bool bDeal = (btnDeal.Tag.ToString() == "DEAL");
			// Clearing the deal tag blocks card clicks until every card is dealt.
			btnDeal.Tag = string.Empty;

			// Now deal the cards...
			for (int i=1; i<=5; i++)
			{
				// The Tag is read into bDeal before being cleared, because the cleared Tag keeps
				// card clicks from toggling holds during the deal.
				CardControl objCard = (CardControl) marrCardButtons[i.ToString()];

				// If we are drawing and this card is being held, don't touch it!
				if (((Button) marrHoldButtons[i.ToString()]).Visible)
				{
					// Held cards go into the evaluated hand unchanged, so the evaluation always
					// covers all five positions.
					arrCards.Add(objCard.Card);
				}
				// Otherwise, deal away...
				else
				{
					Card objNewCard = mobjDeck.Deal();
					arrCards.Add(objNewCard);
					objCard.Card = objNewCard;
					// DoEvents repaints each card before the sleep, so the cards appear one at a
					// time.
					Application.DoEvents();
					// Slow down the shuffle
					if (mdealSpeed > 0)
					{
						Thread.Sleep(mdealSpeed);
					}
				}
			}

			// Evaluate the hand...
			lstPayouts.Hand = mobjDeck.EvaluateHand((Card[]) arrCards.ToArray(typeof (Card)));
			if (mPlaySounds)
			{
				// The flop sound plays only after the first deal, and only when that deal already
				// makes a paying hand. PlaySync blocks until the sound ends.
				if (bDeal && lstPayouts.Hand != Cards.Hands.NoHand)
				{
					SoundPlayer player = new SoundPlayer(marrSounds[(int) Sounds.Flop]);
					player.Stream.Position = 0;
					player.PlaySync();
					player.Dispose();
				}
			}

			// Make the Deal Button say Draw if we are drawing
			if (bDeal)
			{
				// After the deal, the hand waits for holds. After the draw, it is paid and the
				// state goes back to "DEAL".
				btnDeal.Text = "Draw";
				btnDeal.Tag = "DRAW";
			}
			else
			{
				if (lstPayouts.Hand != Cards.Hands.NoHand)
				{
					// For example, a 5-credit bet on a hand whose Payoff is 25 adds 25 credits.
					// The bet was already taken when the hand was dealt.
					mintPayout = new Hand(lstPayouts.Hand).Payoff(lstPayouts.Bet);
					AddCredits(mintPayout, true);
				}

				// Add this hand count...
				mxmlPlayer.SetAttribute(lstPayouts.Hand.ToString(), (Convert.ToInt32(mxmlPlayer.GetAttribute(lstPayouts.Hand.ToString())) + 1).ToString());
				// Each final hand adds one to the player attribute named after the hand's enum
				// value, including NoHand.
				mxmlData.Save(Global.gstrDataFile);

				btnDeal.Text = "Deal";
				btnDeal.Tag = "DEAL";
			}

			// Enable/disable buttons as needed...
			lstPayouts_BetChanged(null, null);		// Will set the DEAL/DRAW buttons...
			// After a deal, Options, Double and bet changes stay disabled until the draw finishes.
			// Double is offered only when the final hand pays.
			btnOptions.Enabled = ! bDeal;
			btnDouble.Enabled = ! bDeal && ! (lstPayouts.Hand == Cards.Hands.NoHand);
			lstPayouts.Enabled = ! bDeal;
		}

		private void btnCard_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CardControl theCard = (CardControl) sender;
			// "btnCard3".Substring(7, 1) gives "3", the key used in marrHoldButtons.
			string strIndex = theCard.Name.Substring(7, 1);

			// Toggle the hold status...
			if (btnDeal.Tag.ToString() == "DRAW")
			{
				Button btnHold = (Button) marrHoldButtons[strIndex];
				// In the draw phase, a click on a card toggles whether it is held.
				btnHold.Visible = ! btnHold.Visible;
			}
			else if (btnDeal.Tag.ToString() == "DOUBLE" && strIndex != "1")
			{
				// Card 1 is the dealer's card, so only cards 2 to 5 can be picked. Clearing the
				// Deal Tag allows one pick per double hand, and Double's Tag "DOUBLE" sends the
				// next Double or Options click to the double branches.
				btnDeal.Tag = string.Empty;
				btnDouble.Tag = "DOUBLE";
				((Button) marrHoldButtons[strIndex]).Visible = true;
				((Button) marrHoldButtons[strIndex]).Refresh();
				Card objNewCard = theCard.Card;
				objNewCard.FaceUp = true;
				theCard.Card = objNewCard;
				theCard.Refresh();

				// All four player cards are turned face up so the player can see what the other
				// choices were.
				for (int i=2; i<=5; i++)
				{
					((CardControl) marrCardButtons[i.ToString()]).Card.FaceUp = true;
					((CardControl) marrCardButtons[i.ToString()]).Invalidate();
				}

				// A pick lower than the dealer's card loses everything. btnDouble_Click then takes
				// its "DOUBLE" branch and ends the set with zero winnings.
				if (objNewCard.InternalRank < ((CardControl) marrCardButtons["1"]).Card.InternalRank)
				{
					mintPayout = 0;
					btnDouble_Click(null, null);
				}
				else
				{
					string strTie = string.Empty;

					if (objNewCard.InternalRank == ((CardControl) marrCardButtons["1"]).Card.InternalRank)
					{
						strTie = "TIE!";
					}
					else
					{
						// A win doubles the winnings, and a tie keeps them. With 20 credits, a win
						// gives 40 and the prompt offers a try for 80.
						mintPayout *= 2;
					}
				
					// Toggle buttons...
					lblDoubleStatus.Text = string.Format("{1}{0}{0}You Have {2}{0}{0}Try For {3}?", "\n", strTie, mintPayout.ToString(), (mintPayout * 2).ToString());
					lblDoubleStatus.Visible = true;
					btnDouble.Text = "No";
					btnDouble.Enabled = true;
					btnOptions.Text = "Yes";
					btnOptions.Enabled = true;
				}
			}
		}

		private void btnDouble_Click(object sender, System.EventArgs e)
		{
			// An empty Tag means a double set is starting. The winnings were credited when the
			// hand was paid, so they are taken back here and returned only when the set ends.
			if (btnDouble.Tag.ToString() == string.Empty)
			{
				AddCredits(-mintPayout, false);
				mintDblHands = 0;
				timDouble.Enabled = true;
			}
			else
			{
				btnDouble.Enabled = false;
				btnOptions.Enabled = false;
				lblDoubleStatus.Visible = false;
				lstPayouts.Visible = true;

				// This branch ends a set, either when the player stops or after a losing pick that
				// set mintPayout to 0.
				if (mintPayout > 0)
				{
					AddCredits(mintPayout, true);
				}

				// Update Options...
				mxmlPlayer.SetAttribute("DoubleSets", (Convert.ToInt32(mxmlPlayer.GetAttribute("DoubleSets")) + 1).ToString());
				
				if (mintPayout > 0)
				{
					mxmlPlayer.SetAttribute("DoubleSetsWon", (Convert.ToInt32(mxmlPlayer.GetAttribute("DoubleSetsWon")) + 1).ToString());
				}
	
				// If every hand won, all mintDblHands count as won. A loss always ends on the last
				// hand, so one fewer is counted. For example, losing on the 3rd hand adds 3 hands
				// and 2 wins.
				mxmlPlayer.SetAttribute("DoubleHands", (Convert.ToInt32(mxmlPlayer.GetAttribute("DoubleHands")) + mintDblHands).ToString());
				mxmlPlayer.SetAttribute("DoubleHandsWon", ((mintPayout > 0) ? (Convert.ToInt32(mxmlPlayer.GetAttribute("DoubleHandsWon")) + mintDblHands) : (Convert.ToInt32(mxmlPlayer.GetAttribute("DoubleHandsWon")) + mintDblHands - 1)).ToString());
				mxmlData.Save(Global.gstrDataFile);

				btnOptions.Text = "Options";
				btnOptions.Enabled = true;
				btnDouble.Tag = string.Empty;
				btnDouble.Text = "Double";
				// Returns to the normal "DEAL" state and re-enables Deal based on credits and bet.
				btnDeal.Tag = "DEAL";
				lstPayouts_BetChanged(null, null);
			}
		}

		private void timDouble_Tick(object sender, System.EventArgs e)
		{
			// Input is locked and the payout table is replaced by the status text for the length
			// of the double hand.
			timDouble.Enabled = false;
			btnOptions.Enabled = false;
			btnDouble.Enabled = false;
			btnDeal.Enabled = false;
			lblPayout.Visible = false;
			lstPayouts.Visible = false;
			// The {1} slot gets an empty string here, where the click handler puts "TIE!".
			lblDoubleStatus.Text = string.Format("{1}{0}{0}You Have {2}{0}{0}Going For {3}", "\n", string.Empty, mintPayout.ToString(), (2 * mintPayout).ToString());
			lblDoubleStatus.Visible = true;

			// Clear any cards...
			for (int i=1; i<=5; i++)
			{
				((Button) marrHoldButtons[i.ToString()]).Visible = false;
				((CardControl) marrCardButtons[i.ToString()]).Card = null;
			}

			Application.DoEvents();

			// Now deal the cards...
			mintDblHands++;
			// Deals five cards from a fresh deck. Only the dealer's card 1 is face up, and its
			// hold button shows "DLR". The player cards' buttons get the text "YOU" but stay
			// hidden until one is picked.
			mobjDeck = new Deck();
			for (int i=1; i<=5; i++)
			{
				Card objNewCard = mobjDeck.Deal();
				objNewCard.FaceUp = (i == 1);
				if (i == 1)
				{
					((Button) marrHoldButtons[i.ToString()]).Text = "DLR";
					((Button) marrHoldButtons[i.ToString()]).Visible = true;
				}
				else
				{
					((Button) marrHoldButtons[i.ToString()]).Text = "YOU";
				}
				((CardControl) marrCardButtons[i.ToString()]).Card = objNewCard;
				Application.DoEvents();
				// Slow down the shuffle
				if (mdealSpeed > 0)
				{
					Thread.Sleep(mdealSpeed);
				}
			}
			// Cards are taken only once all five are dealt.
			btnDeal.Tag = "DOUBLE";
		}

		private void btnOptions_Click(object sender, System.EventArgs e)
		{
			// While a double prompt is open, this button means "Yes" and deals another double hand
			// with the current winnings at stake.
			if (btnDouble.Tag.ToString() == "DOUBLE")
			{
				timDouble.Enabled = true;
				return;
			}

			Form frmTheOptions = new frmOptions();
			// The options dialog changes the data file, so LoadData rereads it from disk after an
			// OK.
			if (frmTheOptions.ShowDialog() == DialogResult.OK)
			{
				LoadData();
			}
			frmTheOptions.Dispose();
		}

		private void lstPayouts_BetChanged(object sender, System.EventArgs e)
		{
			// Deal stays enabled in the draw phase whatever the credits. Otherwise it needs
			// credits of at least the bet, for example 3 credits against a bet of 5 disables it.
			btnDeal.Enabled = ((btnDeal.Tag.ToString() == "DRAW") || (Convert.ToInt32(mxmlPlayer.GetAttribute("Credits")) >= lstPayouts.Bet));
		}

		private void LoadData()
		{
			// No data file, create one...
			mxmlData = new XXmlDocument();
			// On first run, the default data embedded in the assembly is copied to the data file,
			// which is then used from then on.
			if (! File.Exists(Global.gstrDataFile))
			{
				// Load XML File from Embedded Resource...
				Assembly objAssembly = Assembly.GetExecutingAssembly();
				mxmlData.Load(objAssembly.GetManifestResourceStream(string.Format("{0}.TORDERIA.xml", objAssembly.GetName().Name)));
				mxmlData.Save(Global.gstrDataFile);
			}
			else
			{
				// Load XML File from File System...
				mxmlData.Load(Global.gstrDataFile);
			}

			// A file with no Options element is an older format. Its template player is removed,
			// and every top-level element of the embedded default, except the one whose Name is
			// "Player 1", is imported into it.
			if (mxmlData.DocumentElement.SelectSingleNode("Options") == null)
			{
				mxmlData.DocumentElement.RemoveChild(mxmlData.DocumentElement.SelectSingleNode("Player[@Template=1]"));
				((XmlElement) mxmlData.DocumentElement.SelectSingleNode("Player")).RemoveAttribute("Template");

				// Add the default options...
				Assembly objAssembly = Assembly.GetExecutingAssembly();
				XXmlDocument xmlTemp = new XXmlDocument();
				xmlTemp.Load(objAssembly.GetManifestResourceStream(string.Format("{0}.TORDERIA.xml", objAssembly.GetName().Name)));
				foreach (XmlElement xmlNode in xmlTemp.DocumentElement.ChildNodes)
				{
					if (xmlNode.GetAttribute("Name") != "Player 1")
					{
						mxmlData.DocumentElement.AppendChild(mxmlData.ImportNode(xmlNode, true));
					}
				}
				mxmlData.Save(Global.gstrDataFile);
			}

			// Get the Options
			if (mxmlData.DocumentElement.GetAttribute("Version") == string.Empty)
			{
				// A file without a Version attribute gets its Options replaced by the embedded
				// defaults and is marked as version "2", so this upgrade runs once.
				mxmlData.DocumentElement.RemoveChild(mxmlData.DocumentElement.SelectSingleNode("Options"));

				// Add the default options...
				Assembly objAssembly = Assembly.GetExecutingAssembly();
				XXmlDocument xmlTemp = new XXmlDocument();
				xmlTemp.Load(objAssembly.GetManifestResourceStream(string.Format("{0}.TORDERIA.xml", objAssembly.GetName().Name)));
				mxmlData.DocumentElement.AppendChild(mxmlData.ImportNode(xmlTemp.DocumentElement.SelectSingleNode("Options"), true));

				mxmlData.DocumentElement.SetAttribute("Version", "2");
				mxmlData.Save(Global.gstrDataFile);
			}

			// These four reads expect the Options attributes to exist. The flags are true only for
			// the exact text "1".
			mdealSpeed = Convert.ToInt32(mxmlData.DocumentElement.SelectSingleNode("Options/@DealSpeed").InnerText);
			mpaySpeed = Convert.ToInt32(mxmlData.DocumentElement.SelectSingleNode("Options/@PaySpeed").InnerText);
			mCountUpPay = (mxmlData.DocumentElement.SelectSingleNode("Options/@CountUpPay").InnerText == "1");
			mPlaySounds = (mxmlData.DocumentElement.SelectSingleNode("Options/@Sounds").InnerText == "1");

			// Position DEAL/EXIT buttons
			if ((mxmlData.DocumentElement.SelectSingleNode("Options/@DealButtonLeft").InnerText == "1" && btnDeal.Left > btnExit.Left)
				|| (mxmlData.DocumentElement.SelectSingleNode("Options/@DealButtonLeft").InnerText == "0" && btnDeal.Left < btnExit.Left))
			{
				// The Deal and Exit buttons swap places only when their current order differs from
				// the DealButtonLeft setting, so calling LoadData again keeps the layout the same.
				Point tempPoint = btnExit.Location;
				btnExit.Location = btnDeal.Location;
				btnDeal.Location = tempPoint;
			}

			// Get the current Player...
			mxmlPlayer = (XmlElement) mxmlData.DocumentElement.SelectSingleNode("Player[@Current='1']");
			// The player whose Current attribute is '1' supplies the name, credits and saved bet.
			lblPlayer.Text = mxmlPlayer.GetAttribute("Name");
			ShowCredits();
			// Setting Bet may raise BetChanged. The explicit call afterwards sets Deal's enabled
			// state in any case.
			lstPayouts.Bet = Convert.ToInt32(mxmlPlayer.GetAttribute("Bet"));
			lstPayouts_BetChanged(null, null);
		}

		private void ShowCredits()
		{
			ShowCredits(Convert.ToInt32(mxmlPlayer.GetAttribute("Credits")));
		}

		private void ShowCredits(int Amount)
		{
			lblCredits.Text = string.Format("Credits: {0}", Amount.ToString());
		}

		private void AddCredits(int Amount, bool IsWin)
		{
			// Credits are read from the XML element each time, so that element is the only store
			// of the balance. Negative amounts are used for bets and double stakes.
			int iCredits = Convert.ToInt32(mxmlPlayer.GetAttribute("Credits"));

			if (IsWin)
			{
				if (mCountUpPay)
				{
					lblPayout.Text = "Win:";
					lblPayout.Visible = true;
					SoundPlayer player = new SoundPlayer(marrSounds[(int) Sounds.Win]);
					player.Stream.Position = 0;
					if (mPlaySounds)
					{
						player.PlayLooping();
					}

					// Each count step waits until at least mpaySpeed ms after the previous step
					// ended. With Amount 10 and 85 ms, that is 11 steps of about 935 ms in total.
					int iNext = System.Environment.TickCount + mpaySpeed;
					for (int i=0; i<=Amount; i++)
					{
						lblPayout.Text = string.Format("Win: {0}", i.ToString());
						ShowCredits(iCredits + i);
						Application.DoEvents();
						int iWait = iNext - System.Environment.TickCount;
						if (iWait > 0)
						{
							Thread.Sleep(iWait);
						}
						iNext = System.Environment.TickCount + mpaySpeed;
					}
					
					lblPayout.Text = string.Format("Win: {0}", Amount.ToString());
					player.Stop();
					player.Dispose();
				}
				else
				{
					lblPayout.Text = string.Format("Win: {0}", Amount.ToString());
					lblPayout.Visible = true;
				}
			}

			// The total is applied in one step after the count-up, so the credit label and the XML
			// end on the same value.
			iCredits += Amount;

			ShowCredits(iCredits);
			mxmlPlayer.SetAttribute("Credits", iCredits.ToString());
			mxmlData.Save(Global.gstrDataFile);
		}
	}
}
