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
            return pannello.Controls.OfType<PictureBox>().Single(p => (Int32)p.Tag == tag);
        }

        static void Clicca(PictureBox casella, Int32 x, Int32 y)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(casella, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        static bool Disegnato(Bitmap bitmap, Int32 x, Int32 y)
        {
            return bitmap.GetPixel(x, y).A != 0;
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

                Label[] etichette = form.Controls.OfType<Label>().ToArray();
                Assert.Equal(Color.Green, casella.BackColor);
                Assert.Equal("Click su PictureBox N.14,  in posizione Top/Left = 90/90,  dimensione Width/Height = 80/80", etichette[0].Text);
                Assert.Equal("Coordinate mouse X/Y = 30/40  nella PictureBox in Riga 2 Colonna 2,  BottoneMouse = Left", etichette[1].Text);

                Bitmap primo = (Bitmap)casella.Image;
                Int32 disegnati = 0;
                for (Int32 x = 0; x < primo.Width; x++)
                {
                    for (Int32 y = 0; y < primo.Height; y++)
                    {
                        if (Disegnato(primo, x, y))
                        {
                            disegnati++;
                            Assert.True(Math.Abs(x - 30) <= 25 && Math.Abs(y - 40) <= 25, "pixel lontano dal click: " + x + "," + y);
                        }
                    }
                }
                Assert.True(disegnati > 0);

                Clicca(casella, 70, 70);
                Bitmap secondo = (Bitmap)casella.Image;
                for (Int32 x = 5; x <= 55; x++)
                {
                    for (Int32 y = 15; y <= 65; y++)
                    {
                        Assert.False(Disegnato(secondo, x, y), "numero rimasto al primo click: " + x + "," + y);
                    }
                }
            }
        }
    }
}
