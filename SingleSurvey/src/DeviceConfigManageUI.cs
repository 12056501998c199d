/*
 * Holds device offset records and saves or loads them as XML. WriteXML writes a list of
 * DeviceConfig values as GNSS elements under a Devices root. ReadXML streams a file and fills
 * three fixed slots: one GNSS device and two magnetometers, told apart by their Name and ID
 * attributes. The constructor sets up the slots first, so any slot the file does not match keeps
 * its initial values.
 */
namespace SingleSurvey
{
    using System;

    /// <summary>
    /// A value type, so plain assignment already copies every field; Clone returns that copy boxed
    /// as object.
    /// </summary>
    public struct DeviceConfig : ICloneable
    {
        /// <summary>
        /// 设备号，唯一标识
        /// </summary>
        public string DeviceName;
        /// <summary>
        /// 设备编号
        /// </summary>
        public int DeviceID;
        /// <summary>
        /// 设备偏差距离x
        /// </summary>
        public double DevicePosx;
        /// <summary>
        /// 设备偏差距离y
        /// </summary>
        public double DevicePosy;

        /// <summary>
        /// Sets every field to an empty name and zero values.
        /// </summary>
        public DeviceConfig(bool init = true)
        {
            DeviceName = "";
            DeviceID = 0;
            DevicePosx = 0;
            DevicePosy = 0;
        }

        //实现的Clone()方法返回复件属性的值。
        public object Clone()
        {
            DeviceConfig mycopy = new DeviceConfig(true);
            // string.Clone returns the same reference, and because strings are immutable the copy
            // cannot change through the original.
            mycopy.DeviceName = DeviceName.Clone() as string;
            mycopy.DeviceID = DeviceID;
            mycopy.DevicePosx = DevicePosx;
            mycopy.DevicePosy = DevicePosy;
            return mycopy;
        }
    }

    public partial class OperateDeceiveConfigXML
    {
        /// <summary>
        /// The three slots that ReadXML fills; being structs, reading them out of this object gives
        /// copies.
        /// </summary>
        public DeviceConfig cfgGNSS;
        public DeviceConfig cfgWork1;
        public DeviceConfig cfgWork2;
        /// <summary>
        /// The list order sets the element order, and an empty list still writes a Devices root
        /// with no children.
        /// </summary>
        public static bool WriteXML(System.Collections.Generic.List<DeviceConfig> deCog, string file)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            try
            {
                //添加xml的声明段   
                System.Xml.XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmldecl);
                //添加根节点
                System.Xml.XmlNode rootNode = xmlDoc.CreateElement("Devices");
                xmlDoc.AppendChild(rootNode);

                //添加根节点的子节点
                for (int i = 0; i < deCog.Count; i++)
                {
                    // Each child element is named "GNSS", in list order, as ReadXML expects.
                    System.Xml.XmlElement xeN = xmlDoc.CreateElement("GNSS");
                    xeN.SetAttribute("Name", deCog[i].DeviceName);
                    xeN.SetAttribute("ID", deCog[i].DeviceID.ToString());
                    // Both ToString here and double.Parse in ReadXML use the current culture, so
                    // the two must run with the same decimal separator; under a comma culture, 1.5
                    // is written as "1,5".
                    xeN.SetAttribute("X", deCog[i].DevicePosx.ToString());
                    xeN.SetAttribute("Y", deCog[i].DevicePosy.ToString());
                    rootNode.AppendChild(xeN);
                }
                // The name is given without an extension, so "survey" is saved as "survey.xml",
                // while ReadXML takes the full path.
                xmlDoc.Save(file + ".xml");  //保存到文件
            }
            catch (Exception ex)
            {
                // A failure here is written to the console and reported by returning false.
                Console.WriteLine("init xml document error:{0}", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Goes through the elements in order, and a later matching element overwrites an earlier
        /// one. If the file is missing or a value fails to parse, the error is printed and reading
        /// stops, keeping the slots filled so far.
        /// </summary>
        public void ReadXML(string filepath)
        {
            string xmlpath = filepath;
            try
            {
                using (System.Xml.XmlReader reader
                    = System.Xml.XmlReader.Create(xmlpath))
                {
                    while (reader.Read())
                    {
                        System.Xml.XmlNodeType nType = reader.NodeType;
                        if (nType == System.Xml.XmlNodeType.Element)
                        {
                            // Example: Name="GeoMagnetometer" with ID="2" fills cfgWork2, ID="3"
                            // is ignored, and GNSSDevice matches whatever its ID.
                            if (reader.Name == "GNSS")
                            {
                                if (reader.GetAttribute("Name") == "GNSSDevice")
                                {//获取GNSS
                                    cfgGNSS.DeviceName = "GNSSDevice";
                                    // A missing attribute makes GetAttribute return null, and the
                                    // parse then throws into the catch below.
                                    cfgGNSS.DeviceID = int.Parse(reader.GetAttribute("ID"));
                                    cfgGNSS.DevicePosx = double.Parse(reader.GetAttribute("X"));
                                    cfgGNSS.DevicePosy = double.Parse(reader.GetAttribute("Y"));
                                }
                                else if (reader.GetAttribute("Name") == "GeoMagnetometer"
                                    && reader.GetAttribute("ID") == "1")
                                {//获取磁力仪1
                                    cfgWork1.DeviceName = "GeoMagnetometer";
                                    cfgWork1.DeviceID = int.Parse(reader.GetAttribute("ID"));
                                    cfgWork1.DevicePosx = double.Parse(reader.GetAttribute("X"));
                                    cfgWork1.DevicePosy = double.Parse(reader.GetAttribute("Y"));
                                }
                                else if (reader.GetAttribute("Name") == "GeoMagnetometer"
                                    && reader.GetAttribute("ID") == "2")
                                {//获取磁力仪2
                                    cfgWork2.DeviceName = "GeoMagnetometer";
                                    cfgWork2.DeviceID = int.Parse(reader.GetAttribute("ID"));
                                    cfgWork2.DevicePosx = double.Parse(reader.GetAttribute("X"));
                                    cfgWork2.DevicePosy = double.Parse(reader.GetAttribute("Y"));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("The file could not be read:{0}", e.Message);
            }
        }

        /// <summary>
        /// Gives each slot a named default before any ReadXML call.
        /// </summary>
        public OperateDeceiveConfigXML()
        {
            cfgGNSS = new DeviceConfig(true);
            cfgWork1 = new DeviceConfig(true);
            cfgWork2 = new DeviceConfig(true);
        }
    }
}
