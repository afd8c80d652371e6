using System.Drawing;
using System.Drawing.Drawing2D;

namespace TORDERIA
{
	internal static class GradientFill
	{
		public enum FillDirection {Vertical, Horizontal, TopToBottom};

		/// <summary>
		/// Fills the rectangle with one gradient from startColor to endColor: top to bottom for
		/// Vertical and TopToBottom, left to right for Horizontal.
		/// </summary>
		public static void Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDirection)
		{
			Fill(gr, rc, startColor, endColor, fillDirection, null);
		}

		/// <summary>
		/// Runs from startColor to endColor at the middle and back to startColor at the far edge.
		/// </summary>
		public static void DualFill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDirection)
		{
			Blend blend = new Blend(3);
			blend.Factors = new float[] {0f, 1f, 0f};
			blend.Positions = new float[] {0f, 0.5f, 1f};
			Fill(gr, rc, startColor, endColor, fillDirection, blend);
		}

		private static void Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDirection, Blend blend)
		{
			LinearGradientBrush brush = new LinearGradientBrush(rc, startColor, endColor, fillDirection == FillDirection.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical);
			if (blend != null)
			{
				brush.Blend = blend;
			}
			gr.FillRectangle(brush, rc);
			brush.Dispose();
		}
	}
}
