/*
 * Draws a pay table with one row for each paying hand and one column for each bet from 1 to 5,
 * where each cell shows what that hand pays at that bet. The selected bet's column and the row of
 * the current Hand are highlighted. Setting Bet or Hand triggers a repaint. A click in a bet
 * column sets Bet and raises BetChanged. Painting and click handling share ColumnWidth and
 * NameWidth, so a click maps to the column that was drawn under it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORDERIA
{
	internal class Payouts : System.Windows.Forms.Control
	{
		// The paying hands, one row each from the top.
		private static Cards.Hands[] marrHands = {Cards.Hands.RoyalFlush, Cards.Hands.StraightFlush, Cards.Hands.FourOfAKind, Cards.Hands.FullHouse, Cards.Hands.Flush, Cards.Hands.Straight, Cards.Hands.ThreeOfAKind, Cards.Hands.TwoPair, Cards.Hands.JacksOrBetter};
		private int mintBet = 1;
		/// <summary>
		/// NoHand has no row in marrHands, so while Hand is NoHand no row is highlighted.
		/// </summary>
		private Cards.Hands mHand = Cards.Hands.NoHand;

		public event EventHandler BetChanged;

		/// <summary>
		/// Paints into an off-screen bitmap: the hand names on the left, then a column for each
		/// bet from 1 to 5.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Bitmap bmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			Graphics gfx = Graphics.FromImage(bmp);
			gfx.Clear(BackColor);

			// Integer division leaves a remainder unused: a height of 190 gives rows of 21 and an
			// intBottom of 189, so the last pixel row holds only the cleared back color, below the
			// border.
			int intRowHeight = ClientRectangle.Height / marrHands.Length;
			int intNameWidth = NameWidth;
			int intColumnWidth = ColumnWidth;
			int intBottom = intRowHeight * marrHands.Length;

			Rectangle rectBet = new Rectangle(intNameWidth + (Bet - 1) * intColumnWidth, 0, intColumnWidth, intBottom);
			GradientFill.Fill(gfx, rectBet, BetBackColor1, BetBackColor2, GradientFill.FillDirection.Vertical);

			StringFormat sfRight = new StringFormat();
			sfRight.Alignment = StringAlignment.Far;
			sfRight.LineAlignment = StringAlignment.Center;
			StringFormat sfLeft = new StringFormat();
			sfLeft.LineAlignment = StringAlignment.Center;

			for (int i=0; i<marrHands.Length; i++)
			{
				Hand objHand = new Hand(marrHands[i]);
				Rectangle rectRow = new Rectangle(0, i * intRowHeight, ClientRectangle.Width, intRowHeight);
				bool bHand = (objHand.ThisHand == Hand);
				if (bHand)
				{
					GradientFill.Fill(gfx, rectRow, HandBackColor1, HandBackColor2, GradientFill.FillDirection.Vertical);
				}

				SolidBrush brush = new SolidBrush(bHand ? HandForeColor : ForeColor);
				gfx.DrawString(objHand.Name, Font, brush, new Rectangle(4, rectRow.Y, intNameWidth - 4, intRowHeight), sfLeft);
				for (int intBet=1; intBet<=5; intBet++)
				{
					Rectangle rectCell = new Rectangle(intNameWidth + (intBet - 1) * intColumnWidth, rectRow.Y, intColumnWidth - 4, intRowHeight);
					// In the bet column, the highlighted hand row keeps HandForeColor and other
					// rows use BetForeColor; cells in the other columns use the row's brush.
					SolidBrush brushCell = (bHand || intBet != Bet) ? brush : new SolidBrush(BetForeColor);
					gfx.DrawString(objHand.Payoff(intBet).ToString(), Font, brushCell, rectCell, sfRight);
				}
			}

			Pen pen = new Pen(BorderColor);
			gfx.DrawRectangle(pen, 0, 0, ClientRectangle.Width - 1, intBottom - 1);
			for (int intBet=1; intBet<=5; intBet++)
			{
				gfx.DrawLine(pen, intNameWidth + (intBet - 1) * intColumnWidth, 0, intNameWidth + (intBet - 1) * intColumnWidth, intBottom - 1);
			}
			pen.Dispose();

			// The finished table reaches the screen in this single draw.
			e.Graphics.DrawImage(bmp, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
			gfx.Dispose();
			bmp.Dispose();
		}

		/// <summary>
		/// A click in a bet's column takes that bet. Windows Forms sends no mouse events to a
		/// disabled control, so the bet is fixed while a hand is played.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.X >= NameWidth)
			{
				// With a width of 400, ColumnWidth is 50 and NameWidth is 150, so x 260 gives 110
				// / 50 + 1 = 3. Because NameWidth is the width less five columns, any x inside the
				// control gives at most 5.
				Bet = (e.X - NameWidth) / ColumnWidth + 1;
				if (BetChanged != null)
				{
					BetChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// OnPaint's bitmap covers the whole client area, so no background is painted first.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		// Each bet's column takes an eighth of the width; the hand names take the rest.
		private int ColumnWidth
		{
			get
			{
				return ClientRectangle.Width / 8;
			}
		}

		private int NameWidth
		{
			get
			{
				// The name column takes the remainder left by the division: a width of 403 gives
				// ColumnWidth 50 and NameWidth 153.
				return ClientRectangle.Width - 5 * ColumnWidth;
			}
		}

		public int Bet
		{
			get
			{
				return mintBet;
			}
			set
			{
				mintBet = value;
				// The repaint moves the bet column highlight to the new value.
				Invalidate();
			}
		}

		public Cards.Hands Hand
		{
			get
			{
				return mHand;
			}
			set
			{
				mHand = value;
				Invalidate();
			}
		}

		public Color BetBackColor1 { get; set; }

		public Color BetBackColor2 { get; set; }

		public Color BetForeColor { get; set; }

		public Color HandBackColor1 { get; set; }

		public Color HandBackColor2 { get; set; }

		public Color HandForeColor { get; set; }

		public Color BorderColor { get; set; }
	}
}
