using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace TORDERIA.Tests
{
	/// <summary>
	/// The data file of one test, in a folder of its own.
	/// </summary>
	internal static class Data
	{
		/// <summary>
		/// Deals at once and pays without counting up, so the tests stay quick.
		/// </summary>
		public static readonly Action<XmlDocument> Quick = doc => Options(doc, "DealSpeed", "0", "CountUpPay", "0");

		public static void UseNewFile()
		{
			string folder = Path.Combine(Path.GetTempPath(), "TORDERIA.Tests." + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Global.gstrDataFile = Path.Combine(folder, "TORDERIA.dat");
		}

		/// <summary>
		/// Writes the embedded defaults, changed by setup, as the data file.
		/// </summary>
		public static void Write(Action<XmlDocument> setup)
		{
			XXmlDocument doc = Defaults();
			setup(doc);
			doc.Save(Global.gstrDataFile);
		}

		public static XXmlDocument Defaults()
		{
			XXmlDocument doc = new XXmlDocument();
			doc.Load(typeof(Global).Assembly.GetManifestResourceStream("TORDERIA.TORDERIA.xml"));
			return doc;
		}

		public static XXmlDocument Read()
		{
			XXmlDocument doc = new XXmlDocument();
			doc.Load(Global.gstrDataFile);
			return doc;
		}

		public static XmlElement Player(XmlDocument doc, string name)
		{
			return (XmlElement) doc.DocumentElement.SelectSingleNode("Player[@Name='" + name + "']");
		}

		public static string Option(XmlDocument doc, string name)
		{
			return ((XmlElement) doc.DocumentElement.SelectSingleNode("Options")).GetAttribute(name);
		}

		public static void Options(XmlDocument doc, params string[] namesAndValues)
		{
			for (int i=0; i<namesAndValues.Length; i+=2)
			{
				((XmlElement) doc.DocumentElement.SelectSingleNode("Options")).SetAttribute(namesAndValues[i], namesAndValues[i + 1]);
			}
		}
	}

	/// <summary>
	/// Reaches the private members of a form, and clicks its controls through their own events.
	/// </summary>
	internal class FormDriver : IDisposable
	{
		private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public FormDriver(Form form)
		{
			Form = form;
		}

		public Form Form { get; private set; }

		public T Field<T>(string name)
		{
			return (T) Form.GetType().GetField(name, Any).GetValue(Form);
		}

		public Button Button(string name)
		{
			return Field<Button>(name);
		}

		public Label Label(string name)
		{
			return Field<Label>(name);
		}

		public static void Click(Control control)
		{
			Raise(control, "OnClick", EventArgs.Empty);
		}

		public static void MouseDown(Control control, int x, int y)
		{
			Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
		}

		public static void KeyPress(Control control, char key)
		{
			Raise(control, "OnKeyPress", new KeyPressEventArgs(key));
		}

		/// <summary>
		/// Paints the part clip of the control into graphics, as a repaint of that part does.
		/// </summary>
		public static void Paint(Control control, Graphics graphics, Rectangle clip)
		{
			graphics.SetClip(clip);
			Raise(control, "OnPaint", new PaintEventArgs(graphics, clip));
		}

		public void Tick(string timer)
		{
			Raise(Field<Timer>(timer), "OnTick", EventArgs.Empty);
			Application.DoEvents();
		}

		private static void Raise(object target, string method, EventArgs e)
		{
			target.GetType().GetMethod(method, Any, null, new Type[] {e.GetType()}, null).Invoke(target, new object[] {e});
		}

		public virtual void Dispose()
		{
			Form.Dispose();
		}
	}

	/// <summary>
	/// The main window, started as Program.Main starts it: shown, then loaded by its splash
	/// timer. With no setup, the first start writes the data file itself.
	/// </summary>
	internal class Game : FormDriver
	{
		public Game(Action<XmlDocument> setup) : base(Start(setup))
		{
			Tick("splashTimer");
		}

		private Game() : base(NewForm())
		{
			Tick("splashTimer");
		}

		private static Form Start(Action<XmlDocument> setup)
		{
			Data.UseNewFile();
			if (setup != null)
			{
				Data.Write(setup);
			}
			return NewForm();
		}

		private static Form NewForm()
		{
			frmMain form = new frmMain();
			form.Show();
			return form;
		}

		/// <summary>
		/// Closes this window and starts the program again on the same data file.
		/// </summary>
		public Game Restart()
		{
			Dispose();
			return new Game();
		}

		public CardControl Card(int i)
		{
			return Field<CardControl>("btnCard" + i);
		}

		public Button Hold(int i)
		{
			return Field<Button>("btnHold" + i);
		}

		public Payouts Payouts
		{
			get
			{
				return Field<Payouts>("lstPayouts");
			}
		}

		public int Credits
		{
			get
			{
				return Convert.ToInt32(Field<XmlElement>("mxmlPlayer").GetAttribute("Credits"));
			}
		}

		/// <summary>
		/// Options, then this done in the dialog before the button named close (btnOK or
		/// btnCancel) closes it.
		/// </summary>
		public void InOptions(Action<OptionsDialog> inDialog, string close)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is frmOptions)
					{
						timer.Dispose();
						OptionsDialog dialog = new OptionsDialog((frmOptions) form);
						inDialog(dialog);
						Click(dialog.Button(close));
						return;
					}
				}
			};
			timer.Start();
			Click(Button("btnOptions"));
		}

		/// <summary>
		/// Deal or Draw, as the button reads, with these cards on top of the deck.
		/// </summary>
		public void DealOrDraw(string cards)
		{
			Click(Button("btnDeal"));
			Deck deck = Field<Deck>("mobjDeck");
			Card[] deckCards = (Card[]) typeof(Deck).GetField("marrCards", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(deck);
			int next = (int) typeof(Deck).GetField("mintNext", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(deck);
			CardsTests.Parse(cards).CopyTo(deckCards, next);
			Tick("timDeal");
		}

		/// <summary>
		/// Taps card tap once, inside the deal, when card dealt has its card and the next has none.
		/// </summary>
		public void TapWhenDealt(int dealt, int tap)
		{
			InvalidateEventHandler tapOnce = null;
			tapOnce = delegate
			{
				if (Card(dealt).Card != null && Card(dealt + 1).Card == null)
				{
					Card(dealt).Invalidated -= tapOnce;
					MouseDown(Card(tap), 10, 10);
				}
			};
			Card(dealt).Invalidated += tapOnce;
		}

		/// <summary>
		/// The timer's tick that deals a double up hand, with the dealer's card and the player's
		/// four cards put in it.
		/// </summary>
		public void DoubleHand(string dealer, string player)
		{
			Tick("timDouble");
			Card[] cards = CardsTests.Parse(dealer + " " + player);
			cards[0].FaceUp = true;
			for (int i=0; i<5; i++)
			{
				Card(i + 1).Card = cards[i];
			}
		}
	}

	/// <summary>
	/// The Options dialog on a data file of its own, or the one that the main window opened.
	/// </summary>
	internal class OptionsDialog : FormDriver
	{
		public OptionsDialog(Action<XmlDocument> setup) : base(Open(setup))
		{
		}

		public OptionsDialog(frmOptions form) : base(form)
		{
		}

		private static Form Open(Action<XmlDocument> setup)
		{
			Data.UseNewFile();
			Data.Write(setup);
			frmOptions form = new frmOptions();
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Where a player's row has the part that the hit area table names (SelectPlayerButtons,
		/// RenamePlayerButtons, DeletePlayerButtons or AddCreditsButtons), as last painted.
		/// </summary>
		public Point Where(string table, string player)
		{
			Field<Panel>("pnlPlayers").Refresh();
			foreach (DictionaryEntry de in Field<Hashtable>(table))
			{
				if (((XmlElement) de.Key).GetAttribute("Name") == player)
				{
					Rectangle rect = (Rectangle) de.Value;
					return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
				}
			}
			throw new ArgumentException(player + " has no place in " + table);
		}

		public void ClickPlayers(Point where)
		{
			MouseDown(Field<Panel>("pnlPlayers"), where.X, where.Y);
		}

		/// <summary>
		/// Answers the next message box that has this caption with the button of this text.
		/// </summary>
		public static void Answer(string caption, string button)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Text == caption)
					{
						timer.Dispose();
						foreach (Control control in form.Controls)
						{
							if (control.Text == button)
							{
								((IButtonControl) control).PerformClick();
							}
						}
						return;
					}
				}
			};
			timer.Start();
		}
	}
}
