/*
 * Stand-in for the Windows CE device's Microsoft.WindowsCE.Forms assembly, with only the members
 * the project calls. There is no rotating screen or soft keyboard here: the screen orientation is
 * kept and each change is written to the console, the InputPanel keeps its Enabled state.
 */
using System;

namespace Microsoft.WindowsCE.Forms
{
    public enum ScreenOrientation
    {
        Angle0 = 0,
        Angle90 = 90
    }

    public static class SystemSettings
    {
        private static ScreenOrientation _screenOrientation = ScreenOrientation.Angle0;

        public static ScreenOrientation ScreenOrientation
        {
            get { return _screenOrientation; }
            set
            {
                _screenOrientation = value;
                Console.WriteLine("ScreenOrientation set to " + value);
            }
        }
    }

    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}
