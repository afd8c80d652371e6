/*
 * Tests two drawing helpers: a button's bottom border reaching its last pixel row, and a rounded
 * region built from a rectangle that is away from the origin.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TORDERIA.Tests
{
	public class DrawingTests
	{
		[Fact]
		public void ABottomBorderIsDrawnOnTheLastRow()
		{
			Button button = new Button();
			button.Borders = AnchorStyles.Bottom;
			button.BorderThickness = 1;
			button.BorderColor = Color.Red;
			using (Bitmap bitmap = new Bitmap(button.Width, button.Height))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				FormDriver.Paint(button, graphics, button.ClientRectangle);
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(button.Width / 2, button.Height - 1).ToArgb());
			}
		}

		[Fact]
		public void ARoundedRegionAwayFromTheOriginKeepsItsEdgesAndCutsItsCorners()
		{
			Region region = Global.CreateRoundedRegion(new Rectangle(10, 10, 40, 30), 5);
			Assert.True(region.IsVisible(30, 10));
			Assert.True(region.IsVisible(10, 25));
			// The corners (10,10) and (49,39) fall inside the 5-pixel rounding and are cut, while
			// points at the middle of an edge stay inside.
			Assert.False(region.IsVisible(10, 10));
			Assert.False(region.IsVisible(49, 39));
		}
	}
}
