/*
 * Starts the Windows Forms message loop with a CreaForm as its main window.
 */
using System;
using System.Windows.Forms;

namespace Griglia
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new CreaForm());
        }
    }
}
