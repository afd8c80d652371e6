/*
 * Draws one playing card as a Windows Forms control. A face-down card shows the back image. A
 * face-up card shows its suit image scaled over black, with the rank text centred at the top,
 * drawn first in dark gray as a slightly offset shadow and then in blue or red by colour. Setting
 * Card forces a repaint, and the rounded regions built from the client rectangle are cached until
 * the next resize.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace TORDERIA
{
	internal class CardControl : System.Windows.Forms.Control
	{
		private System.Drawing.Region regCache;
		private System.Drawing.Region regInnerCache;
		private Card mCard;

		public CardControl()
		{
			SuspendLayout();
			Size = new Size(42, 60);
			ResumeLayout(false);
		}

		#region OnPaint

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Card != null)
			{
				if (!Card.FaceUp)
				{
					e.Graphics.DrawImage(Cards.BackImage(), 0, 0);
				}
				else
				{
					// Face-up cards are built off-screen and copied in one DrawImage call, and the
					// bitmap and its Graphics are disposed afterwards.
					Bitmap bmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
					Graphics gfx=Graphics.FromImage(bmp);
					gfx.Clear(Color.Black);

					ImageAttributes atts=new ImageAttributes();
					// Black pixels in the suit image are keyed out, so the cleared black
					// background shows through.
					atts.SetColorKey(Color.Black, Color.Black);

					Image suit=Cards.SuitImage(Card.Suit);
					gfx.DrawImage(suit, ClientRectangle, 0, 0, suit.Width, suit.Height, GraphicsUnit.Pixel, atts);
					SizeF s=gfx.MeasureString(Card.DisplayRank, Font);

					gfx.DrawString(Card.DisplayRank, Font, new SolidBrush(Color.DarkGray), (ClientRectangle.Width - s.Width) / 2 + 3, -1);
					gfx.DrawString(Card.DisplayRank, Font, new SolidBrush(Card.IsBlack? Color.FromArgb(0, 67, 119) : Color.FromArgb(238, 50, 47)), (ClientRectangle.Width - s.Width) / 2, -4);
					e.Graphics.DrawImage(bmp, 0,0, ClientRectangle, GraphicsUnit.Pixel);
					gfx.Dispose();
					bmp.Dispose();
				}
			}
			else
			{
				e.Graphics.Clear(Color.Black);
			}
		}

		#endregion

		public Region RoundedRegion
		{
			get
			{
				if (regCache == null)
				{
					regCache = Global.CreateRoundedRegion(ClientRectangle, 15);
				}
				return regCache;
			}
		}

		public Region InnerRoundedRegion
		{
			get
			{
				if (regInnerCache == null)
				{
					regInnerCache = Global.CreateRoundedRegion(new Rectangle(2, 2, ClientRectangle.Width - 4, ClientRectangle.Height - 4), 15);
				}
				return regInnerCache;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// Dropping both caches makes the next property read rebuild the regions from the new
			// client size.
			regCache = null;
			regInnerCache = null;
			base.OnResize(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)  
		{  
		}

		public Card Card
		{
			get
			{
				return mCard;
			}
			set
			{
				mCard = value;
				Invalidate();
			}
		}
	}
}
