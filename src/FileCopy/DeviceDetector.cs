/*
 * Registry and file-system probes used around a USB stick update. isUSBDeviceDetected scans active
 * driver entries for a mass-storage client, and waitForUSBDriveMount polls until the \Harddisk
 * folder appears. The three search methods then pick the highest-numbered SD_, CB_ or UPD_ zip in
 * that folder, and the CB_ search also filters by the device size read through RegistryRead. Each
 * search returns an empty string when nothing matches or the listing fails.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace FileCopy
{
    class DeviceDetector
    {

        public bool isUSBDeviceDetected()
        {
            string regValue = string.Empty;
            // Key names have at least two digits: 1 becomes 01 and 100 stays 100, so entries 01 to
            // 200 are probed.
            for (int i = 1; i <= 200; i++)
            {
                // A missing key returns null and is skipped. A non-string value throws on the cast
                // and is swallowed, leaving regValue unchanged.
                try
                {
                    regValue = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\Drivers\Active\" + i.ToString("D2"), "Key", "");
                }
                catch { }

                if (!string.IsNullOrEmpty(regValue) && regValue.EndsWith(@"USB\ClientDrivers\Mass_Storage_Class\6")) // !!! WICHTIG: USB-Port 0 !!! Trizeps VI
                {
                    return true;
                }
            }
            return false;
        }

        public CShared.enum_Trizeps_Version isTrizepsVI()
        {
            //Identfiy Trizep VI or others
            //HKLM\Ident - ModulType=Trizeps-6
            try
            {
                // Only an exact, case-sensitive "Trizeps-6" counts. Any other value, a missing
                // value or a read failure yields TrizepsIV.
                if ((string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\Ident", "ModulType", "") == "Trizeps-6")
                {
                    return CShared.enum_Trizeps_Version.TrizepsVI;
                }
            }
            catch { }
            return CShared.enum_Trizeps_Version.TrizepsIV;
        }

        /// <summary>
        /// Wartet, bis das USB-Laufwerk in \Harddisk erkannt wird.
        /// </summary>
        public bool  waitForUSBDriveMount(int loops, int intervalMilliSeconds)
        {
            // The loop counts down from loops to 0 inclusive, so it checks loops + 1 times and
            // sleeps after every miss, including the last. For example, loops 5 with 1000 ms means
            // 6 checks and up to 6 s of waiting. A negative loops returns false without checking
            // at all.
            for (int retries = loops; retries >= 0; retries--)
            {
                if (Directory.Exists(@"\Harddisk"))
                {
                    return true;
                }
                Thread.Sleep(intervalMilliSeconds);
            }

            return false;
        }

        public string searchSDUpdate() 
        {
            string prefix = "SD_";
            string path = @"\Harddisk";
            DirectoryInfo dir = new DirectoryInfo(path);
            FileInfo[] fileInfo;
            string UpdateFiles = "";
            string toInstall = "0000";

            try
            {
                fileInfo = dir.GetFiles();
                foreach (FileInfo file in fileInfo)
                {
                    if (file.Name.StartsWith(prefix) && file.Extension.ToLower() == ".zip")
                    {
                        // The four characters after the prefix are the version. A name that passes
                        // the prefix and .zip checks has at least seven characters, so Substring
                        // cannot run short.
                        string version = file.Name.Substring(prefix.Length, 4);
                        int number;
                        // Non-numeric versions are skipped. Because the test is strictly
                        // greater-than, the first file wins among equal versions; SD_0012.zip
                        // followed by SD_0015.zip leaves SD_0015.zip chosen, since 15 > 12.
                        if (int.TryParse(version, out number) && Convert.ToInt32(toInstall) < number)
                        {
                            toInstall = version;
                            UpdateFiles = file.FullName;
                        }
                    }
                }
            }
            catch { }

            return UpdateFiles;
        }

        public string searchCBUpdate()
        {
            string prefix = "CB_";
            string path = @"\Harddisk";
            DirectoryInfo dir = new DirectoryInfo(path);
            FileInfo[] fileInfo;
            string UpdateFiles = "";
            string toInstall = "0000";
            string suffix = "";

            FileCopy.Update.RegistryRead registryRead = new FileCopy.Update.RegistryRead();
            // This builds a lowercase bracket tag from the size enum: GROESSE_06_10 gives
            // "[06_10]", No gives "[no]", and an undefined code such as 42 gives "[42]". The call
            // sits outside the try, so a registry read error propagates to the caller.
            suffix = ("[" + registryRead.GetDeviceSize().ToString().Replace("GROESSE_", "") + "]").ToLower();

            try
            {
                fileInfo = dir.GetFiles();
                foreach (FileInfo file in fileInfo)
                {
                    // The tag must sit directly before ".zip", case-insensitively; for example,
                    // CB_0003[06_10].zip on a 06_10 device.
                    if (file.Name.StartsWith(prefix) && file.Extension.ToLower() == ".zip" && file.Name.ToLower().EndsWith(suffix + ".zip"))
                    {
                        string version = file.Name.Substring(prefix.Length, 4);
                        int number;
                        if (int.TryParse(version, out number) && Convert.ToInt32(toInstall) < number)
                        {
                            toInstall = version;
                            UpdateFiles = file.FullName;
                        }
                    }
                }
            }
            catch { }

            return UpdateFiles;
        }

        public string searchFirmwareUpdate()
        {
            string prefix = "UPD_";
            string path = @"\Harddisk";
            DirectoryInfo dir = new DirectoryInfo(path);
            FileInfo[] fileInfo;
            string UpdateFiles = "";
            string toInstall = "0000";

            try
            {
                fileInfo = dir.GetFiles();
                foreach (FileInfo file in fileInfo)
                {
                    if (file.Name.StartsWith(prefix) && file.Extension.ToLower() == ".zip")
                    {
                        string version = file.Name.Substring(prefix.Length, 4);
                        int number;
                        if (int.TryParse(version, out number) && Convert.ToInt32(toInstall) < number)
                        {
                            toInstall = version;
                            UpdateFiles = file.FullName;
                        }
                    }
                }
            }
            catch { }

            return UpdateFiles;
        }


    }
}
