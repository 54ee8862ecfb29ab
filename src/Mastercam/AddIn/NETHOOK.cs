/*
 * Runs the add-in when the host calls it: builds the comparison form, shows it modally only if its
 * startup check returns true, then disposes it and reports any exception in a message box.
 */
using System;
using System.Windows.Forms;

using SyncScrollTree;


namespace Mastercam.AddIn
{
    public class NETHOOK : Mastercam.App.NetHook3App
    {
        public override Mastercam.App.Types.MCamReturn Run(int param)
        {
            try
            {
                frmCD_Compare frm = new frmCD_Compare();
                if (frm.InitializeStartup())
                {
                    frm.ShowDialog();
                    try
                    {
                        // Resource libraries are freed only after the dialog closes, and any
                        // failure here is swallowed so that Dispose still runs.
                        MastercamInterop.FreeResDLLs();
                    }
                    catch
                    {
                    }
                }
                frm.Dispose();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            return Mastercam.App.Types.MCamReturn.NoErrors;
        }
    }
}
