// Stand-in for the CAM host program's add-in API: only the members the add-in calls. The host
// itself can't be had on these machines.
using System;
using System.IO;

namespace Mastercam.App
{
    /// <summary>
    /// Base class of an add-in; the host creates the add-in's subclass and calls Run.
    /// </summary>
    public class NetHook3App
    {
        public virtual Types.MCamReturn Run(int param)
        {
            return Types.MCamReturn.NoErrors;
        }
    }
}

namespace Mastercam.App.Types
{
    public enum MCamReturn
    {
        NoErrors
    }
}

namespace Mastercam.IO
{
    /// <summary>
    /// The host's folders, read from the settings MCAM_SHARED_DIR and MCAM_MAIN_DIR.
    /// </summary>
    public static class SettingsManager
    {
        /// <summary>
        /// MCAM_SHARED_DIR, else the sample shared folder stubs/Shared of this checkout (the host
        /// stand-in is built into bin/, beside stubs/).
        /// </summary>
        public static string SharedDirectory
        {
            get { return Setting("MCAM_SHARED_DIR", Path.Combine("..", "stubs", "Shared")); }
        }

        /// <summary>
        /// MCAM_MAIN_DIR, else the folder of the host stand-in.
        /// </summary>
        public static string MainDirectory
        {
            get { return Setting("MCAM_MAIN_DIR", "."); }
        }

        private static string Setting(string name, string relativeDefault)
        {
            string value = Environment.GetEnvironmentVariable(name);
            if (!string.IsNullOrEmpty(value))
                return value;
            string hostDir = Path.GetDirectoryName(typeof(SettingsManager).Assembly.Location);
            return Path.GetFullPath(Path.Combine(hostDir, relativeDefault));
        }
    }

    /// <summary>
    /// The host's event log; the stand-in writes each event to standard error.
    /// </summary>
    public static class EventManager
    {
        public static void LogEvent(Types.MessageSeverityType severity, string source, string message)
        {
            Console.Error.WriteLine("{0} [{1}] {2}", severity, source, message);
        }
    }
}

namespace Mastercam.IO.Types
{
    /// <summary>
    /// The add-in logs its errors as severity 2.
    /// </summary>
    public enum MessageSeverityType
    {
        Error = 2
    }
}
