/*
 * Tests the grid form built by CreaForm: its single Panel of 96 picture boxes, their layout, and
 * how a click recolors a box, rewrites the labels and draws into the box image. Helpers find a box
 * by its integer Tag, fire a click without real mouse input, and list the non-transparent pixels
 * of a box bitmap. The click test clicks the same box twice, so its last check depends on the
 * first drawing.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Griglia.Tests
{
    public class CreaFormTests
    {
        static PictureBox Casella(CreaForm form, Int32 tag)
        {
            Panel pannello = form.Controls.OfType<Panel>().Single();
            // Single throws if no box or more than one box has this tag, and the cast expects
            // every PictureBox Tag to hold an Int32.
            return pannello.Controls.OfType<PictureBox>().Single(p => (Int32)p.Tag == tag);
        }

        static void Clicca(PictureBox casella, Int32 x, Int32 y)
        {
            // OnClick is protected on Control, so reflection raises the click, passing
            // MouseEventArgs so handlers can read the button and coordinates.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(casella, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        static Point[] PixelDisegnati(Bitmap bitmap)
        {
            // Reads every pixel with GetPixel, counting any nonzero alpha as drawn, so undrawn
            // areas must stay fully transparent.
            return Enumerable.Range(0, bitmap.Width)
                .SelectMany(x => Enumerable.Range(0, bitmap.Height).Select(y => new Point(x, y)))
                .Where(p => bitmap.GetPixel(p.X, p.Y).A != 0)
                .ToArray();
        }

        static bool VicinoAlPrimoClick(Point p)
        {
            // A square tolerance of 25 pixels around the first click (30,40): (55,65) passes,
            // (56,40) fails.
            return Math.Abs(p.X - 30) <= 25 && Math.Abs(p.Y - 40) <= 25;
        }

        [Fact]
        public void ApreLaGriglia()
        {
            using (CreaForm form = new CreaForm())
            {
                Assert.Equal("Griglia", form.Text);
                Panel pannello = form.Controls.OfType<Panel>().Single();
                Assert.Equal(new Point(100, 70), pannello.Location);
                Assert.Equal(new Size(980, 660), pannello.Size);
                Assert.Equal(96, pannello.Controls.OfType<PictureBox>().Count());

                PictureBox casella = Casella(form, 14);
                Assert.Equal(new Rectangle(90, 90, 80, 80), casella.Bounds);
                Assert.Equal("Riga 2 Colonna 2", casella.Name);
                Assert.Equal(Color.Blue, casella.BackColor);
                Assert.Equal("Clicca una casella", form.Controls.OfType<Label>().First().Text);
            }
        }

        [Fact]
        public void CliccaUnaCasella()
        {
            using (CreaForm form = new CreaForm())
            {
                PictureBox casella = Casella(form, 14);
                Clicca(casella, 30, 40);

                // The label checks rely on the order of labels in the form's Controls collection.
                Label[] etichette = form.Controls.OfType<Label>().ToArray();
                Assert.Equal(Color.Green, casella.BackColor);
                Assert.Equal("Click su PictureBox N.14,  in posizione Top/Left = 90/90,  dimensione Width/Height = 80/80", etichette[0].Text);
                Assert.Equal("Coordinate mouse X/Y = 30/40  nella PictureBox in Riga 2 Colonna 2,  BottoneMouse = Left", etichette[1].Text);

                Point[] primo = PixelDisegnati((Bitmap)casella.Image);
                Assert.NotEmpty(primo);
                Assert.All(primo, p => Assert.True(VicinoAlPrimoClick(p), "pixel lontano dal click: " + p));

                Clicca(casella, 70, 70);
                Point[] secondo = PixelDisegnati((Bitmap)casella.Image);
                // (70,70) lies 40 pixels right of the first click, outside the tolerance, so any
                // leftover pixel from the first drawing fails here.
                Assert.DoesNotContain(secondo, VicinoAlPrimoClick);
            }
        }
    }
}
