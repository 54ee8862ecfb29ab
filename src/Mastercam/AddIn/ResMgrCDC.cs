/*
 * Looks up localized text by numeric ID through the host's interop layer, reading each result into
 * one shared StringBuilder. The constants fall into library selectors (1 to 3) and string IDs
 * grouped by screen area. GetResStr always reads from the CD_CompareRes library. Each call clears
 * and refills the same buffer and returns a new string built from it.
 */
using System.Text;

namespace Mastercam.AddIn
{
    public class ResMgrCDC
    {
        /// <summary>
        /// Output buffer that the interop call fills; it is created once in the static constructor
        /// and reused by every lookup.
        /// </summary>
        private static StringBuilder ResString;

        /// <summary>
        /// Library selectors passed to GetString; GetResStr passes only CD_CompareRes.
        /// </summary>
        public const int CD_CompareRes = 1;
        public const int MCCoreRes = 2;
        public const int MCControlRes = 3;

        /// <summary>
        /// IDs for control type names, numbered one after another from 1283 for unknown to 1288 for
        /// mill-turn.
        /// </summary>
        public const int IdsCtrlTypeUnknown = 1283;
        public const int IdsCtrlTypeMill = 1284;
        public const int IdsCtrlTypeRouter = 1285;
        public const int IdsCtrlTypeLathe = 1286;
        public const int IdsCtrlTypeWire = 1287;
        public const int IdsCtrlTypeMillTurn = 1288;


        /// <summary>
        /// IDs for the main window and open-file dialog titles and for the tooltips of its buttons
        /// and text boxes.
        /// </summary>
        public const int IdsMainformTitle = 1408;
        public const int IdsOpenFileDialogTitle = 1410;
        public const int IdsBtnDoCompareTooltip = 1411;
        public const int IdsBtnPriorDiffTooltip = 1412;
        public const int IdsBtnNextDiffTooltip = 1413;
        public const int IdsBtnCollapseTooltip = 1414;
        public const int IdsBtnShowAllDiffTooltip = 1415;
        public const int IdsBtnExpandTooltip = 1416;
        public const int IdsBtnFileLeftTooltip = 1417;
        public const int IdsBtnFileRightTooltip = 1418;
        public const int IdsTextBoxControlFileNameTooltip = 1419;
        public const int IdsTextBoxControlDefTypeTooltip = 1420;
        public const int IdsTextBoxPostNameTooltip = 1421;

        /// <summary>
        /// Status bar texts, from the file selection prompt to the difference counters.
        /// </summary>
        public const int IdsStatusBarPanelSelectfile = 1422;
        public const int IdsStatusBarPanelDifferent = 1423;
        public const int IdsStatusBarPanelIdentical = 1424;
        public const int IdsStatusBarPanelDoCompare = 1425;
        public const int IdsStatusBarPanelDiffCountTotal = 1426;
        public const int IdsStatusBarPanelDiffCounter = 1427;

        public const int IdsMainMenuSettings = 1430;
        public const int IdsMenuItemConfiguration = 1431;
        public const int IdsMenuItemAbout = 1434;
        public const int IdsMenuItemExpandPage = 1435;

        /// <summary>
        /// Error and progress messages, then dialog, column header, about-box and help text.
        /// </summary>
        public const int IdsErrorFatal = 1439;
        public const int IdsError = 1440;
        public const int IdsErrorControlDefTypeMismatch = 1441;
        public const int IdsErrorLoadingListView = 1442;
        public const int IdsErrorCreateXML = 1443;
        public const int IdsErrorDLLEntryNotFound = 1444;
        public const int IdsErrorDllNotFound = 1445;
        public const int IdsErrorFileOpen = 1446;
        public const int IdsErrorFileNotExists = 1447;
        public const int IdsMsgLoadingXML = 1450;
        public const int IdsControlDefListDialogTitle = 1451;
        public const int IdsMsgNotMatchingType = 1452;
        public const int IdsColumnHeadType = 1453;
        public const int IdsColumnHeadPost = 1454;
        public const int IdsAbout = 1455;
        public const int IdsCopyright = 1456;
        public const int IdsControlDefinitionCompare = 1457;
        public const int IdsHelpContent = 1458;
        public const int IdsMsgHelp = 1459;
        public const int IdsComparePostText = 1460;

        /// <summary>
        /// Configuration dialog labels, followed by the file dialog filter string.
        /// </summary>
        public const int IdsCfgTitle = 1461;
        public const int IdsCfgInfo = 1462;
        public const int IdsCfgPage = 1463;
        public const int IdsCfgItemPage = 1464;
        public const int IdsCfgData = 1465;
        public const int IdsCfgDatahighlight = 1466;
        public const int IdsCfgForecolor = 1467;
        public const int IdsCfgBackcolor = 1468;
        public const int IdsFileFilter = 1469;

        public const int IdsAddNodeNull = 1479;
        public const int IdsXmlTextNodeCondition = 1480;
        public const int IdsAddNodeFatalError = 1481;

        /// <summary>
        /// Allocating the buffer here means it already exists when GetString first clears and fills
        /// it.
        /// </summary>
        static ResMgrCDC()
        {
            ResString = new StringBuilder(260);
        }

        /// <summary>
        /// Fixes the library to CD_CompareRes, so a caller passes only a string ID, for example
        /// IdsMainformTitle (1408).
        /// </summary>
        public static string GetResStr(int ids)
        {
            return GetString(CD_CompareRes, ids);
        }

        private static string GetString(int dll, int ids)
        {
            // Setting Length to 0 drops the previous result but keeps the allocated capacity, so a
            // shorter string does not inherit leftover characters.
            ResString.Length = 0;
            MastercamInterop.GetResStr(dll, ids, ResString);

            // ToString copies the buffer into a new string, so a caller's result survives the next
            // lookup that overwrites ResString.
            return ResString.ToString();
        }
    }
}
