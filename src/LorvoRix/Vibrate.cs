using System.Runtime.InteropServices;
using System.Threading;

static class Vibrate
{
    ///<summary>
    ///Use NLED to control hardware LEDs
    ///</summary>
    enum LedState
    {
        Off = 0,
        On = 1,
        Blink = 2
    }

    struct NLED_SETTINGS_INFO
    {
        public int LedNum; 	       // which LED
        public int OffOnBlink;     // 0 = off, 1 = on, 2 = blink
        public int TotalCycleTime; // blink cycle time
        public int OnTime;         // blink on cycle time
        public int OffTime;        // blink off cycle time
        public int MetaCycleOn;    // blink meta-cycle on iterations
        public int MetaCycleOff;   // blink meta-cycle off iterations
    }

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern bool NLedSetDevice(short nID, ref NLED_SETTINGS_INFO pOutput);

    /// <summary>
    /// Any failure is swallowed, so callers get no signal that vibration did not happen.
    /// </summary>
    internal static void VibrateForInterval(int interval)
    {
        try
        {
            NLED_SETTINGS_INFO nis = new NLED_SETTINGS_INFO();
            nis.LedNum = 1;	// 0: menubutton, 1: vibrate, 2: keyboard LEDs.
            nis.OffOnBlink = (int)LedState.On;	// 0: Turns the vibration off.  1: Turns the vibration on.

            NLedSetDevice(2, ref nis);

            // This blocks the caller and is capped at 500 ms, e.g. a request of 800 waits 500.
            Thread.Sleep((interval < 500) ? interval : 500);

            nis.OffOnBlink = (int)LedState.Off;
            // The same settings are reused with only the state changed back to off.
            NLedSetDevice(2, ref nis);
        }
        catch
        {

        }
    }
}
