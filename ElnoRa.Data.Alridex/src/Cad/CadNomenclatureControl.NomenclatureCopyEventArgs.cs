/*
 * Nested in the control are event arguments with one copy-to-all-files flag and a matching handler
 * delegate. Beside them, a serializable holder keeps four last-entered strings and round-trips
 * them through XML. GetConfiguration writes the current values as an XML string. LoadConfiguration
 * parses such a string and copies the four values into this same instance, keeping the old values
 * when the input is empty or cannot be parsed.
 */
namespace ElnoRa.Data.Alridex.Cad
{
    using System;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using ValvoNia.Base;
    using ValvoNia.Base.Traductions;
    using ValvoNia.Cad.Import;
    using NormeLin.Plm.Part;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad;
    using ValvoNia.UI.Enums;
    using ValvoNia.UI;
    using ElnoRa;

    public partial class CadNomenclatureControl : SpUserControl, ICustomTradItem
    {
        public class NomenclatureCopyEventArgs : EventArgs
        {
            /// <summary>
            /// Defaults to false until a handler or raiser sets it.
            /// </summary>
            private bool _copyToAllFiles;
            public bool CopyToAllFiles { get => _copyToAllFiles; set { _copyToAllFiles = value; } }
        }

        public delegate void NomenclatureCopyEventHandler(object sender, NomenclatureCopyEventArgs e);
    }

    [Serializable]
    public class LastInputSaving
    {
        private string lastContractInput;
        private string lastProjectInput;
        private string lastDrawingInput;
        private string lastAssemblyInput;

        public string LastContractInput { get => lastContractInput; set => lastContractInput = value; }

        public string LastProjectInput { get => lastProjectInput; set => lastProjectInput = value; }

        public string LastDrawingInput { get => lastDrawingInput; set => lastDrawingInput = value; }

        public string LastAssemblyInput { get => lastAssemblyInput; set => lastAssemblyInput = value; }

        /// <summary>
        /// Every value starts as an empty string, so a fresh instance holds no null strings.
        /// </summary>
        public LastInputSaving()
        {
            this.lastContractInput = String.Empty;
            this.lastProjectInput = String.Empty;
            this.lastDrawingInput = String.Empty;
            this.lastAssemblyInput = String.Empty;
        }

        public string GetConfiguration()
        {
            System.IO.StringWriter stringwriter = new System.IO.StringWriter();
            // XmlSerializer writes the public read-write properties, which map one-to-one onto the
            // four fields.
            System.Xml.Serialization.XmlSerializer xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(LastInputSaving));

            xmlserializer.Serialize(stringwriter, this);
            string configuration = stringwriter.ToString();
            stringwriter.Close();
            stringwriter = null;
            return configuration;
        }

        public void LoadConfiguration(string xmlConfiguration)
        {
            // An empty string skips parsing entirely, so the current values stay as they are.
            if (xmlConfiguration != String.Empty)
            {
                System.IO.StringReader stringreader = new System.IO.StringReader(xmlConfiguration);
                System.Xml.Serialization.XmlSerializer xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(LastInputSaving));
                object objCopier = null;
                // Any deserialization exception is swallowed and objCopier stays null, so
                // malformed XML leaves the values unchanged.
                try
                {
                    objCopier = xmlserializer.Deserialize(stringreader);
                }
                catch { }
                stringreader.Close();

                // Values are copied field by field into this object rather than replacing it, so
                // existing references to this instance see the loaded values.
                if (objCopier != null)
                {
                    lastContractInput = ((LastInputSaving)objCopier).LastContractInput;
                    lastProjectInput = ((LastInputSaving)objCopier).LastProjectInput;
                    lastDrawingInput = ((LastInputSaving)objCopier).LastDrawingInput;
                    lastAssemblyInput = ((LastInputSaving)objCopier).LastAssemblyInput;
                }
            }
        }
    }
}
