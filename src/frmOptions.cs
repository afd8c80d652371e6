/*
 * Edits the players and options held in an XML data file. The constructor loads the file into
 * mxmlData and copies the Options attributes into the check boxes and radio buttons. It then turns
 * blnLoading off, so from then on every control change is written back to the in-memory document.
 * The players list is painted by hand; each paint rebuilds four hashtables that map each Player
 * element to the rectangle of one of its row icons. pnlPlayers_MouseDown tests those tables and
 * edits the XML in place. Nothing reaches disk until OK saves the whole document, and while a
 * rename is open the on-screen keyboard is shown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Runtime.InteropServices;

namespace TORDERIA {
    /// <summary>
    /// Summary description for Options.
    /// </summary>
    public partial class frmOptions : Form {
        #region Windows.Designer Generated Code

        /// <summary>
        /// The order of steps matters. InitializeComponent wires the change handlers, so setting
        /// Checked below raises them; they stay silent only because blnLoading is true until the
        /// last line.
        /// </summary>
        public frmOptions() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Assembly ThisAssembly = Assembly.GetExecutingAssembly();

            // Loaded once per form. Every later read and edit goes to this copy, which is written
            // back only in btnOK_Click.
            mxmlData = new XXmlDocument();
            mxmlData.Load(Global.gstrDataFile);

            // Generate Images
            imgAddCredits = new Bitmap(ThisAssembly.GetManifestResourceStream(string.Format("{0}.Images.e_AddCredits.png", ThisAssembly.GetName().Name)));
            // Resource names are built from the assembly name. For example, an assembly named
            // Poker needs "Poker.Images.d_AddCredits.png" embedded under exactly that name.
            imgAddCreditsDisabled = new Bitmap(ThisAssembly.GetManifestResourceStream(string.Format("{0}.Images.d_AddCredits.png", ThisAssembly.GetName().Name)));
            imgRenamePlayer = new Bitmap(ThisAssembly.GetManifestResourceStream(string.Format("{0}.Images.e_Rename.png", ThisAssembly.GetName().Name)));
            imgDeletePlayer = new Bitmap(ThisAssembly.GetManifestResourceStream(string.Format("{0}.Images.Delete.png", ThisAssembly.GetName().Name)));

            // Selects the stats page: "HANDS" or "OTHER". btnStatsNext_Click flips it and
            // pnlStats_Paint reads it.
            btnStatsNext.Tag = "HANDS";

            // These take the form's font family at fixed sizes. They are measured with "X" during
            // painting to get line heights.
            plrNameFont = new Font(Font.Name, 10F, FontStyle.Regular);
            plrCreditsFont = new Font(Font.Name, 7F, FontStyle.Regular);
            plrStatsFont = new Font(Font.Name, 7F, FontStyle.Regular);

            // This list order is the row order on the hands stats page. Each hand's enum name, via
            // ThisHand.ToString(), is also the name of the count attribute read from the Player
            // element.
            marrHands.Add(new Hand(Cards.Hands.RoyalFlush));
            marrHands.Add(new Hand(Cards.Hands.StraightFlush));
            marrHands.Add(new Hand(Cards.Hands.FourOfAKind));
            marrHands.Add(new Hand(Cards.Hands.FullHouse));
            marrHands.Add(new Hand(Cards.Hands.Flush));
            marrHands.Add(new Hand(Cards.Hands.Straight));
            marrHands.Add(new Hand(Cards.Hands.ThreeOfAKind));
            marrHands.Add(new Hand(Cards.Hands.TwoPair));
            marrHands.Add(new Hand(Cards.Hands.JacksOrBetter));
            marrHands.Add(new Hand(Cards.Hands.NoHand));

            Version ThisVersion = ThisAssembly.GetName().Version;
            lblAboutVersion.Text = string.Format("Version {0}.{1} (Build {2})", ThisVersion.Major, ThisVersion.Minor, ThisVersion.Build);

            // Opens on the Players page. The sender must be btnPlayers itself because
            // HighlightButton compares against it.
            btnPlayers_Click(btnPlayers, null);

            // Default Options page fields
            chkSounds.Checked = mxmlData.DocumentElement.SelectSingleNode("Options/@Sounds").InnerText == "1";
            // Each option attribute must exist; SelectSingleNode returning null would make
            // InnerText throw. Only the exact text "1" counts as checked.
            chkCountUpPay.Checked = mxmlData.DocumentElement.SelectSingleNode("Options/@CountUpPay").InnerText == "1";
            chkDealButtonLeft.Checked = mxmlData.DocumentElement.SelectSingleNode("Options/@DealButtonLeft").InnerText == "1";

            // The radio tags carry the stored values ("250" Slow, "50" Normal, "0" Fast). A stored
            // value matching none of them leaves every speed unchecked.
            string strDealSpeed = mxmlData.DocumentElement.SelectSingleNode("Options/@DealSpeed").InnerText;
            if (optDealSlow.Tag.ToString() == strDealSpeed) {
                optDealSlow.Checked = true;
            } else if (optDealNormal.Tag.ToString() == strDealSpeed) {
                optDealNormal.Checked = true;
            } else if (optDealFast.Tag.ToString() == strDealSpeed) {
                optDealFast.Checked = true;
            }

            // From here on the change handlers write to mxmlData.
            blnLoading = false;
        }

        #endregion

        #region Called by Events

        /// <summary>
        /// Hiding the keyboard here covers every way the form closes, not only OK and Cancel.
        /// </summary>
        private void frmOptions_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            HideSIP();
        }

        /// <summary>
        /// Re-shows the keyboard whenever the form is activated while a rename is still open, so
        /// the keyboard follows the rename panel's state.
        /// </summary>
        private void frmOptions_Activated(object sender, EventArgs e) {
            if (pnlRename.Visible) {
                ShowSIP();
            }
        }

        /// <summary>
        /// Closes without saving, so every edit made on any page stays only in this form's
        /// mxmlData.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            HideSIP();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// This is the only place the document is written. Player edits and option changes are
        /// saved together in one Save.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            HideSIP();
            mxmlData.Save(Global.gstrDataFile);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each tab handler casts its sender to Button, so it needs a real tab button even when
        /// called directly.
        /// </summary>
        private void btnPlayers_Click(object sender, EventArgs e) {
            HighlightButton((Button)sender);
            ShowPanel(pnlPlayers);
        }

        private void btnOptions_Click(object sender, EventArgs e) {
            HighlightButton((Button)sender);
            ShowPanel(pnlOptions);
        }

        private void btnAbout_Click(object sender, EventArgs e) {
            HighlightButton((Button)sender);
            ShowPanel(pnlAbout);
        }

        /// <summary>
        /// Only the passed tab gets a DarkGray BackColor1 and the other two are reset to Black.
        /// Invalidate makes each tab repaint with its new color.
        /// </summary>
        private void HighlightButton(Button button) {
            btnPlayers.BackColor1 = button.Equals(btnPlayers) ? Color.DarkGray : Color.Black;
            btnOptions.BackColor1 = button.Equals(btnOptions) ? Color.DarkGray : Color.Black;
            btnAbout.BackColor1 = button.Equals(btnAbout) ? Color.DarkGray : Color.Black;
            btnPlayers.Invalidate();
            btnOptions.Invalidate();
            btnAbout.Invalidate();
        }

        /// <summary>
        /// Cancelling any open rename first means that switching tabs discards unconfirmed text,
        /// hides the keyboard and brings the stats panel back. Exactly one of the three docked
        /// panels is then left visible.
        /// </summary>
        private void ShowPanel(Panel panel) {
            btnRenameCancel_Click(null, null);

            pnlPlayers.Visible = panel.Equals(pnlPlayers);
            pnlOptions.Visible = panel.Equals(pnlOptions);
            pnlAbout.Visible = panel.Equals(pnlAbout);

            panel.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Draws into an off-screen bitmap the size of the form's client area, then copies it to
        /// the panel in one DrawImage call. Because the hit tables are rebuilt here, taps always
        /// test the layout of the last paint.
        /// </summary>
        private void pnlPlayers_Paint(object sender, PaintEventArgs e) {
            Rectangle rect = this.ClientRectangle;
            Bitmap memory_image = new Bitmap(rect.Width, this.ClientRectangle.Height);
            Graphics gr_memory = Graphics.FromImage(memory_image);
            gr_memory.Clear(this.BackColor);

            // Fresh tables on every paint drop rectangles left over from a previous layout or a
            // player list that has since changed.
            AddCreditsButtons = new Hashtable();
            RenamePlayerButtons = new Hashtable();
            DeletePlayerButtons = new Hashtable();
            SelectPlayerButtons = new Hashtable();

            int intTop = plrMargin;

            foreach (XmlElement Player in mxmlData.DocumentElement.SelectNodes("Player")) {
                // Each row is plrItemHeight (60) pixels tall, stacked from plrMargin down, and as
                // wide as the panel, whatever part of it is repainted.
                Rectangle rectItem = new Rectangle(plrMargin, intTop, pnlPlayers.ClientRectangle.Width - (plrMargin * 2), plrItemHeight);
                // The content area is inset one pixel on every side. With plrItemHeight 60 it is
                // 58 pixels tall.
                Rectangle rectItemContent = new Rectangle(rectItem.X + 1, rectItem.Y + 1, rectItem.Width - 2, rectItem.Height - 2);

                // Icons are laid out right to left: delete, then rename, then add credits, with
                // 2*plrMargin between them. Each is centred vertically; for example, a 40-pixel
                // icon in the 58-pixel content area sits 9 pixels down.
                int intX = rectItemContent.Right - plrMargin - imgDeletePlayer.Width;
                Rectangle rectDelete = new Rectangle(intX, rectItemContent.Y + ((rectItemContent.Height - imgDeletePlayer.Height) / 2), imgDeletePlayer.Width, imgDeletePlayer.Height);
                DeletePlayerButtons.Add(Player, rectDelete);

                gr_memory.DrawImage(imgDeletePlayer, rectDelete.X, rectDelete.Y);

                intX = intX - (plrMargin * 2) - imgRenamePlayer.Width;
                Rectangle rectRename = new Rectangle(intX, rectItemContent.Y + ((rectItemContent.Height - imgRenamePlayer.Height) / 2), imgRenamePlayer.Width, imgRenamePlayer.Height);
                RenamePlayerButtons.Add(Player, rectRename);

                gr_memory.DrawImage(imgRenamePlayer, rectRename.X, rectRename.Y);

                intX = intX - (plrMargin * 2) - imgAddCredits.Width;
                Rectangle rectAddCredits = new Rectangle(intX, rectItemContent.Y + ((rectItemContent.Height - imgAddCredits.Height) / 2), imgAddCredits.Width, imgAddCredits.Height);
                // Credits must parse as an integer. Only players below 100 get an add-credits hit
                // area; otherwise the disabled image is drawn and a tap there does nothing.
                if (Convert.ToInt32(Player.GetAttribute("Credits")) < 100) {
                    AddCreditsButtons.Add(Player, rectAddCredits);

                    gr_memory.DrawImage(imgAddCredits, rectAddCredits.X, rectAddCredits.Y);
                } else {
                    gr_memory.DrawImage(imgAddCreditsDisabled, rectAddCredits.X, rectAddCredits.Y);
                }

                // Draw player name and credits
                Rectangle rectName = new Rectangle(rectItemContent.X + plrMargin, rectItemContent.Y, rectAddCredits.X - rectItemContent.X - (plrMargin * 3), (int)gr_memory.MeasureString("X", plrNameFont).Height);

                // The select area runs from the row's left edge to plrMargin left of the
                // add-credits icon: X + (addX - X - 3m) + 2m = addX - m. It therefore never
                // overlaps the icons.
                Rectangle rectPlayerButton = new Rectangle(rectItemContent.X, rectItemContent.Y + plrMargin, rectName.Width + (plrMargin * 2), rectItemContent.Height - plrMargin);

                SelectPlayerButtons.Add(Player, rectPlayerButton);

                // The gradient is drawn before the text so the name and credits land on top of the
                // highlight.
                if (Player.GetAttribute("Current") == "1") {
                    GradientFill.DualFill(gr_memory, rectPlayerButton, plrSelectedBackColor1, plrSelectedBackColor2, GradientFill.FillDirection.TopToBottom);
                }

                gr_memory.DrawString(Player.GetAttribute("Name"), plrNameFont, plrForeColorBrush, rectName);

                Rectangle rectCredits = new Rectangle(rectName.X, rectName.Bottom, rectName.Width, (int)gr_memory.MeasureString("X", plrCreditsFont).Height);

                gr_memory.DrawString(String.Format("Credits: {0}", Player.GetAttribute("Credits")), plrCreditsFont, plrCreditsForeColorBrush, rectCredits);

                gr_memory.DrawLine(plrBorderPen, rectItem.X, rectItem.Bottom, rectItem.Right, rectItem.Bottom);

                intTop += plrItemHeight;
            }

            // Copies the form-sized bitmap from 0,0 onto the panel, which clips to its own bounds.
            e.Graphics.DrawImage(memory_image, 0, 0, this.ClientRectangle, GraphicsUnit.Pixel);
            gr_memory.Dispose();
            memory_image.Dispose();
        }

        /// <summary>
        /// Shows statistics for the Player whose Current attribute is 1. Such a player must exist,
        /// or CurrentPlayer is null and the first GetAttribute throws.
        /// </summary>
        private void pnlStats_Paint(object sender, PaintEventArgs e) {
            Rectangle rect = pnlStats.ClientRectangle;
            Bitmap memory_image = new Bitmap(rect.Width, rect.Height);
            Graphics gr_memory = Graphics.FromImage(memory_image);
            gr_memory.Clear(this.BackColor);

            XmlElement CurrentPlayer = (XmlElement)mxmlData.DocumentElement.SelectSingleNode("Player[@Current=1]");

            // The count column is as wide as "100%" plus two margins, so it holds any whole
            // percentage. intMargin is a fixed 48-pixel left indent for both pages.
            int intItemHeight = (int)gr_memory.MeasureString("X", plrStatsFont).Height;
            int intCountWidth = (int)gr_memory.MeasureString("100%", plrStatsFont).Width + (plrMargin * 2);
            int intMargin = 48;

            StringFormat sfRight = new StringFormat();
            sfRight.Alignment = StringAlignment.Far;

            if (btnStatsNext.Tag.ToString() == "HANDS") {
                int intTotal = 0;

                // The sum of all ten hand counts is the denominator for every percentage and is
                // shown on the TOTAL row.
                foreach (Hand Hand in marrHands) {
                    intTotal += Convert.ToInt32(CurrentPlayer.GetAttribute(Hand.ThisHand.ToString()));
                }

                int intTop = rect.Top;

                foreach (Hand Hand in marrHands) {
                    // Rows stop 2*plrMargin left of the next button. For example, with
                    // btnStatsNext at Left 418 the row is 418 - 8 - 48 = 362 pixels wide.
                    Rectangle rectItem = new Rectangle(intMargin, intTop, btnStatsNext.Left - (plrMargin * 2) - intMargin, intItemHeight);
                    Rectangle rectLabel = new Rectangle(intMargin + plrMargin, intTop, rectItem.Width - (plrMargin * 2) - intCountWidth, intItemHeight);
                    Rectangle rectCount = new Rectangle(rectLabel.Right, intTop, intCountWidth, intItemHeight);

                    // Shading follows the parity of each hand's enum value, not its position in
                    // marrHands. Hands with odd values get the grey band.
                    if ((int)Hand.ThisHand % 2 != 0) {
                        gr_memory.FillRectangle(plrRowHighlightBrush, rectItem);
                    }

                    gr_memory.DrawString(Hand.Name, plrStatsFont, plrForeColorBrush, rectLabel);
                    // The count is drawn right-aligned inside the same rectangle as the hand name,
                    // while the percentage goes into the separate column to its right.
                    gr_memory.DrawString(CurrentPlayer.GetAttribute(Hand.ThisHand.ToString()), plrStatsFont, plrForeColorBrush, rectLabel, sfRight);

                    // A zero total skips the percentage column entirely and avoids dividing by
                    // zero.
                    if (intTotal != 0) {
                        // Math.Round rounds halves to even. For example, 1 of 40 hands is 2.5,
                        // which shows as 2%, so the column need not add up to 100.
                        int intPercentage = (int)Math.Round((Convert.ToDouble(CurrentPlayer.GetAttribute(Hand.ThisHand.ToString())) * 100) / intTotal);

                        gr_memory.DrawString(intPercentage.ToString() + "%", plrStatsFont, plrForeColorBrush, rectCount, sfRight);
                    }

                    intTop += intItemHeight;
                }

                Rectangle rectTotal = new Rectangle(intMargin, intTop, btnStatsNext.Left - (plrMargin * 2) - intMargin, intItemHeight);
                Rectangle rectTotalLabel = new Rectangle(intMargin + plrMargin, intTop, rectTotal.Width - (plrMargin * 2) - intCountWidth, intItemHeight);
                Rectangle rectTotalCount = new Rectangle(rectTotalLabel.Right, intTop, intCountWidth, intItemHeight);

                gr_memory.FillRectangle(plrRowHighlightBrush, rectTotal);
                gr_memory.DrawString("TOTAL", plrStatsFont, plrForeColorBrush, rectTotalLabel);
                gr_memory.DrawString(intTotal.ToString(), plrStatsFont, plrForeColorBrush, rectTotalLabel, sfRight);

                // A line above the TOTAL row, then one border around the whole table from the
                // panel top to the bottom of TOTAL.
                gr_memory.DrawLine(plrBorderPen, rectTotal.X, rectTotal.Y, rectTotal.Right, rectTotal.Y);
                gr_memory.DrawRectangle(plrBorderPen, rectTotal.X, rect.Top, rectTotal.Width, rectTotal.Bottom - rect.Top);
            } else { // Other Stats
                // The other page draws two boxed groups: credits (Current, Added, Gain/Loss) and
                // Double Up statistics.
                int intTop = rect.Top;

                Rectangle rectCreditsHeader = new Rectangle(intMargin + plrMargin, intTop, btnStatsNext.Left - (plrMargin * 4) - intCountWidth - intMargin, intItemHeight);
                Rectangle rectCreditsItem = new Rectangle(intMargin, intTop, btnStatsNext.Left - (plrMargin * 2) - intMargin, intItemHeight);

                gr_memory.FillRectangle(plrRowHighlightBrush, rectCreditsItem);
                gr_memory.DrawString("Credits", plrStatsFont, plrForeColorBrush, rectCreditsHeader);
                gr_memory.DrawLine(plrBorderPen, rectCreditsItem.X, rectCreditsItem.Bottom, rectCreditsItem.Right, rectCreditsItem.Bottom);

                intTop += intItemHeight;
                Rectangle rectCredits = new Rectangle(intMargin + plrMargin, intTop, btnStatsNext.Left - (plrMargin * 4) - intCountWidth - intMargin, intItemHeight);

                gr_memory.DrawString("Current", plrStatsFont, plrForeColorBrush, rectCredits);
                gr_memory.DrawString(CurrentPlayer.GetAttribute("Credits"), plrStatsFont, plrForeColorBrush, rectCredits, sfRight);

                intTop += intItemHeight;
                rectCredits = new Rectangle(intMargin + plrMargin, intTop, btnStatsNext.Left - (plrMargin * 4) - intCountWidth - intMargin, intItemHeight);

                gr_memory.DrawString("Added", plrStatsFont, plrForeColorBrush, rectCredits);
                gr_memory.DrawString(CurrentPlayer.GetAttribute("Purchased"), plrStatsFont, plrForeColorBrush, rectCredits, sfRight);

                intTop += intItemHeight;
                rectCreditsItem = new Rectangle(intMargin, intTop, btnStatsNext.Left - (plrMargin * 2) - intMargin, intItemHeight);
                rectCredits = new Rectangle(intMargin + plrMargin, intTop, btnStatsNext.Left - (plrMargin * 4) - intCountWidth - intMargin, intItemHeight);

                gr_memory.DrawString("Gain/Loss", plrStatsFont, plrForeColorBrush, rectCredits);

                // Gain/Loss is Credits minus Purchased. For example, 80 credits after 200
                // purchased shows -120, and a freshly reset player (100/100) shows 0.
                string strVar = (Convert.ToInt32(CurrentPlayer.GetAttribute("Credits")) - Convert.ToInt32(CurrentPlayer.GetAttribute("Purchased"))).ToString();
                gr_memory.DrawString(strVar, plrStatsFont, plrForeColorBrush, rectCredits, sfRight);

                // The credits box spans from the panel top to the bottom of the Gain/Loss row.
                gr_memory.DrawRectangle(plrBorderPen, rectCreditsItem.X, rect.Top, rectCreditsItem.Width, rectCreditsItem.Bottom - rect.Top);

                // Leaves one blank row between the groups. intTopDH remembers where the Double Up
                // box starts.
                intTop += intItemHeight * 2;
                int intTopDH = intTop;

                rectCreditsHeader = new Rectangle(intMargin + plrMargin, intTop, btnStatsNext.Left - (plrMargin * 4) - intCountWidth - intMargin, intItemHeight);
                rectCreditsItem = new Rectangle(intMargin, intTop, btnStatsNext.Left - (plrMargin * 2) - intMargin, intItemHeight);

                gr_memory.FillRectangle(plrRowHighlightBrush, rectCreditsItem);
                gr_memory.DrawString("Double Up", plrStatsFont, plrForeColorBrush, rectCreditsHeader);
                gr_memory.DrawLine(plrBorderPen, rectCreditsItem.X, rectCreditsItem.Bottom, rectCreditsItem.Right, rectCreditsItem.Bottom);

                intTop += intItemHeight;
                rectCredits = new Rectangle(intMargin + plrMargin, intTop, btnStatsNext.Left - (plrMargin * 4) - intCountWidth - intMargin, intItemHeight);

                gr_memory.DrawString("Sets Played", plrStatsFont, plrForeColorBrush, rectCredits);
                gr_memory.DrawString(CurrentPlayer.GetAttribute("DoubleSets"), plrStatsFont, plrForeColorBrush, rectCredits, sfRight);

                intTop += intItemHeight;
                rectCredits = new Rectangle(intMargin + plrMargin, intTop, btnStatsNext.Left - (plrMargin * 4) - intCountWidth - intMargin, intItemHeight);
                Rectangle rectCount = new Rectangle(rectCredits.Right, intTop, intCountWidth, intItemHeight);

                gr_memory.DrawString("Sets Won", plrStatsFont, plrForeColorBrush, rectCredits);
                gr_memory.DrawString(CurrentPlayer.GetAttribute("DoubleSetsWon"), plrStatsFont, plrForeColorBrush, rectCredits, sfRight);

                if (CurrentPlayer.GetAttribute("DoubleSets") != "0") {
                    // For example, 3 sets won out of 7 gives 42.86, which shows as 43%. The guard
                    // above skips this when no sets were played.
                    int intPercentage = (int)Math.Round((Convert.ToDouble(CurrentPlayer.GetAttribute("DoubleSetsWon")) * 100) / Convert.ToDouble(CurrentPlayer.GetAttribute("DoubleSets")));

                    gr_memory.DrawString(intPercentage.ToString() + "%", plrStatsFont, plrForeColorBrush, rectCount, sfRight);
                }

                intTop += intItemHeight;
                rectCredits = new Rectangle(intMargin + plrMargin, intTop, btnStatsNext.Left - (plrMargin * 4) - intCountWidth - intMargin, intItemHeight);

                gr_memory.DrawString("Hands Played", plrStatsFont, plrForeColorBrush, rectCredits);
                gr_memory.DrawString(CurrentPlayer.GetAttribute("DoubleHands"), plrStatsFont, plrForeColorBrush, rectCredits, sfRight);

                intTop += intItemHeight;
                rectCredits = new Rectangle(intMargin + plrMargin, intTop, btnStatsNext.Left - (plrMargin * 4) - intCountWidth - intMargin, intItemHeight);
                rectCount = new Rectangle(rectCredits.Right, intTop, intCountWidth, intItemHeight);

                gr_memory.DrawString("Hands Won", plrStatsFont, plrForeColorBrush, rectCredits);
                gr_memory.DrawString(CurrentPlayer.GetAttribute("DoubleHandsWon"), plrStatsFont, plrForeColorBrush, rectCredits, sfRight);

                if (CurrentPlayer.GetAttribute("DoubleHands") != "0") {
                    int intPercentage = (int)Math.Round((Convert.ToDouble(CurrentPlayer.GetAttribute("DoubleHandsWon")) * 100) / Convert.ToDouble(CurrentPlayer.GetAttribute("DoubleHands")));

                    gr_memory.DrawString(intPercentage.ToString() + "%", plrStatsFont, plrForeColorBrush, rectCount, sfRight);
                }

                // Rebuilt on the last row so the Double Up border runs from intTopDH down to the
                // bottom of Hands Won.
                rectCreditsItem = new Rectangle(intMargin, intTop, btnStatsNext.Left - (plrMargin * 2) - intMargin, intItemHeight);
                gr_memory.DrawRectangle(plrBorderPen, rectCreditsItem.X, intTopDH, rectCreditsItem.Width, rectCreditsItem.Bottom - intTopDH);
            }

            e.Graphics.DrawImage(memory_image, 0, 0, rect, GraphicsUnit.Pixel);
            gr_memory.Dispose();
            memory_image.Dispose();
        }

        /// <summary>
        /// Tests the hit tables from the last paint in a fixed order: add credits, rename, delete,
        /// select. The first match acts and returns, so one tap performs at most one action.
        /// </summary>
        private void pnlPlayers_MouseDown(object sender, MouseEventArgs e) {
            foreach (DictionaryEntry de in AddCreditsButtons) {
                Rectangle rect = (Rectangle)de.Value;

                if (rect.Contains(new Point(e.X, e.Y))) {
                    XmlElement Player = (XmlElement)de.Key;

                    // Tops the player up to exactly 100 and counts the difference as purchased.
                    // For example, 37 credits adds 63 to Purchased.
                    int intAmount = 100 - Convert.ToInt32(Player.GetAttribute("Credits"));

                    if (intAmount > 0) {
                        Player.SetAttribute("Credits", "100");
                        Player.SetAttribute("Purchased", (Convert.ToInt32(Player.GetAttribute("Purchased")) + intAmount).ToString());
                    }

                    // Both panels are invalidated because the stats page also shows credits and
                    // Purchased.
                    pnlPlayers.Invalidate();
                    pnlStats.Invalidate();
                    return;
                }
            }

            foreach (DictionaryEntry de in RenamePlayerButtons) {
                Rectangle rect = (Rectangle)de.Value;

                if (rect.Contains(new Point(e.X, e.Y))) {
                    XmlElement Player = (XmlElement)de.Key;

                    // The rename panel sits over the player list, and stats are hidden while it is
                    // open. btnRenameCancel_Click restores both.
                    pnlStats.Visible = false;

                    txtRename.Text = Player.GetAttribute("Name");
                    btnRenameOK.Visible = true;

                    // The Tag carries the Player element being renamed to btnRenameOK_Click.
                    pnlRename.Tag = Player;
                    pnlRename.Visible = true;

                    txtRename.Focus();
                    ShowSIP();
                    return;
                }
            }

            // Deleting does not remove the element. It resets the same element to a fresh player,
            // and its Current attribute is left as it was.
            foreach (DictionaryEntry de in DeletePlayerButtons) {
                Rectangle rect = (Rectangle)de.Value;

                if (rect.Contains(new Point(e.X, e.Y))) {
                    XmlElement Player = (XmlElement)de.Key;

                    if (MessageBox.Show("Are you sure you want to delete " + Player.GetAttribute("Name") + "?", "Delete Player?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                        int intVal = 1;
                        string strName = string.Empty;

                        // Takes the first "Player n" not used by another player; this element's
                        // own current name counts as free. For example, with others named "Player
                        // 1" and "Player 2", a player named "Bob" becomes "Player 3".
                        while (strName == string.Empty) {
                            strName = "Player " + intVal.ToString();

                            if (strName != Player.GetAttribute("Name") && mxmlData.DocumentElement.SelectSingleNode(string.Format("Player[@Name='{0}']", strName)) != null) {
                                intVal++;
                                strName = string.Empty;
                            }
                        }

                        Player.SetAttribute("Name", strName);
                        Player.SetAttribute("Credits", "100");
                        Player.SetAttribute("Purchased", "100");
                        Player.SetAttribute("Bet", "5");
                        Player.SetAttribute("NoHand", "0");
                        Player.SetAttribute("JacksOrBetter", "0");
                        Player.SetAttribute("TwoPair", "0");
                        Player.SetAttribute("ThreeOfAKind", "0");
                        Player.SetAttribute("Straight", "0");
                        Player.SetAttribute("Flush", "0");
                        Player.SetAttribute("FullHouse", "0");
                        Player.SetAttribute("FourOfAKind", "0");
                        Player.SetAttribute("StraightFlush", "0");
                        Player.SetAttribute("RoyalFlush", "0");
                        Player.SetAttribute("DoubleSets", "0");
                        Player.SetAttribute("DoubleSetsWon", "0");
                        Player.SetAttribute("DoubleHands", "0");
                        Player.SetAttribute("DoubleHandsWon", "0");
                    }

                    pnlPlayers.Invalidate();
                    pnlStats.Invalidate();
                    return;
                }
            }

            // Moves the Current mark to the tapped player. Tapping the current player clears and
            // then resets its own flag, so it stays selected. A player already marked current must
            // exist, or SetAttribute on null throws.
            foreach (DictionaryEntry de in SelectPlayerButtons) {
                Rectangle rect = (Rectangle)de.Value;

                if (rect.Contains(new Point(e.X, e.Y))) {
                    XmlElement Player = (XmlElement)de.Key;
                    XmlElement CurrentPlayer = (XmlElement)mxmlData.DocumentElement.SelectSingleNode("Player[@Current=1]");

                    CurrentPlayer.SetAttribute("Current", "0");
                    Player.SetAttribute("Current", "1");

                    pnlPlayers.Invalidate();
                    pnlStats.Invalidate();
                    return;
                }
            }
        }

        /// <summary>
        /// Selecting all the text means typing replaces the old name instead of appending to it.
        /// </summary>
        private void txtRename_GotFocus(object sender, EventArgs e) {
            txtRename.SelectAll();
        }

        private void txtRename_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter confirms the rename, and Handled keeps the carriage return out of the text
            // box.
            if (e.KeyChar == '\r' && btnRenameOK.Visible) { // Enter key has been pressed
                e.Handled = true;

                btnRenameOK_Click(null, null);
            }
        }

        /// <summary>
        /// Also used to close the rename panel after OK and on tab switches. Focus pulls focus off
        /// txtRename, and the list is repainted where the rename panel covered it.
        /// </summary>
        private void btnRenameCancel_Click(object sender, EventArgs e) {
            HideSIP();
            Focus();
            pnlStats.Visible = true;
            pnlRename.Visible = false;
            pnlPlayers.Invalidate();
        }

        /// <summary>
        /// The name is trimmed before it is stored, so text of only spaces is stored as an empty
        /// name.
        /// </summary>
        private void btnRenameOK_Click(object sender, EventArgs e) {
            XmlElement Player = (XmlElement)pnlRename.Tag;

            Player.SetAttribute("Name", txtRename.Text.Trim());

            btnRenameCancel_Click(null, null);
        }

        private void btnStatsNext_Click(object sender, EventArgs e) {
            // Any Tag other than "HANDS" switches to the hands page next.
            btnStatsNext.Tag = (btnStatsNext.Tag.ToString() == "HANDS") ? "OTHER" : "HANDS";
            pnlStats.Invalidate();
        }

        /// <summary>
        /// Each option handler writes "1" or "0" into the in-memory document straight away; the
        /// change is saved only by OK.
        /// </summary>
        private void chkSounds_Changed(object sender, EventArgs e) {
            if (blnLoading) {
                return;
            }

            mxmlData.DocumentElement.SelectSingleNode("Options/@Sounds").InnerText = (chkSounds.Checked) ? "1" : "0";
        }

        private void chkCountUpPay_Changed(object sender, EventArgs e) {
            if (blnLoading) {
                return;
            }
            mxmlData.DocumentElement.SelectSingleNode("Options/@CountUpPay").InnerText = (chkCountUpPay.Checked) ? "1" : "0";
        }

        private void chkDealButtonLeft_Changed(object sender, EventArgs e) {
            if (blnLoading) {
                return;
            }
            mxmlData.DocumentElement.SelectSingleNode("Options/@DealButtonLeft").InnerText = (chkDealButtonLeft.Checked) ? "1" : "0";
        }

        private void DealSpeed_Changed(object sender, EventArgs e) {
            if (blnLoading) {
                return;
            }
            // Stores the sender's tag, which holds the value the constructor matches against on
            // the next load.
            mxmlData.DocumentElement.SelectSingleNode("Options/@DealSpeed").InnerText = ((RadioButton)sender).Tag.ToString();
        }

        #endregion

        #region SIP Functions and Structs

        /// <summary>
        /// Native software input panel (on-screen keyboard) and window calls from coredll.dll.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern int SipShowIM(SIPStatus status);

        [DllImport("coredll.dll")]
        private static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("coredll.dll")]
        internal static extern IntPtr MoveWindow(IntPtr hWnd, int X, int Y, int Width, int Height, bool Repaint);

        [DllImport("coredll.dll")]
        private static extern bool SipSetInfo(out SIPINFO pSipInfo);

        [DllImport("coredll.dll")]
        private static extern bool SipGetInfo(out SIPINFO pSipInfo);

        /// <summary>
        /// The show/hide value passed to SipShowIM.
        /// </summary>
        private enum SIPStatus { SIPF_OFF = 0, SIPF_ON = 1 }

        /// <summary>
        /// Shows the keyboard and moves the separate keyboard-button window off-screen at zero
        /// size. It then reads the keyboard rectangle and shifts the keyboard down by the gap
        /// between that rectangle's bottom and the bottom of this form's client rectangle, keeping
        /// its size. For example, a client bottom of 640 and a keyboard bottom of 588 move it down
        /// 52.
        /// </summary>
        private void ShowSIP() {
            SipShowIM(SIPStatus.SIPF_ON);

            IntPtr sipWnd = FindWindow("MS_SIPBUTTON", null);

            MoveWindow(sipWnd, -500, -500, 0, 0, true);

            // get the SIP window handle to resize it to the available space
            SIPINFO si = new SIPINFO();
            // cbSize must be set to the managed struct size before SipGetInfo.
            si.cbSize = Marshal.SizeOf(typeof(SIPINFO));

            SipGetInfo(out si);

            int intOffSet = ClientRectangle.Bottom - si.rcSipRect.bottom;

            sipWnd = FindWindow("SipWndClass", null);
            MoveWindow(sipWnd, si.rcSipRect.left, si.rcSipRect.top + intOffSet, (si.rcSipRect.right - si.rcSipRect.left), (si.rcSipRect.bottom - si.rcSipRect.top), true);
        }

        private void HideSIP() {
            SipShowIM(SIPStatus.SIPF_OFF);
        }

        /// <summary>
        /// Field order must stay left, top, right, bottom to match the native rectangle layout.
        /// </summary>
        private struct RECT {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Sequential field order must match the native structure that SipGetInfo fills; rcSipRect
        /// is the part used by ShowSIP.
        /// </summary>
        private struct SIPINFO {
            public int cbSize;
            public int fdwFlags;
            public RECT rcVisibleDesktop;
            public RECT rcSipRect;
            public int dwImDataSize;
            public int pvImData;
        }
        #endregion

        #region Private Variables

        // This is set to false at the end of this form's constructor
        // Used to signal to event handlers that we dont want to save info on the forms constructor
        private bool blnLoading = true;

        // Data file
        private XXmlDocument mxmlData;

        // All the hands
        private ArrayList marrHands = new ArrayList();

        // Player row images
        private Image imgDeletePlayer;
        private Image imgRenamePlayer;
        private Image imgAddCredits;
        private Image imgAddCreditsDisabled;

        // Hit areas of the player rows
        private Hashtable DeletePlayerButtons;
        /// <summary>
        /// Each table maps a Player XmlElement to its icon's Rectangle in pnlPlayers coordinates.
        /// All four are replaced on every pnlPlayers_Paint, and AddCreditsButtons skips players
        /// with 100 or more credits.
        /// </summary>
        private Hashtable RenamePlayerButtons;
        private Hashtable AddCreditsButtons;
        private Hashtable SelectPlayerButtons;

        // Players
        private Font plrNameFont;
        private Font plrCreditsFont;
        private Font plrStatsFont;
        /// <summary>
        /// plrItemHeight is the row pitch of the player list. plrMargin is the spacing unit
        /// multiplied throughout both paint handlers.
        /// </summary>
        private int plrItemHeight = 60;
        private int plrMargin = 4;
        /// <summary>
        /// Top and bottom colors of the gradient behind the current player's select area.
        /// </summary>
        private Color plrSelectedBackColor1 = Color.Lime;
        private Color plrSelectedBackColor2 = Color.Green;
        private SolidBrush plrForeColorBrush = new SolidBrush(Color.White);
        private SolidBrush plrCreditsForeColorBrush = new SolidBrush(Color.Gainsboro);
        /// <summary>
        /// Grey band used for shaded stats rows, TOTAL and group headers.
        /// </summary>
        private SolidBrush plrRowHighlightBrush = new SolidBrush(Color.FromArgb(53, 53, 53));
        private Pen plrBorderPen = new Pen(Color.LightGray);
        private Pen plrForeColorPen = new Pen(Color.White);
        #endregion
    }
}
