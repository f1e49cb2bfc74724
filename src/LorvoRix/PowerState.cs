/*
 * Wraps Windows CE power calls in coredll.dll: SetSystemPowerState requests a power state by its
 * flag, and ResetSystemIdleTimer resets the system idle timer.
 */
using System.Runtime.InteropServices;

internal static class PowerState
{
    public enum PowerStates
    {
        POWER_STATE_ON = 0x00010000,
        POWER_STATE_OFF = 0x00020000,
        POWER_STATE_CRITICAL = 0x00040000,
        POWER_STATE_IDLE = 0x00100000,
        POWER_STATE_SUSPEND = 0x00200000,
        POWER_STATE_UNATTENDED = 0x00400000,
        POWER_STATE_RESET = 0x00800000,
        POWER_STATE_USERIDLE = 0x01000000,
        POWER_STATE_PASSWORD = 0x10000000
    }

    // Power Mgmt.
    private const int POWER_NAME = 0x00000001;
    private const int POWER_FORCE = 0x00001000;

    [DllImport("coredll.dll", SetLastError = true)]
    static extern int SetSystemPowerState(string psState, int StateFlags,
        int Options);

    #region Public Exposed Methods
    public static int SetSystemPowerState(PowerStates State)
    {
        try
        {
            // Passes no state name, so the flag selects the state, and forces the change with
            // POWER_FORCE. Returns the native result, or -1 if the call itself throws.
            return SetSystemPowerState(null, (int)State, POWER_FORCE);
        }
        catch
        {
            return -1;
        }
    }
    #endregion

    [DllImport("CoreDll.dll")]
    public static extern void SystemIdleTimerReset();

    /// <summary>
    /// Resets the system idle timer
    /// </summary>
    public static void ResetSystemIdleTimer()
    {
        SystemIdleTimerReset();
    }
}
