/*
 * The update program's start, and the values that its update archives rest on.
 */
using System;
using System.Windows.Forms;

namespace FileCopy
{
    static class Program
    {
        /// <summary>
        /// The lower-case file name of this program. Extract skips it, so a running update never
        /// overwrites itself.
        /// </summary>
        public static string updName = "filecopy.exe";
        public static string updPassword = "FlashUpdate";
        public static string deleteFileName = "DeleteFiles.txt";
        public static string infoFileName = "UpdateInfo.txt";
        public static bool SMUpdateExists = false;
        public static bool SM2UpdateExists = false;

        [STAThread]
        internal static void Main()
        {
            CShared.ChangeDisplayOrientation();
            if (!new Update.RegistryRead().AllowedDeviceSize())
            {
                Application.Run(new UserMessage("Update is for Nortevia mini exclusiv"));
                return;
            }
            Application.Run(new Form1());
        }
    }
}
