/*
 * Simulates one key press by calling the native keybd_event twice for the same virtual-key code,
 * first as key down and then as key up.
 */
using System.Runtime.InteropServices;

internal static class KeySimulator
{
    public enum Keys
    {
        F22 = 0x85
    }

    private const int KEYEVENTF_KEYUP = 0x0002;

    [DllImport("coredll.dll")]
    private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

    #region Public Exposed Methods
    /// <summary>
    /// presses the key: key down, then key up
    /// </summary>
    public static void pressKey(Keys key)
    {
        keybd_event((byte)key, 0, 0, 0);
        // The key-up flag releases the key pressed on the line above; without it the key would
        // stay held down.
        keybd_event((byte)key, 0, KEYEVENTF_KEYUP, 0);
    }
    #endregion
}
