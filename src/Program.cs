/*
 * Starts the desktop app: it enables visual styles, uses GDI text rendering by default, and runs
 * Form1 as the main window.
 */
using System;
using System.Windows.Forms;

namespace Parser_v2._0
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
