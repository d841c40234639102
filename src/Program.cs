using System;
using System.Windows.Forms;

namespace FirmwareFlashLauncher
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            FirmwareFlashLaunch ffl = new FirmwareFlashLaunch();
            ffl.CopyAndLaunch(args);
        }
    }
}
