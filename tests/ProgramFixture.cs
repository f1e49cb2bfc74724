using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LorvoRix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gyrator.Tests
{
    /// <summary>
    /// runs Gyrator's own Main on a thread of its own, as the program runs, for all the tests
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        /// <summary>
        /// null until the InfoScreen shows; waitFor checks its condition on the test thread while
        /// it is null.
        /// </summary>
        internal InfoScreen infoScreen;

        /// <summary>
        /// read once at construction, before the program starts, so that reset can write back what
        /// was shipped.
        /// </summary>
        private static readonly string[] settingsFiles = { "Options.ini", "SensorInfo.ini", "Events.ini", "Applications.ini" };

        private readonly string[] shippedSettings;

        public ProgramFixture()
        {
            // the input files are deleted before Main starts, so no reading, stylus state or
            // window left by an earlier run is seen at start.
            File.Delete("gsensor.txt");
            File.Delete("stylus.txt");
            File.Delete("foreground.txt");
            // File.ReadAllText throws if any of the four files is missing, so all of them must lie
            // beside the tests.
            shippedSettings = settingsFiles.Select(File.ReadAllText).ToArray();

            start();

            Assert.True(waitFor(() => Application.OpenForms.OfType<InfoScreen>().Any()));
            infoScreen = Application.OpenForms.OfType<InfoScreen>().First();
        }

        #region program's thread
        /// <summary>
        /// starts Gyrator's own Main on a thread of its own
        /// </summary>
        internal static Thread start()
        {
            // the null arguments fit only a Main with no parameters.
            Thread program = new Thread(() => typeof(InfoScreen).Assembly.EntryPoint.Invoke(null, null));
            // a background thread does not keep the test process alive if Main never returns.
            program.IsBackground = true;
            program.Start();
            return program;
        }

        /// <summary>
        /// runs the action on the program's thread
        /// </summary>
        internal T ui<T>(Func<T> action)
        {
            // Invoke blocks until the action has run on the thread that made infoScreen, and
            // throws any exception it raised back on this thread.
            return (T)infoScreen.Invoke(action);
        }

        internal void ui(Action action)
        {
            infoScreen.Invoke(action);
        }

        /// <summary>
        /// waits up to five seconds for the condition, checked on the program's thread
        /// </summary>
        internal bool waitFor(Func<bool> condition)
        {
            // 100 tries with 50 ms between them make the five seconds.
            for (int i = 0; i < 100; i++)
            {
                if (infoScreen == null ? condition() : ui(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        internal string display(string name)
        {
            return ui(() => infoScreen.Controls[name].Text);
        }
        #endregion

        #region device
        /// <summary>
        /// writes a G-sensor reading and waits for the orientation it gives
        /// </summary>
        internal void tilt(string reading, string orientation)
        {
            File.WriteAllText("gsensor.txt", reading);
            Assert.True(waitFor(() => infoScreen.Controls["orientation_Display"].Text == orientation), orientation);
        }

        /// <summary>
        /// puts the stylus In or Out and waits for the sensor to tell
        /// </summary>
        internal void stylus(string state)
        {
            File.WriteAllText("stylus.txt", state);
            Assert.True(waitFor(() => SensorInfo.GetStylusState.ToString() == "Stylus_" + state));
        }

        internal bool logged(string line)
        {
            return waitFor(() => log().Contains(line));
        }

        internal static string[] log()
        {
            return File.Exists("device.log") ? File.ReadAllLines("device.log") : new string[0];
        }
        #endregion

        #region settings
        /// <summary>
        /// writes the rules to Events.ini, loads them and starts an empty device.log
        /// </summary>
        internal void rules(params string[] lines)
        {
            File.WriteAllLines("Events.ini", lines);
            ui(DeviceEventProcessor.loadEvents);
            // deleted after loading, so the log holds only what happens after the new rules are in
            // place.
            File.Delete("device.log");
        }

        /// <summary>
        /// puts back the settings files shipped beside Gyrator.exe and loads them
        /// </summary>
        internal void reset()
        {
            // shippedSettings follows the order of settingsFiles, so each index pairs a file with
            // its own text.
            for (int i = 0; i < settingsFiles.Length; i++)
                File.WriteAllText(settingsFiles[i], shippedSettings[i]);
            File.Delete("foreground.txt");
            ui(() =>
            {
                Options.loadConfiguration();
                SensorInfo.loadSettings();
                DeviceEventProcessor.loadEvents();
                // a test that leaves learning on would otherwise carry it into the next one.
                DeviceEventProcessor.learning = false;
                Applications.loadRules();
            });
        }
        #endregion

        #region forms
        /// <summary>
        /// the menu item found by the texts of the items on its way
        /// </summary>
        internal static MenuItem item(Menu menu, params string[] texts)
        {
            foreach (string text in texts)
                menu = menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text);
            return (MenuItem)menu;
        }

        /// <summary>
        /// the item of the program's own menu
        /// </summary>
        internal MenuItem menu(params string[] texts)
        {
            return item(infoScreen.Menu, texts);
        }

        /// <summary>
        /// clicks the item that opens a dialog and gives the dialog once it shows
        /// </summary>
        internal T open<T>(MenuItem opener) where T : Form
        {
            // the snapshot keeps a form that was already open from being taken for the new dialog.
            Form[] before = ui(() => Application.OpenForms.Cast<Form>().ToArray());
            // BeginInvoke returns at once; a click that shows a modal dialog would keep Invoke
            // from returning until the dialog closes.
            infoScreen.BeginInvoke(new MethodInvoker(opener.PerformClick));
            T form = null;
            // form is set inside the condition, so the value left by the check that succeeds is
            // the one returned.
            Assert.True(waitFor(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !before.Contains(f))) != null));
            return form;
        }

        internal void click(MenuItem menuItem, Form closes)
        {
            ui(menuItem.PerformClick);
            Assert.True(waitFor(() => !closes.Visible));
        }

        internal static T control<T>(Control parent, string name) where T : Control
        {
            // Find searches every descendant; if no control has the name, indexing throws.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// raises what a user's tap raises, through the control's own protected method
        /// </summary>
        internal static void raise(object target, string method)
        {
            // the method is looked up on the runtime type and must take a single EventArgs.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { EventArgs.Empty });
        }

        internal static object field(object target, string name)
        {
            // private fields declared only on a base class are not found by this lookup.
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
        #endregion

        public void Dispose()
        {
            // Exit has to run on the program's thread, where the message loop runs; the test
            // thread does not wait for it.
            infoScreen.BeginInvoke(new MethodInvoker(Application.Exit));
        }
    }

    /// <summary>
    /// every test class marked [Collection("program")] shares one fixture, so Main starts once for
    /// all of them.
    /// </summary>
    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }

    /// <summary>
    /// tests of the running program: each starts with no device.log and leaves the shipped settings
    /// </summary>
    public abstract class ProgramTests : IDisposable
    {
        protected readonly ProgramFixture program;

        protected ProgramTests(ProgramFixture program)
        {
            this.program = program;
            File.Delete("device.log");
        }

        public void Dispose()
        {
            program.reset();
        }
    }

    /// <summary>
    /// a second start of Gyrator's own Main, in an application domain of its own
    /// </summary>
    internal static class ProgramApart
    {
        /// <summary>
        /// starts the program, waits for its first form and for the line in device.log, then
        /// leaves it by Menu > Exit or closes the message; gives the form's title
        /// </summary>
        internal static string run(string line)
        {
            // in a domain of its own the program gets fresh statics and its own open forms, apart
            // from the fixture's program.
            AppDomain domain = AppDomain.CreateDomain("apart", null, AppDomain.CurrentDomain.SetupInformation);
            // DoCallBack passes no arguments, so the line goes in and the title comes back as
            // domain data.
            domain.SetData("line", line);
            domain.DoCallBack(runHere);
            // null when no visible form showed within five seconds, since runHere returns before
            // setting the title.
            return (string)domain.GetData("title");
        }

        private static void runHere()
        {
            string line = (string)AppDomain.CurrentDomain.GetData("line");
            Thread program = ProgramFixture.start();

            Form form = null;
            // stops after five seconds, or once a form is visible and, when a line is given, that
            // line is in device.log.
            for (int i = 0; i < 100 && (form == null || (line != null && !ProgramFixture.log().Contains(line))); i++)
            {
                Thread.Sleep(50);
                form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
            }
            if (form == null)
                return;

            string title = form.Text;
            // the form is closed on its own thread.
            form.Invoke(new MethodInvoker(() =>
            {
                if (form is InfoScreen)
                    ProgramFixture.item(form.Menu, "Menu", "Exit").PerformClick();
                else
                    form.Close();
            }));
            // the title is given only if Main has ended within five seconds of the exit.
            AppDomain.CurrentDomain.SetData("title", program.Join(5000) ? title : "still running");
        }
    }
}
