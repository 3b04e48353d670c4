/*
 * Shows the password dialog for the password given on the command line, then prints the
 * dialog's result and whether the soft keyboard was left enabled.
 * Usage: PwdExample.exe <password>
 */
using System;
using System.Windows.Forms;
using EasyTouch.SettingsDialogs;
using Microsoft.WindowsCE.Forms;

static class PwdExample
{
    [STAThread]
    static void Main(string[] args)
    {
        InputPanel inputPanel = new InputPanel();
        DialogResult result = new FrmPwd(args[0], inputPanel).ShowDialog();
        Console.WriteLine("DialogResult: " + result + ", soft keyboard enabled: " + inputPanel.Enabled);
    }
}
