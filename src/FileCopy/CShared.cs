/*
 * Holds shared device definitions and a routine that rotates the screen to match the language
 * setting. ChangeDisplayOrientation first asks DeviceDetector whether the module is a Trizeps VI,
 * which decides which registry value holds the language code. It then sets rotation 0 for 0x1009
 * and rotation 90 for 0x0409, and leaves any other code alone.
 */
namespace FileCopy
{
    class CShared
    {
        #region Geräteansteuerung über EasyTouch-Server (Zus.)
        /// <summary>
        /// These size codes match RegistryRead.bGeraetegroesse but lack its No = 0 member. The two
        /// enums are separate types, so a value must be converted by number to pass between them.
        /// </summary>
        public enum enum_bGeraetegroesse : int
        {
            GROESSE_06_10 = 1,
            GROESSE_06_20 = 2,
            GROESSE_10_10 = 3,
            GROESSE_10_20 = 4,
            GROESSE_12_20 = 5,
            GROESSE_20_10 = 6,
            GROESSE_20_20 = 7,
            GROESSE_06_06 = 8,
            GROESSE_06_08 = 9,
            GROESSE_06_06_2IN1 = 75,
            GROESSE_06_10_MINI = 77,
            GROESSE_06_20_MINI = 78,
            GROESSE_10_10_MINI = 80,
            GROESSE_06_10_2IN1 = 82,
            GROESSE_04_06_MINI = 84
            
        }

        #endregion

        /// <summary>
        /// DeviceDetector.isTrizepsVI never returns NotDefined; it falls back to TrizepsIV.
        /// </summary>
        public enum enum_Trizeps_Version
        {
            TrizepsIV = 0,//If NOT Trizeps VI = Trizeps IV
            TrizepsVI = 1,
            NotDefined = 2
        }

        internal static void ChangeDisplayOrientation()
        {

            //DA 4105 on old devices.....
            int LCID_GERMAN = 0x1009;
            int LCID_ENGLISH = 0x0409;

            DeviceDetector devDetector = new DeviceDetector();
            // Trizeps VI devices read HKCU\MUI CurLang, while all others read HKLM\nls\overrides
            // LCID.
            if (devDetector.isTrizepsVI() == enum_Trizeps_Version.TrizepsVI)
            {

                // A missing key or a non-integer value makes the as int? cast yield null, so
                // neither branch matches and the orientation stays as it is.
                if (LCID_GERMAN == (Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", int.MinValue) as int?))
                {
                    // The setting is only written when the current rotation differs, so a matching
                    // screen is not re-rotated.
                    if (Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation != Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0)
                    {
                        Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0;
                    }
                }
                else if (LCID_ENGLISH == (Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", int.MinValue) as int?))
                {
                    if (Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation != Microsoft.WindowsCE.Forms.ScreenOrientation.Angle90)
                    {
                        Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle90;
                    }
                }
            }
            else
            {
                if (LCID_ENGLISH == (Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\nls\overrides", "LCID", int.MinValue) as int?))
                {

                    if (Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation != Microsoft.WindowsCE.Forms.ScreenOrientation.Angle90)
                    {
                        Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle90;
                    }
                }
                else if (LCID_GERMAN == (Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\nls\overrides", "LCID", int.MinValue) as int?))
                {

                    if (Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation != Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0)
                    {
                        Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0;
                    }
                }
            }
        }
    }
}
