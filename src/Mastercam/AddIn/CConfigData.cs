using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace Mastercam.AddIn
{
    /// <summary>
    /// The add-in's configuration: the colours of the compare and whether the native library logs
    /// its calls. It is saved as XML by CConfig and read back by ConfigXML. Colours are stored as
    /// hex strings; the Color properties are not serialized and keep those strings in step.
    /// </summary>
    public class CConfigData
    {
        /// <summary>
        /// The fore and back colour of one kind of node, as RRGGBB hex strings.
        /// </summary>
        public class ColorStrings
        {
            public string ForeColorString;
            public string BackColorString;

            public ColorStrings() { }

            public ColorStrings(Color fore, Color back)
            {
                ForeColorString = HexString(fore);
                BackColorString = HexString(back);
            }
        }

        private static CConfigData _theConfigData;

        public ColorStrings m_PageColor = new ColorStrings(Color.Black, Color.LightSkyBlue);
        public ColorStrings m_PageItemColor = new ColorStrings(Color.Black, Color.Yellow);
        public ColorStrings m_DataColor = new ColorStrings(Color.Red, Color.White);
        public ColorStrings m_DataHighlightColor = new ColorStrings(Color.White, Color.Blue);
        public ColorStrings m_DataDisplayColor = new ColorStrings(Color.Black, Color.White);

        /// <summary>
        /// Switches on the native library's log of its calls.
        /// </summary>
        public bool ResourceLogging;

        public CConfigData() { }

        /// <summary>
        /// The one shared configuration, read from the configuration file on the first call (the
        /// defaults where there is none).
        /// </summary>
        public static CConfigData GetCConfigData()
        {
            if (_theConfigData == null)
            {
                // ReadConfig asks for the shared data itself, for the file name and the defaults.
                _theConfigData = new CConfigData();
                _theConfigData = new ConfigXML().ReadConfig();
            }
            return _theConfigData;
        }

        /// <summary>
        /// The configuration file, in the user's own application data folder.
        /// </summary>
        [XmlIgnore]
        public string ConfigFileName
        {
            get
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return Path.Combine(Path.Combine(folder, "CD_Compare"), "CD_Compare_Config.xml");
            }
        }

        [XmlIgnore]
        public Color PageForeColor
        {
            get { return ColorFromHexString(m_PageColor.ForeColorString); }
            set { m_PageColor.ForeColorString = HexString(value); }
        }

        [XmlIgnore]
        public Color PageBackColor
        {
            get { return ColorFromHexString(m_PageColor.BackColorString); }
            set { m_PageColor.BackColorString = HexString(value); }
        }

        [XmlIgnore]
        public Color PageItemForeColor
        {
            get { return ColorFromHexString(m_PageItemColor.ForeColorString); }
            set { m_PageItemColor.ForeColorString = HexString(value); }
        }

        [XmlIgnore]
        public Color PageItemBackColor
        {
            get { return ColorFromHexString(m_PageItemColor.BackColorString); }
            set { m_PageItemColor.BackColorString = HexString(value); }
        }

        [XmlIgnore]
        public Color DataForeColor
        {
            get { return ColorFromHexString(m_DataColor.ForeColorString); }
            set { m_DataColor.ForeColorString = HexString(value); }
        }

        [XmlIgnore]
        public Color DataBackColor
        {
            get { return ColorFromHexString(m_DataColor.BackColorString); }
            set { m_DataColor.BackColorString = HexString(value); }
        }

        [XmlIgnore]
        public Color DataHighlightForeColor
        {
            get { return ColorFromHexString(m_DataHighlightColor.ForeColorString); }
            set { m_DataHighlightColor.ForeColorString = HexString(value); }
        }

        [XmlIgnore]
        public Color DataHighlightBackColor
        {
            get { return ColorFromHexString(m_DataHighlightColor.BackColorString); }
            set { m_DataHighlightColor.BackColorString = HexString(value); }
        }

        [XmlIgnore]
        public Color DataDisplayForeColor
        {
            get { return ColorFromHexString(m_DataDisplayColor.ForeColorString); }
            set { m_DataDisplayColor.ForeColorString = HexString(value); }
        }

        [XmlIgnore]
        public Color DataDisplayBackColor
        {
            get { return ColorFromHexString(m_DataDisplayColor.BackColorString); }
            set { m_DataDisplayColor.BackColorString = HexString(value); }
        }

        /// <summary>
        /// The opaque colour of an RRGGBB hex string; throws where the string is not hex.
        /// </summary>
        public Color ColorFromHexString(string hex)
        {
            return Color.FromArgb(unchecked((int)(0xFF000000 | Convert.ToUInt32(hex, 16))));
        }

        private static string HexString(Color color)
        {
            return (color.ToArgb() & 0xFFFFFF).ToString("X6");
        }
    }
}
