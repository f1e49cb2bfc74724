/*
 * Keeps a list of device events read from Events.ini beside the executable and runs the actions of
 * those that match when an orientation or stylus change is reported. Each event names an
 * application (or "*" for any). Its Activation bits say what triggers it, its DetectionMask says
 * which orientations and stylus states it needs, and its OptionMask says what to do. Both Process
 * methods filter by application, then pass each candidate through DoOrientationCheck,
 * DoStylusCheck and DoEvents in that order.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

using Microsoft.WindowsCE.Forms;

namespace LorvoRix
{
    static class DeviceEventProcessor
    {
        /// <summary>
        /// Holds DeviceEvent objects in file order; that order decides which events still run once
        /// an application-specific match ends a Process loop.
        /// </summary>
        internal static ArrayList EventsList;
        internal static string path;

        /// <summary>
        /// While true, ProcessStylusEvents does nothing; orientation processing is unaffected.
        /// </summary>
        internal static bool learning;

        /// <summary>
        /// One line of Events.ini. The file stores Application first, then Activation,
        /// DetectionMask, OptionMask and SoundFile, which differs from the constructor's parameter
        /// order.
        /// </summary>
        internal class DeviceEvent
        {
            internal string Application;
            internal int DetectionMask;
            internal int OptionMask;
            internal int Activation;
            internal string SoundFile;

            internal DeviceEvent(int Activation, string Application, int DetectionMask, int OptionMask, string SoundFile)
            {
                this.Application = Application;
                this.DetectionMask = DetectionMask;
                this.OptionMask = OptionMask;
                this.Activation = Activation;
                this.SoundFile = SoundFile;
            }
        }

        // Static Constructor
        static DeviceEventProcessor()
        {
            EventsList = new ArrayList();
            // Looks for Events.ini in the folder of the running assembly, not in the working
            // directory.
            path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Events.ini");
            learning = false;
            // An exception from loading escapes the static constructor, so the first use of the
            // class fails with TypeInitializationException.
            loadEvents();
        }

        #region Load/Save
        internal static void loadEvents()
        {
            try
            {
                // Cleared first so that a reload replaces the list instead of appending
                // duplicates.
                EventsList.Clear();

                using (StreamReader reader = new StreamReader(path))
                {
                    while (!reader.EndOfStream)
                    {
                        string[] values = reader.ReadLine().Split(new char[] {','});
                        // A line with a single field, such as a blank line, is skipped. Any other
                        // line needs at least five fields, with the second to fourth as integers,
                        // or loading throws. For example, "*,1,4,2,tone.wav" gives Application
                        // "*", Activation 1, DetectionMask 4, OptionMask 2 and SoundFile
                        // "tone.wav".
                        if (values.Length > 1)
                            EventsList.Add(new DeviceEvent(Int32.Parse(values[1]), values[0], Int32.Parse(values[2]), Int32.Parse(values[3]), values[4]));
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        internal static void saveEvents()
        {
            try
            {
                // Overwrites the whole file with the current list, one line per event, in the
                // field order loadEvents expects.
                StreamWriter writer = new StreamWriter(path);

                foreach (DeviceEvent deviceEvent in EventsList)
                {
                    writer.WriteLine(deviceEvent.Application + "," + deviceEvent.Activation + "," + deviceEvent.DetectionMask.ToString()
                        + "," + deviceEvent.OptionMask.ToString() + "," + deviceEvent.SoundFile);
                }
                writer.Close();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Called when the orientation of the device has changed.
        /// </summary>
        internal static void ProcessOrientationEvents()
        {
            foreach (DeviceEvent currentEvent in EventsList)
            {
                // The Orientation bit is tested on its own, so an event with Activation 3 responds
                // to stylus changes as well.
                if ((currentEvent.Activation & (int)Activation.Orientation) > 0)
                {
                    // Wildcard events run whichever program is active, and the loop continues
                    // afterwards, so several of them can fire.
                    if (currentEvent.Application == "*")
                    {
                        // Do it, don't check if there's an application running, etc.
                        DoOrientationCheck(currentEvent);
                    }
                    else if (Applications.isProgramActive(currentEvent.Application)) // do the state checks
                    {
                        DoOrientationCheck(currentEvent);
                        // Stops at the first matching application event, so later entries,
                        // wildcard ones included, are not processed for this change.
                        break;
                    }
                }
            }
        }

        internal static void ProcessStylusEvents()
        {
            if (!learning)
            {
                foreach (DeviceEvent currentEvent in EventsList)
                {
                    if ((currentEvent.Activation & (int)Activation.Stylus) > 0)
                    {
                        if (currentEvent.Application == "*")
                        {
                            // Do it, don't check if there's an application running, etc.
                            DoOrientationCheck(currentEvent);
                        }
                        else if (Applications.isProgramActive(currentEvent.Application)) // do the state checks
                        {
                            // Stylus-triggered events still pass through the orientation filter,
                            // so their DetectionMask must also include the current orientation.
                            DoOrientationCheck(currentEvent);
                            break;
                        }
                    }
                }
            }
        }

        internal enum Activation 
        {
            Off = 0,
            Orientation = 1,
            Stylus = 2
        }

        private static void DoOrientationCheck(DeviceEvent currentEvent)
        {
            // An event proceeds only if its DetectionMask has the bit for the orientation
            // currently reported. If no orientation bit is set, or the orientation is not one of
            // those tested here, nothing runs.
            if ((currentEvent.DetectionMask & (int)SensorInfo.Orientations.Portrait) > 0 && SensorInfo.GetOrientation == SensorInfo.Orientations.Portrait)
            {
                DoStylusCheck(currentEvent);
            }
            else if((currentEvent.DetectionMask & (int)SensorInfo.Orientations.Landscape) > 0 && SensorInfo.GetOrientation == SensorInfo.Orientations.Landscape)
            {
                DoStylusCheck(currentEvent);
            }
            else if((currentEvent.DetectionMask & (int)SensorInfo.Orientations.Reverse_Portrait) > 0 && SensorInfo.GetOrientation == SensorInfo.Orientations.Reverse_Portrait)
            {
                DoStylusCheck(currentEvent);
            }
            else if((currentEvent.DetectionMask & (int)SensorInfo.Orientations.Reverse_Landscape) > 0 && SensorInfo.GetOrientation == SensorInfo.Orientations.Reverse_Landscape)
            {
                DoStylusCheck(currentEvent);
            }
            else if ((currentEvent.DetectionMask & (int)SensorInfo.Orientations.Face_Up) > 0 && SensorInfo.GetOrientation == SensorInfo.Orientations.Face_Up)
            {
                DoStylusCheck(currentEvent);
            }
            else if ((currentEvent.DetectionMask & (int)SensorInfo.Orientations.Face_Down) > 0 && SensorInfo.GetOrientation == SensorInfo.Orientations.Face_Down)
            {
                DoStylusCheck(currentEvent);
            }
        }

        private static void DoStylusCheck(DeviceEvent currentEvent)
        {
            // Stylus_In is tested first, so a mask with both stylus bits fires only while the
            // stylus is in; a mask with neither bit fires whatever the stylus state.
            if ((currentEvent.DetectionMask & (int)SensorInfo.StylusStates.Stylus_In) > 0)
            {
                if (SensorInfo.GetStylusState == SensorInfo.StylusStates.Stylus_In)
                {
                    DoEvents(currentEvent);
                }
            }
            else if ((currentEvent.DetectionMask & (int)SensorInfo.StylusStates.Stylus_Out) > 0)
            {
                if (SensorInfo.GetStylusState == SensorInfo.StylusStates.Stylus_Out)
                {
                    DoEvents(currentEvent);
                }
            }
            else
            {
                DoEvents(currentEvent);
            }
        }

        private static void DoEvents(DeviceEvent currentEvent)
        {
            // Each OptionMask bit is tested on its own, so one event can do several things: 0x12,
            // for example, plays its sound and turns the screen off. Actions run in the order
            // written here.
            if ((currentEvent.OptionMask & (int)PossibleEvents.Rotate) > 0)
            {
                try
                {
                    // A failure to change the screen orientation is swallowed so that the
                    // remaining actions still run.
                    SystemSettings.ScreenOrientation = getNewOrientation(SensorInfo.GetOrientation);
                }
                catch
                {
                    
                }
            }
            if ((currentEvent.OptionMask & (int)PossibleEvents.Sound) > 0)
            {
                Sound.PlaySound(currentEvent.SoundFile);
            }
            if ((currentEvent.OptionMask & (int)PossibleEvents.Vibrate) > 0)
            {
                Vibrate.VibrateForInterval(20);
            }
            // If both Suspend and ScreenOff are set, the suspend request is issued first.
            if ((currentEvent.OptionMask & (int)PossibleEvents.Suspend) > 0)
            {
                PowerState.SetSystemPowerState(PowerState.PowerStates.POWER_STATE_SUSPEND);
            }
            if ((currentEvent.OptionMask & (int)PossibleEvents.ScreenOff) > 0)
            {
                PowerState.SetSystemPowerState(PowerState.PowerStates.POWER_STATE_IDLE);
            }
            if ((currentEvent.OptionMask & (int)PossibleEvents.Lock) > 0)
            {
                KeySimulator.pressKey(KeySimulator.Keys.F22);
            }
        }

        /// <summary>
        /// Face_Up, Face_Down and any other value fall through to the current screen setting, so a
        /// Rotate action then leaves the display unchanged.
        /// </summary>
        private static ScreenOrientation getNewOrientation(SensorInfo.Orientations orientations)
        {

            switch (orientations)
            {
                case SensorInfo.Orientations.Portrait:
                    return ScreenOrientation.Angle0;

                case SensorInfo.Orientations.Landscape:
                    return ScreenOrientation.Angle90;

                case SensorInfo.Orientations.Reverse_Portrait:
                    return ScreenOrientation.Angle180;

                case SensorInfo.Orientations.Reverse_Landscape:
                    return ScreenOrientation.Angle270;
            }
            return SystemSettings.ScreenOrientation;
        }

        /// <summary>
        /// Matching is exact and case-sensitive against the enum member names; any other text,
        /// including null, yields Indeterminate.
        /// </summary>
        internal static SensorInfo.Orientations getOrientationFromString(string newOrientation)
        {
            switch (newOrientation)
            {
                case "Portrait":
                    return SensorInfo.Orientations.Portrait;

                case "Landscape":
                    return SensorInfo.Orientations.Landscape;

                case "Reverse_Portrait":
                    return SensorInfo.Orientations.Reverse_Portrait;

                case "Reverse_Landscape":
                    return SensorInfo.Orientations.Reverse_Landscape;

                case "Face_Up":
                    return SensorInfo.Orientations.Face_Up;

                case "Face_Down":
                    return SensorInfo.Orientations.Face_Down;
            }
            return SensorInfo.Orientations.Indeterminate;
        }

        /// <summary>
        /// Bit values combined in DeviceEvent.OptionMask, one bit per action, so 0x03 means Rotate
        /// plus Sound.
        /// </summary>
        internal enum PossibleEvents
        {
            Rotate = 0x00000001,    // 0001
            Sound = 0x00000002,     // 0010
            Vibrate = 0x00000004,   // 0100
            Lock = 0x00000008,      // 1000
            ScreenOff = 0x00000010,
            Suspend = 0x00000020
        }
    }
}
