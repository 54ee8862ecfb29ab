/*
 * Holds one control definition entry for XML serialization: a post processor name, a control file,
 * a loaded flag and a numeric machine type. The type number is exposed two ways. One is a fixed
 * uppercase tag written to the XML. The other is a localized string for display. Both map the
 * values 0 to 4 and fall back to an unknown text for any other value.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using Mastercam.AddIn;

public class ControlDefinition {
    /// <summary>
    /// Per-instance path in the user's temp folder. It is private, so XmlSerializer does not write
    /// it, and it is exposed read-only through CDDataFilename.
    /// </summary>
    private string CD_LIST_XML_FILENAME = Path.Combine(Path.GetTempPath(), "CD_LIST.xml");
    private const string strTypeName0 = "MILL";
    private const string strTypeName1 = "ROUTER";
    private const string strTypeName2 = "LATHE";
    private const string strTypeName3 = "WIRE";
    private const string strTypeName4 = "MILL-TURN";
    private const string strTypeName5 = "?UNKNOWN?";

    public ControlDefinition() { }

    [XmlIgnore]
    public string CDDataFilename {
        get { return CD_LIST_XML_FILENAME; }
    }


    [XmlElement( ElementName = "CD_Type"  ) ]
    public string CDTypeName {
        get {
            // Example: CDType 4 is written as <CD_Type>MILL-TURN</CD_Type>, while 7 or -1 is
            // written as ?UNKNOWN?.
            switch (this.CDType) {
                case 0:
                    return strTypeName0;
                case 1:
                    return strTypeName1;
                case 2:
                    return strTypeName2;
                case 3:
                    return strTypeName3;
                case 4:
                    return strTypeName4;
                default:
                    return strTypeName5;
            }
        }
        // The empty setter lets XmlSerializer treat this as a read/write property and emit it. The
        // value is dropped, so reading the XML back never restores CDType, which is XmlIgnore and
        // stays 0 after deserialization.
        set { }
    }

    [XmlIgnore]
    public int CDType { get; set; }

    [XmlElement( ElementName = "PostProcessor"  ) ]
    public string PSTname { get; set; }

    [XmlElement( ElementName = "ControlFile"  ) ]
    public string ControlFilename { get; set; }

    [XmlElement( ElementName = "Loaded"  ) ]
    public bool isLoaded { get; set; }

    [XmlIgnore]
    public string CDTypeNameTranslated {
        get {
            // Same index mapping as CDTypeName, but through the resource strings. It is for
            // display only and is not serialized.
            switch (this.CDType) {
                case 0:
                    return ResMgrCDC.GetResStr(ResMgrCDC.IdsCtrlTypeMill);
                case 1:
                    return ResMgrCDC.GetResStr(ResMgrCDC.IdsCtrlTypeRouter);
                case 2:
                    return ResMgrCDC.GetResStr(ResMgrCDC.IdsCtrlTypeLathe);
                case 3:
                    return ResMgrCDC.GetResStr(ResMgrCDC.IdsCtrlTypeWire);
                case 4:
                    return ResMgrCDC.GetResStr(ResMgrCDC.IdsCtrlTypeMillTurn);
                default:
                    return ResMgrCDC.GetResStr(ResMgrCDC.IdsCtrlTypeUnknown);
            }
        }
        set { }
    }
}
