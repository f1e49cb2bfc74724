// Stand-in for the HTC sensors of the device: the G-sensor reads gsensor.txt ("x,y,z" in m/s²,
// none: 0,0,0) and the stylus reads stylus.txt ("In" or "Out", none: In), both from the working folder.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Sensors
{
    /// <summary>
    /// a reading of the G-sensor
    /// </summary>
    public struct GVector
    {
        public double X;
        public double Y;
        public double Z;
    }

    public class HTCGSensor
    {
        private GVector _lastVector;

        /// <summary>
        /// reads the G-sensor
        /// </summary>
        public GVector GetGVector()
        {
            GVector vector = new GVector();
            if (File.Exists("gsensor.txt"))
            {
                string[] parts = File.ReadAllText("gsensor.txt").Split(',');
                // a file caught while it is being written gives the last reading again
                if (parts.Length < 3 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out vector.X)
                    || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out vector.Y)
                    || !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out vector.Z))
                    return _lastVector;
            }
            return _lastVector = vector;
        }
    }

    public enum StylusState
    {
        In,
        Out
    }

    public interface IStylusSensor
    {
    }

    public delegate void StyleEventHandler(IStylusSensor sensor);

    public class HTCStylusSensor : IStylusSensor
    {
        private StylusState _stylusState;

        private Timer pollingTimer;

        /// <summary>
        /// raised on the UI thread when the stylus goes in or out
        /// </summary>
        public event StyleEventHandler StylusStateChanged;

        public HTCStylusSensor()
        {
            _stylusState = readStylusState();

            pollingTimer = new Timer();
            pollingTimer.Interval = 100;
            pollingTimer.Tick += new EventHandler(pollingTimer_Tick);
            pollingTimer.Enabled = true;
        }

        private StylusState readStylusState()
        {
            if (!File.Exists("stylus.txt"))
                return StylusState.In;
            string state = File.ReadAllText("stylus.txt").Trim();
            // a file caught while it is being written keeps the last state
            if (state == "")
                return _stylusState;
            return state == "Out" ? StylusState.Out : StylusState.In;
        }

        private void pollingTimer_Tick(object sender, EventArgs e)
        {
            StylusState state = readStylusState();
            if (state != _stylusState)
            {
                _stylusState = state;
                if (StylusStateChanged != null)
                    StylusStateChanged(this);
            }
        }

        /// <summary>
        /// whether the stylus is in or out
        /// </summary>
        public StylusState StylusState
        {
            get { return _stylusState; }
        }
    }
}
