using System;
using System.IO;
using System.Reflection;

namespace LorvoRix
{
    static class Options
    {
        internal static string path;
        internal static bool hideOnLoad;

        /// <summary>
        /// Does the static mojo needed to make "Options" object.
        /// </summary>
        static Options()
        {
            // A missing Options.ini throws out of this static constructor and leaves the class
            // unusable.
            path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Options.ini");

            loadConfiguration();
        }

        /// <summary>
        /// The Method to load Options configuration in to
        /// the static Options Objecy at runtime.
        /// </summary>
        internal static void loadConfiguration()
        {
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    while (!sr.EndOfStream)
                    {
                        string s = sr.ReadLine();
                        string[] i = s.Split(',');

                        switch (i[0])
                        {
                            case "hideOnLoad":
                                // The value must be an integer: 0 gives false and any other number
                                // true. Text like "true" throws, and a later line for the same key
                                // overrides an earlier one.
                                hideOnLoad = Convert.ToBoolean(int.Parse(i[1]));
                                break;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The method to save configuration from the
        /// static Options Object to file.
        /// </summary>
        internal static void saveConfiguration()
        {
            try
            {
                StreamWriter sw = new StreamWriter(path);
                // The whole file is rewritten with only this key, in the 1/0 form that
                // loadConfiguration parses.
                sw.WriteLine("hideOnLoad," + ((hideOnLoad == true) ? 1:0));
                sw.Close();
            }
            catch
            {
                throw;
            }
        }
    }

}
