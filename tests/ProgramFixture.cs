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
        internal InfoScreen infoScreen;

        public ProgramFixture()
        {
            File.Delete("gsensor.txt");
            File.Delete("stylus.txt");
            File.Delete("foreground.txt");

            Thread program = new Thread(() => typeof(InfoScreen).Assembly.EntryPoint.Invoke(null, null));
            program.IsBackground = true;
            program.Start();

            Assert.True(waitFor(() => Application.OpenForms.OfType<InfoScreen>().Any()));
            infoScreen = Application.OpenForms.OfType<InfoScreen>().First();
        }

        /// <summary>
        /// runs the action on the program's thread
        /// </summary>
        internal T ui<T>(Func<T> action)
        {
            return (T)infoScreen.Invoke(action);
        }

        /// <summary>
        /// waits up to five seconds for the condition, checked on the program's thread
        /// </summary>
        internal bool waitFor(Func<bool> condition)
        {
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

        /// <summary>
        /// writes a G-sensor reading and waits for the orientation it gives
        /// </summary>
        internal void tilt(string reading, string orientation)
        {
            File.WriteAllText("gsensor.txt", reading);
            Assert.True(waitFor(() => infoScreen.Controls["orientation_Display"].Text == orientation), orientation);
        }

        internal bool logged(string line)
        {
            return waitFor(() => File.Exists("device.log") && File.ReadAllLines("device.log").Contains(line));
        }

        public void Dispose()
        {
            infoScreen.BeginInvoke(new MethodInvoker(Application.Exit));
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
