using System;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Garvevan.Sap.OdPImport
{
    [Serializable]
    public class ImportOptions : LinkOptions
    {
        private OperationMode operationMode;

        /// <summary>
        /// Gets or sets the unit for calculating mass.
        /// </summary>
        public Unite Unit { get; set; }

        private string division = "01";

        /// <summary>
        /// Gets or sets the sap division.
        /// </summary>
        public string Division
        {
            get { return division; }
            set { division = value; }
        }

        private DateTime timeStamp = new DateTime(2018, 5, 24, 9, 00, 00);

        /// <summary>
        /// Gets or sets the time stamp. Set when last import was made.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        /// <summary>
        /// Gets or sets the OperationMode
        /// </summary>
        public OperationMode OperationMode { get => operationMode; set => operationMode = value; }

        [XmlIgnore]
        public int BindableOperationMode { get => (int)operationMode; set => operationMode = (OperationMode)value; }

        /// <summary>
        /// Gets or sets the Connection Options
        /// </summary>
        public SapConnectionOptions ConnectionOptions { get; set; }

        public ImportOptions()
        {
            ConnectionOptions = new SapConnectionOptions();
        }
    }
}
