/*
 * Creates the Config for the main form, using either the default file name or the first
 * command-line argument, joined to the startup folder. If the argument is a rooted path,
 * Path.Combine returns it unchanged.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WEBCAMsupporter
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Config config = null;
            if (args.Length == 0)
            {
                config = new Config(Path.Combine(Application.StartupPath, "WEBCAMsupporter.CFG"));
            }
            else
            {
                config = new Config(Path.Combine(Application.StartupPath, args[0]));
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(config));
        }
    }
}
