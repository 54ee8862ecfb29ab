/*
 * Loads the user's color configuration. It starts from the CConfigData that GetCConfigData
 * returns. If that object's ConfigFileName exists, it deserializes the file instead and rebuilds
 * the ten Color properties from the stored hex strings. A failure while reading falls back to the
 * starting object, so the caller receives a configuration rather than an exception from the read.
 */
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;




namespace Mastercam.AddIn
{
    public class ConfigXML
    {
        public ConfigXML()
        {
        }

        public CConfigData ReadConfig()
        {
            //Read From Config File and return the config structure.
            CConfigData configData = CConfigData.GetCConfigData();
            // When the file is missing, the starting object is returned as it came from
            // GetCConfigData.
            if (!File.Exists(configData.ConfigFileName))
            {
                //Return the default structure
                return configData;
            }
            else
            {
                //return the read structure.

                CConfigData cfgData;
                FileStream fs = null;
                try
                {
                    fs = new FileStream(configData.ConfigFileName, FileMode.Open);
                    XmlSerializer ser = new XmlSerializer(typeof(CConfigData));
                    XmlTextReader reader = new XmlTextReader(fs);
                    // A document that contains a DTD makes the reader throw. The catch below turns
                    // that into the fallback result.
                    reader.DtdProcessing = DtdProcessing.Prohibit;
                    cfgData = (CConfigData)ser.Deserialize(reader);

					//The Standard Colors are generated from the Hex string
					cfgData.PageBackColor = configData.ColorFromHexString(cfgData.m_PageColor.BackColorString);
					cfgData.PageForeColor = configData.ColorFromHexString(cfgData.m_PageColor.ForeColorString);
					cfgData.PageItemBackColor = configData.ColorFromHexString(cfgData.m_PageItemColor.BackColorString);
					cfgData.PageItemForeColor = configData.ColorFromHexString(cfgData.m_PageItemColor.ForeColorString);
					cfgData.DataBackColor = configData.ColorFromHexString(cfgData.m_DataColor.BackColorString);
					cfgData.DataForeColor = configData.ColorFromHexString(cfgData.m_DataColor.ForeColorString);
					cfgData.DataHighlightBackColor = configData.ColorFromHexString(cfgData.m_DataHighlightColor.BackColorString);
					cfgData.DataHighlightForeColor = configData.ColorFromHexString(cfgData.m_DataHighlightColor.ForeColorString);


					// The data display pair is restored here as well, although CConfig neither
					// shows nor edits it.
					cfgData.DataDisplayBackColor = configData.ColorFromHexString(cfgData.m_DataDisplayColor.BackColorString);
					cfgData.DataDisplayForeColor = configData.ColorFromHexString(cfgData.m_DataDisplayColor.ForeColorString);
				}
                catch
                {
                    // Any exception from opening, parsing or a hex conversion discards the partly
                    // read object and returns configData instead.
                    return configData;
                }
                finally
                {
                    // Closes the stream on both the success path and the fallback path.
                    if (fs != null)
                        fs.Close();
                }
                return cfgData;
            }
        }

    }
}  //namespace AddIn
