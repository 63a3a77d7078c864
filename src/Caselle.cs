/*
 * Builds a grid of square PictureBox tiles inside a given panel and wires each tile's click to the
 * form that asked for the grid. All of the work happens in the constructor, which adds the tiles
 * to the panel's Controls, so the Caselle object itself is not needed once built.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Griglia
{
    public class Caselle
    {
        public Caselle(CreaForm FormCreato,Panel Pan, int _righe, int _colonne, Color _colorete, int _spessorebordo) 
        {
            // Tiles are square and sized from the panel width only: with a 980-pixel panel, a
            // 20-pixel border and 12 columns, (980 - 20) / 12 = 80.
            Int32 LatoPictureBox = (Pan.Width - _spessorebordo) / _colonne;
            Int32 NumeroPictureBox = _colonne * _righe;

            PictureBox[] PicBox = new PictureBox[NumeroPictureBox];

            for (Int32 i = 0; i < NumeroPictureBox; i++)
            {
                // Index i maps row-major to row i / _colonne and column i % _colonne, and the tile
                // is shifted by half the border. With 12 columns, i = 13 is row 2, column 2, at
                // Left = Top = 80 + 10 = 90, with Tag 14, a 1-based number.
                PicBox[i] = new PictureBox()
                {
                    Size = new Size(LatoPictureBox, LatoPictureBox),
                    Name = "Riga " + (i / _colonne + 1) + " Colonna " + ((i % _colonne) + 1),
                    BackColor = _colorete,
                    BackgroundImageLayout = ImageLayout.Zoom,
                    BorderStyle = BorderStyle.Fixed3D,
                    Left = LatoPictureBox * (i % _colonne) + _spessorebordo / 2,
                    Top = LatoPictureBox * (i / _colonne) + _spessorebordo / 2,
                    Tag = (i + 1)
                };
                Pan.Controls.Add(PicBox[i]);

                 // Every tile shares the one handler on the passed form instance, which tells
                 // tiles apart by the sender.
                 PicBox[i].Click += new System.EventHandler(FormCreato.PictureBox1_Click);
            }
        }
    }
}
