using System;
using System.Windows.Forms;

namespace FENLETEC.Melon
{
    static class Program
    {
        /// <summary>
        /// Punkt wejścia programu: otwiera okno Melona.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MelonForm());
        }
    }
}
