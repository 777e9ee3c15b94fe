/*
 * Starts the Windows Forms message loop with the general setup window as its main form.
 */
using System;
using System.Windows.Forms;

namespace DBBackupApp
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Forms.frmGeneralSetup());
        }
    }
}
