/*
 * Starts the program by running the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace ADO_in_Code_to_Modify_DB
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
