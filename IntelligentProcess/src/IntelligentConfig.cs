/*
 * Loads and saves a settings object as XML, with one element each for the height filter, water
 * filter, sampling, result output and GNSS settings, and each value held in attributes. ReadXML
 * streams the file and fills a fresh IntelligentCfg by element name, so element order in the file
 * does not matter. WriteXML builds a document from the same object and saves it to a fixed
 * location. Enum values are written as their ToString text and read back with Enum.Parse, so
 * attribute and enum member names must match on both sides for a round trip.
 */
using IntelligentProcess.DataStruct;
using System;
using System.Xml;
namespace IntelligentProcess
{
    public class IntelligentConfig
    {
        /// <summary>
        /// Reads forward with XmlReader and looks only at start elements, skipping text, unknown
        /// elements and the empty path elements. Any exception from opening or parsing is caught
        /// and the partly filled object is returned. Fields not yet reached keep the values set by
        /// the IntelligentCfg constructor. For example, a bad FilterIntensity on an HFilter that
        /// comes first leaves the later WFilter, GNSSFilter and Sample at those values.
        /// </summary>
        public static IntelligentCfg ReadXML(String filepath)
        {
            String configPath=null;
            IntelligentCfg cfg = new IntelligentCfg(true);
            configPath = filepath;
            try
            {
                using (XmlReader reader = XmlReader.Create(configPath))
                {

                    while (reader.Read())
                    {
                        XmlNodeType nodeType = reader.NodeType;//元素类型


                        //element
                        if (nodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "Resoutput")
                            {
                                // Enum.Parse throws when the attribute is absent (null) or names
                                // no member, which ends reading through the catch below.
                                cfg.Resoutput.ResultData = (EnumResoutputData)Enum.Parse(typeof(EnumResoutputData), reader.GetAttribute("ResultData"));
                                cfg.Resoutput.Resputefile = (EnumResoutputFile)Enum.Parse(typeof(EnumResoutputFile), reader.GetAttribute("Resputefile"));
                            }
                            if (reader.Name == "HFilter")
                            {

                                cfg.HeighFilter.FilterMethod = (EnumFilterWay)Enum.Parse(typeof(EnumFilterWay), reader.GetAttribute("FilterMethod"));
                                // int.Parse uses the current culture and throws on a missing or
                                // non-numeric value.
                                cfg.HeighFilter.FilterIntensity = int.Parse(reader.GetAttribute("FilterIntensity"));
                            }
                            if (reader.Name == "WFilter")
                            {

                                reader.GetAttribute("FilterMethod");
                                cfg.WaterFilter.FilterMethod = (EnumFilterWay)Enum.Parse(typeof(EnumFilterWay), reader.GetAttribute("FilterMethod"));
                                cfg.WaterFilter.FilterIntensity = int.Parse(reader.GetAttribute("FilterIntensity"));
                            }
                            if (reader.Name == "GNSSFilter")
                            {

                                // The element and its attribute share the name GNSSFilter,
                                // matching what WriteXML emits.
                                cfg.GNSSFilter.GNSSState = (EnumGNSS)Enum.Parse(typeof(EnumGNSS), reader.GetAttribute("GNSSFilter"));

                            }
                            if (reader.Name == "Sample")
                            {
                                cfg.Sample.SampleMethod = (EnumSampleWay)Enum.Parse(typeof(EnumSampleWay), reader.GetAttribute("SampleMethod"));
                                cfg.Sample.SampleIntensity = int.Parse(reader.GetAttribute("SampleIntensity"));
                            }
                            
                        }


                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("The file couold not found", e.Message);
            }
            return cfg;
        }

        /// <summary>
        /// The target path is built from IntelligentForm.fileNamePath and a resource string rather
        /// than passed in, so ReadXML sees these values only when given that same path. Any
        /// exception while building or saving gives false.
        /// </summary>
        public static bool WriteXML(IntelligentCfg cfg)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                //  创建类型声明节点  
                XmlNode node = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(node);
                //  创建根节点
                XmlNode root = xmlDoc.CreateElement("IntelligentConfig");
                xmlDoc.AppendChild(root);
                
                XmlElement elem1 = xmlDoc.CreateElement("WFilter");
                elem1.SetAttribute("FilterMethod", cfg.WaterFilter.FilterMethod.ToString());
                elem1.SetAttribute("FilterIntensity", cfg.WaterFilter.FilterIntensity.ToString());
                root.AppendChild(elem1);
                
                XmlElement elem2 = xmlDoc.CreateElement("HFilter");
                elem2.SetAttribute("FilterMethod", cfg.HeighFilter.FilterMethod.ToString());
                elem2.SetAttribute("FilterIntensity", cfg.HeighFilter.FilterIntensity.ToString());
                root.AppendChild(elem2);

                XmlElement elem3 = xmlDoc.CreateElement("Sample");
                elem3.SetAttribute("SampleMethod", cfg.Sample.SampleMethod.ToString());
                elem3.SetAttribute("SampleIntensity", cfg.Sample.SampleIntensity.ToString());
                root.AppendChild(elem3);

                XmlElement elem4 = xmlDoc.CreateElement("Resoutput");
                elem4.SetAttribute("ResultData", cfg.Resoutput.ResultData.ToString());
                elem4.SetAttribute("Resputefile", cfg.Resoutput.Resputefile.ToString());
                root.AppendChild(elem4);

                XmlElement elem5 = xmlDoc.CreateElement("GNSSFilter");
                elem5.SetAttribute("GNSSFilter", cfg.GNSSFilter.GNSSState.ToString());
                root.AppendChild(elem5);

                // OutPutPath and InPutPath are written empty, and ReadXML does not read them.
                XmlNode elem6 = xmlDoc.CreateElement("OutPutPath");
                root.AppendChild(elem6);

                XmlElement elem7 = xmlDoc.CreateElement("InPutPath");
                root.AppendChild(elem7);

                // XmlDocument.Save overwrites any existing file at this path.
                xmlDoc.Save(IntelligentForm.fileNamePath + "\\" + Properties.Resources.ConfigPath + ".xml");
            }
            catch (Exception e)
            {
                Console.WriteLine("The file couold not found", e.Message);
                return false;
            }
            // Returns true only when the file has been built and saved; a failure returns false.
            return true;

        }


    }
}
