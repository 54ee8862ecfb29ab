using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Mastercam.AddIn
{
    /// <summary>
    /// The add-in's calls into its native library CDC.DLL, which reads the host's control
    /// definitions and serves the resource library's strings.
    /// </summary>
    public static class MastercamInterop
    {
        private const string CdcDll = "CDC.DLL";

        /// <summary>
        /// Fills the buffer with the folder the add-in's libraries are loaded from.
        /// </summary>
        [DllImport(CdcDll)]
        public static extern bool GetCHookDir(StringBuilder path);

        /// <summary>
        /// Fills the buffer with the host's current folder.
        /// </summary>
        [DllImport(CdcDll)]
        public static extern bool GetCurrentMCDir(StringBuilder path);

        /// <summary>
        /// Loads the resource libraries; false when their strings cannot be loaded.
        /// </summary>
        [DllImport(CdcDll)]
        public static extern bool InitResDLLs();

        [DllImport(CdcDll)]
        public static extern void FreeResDLLs();

        /// <summary>
        /// Copies string ids of resource library dll into the buffer; false for an id it lacks.
        /// </summary>
        [DllImport(CdcDll)]
        public static extern bool GetResStr(int dll, int ids, StringBuilder text);

        /// <summary>
        /// Opens topic helpId of the help file.
        /// </summary>
        [DllImport(CdcDll)]
        public static extern bool GetDialogHelp(string helpFile, int helpId);

        [DllImport(CdcDll)]
        public static extern void EnableLog(bool enable);

        /// <summary>
        /// Writes the definition of that type and post in the control file as tree XML to
        /// xmlFile, and its post text set to the _TEXT file beside it.
        /// </summary>
        [DllImport(CdcDll)]
        public static extern bool CreateXMLFile(string controlFile, string postFile, int cdType, string xmlFile);

        /// <summary>
        /// Writes the one control definition a machine definition names to the list file.
        /// </summary>
        [DllImport(CdcDll)]
        public static extern bool GetCDefFromMD(string listFile, string machineFile);

        /// <summary>
        /// Writes each definition in the control file to the list file and returns their count.
        /// </summary>
        [DllImport(CdcDll)]
        public static extern int GetDefintionsInFile(string listFile, string controlFile);

        /// <summary>
        /// Tells the user that CDC.DLL could not be used. Its strings are not read, since the
        /// library that serves them is the one that failed.
        /// </summary>
        public static void ReportFatalChookDllProblem(int ids)
        {
            string problem = (ids == ResMgrCDC.IdsErrorDllNotFound)
                ? "The library " + CdcDll + " could not be found."
                : "The library " + CdcDll + " lacks a function this add-in needs.";
            MessageBox.Show(problem + " (" + ids + ")", "CD Compare", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
