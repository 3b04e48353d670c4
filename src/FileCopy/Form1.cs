/*
 * The update window. Once shown, it looks for the USB stick and installs the newest update
 * archive of each kind from it onto the flash disk, while its progress bar and list box show
 * every step. It stays open with its list until the user closes it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FileCopy
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            RunUpdate();
        }

        /// <summary>
        /// Runs the whole update before it returns, and is internal so it can also be called
        /// without showing the window. The mount wait is reached only when a USB device was
        /// detected. Each search returns an empty string when it finds nothing, so only the
        /// archives that were found are installed, in the order firmware, SD, CB.
        /// </summary>
        internal void RunUpdate()
        {
            DeviceDetector detector = new DeviceDetector();
            if (!detector.isUSBDeviceDetected() || !detector.waitForUSBDriveMount(20, 500))
            {
                listBox.Items.Add("No USB stick found");
                return;
            }
            foreach (string file in new string[] { detector.searchFirmwareUpdate(), detector.searchSDUpdate(), detector.searchCBUpdate() })
            {
                if (file != "")
                    Install(file);
            }
            // The two controller flags are only read here and start false, so these lines appear
            // only when something during the installs set them.
            if (Program.SMUpdateExists)
                listBox.Items.Add("Controller update found: ecp7000/sm.bin");
            if (Program.SM2UpdateExists)
                listBox.Items.Add("Controller update found: ecp7001/sm.bin");
            listBox.Items.Add("Update finished");
        }

        /// <summary>
        /// Reads the archive in several passes, each after ResetStream so that it starts again from
        /// the first entry. The password is checked before anything is shown, deleted or written,
        /// and a refused archive is closed and left alone. Files on the delete list are removed
        /// before extraction. Extract returns an empty string on success and the error text
        /// otherwise.
        /// </summary>
        private void Install(string file)
        {
            listBox.Items.Add("Update: " + file);
            UnZip unZip = new UnZip(file, this);
            unZip.SetPassword(Program.updPassword);
            unZip.ResetStream();
            if (!unZip.CheckPassword())
            {
                listBox.Items.Add("Wrong password, refused: " + file);
                unZip.Close();
                return;
            }
            if (unZip.FindEntry(Program.infoFileName, false))
            {
                unZip.ResetStream();
                unZip.ShowAndExtract(Program.infoFileName, true);
            }
            if (unZip.FindEntry(Program.deleteFileName, false))
            {
                unZip.ResetStream();
                foreach (string path in unZip.ReadDeleteFile(Program.deleteFileName))
                {
                    if (File.Exists(path))
                        File.Delete(path);
                }
            }
            unZip.ResetStream();
            string[] extractedFiles = null;
            string error = unZip.Extract(@"\Flashdisk\", ref extractedFiles);
            listBox.Items.Add(error == "" ? "Installed: " + file : "Error: " + error);
            unZip.Close();
        }
    }
}
