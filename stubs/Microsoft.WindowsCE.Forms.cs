// Stand-in for the device's Microsoft.WindowsCE.Forms assembly (screen orientation only):
// setting the orientation keeps it and appends "ScreenOrientation <value>" to device.log.
using System.IO;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// angle of the screen
    /// </summary>
    public enum ScreenOrientation
    {
        Angle0,
        Angle90,
        Angle180,
        Angle270
    }

    public static class SystemSettings
    {
        private static ScreenOrientation _screenOrientation;

        /// <summary>
        /// orientation of the screen
        /// </summary>
        public static ScreenOrientation ScreenOrientation
        {
            get { return _screenOrientation; }
            set
            {
                _screenOrientation = value;
                File.AppendAllText("device.log", "ScreenOrientation " + value + "\n");
            }
        }
    }
}
