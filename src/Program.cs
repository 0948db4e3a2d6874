/*
 * Runs the Windows Forms message loop on a FormMain window kept out of the taskbar.
 */
using System;
using System.Windows.Forms;
using ALRATO.AutoUpdate;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        // Must run before any window is created, so it precedes building FormMain.
        Application.SetCompatibleTextRenderingDefault(false);
        FormMain form = new FormMain();
        form.ShowInTaskbar = false;
        Application.Run(form);
    }
}
