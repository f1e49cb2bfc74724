using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Sensors;

internal static class SensorInfo
{
    /// <summary>
    /// path to the settings file
    /// </summary>
    internal static string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "SensorInfo.ini");

    #region sensors
    /// <summary>
    /// the G-Sensor object
    /// </summary>
    private static HTCGSensor _gSensor;
    
    /// <summary>
    /// the stylus object
    /// </summary>
    private static HTCStylusSensor _sSensor;
    #endregion sensors

    #region variables
    /// <summary>
    /// "x,y,z" GVector
    /// </summary>
    private static GVector _currentVectors;

    /// <summary>
    /// calculated from GVector
    /// </summary>
    private static Orientations _currentOrientation;

    /// <summary>
    /// notifies delegate of a change in orientation
    /// </summary>
    public static event VectorsChanged vectorsChanged;

    private static float _xThreshold;

    private static float _yThreshold;

    private static float _zThreshold;

    private static float _sensitivity;

    /// <summary>
    /// event for the stylus change
    /// </summary>
    public static event StylusChanged stylusChanged;

    /// <summary>
    /// timer for polling g-sensor
    /// </summary>
    private static Timer pollingTimer;

    private static int _pollingInterval = 500;

    #endregion variables


    /// <summary>
    /// static constructor
    /// </summary>
    static SensorInfo()
    {
        // initialize
        _gSensor = new HTCGSensor();
        _sSensor = new HTCStylusSensor();

        _sSensor.StylusStateChanged += new StyleEventHandler(_sSensor_StylusStateChanged);

        pollingTimer = new Timer();
        pollingTimer.Tick += new EventHandler(pollingTimer_Tick);
        pollingTimer.Enabled = true;
        pollingTimer.Interval = _pollingInterval;

        // The timer must exist before settings load, because the PollingInterval setter writes to
        // pollingTimer.Interval. An exception from loading, such as a missing file, escapes this
        // static constructor as a TypeInitializationException.
        loadSettings();  // load user settings
    }

    private static void _sSensor_StylusStateChanged(IStylusSensor sensor)
    {
        // The sensor argument is not used. The state is read again through GetStylusState, and
        // EventArgs.Empty is passed as the sender.
        stylusChanged(EventArgs.Empty, GetStylusState);
    }

    /// <summary>
    /// gets the reading from the g-sensor
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">empty</param>
    private static void pollingTimer_Tick(object sender, EventArgs e)
    {
        GVector newVectors = _gSensor.GetGVector();
        // Readings are compared against the last accepted vector, not the previous poll.
        // _currentVectors only changes once some axis moves more than the sensitivity, so small
        // drift accumulates until it crosses that margin.
        if (!isVeryDifferent(newVectors))
            return;

        // get current orientation
        Orientations currentState = calculateOrientation(_currentVectors = newVectors);

        // The handler fires only on an actual change of orientation. _currentOrientation is
        // updated within the call, before handlers run.
        if (currentState != _currentOrientation)
        {
            // notify delegate of change
            vectorsChanged(EventArgs.Empty, _currentOrientation = currentState);
        }
    }

    #region calculate
    /// <summary>
    /// translate the G-Vector to an orientation
    /// </summary>
    /// <param name="vectors">X, Y, Z vector of g-sensor</param>
    /// <returns>orientation based on the given vector</returns>
    private static Orientations calculateOrientation(GVector vectors)
    {
        // first check for screen up/ screen down  -- z axis
        if (vectors.Z < -_zThreshold)
            return Orientations.Face_Up;
        else if (vectors.Z > _zThreshold)
            return Orientations.Face_Down;

        // then check for y axis
        else if (vectors.Y < -_yThreshold)
            return Orientations.Reverse_Portrait;
        else if (vectors.Y > _yThreshold)
            return Orientations.Portrait;

        // then check for x axis
        if (vectors.X < -_xThreshold)
            return Orientations.Reverse_Landscape;
        else if (vectors.X > _xThreshold)
            return Orientations.Landscape;

        // This is reached when every axis lies within its threshold, or exactly on it.
        return Orientations.Indeterminate;
    }

    private static StylusStates calculateStylusState(StylusState state)
    {
        switch (state)
        {
            case StylusState.In:
                return StylusStates.Stylus_In;
            case StylusState.Out:
                return StylusStates.Stylus_Out;
            default:
                return StylusStates.Unknown;
        }
    }

    /// <summary>
    /// determines if a new value is outside the sensitivity of the current.
    /// </summary>
    /// <param name="newVector">the new vector value</param>
    /// <returns>true if new vector is noticeably different</returns>
    private static bool isVeryDifferent(GVector newVector)
    {
        // if z value is not within sensitivity
        if (Math.Abs(_currentVectors.Z - newVector.Z) > _sensitivity)
        {
            return true;
        }

        // or y value
        if (Math.Abs(_currentVectors.Y - newVector.Y) > _sensitivity)
        {
            return true;
        }

        // or x value
        if (Math.Abs(_currentVectors.X - newVector.X) > _sensitivity)
        {
            return true;
        }

        // new value is not significantly different
        return false;
    }
    #endregion calculate

    #region file I/O
    /// <summary>
    /// loads settings from file
    /// </summary>
    internal static void loadSettings()
    {
        try
        {
            // new reader
            using (StreamReader reader = new StreamReader(path))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    string[] parts = line.Split(',');

                    // Unknown keys are ignored. A line without a comma throws on parts[1], and a
                    // bad number throws from Parse. Settings read before the failing line stay
                    // applied.
                    switch (parts[0])
                    {     
                        case "xThreshold":
                            // The file stores tenths, so "xThreshold,35" becomes 3.5. Because the
                            // setter ignores values outside 0 to 10, a file value above 100 leaves
                            // the threshold unchanged.
                            xThreshold = float.Parse(parts[1]) / 10;
                            break;

                        case "yThreshold":
                            yThreshold = float.Parse(parts[1]) / 10;
                            break;

                        case "zThreshold":
                            zThreshold = float.Parse(parts[1]) / 10;
                            break;

                        case "sensitivity":
                            Sensitivity = float.Parse(parts[1]) / 10;
                            break;

                        case "pollingInterval":
                            PollingInterval = int.Parse(parts[1]);
                            break;
                    }
                }
            }
        }
        catch
        {
            // The exception propagates unchanged to the caller.
            throw;
        }
    }


    /// <summary>
    /// saves settings to file
    /// </summary>
    internal static void saveSettings()
    {
        try
        {
            // new writer
            StreamWriter writer = new StreamWriter(path);

            // Values are multiplied by 10 to mirror the division in loadSettings, so 3.5 is
            // written as 35.
            writer.WriteLine("xThreshold," + (xThreshold * 10));
            writer.WriteLine("yThreshold," + (yThreshold  * 10));
            writer.WriteLine("zThreshold," + (zThreshold * 10));
            writer.WriteLine("sensitivity," + (Sensitivity * 10));
            writer.WriteLine("pollingInterval," + PollingInterval);

            // close stream
            writer.Close();
        }
        catch
        {
            throw;
        }
    }
    #endregion file I/O

    #region properties
    /// <summary>
    /// Unlike the thresholds, any value is accepted here. It is compared directly against per-axis
    /// differences, in the units of the vector.
    /// </summary>
    internal static float Sensitivity
    {
        get { return _sensitivity; }
        set { _sensitivity = value; }
    }

    /// <summary>
    /// threshold of x-axis
    /// </summary>
    internal static float xThreshold
    {
        get { return _xThreshold; }
        set
        {
            // Out-of-range values are silently ignored, and the previous threshold is kept.
            if (value >= 0 && value <= 10)
                _xThreshold = value;
        }
    }

    /// <summary>
    /// threshold of y-axis
    /// </summary>
    internal static float yThreshold
    {
        get { return _yThreshold; }
        set
        {
            if (value >= 0 && value <= 10)
                _yThreshold = value;
        }
    }

    /// <summary>
    /// threshold of z-axis
    /// </summary>
    internal static float zThreshold
    {
        get { return _zThreshold; }
        set
        {
            if (value >= 0 && value <= 10)
                _zThreshold = value;
        }
    }

    /// <summary>
    /// how often to poll
    /// </summary>
    internal static int PollingInterval
    {
        get
        {
            return _pollingInterval;
        }
        set
        {
            // The new interval takes effect on the running timer immediately.
            pollingTimer.Interval = _pollingInterval = value;
        }
    }

    /// <summary>
    /// current orientation status
    /// </summary>
    internal static Orientations GetOrientation
    {
        get { return _currentOrientation; }
    }

    /// <summary>
    /// stylus state
    /// </summary>
    internal static StylusStates GetStylusState
    {
        // Each access queries the sensor afresh. Any state other than In or Out maps to Unknown.
        get { return calculateStylusState(_sSensor.StylusState); }
    }
    #endregion properties

    #region nested
    /// <summary>
    /// orientations of the device
    /// </summary>
    public enum Orientations
    {
        Indeterminate = 0x0,
        Portrait = 0x1,
        Landscape = 0x2,
        Reverse_Portrait = 0x4,
        Reverse_Landscape = 0x8,
        Face_Down = 0x10,
        Face_Up = 0x20,
        Any = 0x40
    }

    /// <summary>
    /// change in orientation
    /// </summary>
    public enum Changes
    {
        FaceUp_Portrait,
        FaceUp_Landscape,
        FaceUp_ReversePortrait,
        FaceUp_ReverseLandscape,
        FaceDown_Portrait,
        FaceDown_Landscape,
        FaceDown_ReversePortrait,
        FaceDown_ReverseLandscape
    }

    /// <summary>
    /// invokes a change in orientation
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="newOrientation">new orientation</param>
    public delegate void VectorsChanged(object sender, Orientations newOrientation);


    /// <summary>
    /// possible states of the stylus
    /// </summary>
    public enum StylusStates
    {
        Unknown = -1,
        Stylus_Out = 0x0800,
        Stylus_In = 0x0400
    }

    /// <summary>
    /// invokes a change in stylus state
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="state">new state</param>
    public delegate void StylusChanged(object sender, StylusStates state);


    #endregion nested

}
