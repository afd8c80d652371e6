using System;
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
		/// Deal or Draw, as the button reads, and the timer's tick that deals the cards.
		/// </summary>
		public void DealOrDraw()
		{
			Click(Button("btnDeal"));
			Tick("timDeal");
		}

		/// <summary>
		/// Puts these cards in the hand, face up, as if dealt.
		/// </summary>
		public void SetCards(params Card[] cards)
		{
			for (int i=0; i<cards.Length; i++)
			{
				cards[i].FaceUp = true;
				Card(i + 1).Card = cards[i];
			}
		}
	}
}
