/*
 * Checks the rules beneath the features on the shared running program: which G-sensor readings
 * give which orientation and screen angle, how the application, stylus and orientation bits of a
 * rule decide whether it runs, how Events.ini round-trips each field, and how the edit, general
 * and events dialogs show, change and reorder settings. Rules are run directly through
 * ProcessOrientationEvents, and their effects are read from device.log.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorvoRix;
using Xunit;

namespace Gyrator.Tests
{
    /// <summary>
    /// the rules, branches and error paths that the features rest on
    /// </summary>
    [Collection("program")]
    public class RuleTests : ProgramTests
    {
        public RuleTests(ProgramFixture program) : base(program)
        {
        }

        [Fact]
        public void thresholdsGiveEveryOrientationAndItsScreenAngle()
        {
            // Each row holds a reading, the orientation it must show, and the screen angle it must
            // log, or null where none is checked. Consecutive rows differ, so each wait proves the
            // new reading was taken; the last row shows that 5.5 in y alone gives Indeterminate
            // with the shipped settings.
            string[,] readings =
            {
                { "0,0,0", "Indeterminate", null },
                { "0,0,-9.8", "Face_Up", null },
                { "0,9.8,9.8", "Face_Down", null },
                { "9.8,9.8,0", "Portrait", "Angle0" },
                { "0,-9.8,0", "Reverse_Portrait", "Angle180" },
                { "9.8,0,0", "Landscape", "Angle90" },
                { "-9.8,0,0", "Reverse_Landscape", "Angle270" },
                { "0,5.5,0", "Indeterminate", null }
            };

            for (int i = 0; i < readings.GetLength(0); i++)
            {
                program.tilt(readings[i, 0], readings[i, 1]);
                if (readings[i, 2] != null)
                    Assert.True(program.logged("ScreenOrientation " + readings[i, 2]), readings[i, 1]);
            }
        }

        [Fact]
        public void windowRuleRunsOnlyForTheWindowInFrontAndItsOrientations()
        {
            program.tilt("0,9.8,0", "Portrait");
            // Two NotesClass rules for Portrait (vibrate, then sound) and an any-window rule for
            // Landscape only, which cannot match here. With no foreground.txt and with MailClass
            // nothing runs; with NotesClass the exact log holds only the first rule's vibrate
            // lines and nothing from second.wav.
            program.rules("NotesClass,1,1,4,", "NotesClass,1,1,2,second.wav", "*,1,2,16,");

            program.ui(DeviceEventProcessor.ProcessOrientationEvents);
            File.WriteAllText("foreground.txt", "MailClass");
            program.ui(DeviceEventProcessor.ProcessOrientationEvents);
            Assert.Empty(ProgramFixture.log());

            File.WriteAllText("foreground.txt", "NotesClass");
            program.ui(DeviceEventProcessor.ProcessOrientationEvents);
            Assert.Equal(new[] { "NLedSetDevice 1 1", "NLedSetDevice 1 0" }, ProgramFixture.log());
        }

        [Fact]
        public void stylusBitsChooseTheRules()
        {
            program.tilt("0,9.8,0", "Portrait");
            // Detection 1025 = 1024 (Stylus In) + 1 (Portrait) and 2049 = 2048 (Stylus Out) + 1;
            // the plain 1 has no stylus bit, so it runs in either state, after the stylus rule, in
            // file order.
            program.rules("*,1,1025,2,in.wav", "*,1,2049,2,out.wav", "*,1,1,2,any.wav");

            program.stylus("Out");
            program.ui(DeviceEventProcessor.ProcessOrientationEvents);
            Assert.Equal(new[] { "PlaySound out.wav", "PlaySound any.wav" }, ProgramFixture.log());

            File.Delete("device.log");
            program.stylus("In");
            program.ui(DeviceEventProcessor.ProcessOrientationEvents);
            Assert.Equal(new[] { "PlaySound in.wav", "PlaySound any.wav" }, ProgramFixture.log());
        }

        [Fact]
        public void eventsIniSavesAndLoadsEachField()
        {
            string[] rules = { "NotesClass,3,1039,10,\\windows\\default.wav", "*,1,15,1," };
            // The blank line between the rules is dropped on load, so saving writes back just the
            // two lines. In the first rule, 1039 = 1024 (Stylus In) + 15 and 10 = 2 (sound) + 8
            // (lock).
            program.rules(rules[0], "", rules[1]);

            program.ui(DeviceEventProcessor.saveEvents);
            Assert.Equal(rules, File.ReadAllLines("Events.ini"));

            DeviceEventProcessor.DeviceEvent notes = (DeviceEventProcessor.DeviceEvent)DeviceEventProcessor.EventsList[0];
            Assert.Equal(new object[] { "NotesClass", 3, 1039, 10, "\\windows\\default.wav" },
                new object[] { notes.Application, notes.Activation, notes.DetectionMask, notes.OptionMask, notes.SoundFile });
        }

        [Fact]
        public void editDialogShowsAndGivesBackEachBit()
        {
            // The bits follow the order of the check boxes below: six orientations, then Stylus In
            // and Out, and six options from rotate to suspend. A mask with one bit set must tick
            // only its box and read back unchanged.
            int[] orientationBits = { 1, 2, 4, 8, 16, 32, 1024, 2048 };
            int[] eventBits = { 1, 2, 4, 8, 16, 32 };

            program.ui(() =>
            {
                foreach (int bit in orientationBits)
                    using (Configuration_Events_Modify modify = new Configuration_Events_Modify("*", bit, 0, ""))
                    {
                        CheckBox[] boxes = { modify.orientation_Portrait, modify.orientation_Landscape, modify.orientation_ReversePortrait, modify.orientation_ReverseLandscape,
                            modify.orientation_FaceDown, modify.orientation_FaceUp, modify.option_StylusIn, modify.option_StylusOut };
                        Assert.Equal(orientationBits.Select(b => b == bit), boxes.Select(b => b.Checked));
                        Assert.Equal(bit, modify.getOrientationMask());
                    }

                foreach (int bit in eventBits)
                    using (Configuration_Events_Modify modify = new Configuration_Events_Modify("*", 0, bit, ""))
                    {
                        CheckBox[] boxes = { modify.option_Rotate, modify.option_Sound, modify.option_Vibrate, modify.option_Lock, modify.option_ScreenOff, modify.option_Suspend };
                        Assert.Equal(eventBits.Select(b => b == bit), boxes.Select(b => b.Checked));
                        Assert.Equal(bit, modify.getEventMask());
                    }

                using (Configuration_Events_Modify modify = new Configuration_Events_Modify("*", 1024, 0, ""))
                {
                    // Any adds all six orientation bits, 1+2+4+8+16+32 = 63, and keeps Stylus In,
                    // giving 1087.
                    ProgramFixture.raise(modify.orientation_Any, "OnClick");
                    Assert.Equal(1024 + 63, modify.getOrientationMask());
                }
            });
        }

        [Fact]
        public void anyAndLearnPickTheApplication()
        {
            // One application rule, Notes for NotesClass; the choices are learn, any (*) and then
            // the rules, so index 2 gives NotesClass.
            File.WriteAllText("Applications.ini", "Notes,NotesClass\r\n\r\n");
            program.ui(Applications.loadRules);
            // Detection 1039 = Stylus In + the four upright orientations; the stylus goes Out
            // first so the later In is a change.
            program.rules("*,2,1039,4,");
            program.tilt("0,9.8,0", "Portrait");
            program.stylus("Out");
            File.WriteAllText("foreground.txt", "MailClass");

            Configuration_Events_Modify modify = program.ui(() => new Configuration_Events_Modify("", 0, 0, ""));
            program.ui(modify.Show);
            ListView choices = ProgramFixture.control<ListView>(modify, "ApplicationChoiceList");
            System.Func<int, string> choose = index => program.ui(() =>
            {
                choices.Items[index].Selected = true;
                ProgramFixture.raise(choices, "OnItemActivate");
                // Deselecting after each activation keeps one item selected at a time for the next
                // choice.
                choices.Items[index].Selected = false;
                return modify.application.Text;
            });

            Assert.Equal("*", choose(1));
            Assert.Equal("NotesClass", choose(2));

            choose(0);
            Assert.True(DeviceEventProcessor.learning);
            // Going In ends learning and takes the window in front, MailClass, as the application;
            // the log stays empty, so that change did not fire the rule, although it matches
            // Stylus In in Portrait.
            program.stylus("In");
            Assert.True(program.waitFor(() => modify.application.Text == "MailClass" && !DeviceEventProcessor.learning));
            Assert.Empty(ProgramFixture.log());
            program.ui(modify.Dispose);
        }

        [Fact]
        public void generalDefaultsShowAndCancelKeepsTheSettings()
        {
            string saved = File.ReadAllText("SensorInfo.ini");
            // An xThreshold of 5 shows in the dialog as 50. The reset button on the second tab
            // shows the defaults, and Cancel must leave both the live value and SensorInfo.ini as
            // they were.
            program.ui(() => SensorInfo.xThreshold = 5);

            Configuration_General general = program.open<Configuration_General>(program.menu("Menu", "Options", "General"));
            string[] boxes = { "xThreshold", "yThreshold", "zThreshold", "movementSensitivity", "pollingInterval" };
            System.Func<decimal[]> values = () => program.ui(() => boxes.Select(name => ProgramFixture.control<NumericUpDown>(general, name).Value).ToArray());
            Assert.Equal(50m, values()[0]);

            program.ui(() =>
            {
                ProgramFixture.control<TabControl>(general, "optionsContainer").SelectedIndex = 1;
                ProgramFixture.control<Button>(general, "resetButton").PerformClick();
            });
            Assert.Equal(new[] { 70m, 60m, 90m, 2m, 500m }, values());

            program.click(ProgramFixture.item(general.Menu, "Cancel"), general);
            Assert.Equal(5, SensorInfo.xThreshold);
            Assert.Equal(saved, File.ReadAllText("SensorInfo.ini"));
        }

        [Fact]
        public void promoteDemoteAndRemoveKeepTheOrder()
        {
            program.rules("A,1,1,1,", "B,1,1,1,", "C,1,1,1,");
            Configuration_Events events = program.open<Configuration_Events>(program.menu("Menu", "Options", "Events"));
            ListView list = ProgramFixture.control<ListView>(events, "eventsList");
            MenuItem promote = ProgramFixture.item(list.ContextMenu, "Promote"), demote = ProgramFixture.item(list.ContextMenu, "Demote");
            // Selects only the row at index and raises OnPopup, which sets which of Promote and
            // Demote are enabled; it returns that state before the click, then the rows' texts
            // after it.
            System.Func<int, MenuItem, string> tap = (index, menuItem) => program.ui(() =>
            {
                foreach (ListViewItem item in list.Items)
                    item.Selected = list.Items.IndexOf(item) == index;
                ProgramFixture.raise(list.ContextMenu, "OnPopup");
                string enabled = promote.Enabled + "," + demote.Enabled;
                menuItem.PerformClick();
                return enabled + ":" + string.Concat(list.Items.Cast<ListViewItem>().Select(item => item.Text));
            });

            // C at the bottom can only be promoted, giving ACB; A at the top can only be demoted,
            // giving CAB; A in the middle allows both, and removing it leaves CB.
            Assert.Equal("True,False:ACB", tap(2, promote));
            Assert.Equal("False,True:CAB", tap(0, demote));
            Assert.Equal("True,True:CB", tap(1, ProgramFixture.item(list.ContextMenu, "Remove Event")));
            program.click(ProgramFixture.item(events.Menu, "Cancel"), events);
        }
    }
}
