using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace FirmwareFlashLauncher
{
    class FirmwareFlashLaunch
    {

        #region public methods

        public void CopyAndLaunch(string[] args)
        {
            try
            {
                string launchpath = getLaunchPath();
                string copypath = getCopyPath(args);


                if (launchpath == null)
                    return;

                //copy mfp.rbn, UpdaterCommands.xml
                File.Copy(@Application.StartupPath.ToString() + "\\mfp.rbn", copypath + "\\mfp.rbn", true);
                if (File.Exists(copypath + "\\mfp.rbn"))
                    File.SetAttributes(copypath + "\\mfp.rbn", FileAttributes.Normal);

                if (File.Exists(@Application.StartupPath.ToString() + "\\UpdaterCommands.xml"))
                {
                    File.Copy(@Application.StartupPath.ToString() + "\\UpdaterCommands.xml", launchpath + "\\UpdaterCommands.xml", true);
                    if (File.Exists(launchpath + "\\UpdaterCommands.xml"))
                        File.SetAttributes(launchpath + "\\UpdaterCommands.xml", FileAttributes.Normal);
                }

                System.Diagnostics.Process.Start(launchpath + "\\VelnetoAiOUpdater.exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion public methods

        #region private methods
        string getCopyPath(string[] args)
        {
            string launchpath = getLaunchPath();
            string arg1 = null;
            try
            {
                if (args.Length > 0)
                {
                    arg1 = args[0];
                    if (File.Exists(launchpath + "\\" + arg1 + "\\mfp.rbn"))
                        launchpath = launchpath + "\\" + arg1;
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return launchpath;
        }
        string getLaunchPath()
        {
            string launchpath = null;
            try
            {
                RegistryKey reg = Registry.LocalMachine;
                reg = reg.OpenSubKey(@"SOFTWARE\Velneto\Velneto AiO Software\");
                if (reg == null)
                {
                    //for 64 bit machines
                    reg = Registry.LocalMachine;
                    reg = reg.OpenSubKey("SOFTWARE\\Wow6432Node\\Velneto\\Velneto AiO Software\\");
                }

                if (reg != null)
                {
                    launchpath = reg.GetValue("InstallDir").ToString();
                    launchpath = launchpath.Remove(launchpath.LastIndexOf("Center\\")) + "Firmware";
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return launchpath;
        }
        #endregion private methods




    }
}
