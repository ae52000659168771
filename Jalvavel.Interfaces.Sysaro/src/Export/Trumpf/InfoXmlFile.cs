/*
 * Models a PPSImport XML document and writes it to a file. The document has a Version attribute, a
 * ProductionOrders list and a Parts list. Write serialises the object through WaDataSerializer and
 * saves the resulting text at the given path.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
    [Serializable]
    [XmlRoot("PPSImport", IsNullable = false)]
    public class InfoXmlFile
    {
        private string version;
        private List<InfoXmlRow> rowdata;
        private List<PartXmlRow> rowPartdata;


        [XmlAttribute("Version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        [XmlArray("ProductionOrders"), XmlArrayItem("ProductionOrder", typeof(InfoXmlRow))]
        public List<InfoXmlRow> RowData
        {
            get { return rowdata; }
            set { rowdata = value; }
        }

        [XmlArray("Parts"), XmlArrayItem("Part", typeof(PartXmlRow))]
        public List<PartXmlRow> RowPartData
        {
            get { return rowPartdata; }
            set { rowPartdata = value; }
        }



        #region Constructeurs

        public InfoXmlFile()
        {
            // A new file starts with version B and empty lists, so rows can be added right away.
            Version = "B";
            RowData = new List<InfoXmlRow>();
            RowPartData = new List<PartXmlRow>();
        }
        #endregion


        #region Méthode
        public bool Write(String fullPath)
        {
            var serializeur= new WaDataSerializer<InfoXmlFile>();
            var strContent= serializeur.Serialize(this);
            try
            {
                // The StreamWriter overwrites any existing file at fullPath, and WriteLine adds a
                // line break after the XML. Any exception while opening or writing makes the
                // method return false.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fullPath))
                {
                    sw.WriteLine(strContent);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

    }
}
