/*
 * Reads Applications.ini, next to the running assembly, into a shared list the first time the
 * class is used, with one title and detail taken from each comma-separated line. It also checks
 * Windows CE windows through coredll.dll, by comparing a window class with the current foreground
 * window.
 */
using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;

namespace LorvoRix
{
    static class Applications
    {
        internal static ArrayList ApplicationList = new ArrayList();
        internal class Application
        {
            internal string Title;
            internal string Detail;

            internal Application(string Title, string Detail)
            {
                this.Title = Title;
                this.Detail = Detail;
            }
        }
        internal static string path;

        static Applications()
        {
            path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Applications.ini");

            // This runs on first use of the class, so a missing or unreadable file shows up there
            // as a type-initialization error.
            loadRules();
        }

        internal static void loadRules()
        {
            try
            {
                // The list is cleared first, so calling this again replaces the entries instead of
                // adding to them.
                ApplicationList.Clear();
                using (StreamReader sr = new StreamReader(path))
                {
                    while (!sr.EndOfStream)
                    {
                        string s = sr.ReadLine();
                        string[] i = s.Split(',');
                        // A line such as "Mail,Inbox" gives title Mail and detail Inbox; lines
                        // with no comma are skipped, and fields after the second are ignored.
                        if (i.Length > 1)
                            ApplicationList.Add(new Application(i[0], i[1]));
                    }
                }
            }
            catch
            {
                throw;
            }
        }


        #region P/Invoke

        [DllImport("coredll.dll")]
        internal static extern IntPtr GetForegroundWindow();

        [DllImport("coredll.dll", EntryPoint = "FindWindowW", SetLastError = true)]
        private static extern IntPtr FindWindowCE(string lpClassName, string lpWindowName);

        internal static bool isProgramActive(string p)
        {
            // The window is found by class name only, and the result is true only when it is the
            // foreground window.
            if (FindWindowCE(p, null) != GetForegroundWindow())
                return false;
           return true;
        }

        [DllImport("coredll.dll")]
        internal static extern int GetClassName(IntPtr hWnd, StringBuilder buf, int nMaxCount);

        internal static string getForegroundWindowClassName()
        {
            StringBuilder s = new StringBuilder(256);
            GetClassName(GetForegroundWindow(), s, s.Capacity);
            return s.ToString();
       }
        #endregion

    }
}
