using System;
using System.Runtime.InteropServices;

public class Sound
{
    private enum SND
    {
        SYNC = 0x0000,  /* play synchronously (default) */
        ASYNC = 0x0001,  /* play asynchronously */
        NODEFAULT = 0x0002,  /* silence (!default) if sound not found */
        MEMORY = 0x0004,  /* pszSound points to a memory file */
        LOOP = 0x0008,  /* loop the sound until next sndPlaySound */
        NOSTOP = 0x0010,  /* don't stop any currently playing sound */
        NOWAIT = 0x00002000, /* don't wait if the driver is busy */
        ALIAS = 0x00010000, /* name is a registry alias */
        ALIAS_ID = 0x00110000, /* alias is a predefined ID */
        FILENAME = 0x00020000, /* name is file name */
        RESOURCE = 0x00040004  /* name is resource name or atom */
    }

    #region Sound Loader and Unloader

    private static string soundLocation = "";

    [DllImport("CoreDll.dll", SetLastError = true)]
    private static extern int PlaySound(string szSound, IntPtr hMod, int flags);

    public static void PlaySound(string fileName)
    {
        // ASYNC returns at once, so a following vibration starts without waiting for playback.
        // FILENAME treats the string as a path. The result is not checked.
        PlaySound(soundLocation + fileName, IntPtr.Zero, (int)(SND.ASYNC | SND.FILENAME));
    }
    #endregion

}
