/*
 * Lets the user edit sensor thresholds, movement sensitivity, polling interval and the
 * hide-at-start option. Values are copied from SensorInfo and Options into the controls when the
 * form is built, and are written back only on Apply. The three thresholds and the sensitivity are
 * shown in tenths: they are multiplied by 10 on load and divided by 10 on save.
 */
using System;

namespace LorvoRix
{
    public partial class Configuration_General : System.Windows.Forms.Form
    {
        public Configuration_General()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because loadOptions writes into the controls that
            // call creates.
            loadOptions();
        }
        
        #region Options
        private void loadOptions()
        {
            // Sensors
            xThreshold.Value = (decimal)(SensorInfo.xThreshold * 10f);
            yThreshold.Value = (decimal)(SensorInfo.yThreshold * 10f);
            zThreshold.Value = (decimal)(SensorInfo.zThreshold * 10f);
            movementSensitivity.Value = (decimal)(SensorInfo.Sensitivity * 10f);
            // The stored interval must lie within the spinner's 100–2000 range set in the
            // designer, or assigning Value throws.
            pollingInterval.Value = SensorInfo.PollingInterval;

            // Configuration
            hideOnLoad.Checked = Options.hideOnLoad;
        }

        // Save the options
        private void saveOptions()
        {
            // Sensors
            SensorInfo.xThreshold = (float)(xThreshold.Value / 10);
            // The division is done in decimal before the cast, so a spinner value of 75 saves as
            // 7.5 rather than 7, and a sensitivity of 2 saves as 0.2.
            SensorInfo.yThreshold = (float)(yThreshold.Value / 10);
            SensorInfo.zThreshold = (float)(zThreshold.Value / 10);
            SensorInfo.Sensitivity = (float)(movementSensitivity.Value / 10);
            SensorInfo.PollingInterval = (int)pollingInterval.Value;
            // Runs only after all five fields are assigned, so the persisted settings include
            // every new value.
            SensorInfo.saveSettings();
            
            // Configuration
            Options.hideOnLoad = hideOnLoad.Checked;
            Options.saveConfiguration();
        }
        #endregion

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            saveOptions();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            // Restores the designer's starting values in the controls only; nothing is saved until
            // Apply is chosen.
            xThreshold.Value = 70;
            yThreshold.Value = 60;
            zThreshold.Value = 90;
            movementSensitivity.Value = 2;
            pollingInterval.Value = 500;
        }
    }
}
