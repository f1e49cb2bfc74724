/*
 * Drives the running program through each feature via the shared ProgramFixture: sensor readings
 * and stylus states go in as the files the stubs poll, rules and settings go in as .ini files, and
 * device effects come back as lines of device.log. Tests that need a fresh start run a second copy
 * apart and check the title of its first form.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LorvoRix;
using Xunit;

namespace Gyrator.Tests
{
    /// <summary>
    /// one test for each thing the program does, through the program as it runs
    /// </summary>
    [Collection("program")]
    public class FeatureTests : ProgramTests
    {
        public FeatureTests(ProgramFixture program) : base(program)
        {
        }

        [Fact]
        public void startShowsTheOrientationOfTheGSensor()
        {
            // gsensor.txt may still hold a reading left by an earlier test; 0,0,0, which the stub
            // also gives when there is no file, reads Indeterminate.
            program.tilt("0,0,0", "Indeterminate");
            program.tilt("0,9.8,0", "Portrait");
        }

        [Fact]
        public void orientationRuleRotatesTheScreen()
        {
            // Starting from Portrait makes the next reading a change; with the shipped rules,
            // Reverse_Landscape turns the screen to Angle270.
            program.tilt("0,9.8,0", "Portrait");
            program.tilt("-9.8,0,0", "Reverse_Landscape");

            Assert.True(program.logged("ScreenOrientation Angle270"));
        }

        [Fact]
        public void stylusRuleRunsWhenTheStylusGoesOut()
        {
            // Any window, activation 2, detection mask 2063 = 2048 (Stylus Out) + 15 (the four
            // upright orientations), option mask 4 (vibrate), no sound.
            program.rules("*,2,2063,4,");
            program.tilt("0,9.8,0", "Portrait");
            // Going In first makes Out a change that the sensor's poll reports; the log is then
            // cleared so only the effects of going Out are checked.
            program.stylus("In");
            File.Delete("device.log");

            program.stylus("Out");

            Assert.True(program.logged("NLedSetDevice 1 1"));
            Assert.Equal("Stylus_Out", program.display("stylus_Display"));
        }

        [Fact]
        public void eachActionOfARuleReachesTheDevice()
        {
            // Row n is the exact device.log expected from option mask 1 << n, in the order of the
            // edit dialog's option boxes.
            string[][] effects =
            {
                new[] { "ScreenOrientation Angle0" },
                new[] { "PlaySound \\windows\\default.wav" },
                new[] { "NLedSetDevice 1 1", "NLedSetDevice 1 0" },
                new[] { "keybd_event 0x85 down", "keybd_event 0x85 up" },
                new[] { "SetSystemPowerState 0x100000" },
                new[] { "SetSystemPowerState 0x200000" }
            };
            program.tilt("0,9.8,0", "Portrait");

            for (int bit = 0; bit < effects.Length; bit++)
            {
                // One Portrait-only rule per pass; rules empties device.log, so only that bit's
                // lines are compared. Rotate in Portrait gives Angle0.
                program.rules("*,1,1," + (1 << bit) + ",\\windows\\default.wav");
                program.ui(DeviceEventProcessor.ProcessOrientationEvents);

                Assert.Equal(effects[bit], ProgramFixture.log());
            }
        }

        [Fact]
        public void eventsDialogAppliesTheRules()
        {
            Configuration_Events events = program.open<Configuration_Events>(program.menu("Menu", "Options", "Events"));
            ListView list = ProgramFixture.control<ListView>(events, "eventsList");
            program.ui(() =>
            {
                // OnPopup, raised as a tap would raise it, lets the context menu act on the
                // selected rule; after Stylus its activation is 3, and Add Event adds a blank rule
                // that the file lists first.
                list.Items[0].Selected = true;
                ProgramFixture.raise(list.ContextMenu, "OnPopup");
                ProgramFixture.item(list.ContextMenu, "Stylus").PerformClick();
                ProgramFixture.item(list.ContextMenu, "Add Event").PerformClick();
            });
            program.click(ProgramFixture.item(events.Menu, "Apply"), events);

            Assert.Equal(new[] { "<NEW EVENT>,0,0,0,", "*,3,15,1," }, File.ReadAllLines("Events.ini"));
            Assert.Equal(2, DeviceEventProcessor.EventsList.Count);

            events = program.open<Configuration_Events>(program.menu("Menu", "Options", "Events"));
            list = ProgramFixture.control<ListView>(events, "eventsList");
            // Removing a row and then pressing Cancel leaves the file and the loaded rules as
            // Apply left them.
            program.ui(() => list.Items.RemoveAt(0));
            program.click(ProgramFixture.item(events.Menu, "Cancel"), events);

            Assert.Equal(2, File.ReadAllLines("Events.ini").Length);
            Assert.Equal(2, DeviceEventProcessor.EventsList.Count);
        }

        [Fact]
        public void editEventDialogHandsBackTheRule()
        {
            Configuration_Events events = program.open<Configuration_Events>(program.menu("Menu", "Options", "Events"));
            ListView list = ProgramFixture.control<ListView>(events, "eventsList");
            program.ui(() => list.Items[0].Selected = true);

            Configuration_Events_Modify modify = program.open<Configuration_Events_Modify>(ProgramFixture.item(list.ContextMenu, "Edit Event"));
            program.ui(() =>
            {
                // Stylus In and Sound are toggled; the fifth tab's default button fills in
                // \windows\default.wav.
                modify.application.Text = "NotesClass";
                ProgramFixture.raise(modify.option_StylusIn, "OnClick");
                ProgramFixture.raise(modify.option_Sound, "OnClick");
                ProgramFixture.control<TabControl>(modify, "eventConfiguration").SelectedIndex = 4;
                ProgramFixture.control<Button>(modify, "soundFile_SetDefault").PerformClick();
            });
            program.click(ProgramFixture.item(modify.Menu, "Apply"), modify);

            // Detection 1039 = 1024 (Stylus In) + 15; options 3 = 1 (rotate) + 2 (sound).
            Assert.Equal(new[] { "NotesClass", "1", "1039", "3", "\\windows\\default.wav" },
                program.ui(() => list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()));
            program.click(ProgramFixture.item(events.Menu, "Cancel"), events);
        }

        [Fact]
        public void generalOptionsApplyAndTakeEffect()
        {
            program.tilt("0,0,0", "Indeterminate");
            Configuration_General general = program.open<Configuration_General>(program.menu("Menu", "Options", "General"));
            program.ui(() =>
            {
                // With the shipped thresholds, 0,5.5,0 reads Indeterminate; after Apply with
                // yThreshold 50, it reads Portrait.
                ProgramFixture.control<NumericUpDown>(general, "yThreshold").Value = 50;
                ProgramFixture.control<CheckBox>(general, "hideOnLoad").Checked = true;
            });
            program.click(ProgramFixture.item(general.Menu, "Apply"), general);

            Assert.Contains("yThreshold,50", File.ReadAllLines("SensorInfo.ini"));
            Assert.Equal(new[] { "hideOnLoad,1" }, File.ReadAllLines("Options.ini"));
            program.tilt("0,5.5,0", "Portrait");
        }

        [Fact]
        public void moveWithinTheSensitivityLeavesTheOrientation()
        {
            program.tilt("0,0,0", "Indeterminate");
            program.ui(() => SensorInfo.Sensitivity = 2f);

            // Going from 6.5 to 5.5 moves y by 1.0, under sensitivity 2, so Portrait stays even
            // though 5.5 alone reads Indeterminate; 3 is far enough from both readings to be
            // taken.
            program.tilt("0,6.5,0", "Portrait");
            File.WriteAllText("gsensor.txt", "0,5.5,0");
            Thread.Sleep(3 * SensorInfo.PollingInterval);
            Assert.Equal("Portrait", program.display("orientation_Display"));

            program.tilt("0,3,0", "Indeterminate");
        }

        [Fact]
        public void hideOnLoadMinimisesAtStart()
        {
            // Options.ini is read at start, so a second program started apart shows the effect;
            // Dispose's reset restores the file.
            File.WriteAllText("Options.ini", "hideOnLoad,1");

            Assert.Equal("Gyrator 2", ProgramApart.run("ShowWindow 6"));
            Assert.Contains("ShowWindow 6", ProgramFixture.log());
        }

        [Fact]
        public void minimiseHidesTheWindow()
        {
            program.ui(program.menu("Minimise").PerformClick);

            Assert.True(program.logged("ShowWindow 6"));
        }

        [Fact]
        public void aboutShowsTheVersion()
        {
            Form about = program.open<Form>(program.menu("Menu", "About"));
            // The text sits in a private field; the form is closed before the asserts so a failure
            // cannot leave it open.
            string text = program.ui(() => (string)ProgramFixture.field(about, "msgbox_text"));
            program.ui(about.Close);

            Assert.Equal("About", about.Text);
            Assert.EndsWith("Version: " + typeof(InfoScreen).Assembly.GetName().Version, text);
        }

        [Fact]
        public void exitPutsTheScreenBackUpright()
        {
            // The copy apart reads the same gsensor.txt, so it starts at Angle90; the log is
            // emptied first so that this line is its own, and its Exit logs Angle0 last.
            program.tilt("9.8,0,0", "Landscape");
            File.Delete("device.log");

            Assert.Equal("Gyrator 2", ProgramApart.run("ScreenOrientation Angle90"));
            Assert.Equal("ScreenOrientation Angle0", ProgramFixture.log().Last());
        }

        [Fact]
        public void missingOrBrokenSettingsFileGivesCriticalError()
        {
            // Without Options.ini the first visible form is a Critical Error message; reset then
            // restores that file so the second case fails only on xThreshold.
            File.Delete("Options.ini");
            Assert.Equal("Critical Error", ProgramApart.run(null));

            program.reset();
            File.WriteAllText("SensorInfo.ini", "xThreshold,seventy");
            Assert.Equal("Critical Error", ProgramApart.run(null));
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
    }
}
