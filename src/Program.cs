/*
 * Starts the CodeRocket executable from the machine-wide application data folder, but only when no
 * process named VSPackage is running. Otherwise it shows a warning box. Any exception from the
 * process check or the launch is caught and shown together with the attempted path.
 */
using System;
using System.Diagnostics;


using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


namespace ZALTADOR.CodeRocket.CodeRocketLauncher
{
    internal static class Program
    {
        [System.Runtime.CompilerServices.MethodImpl(
                                            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main()
        {
            string codeRocketPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Only a path string is built here, and nothing checks that the file exists. A missing
            // executable therefore surfaces as an exception from Process.Start.
            codeRocketPath += "\\Contoso_Tools\\CodeRocket\\CodeRocket.exe";
            try
            {
                // Zero matching processes is the only case that launches. One or more shows the
                // warning instead.
                if (Process.GetProcessesByName("VSPackage").Length == 0)
                {
                    Process.Start(codeRocketPath);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Another instance of CodeRocket is already running. If it isn't please restart Visual Studio.","Instance Check",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            catch (Exception exception)
            {
                // ToString includes the stack trace, so the box shows the full failure detail.
                System.Windows.Forms.MessageBox.Show("Unable to start CodeRocket at location \n" + codeRocketPath + "\nbecause of the following exception: \n\n" + exception.ToString());
            }
        }
    }
}
