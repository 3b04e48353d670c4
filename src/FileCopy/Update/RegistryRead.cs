/*
 * Reads the device size code from the registry and decides whether that size is on an allowed
 * list.
 */
using System;
using Microsoft.Win32;

namespace FileCopy.Update
{
    class RegistryRead
    {
        #region Geräteansteuerung über EasyTouch-Server (Zus.)
        public enum bGeraetegroesse : int
        {
            No = 0,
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
        /// Eight codes return true, including No, so a device with no size stored passes.
        /// GROESSE_04_06_MINI, every size from 1 to 7 and any undefined code return false.
        /// </summary>
        public bool AllowedDeviceSize()
        {
            bGeraetegroesse dSize = GetDeviceSize();

            switch (dSize)
            {
                case bGeraetegroesse.GROESSE_06_06:
                case bGeraetegroesse.GROESSE_06_08:
                case bGeraetegroesse.No:
                case bGeraetegroesse.GROESSE_06_06_2IN1:
                case bGeraetegroesse.GROESSE_06_10_MINI:
                case bGeraetegroesse.GROESSE_06_20_MINI:
                case bGeraetegroesse.GROESSE_10_10_MINI:
                case bGeraetegroesse.GROESSE_06_10_2IN1:
                    return true;
                default:
                    return false;
            
            }
        }


        public bGeraetegroesse GetDeviceSize()
        {
            // A missing key gives null, which Convert.ToByte turns into 0 (No), and a missing
            // value falls back to the default 0. A stored number above 255 makes Convert.ToByte
            // throw.
            return (bGeraetegroesse)Convert.ToByte(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Nortevia\easyTouch\Unit\", "Type", 0));

        }
    }
}
