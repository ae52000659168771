using System;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Job.Seldelio.Exp3.Excel
{
    /// <summary>
    /// Export options. The unit is taken from Param.Unite at construction. Format starts at the
    /// enum's zero value. Export.Run reads only the separator's first character.
    /// </summary>
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        private Unite unit = Param.Unite;
        private InterfaceFileFormat format;
        private string csvSeparator = ";";

        /// <summary>
        /// Gets or sets des pouces utilisation
        /// </summary>
        public Unite Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }

        /// <summary>
        /// Gets or sets format du document d'export
        /// </summary>
        public InterfaceFileFormat Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        /// <summary>
        /// Gets or sets record delimiter for csv file
        /// </summary>
        public string CSVSeparator
        {
            get { return this.csvSeparator; }
            set { this.csvSeparator = value; }
        }
    }
}
