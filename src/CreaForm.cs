/*
 * Opens a window holding a coloured panel sized to fit a grid of tiles, plus two info labels, then
 * hands the panel to Caselle to fill it. Caselle gets this form so that each tile's click reaches
 * PictureBox1_Click. That handler turns the tile green, writes the tile's number, position and
 * size and the mouse data into the labels through static setters, and draws the tile number at the
 * click point.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Griglia
{
    public class CreaForm : Form
    {
        private Int32 LocationX = 100;
        private Int32 LocationY = 70;
        private Int32 Righe = 8;
        private Int32 Colonne = 12;
        private Int32 DimensioneTessera = 80;

        private Int32 SpessoreBordo = 20;
        private Color ColorePannello = Color.Red;
        private Color ColoreTessera = Color.Blue;

        public CreaForm() 
        {
            // With the defaults the panel is 80 * 12 + 20 = 980 wide and 80 * 8 + 20 = 660 tall,
            // leaving half a border around the tiles.
            Int32 LarghezzaPannello = DimensioneTessera * Colonne + SpessoreBordo;
            Int32 AltezzaPannello = DimensioneTessera * Righe + SpessoreBordo;

            Text = "Griglia";
            // The form adds the panel offset on both sides (1180 wide) and three vertical offsets
            // (870 tall), which leaves room above the panel for the labels.
            Width = LarghezzaPannello + LocationX * 2;
            Height = AltezzaPannello + LocationY * 3;
            this.StartPosition = FormStartPosition.CenterScreen;

            Panel PnaTabella = new Panel()
            {
                Location = new Point(LocationX, LocationY),
                Size = new Size(LarghezzaPannello, AltezzaPannello),
                BackColor = ColorePannello
            };
            Controls.Add(PnaTabella);

            Label lblInfo1 = new Label()
            {
                Location = new Point(10, 10),
                BackColor = Color.White,
                AutoSize = true,
                Text = "Clicca una casella",
            };
            Controls.Add(lblInfo1);

            Label lblInfo2 = new Label()
            {
                Location = new Point(10, 30),
                BackColor = Color.White,
                AutoSize = true
            };
            Controls.Add(lblInfo2);
            // The static setters go through these fields, so a form must be constructed before
            // either setter is used. If several forms exist, the fields point to the labels of the
            // last one built.
            _lblInfo1 = lblInfo1;
            _lblInfo2 = lblInfo2;




            // This runs after the panel is added, and the grid depends on the panel's size set
            // above.
            new Caselle(this,PnaTabella, Righe, Colonne, ColoreTessera, SpessoreBordo);
        }

        private static Label _lblInfo1;
        private static Label _lblInfo2;

        public static string lblInfoText1
        { set { _lblInfo1.Text = value; } }

        public static string lblInfoText2
        { set { _lblInfo2.Text = value; } }

        public void PictureBox1_Click(object sender, EventArgs e)
        {
            PictureBox pictureBox1 = (PictureBox)sender;
            // The cast assumes the click came from the mouse, in which case WinForms passes
            // MouseEventArgs carrying the coordinates relative to the tile.
            MouseEventArgs m = (MouseEventArgs)e;

            pictureBox1.BackColor = Color.Green;

            lblInfoText1 ="Click su PictureBox N."+pictureBox1.Tag +
                ",  in posizione Top/Left = " + pictureBox1.Top + "/" + pictureBox1.Left + 
                ",  dimensione Width/Height = " + pictureBox1.Width  + "/" + pictureBox1.Height;

            lblInfoText2 = "Coordinate mouse X/Y = " + m.X + "/" + m.Y + 
                           "  nella PictureBox in "+pictureBox1.Name+
                           ",  BottoneMouse = " + m.Button ;


            // A fresh bitmap on every click replaces the earlier number instead of adding to it.
            // The earlier bitmap is disposed once replaced, so repeated clicks don't pile up images.
            Image ImmaginePrecedente = pictureBox1.Image;
            // A new bitmap of this size starts fully transparent, so the green background still
            // shows around the drawn number.
            pictureBox1.Image = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            if (ImmaginePrecedente != null)
            {
                ImmaginePrecedente.Dispose();
            }
            using (Graphics g = Graphics.FromImage(pictureBox1.Image))
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                using (Font myFont = new Font("Arial", 10, FontStyle.Regular))
                {
                    // The Tag number is drawn 10 pixels up and left of the cursor, so a click at
                    // 40/40 draws it starting at 30/30.
                    g.DrawString(pictureBox1.Tag.ToString(), myFont, Brushes.Black, new PointF(m.X - 10, m.Y - 10));
                }
            }



        }

    }
}
