/*
 * A custom control whose paint handler recreates four empty hashtables, named for per-player
 * buttons, and measures a title band one fifth of the client height. Background painting is
 * suppressed, and color, border and font settings are plain auto-properties.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

namespace TORDERIA
{
	internal class Players : System.Windows.Forms.Control
	{
		private Hashtable RenamePlayerButtons;
		private Hashtable DeletePlayerButtons;
		private Hashtable AddCreditsButtons;
		private Hashtable SelectPlayerButtons;

		protected override void OnPaint(PaintEventArgs e)
		{
			// The tables are rebuilt on every paint, so anything stored in them lasts only until
			// the next repaint.
			RenamePlayerButtons=new Hashtable();
			DeletePlayerButtons=new Hashtable();
			AddCreditsButtons=new Hashtable();
			SelectPlayerButtons=new Hashtable();

			int titleHeight=ClientRectangle.Height / 5;
		}

		protected override void OnPaintBackground(PaintEventArgs e)  
		{  
		}

		public Color BackColor1{get; set;}

		public Color BackColor2{get; set;}

		public Color SelectedBackColor1{get; set;}

		public Color SelectedBackColor2{get; set;}

		public Color BorderColor{get; set;}

		public int BorderThickness{get; set;}

		public Font SmallFont{get; set;}
	}
}
