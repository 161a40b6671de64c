/*
 * Starts the desktop tool on a single-threaded apartment thread with visual styles turned on.
 */
using System;
using System.Windows.Forms;

namespace App.Interop
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the message loop until MainForm closes.
            Application.Run(new MainForm());
        }
    }
}
