using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TORDERIA
{
	internal class LogoBox : System.Windows.Forms.Control
	{
		private Image mimgLogo;

		public LogoBox()
		{
			Assembly objAssembly = Assembly.GetExecutingAssembly();
			mimgLogo = new Bitmap(objAssembly.GetManifestResourceStream(string.Format("{0}.Images.Logo.png", objAssembly.GetName().Name)));
		}

		/// <summary>
		/// The logo is stretched over the whole control, so no background shows.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(mimgLogo, ClientRectangle);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
	}
}
