/*
 * Names which of two panes, left or right, is meant.
 */
using System.Windows.Forms;


namespace Mastercam.AddIn
{
    enum TreeViewPane { Left, Right };

}
