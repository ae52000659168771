/*
 * Holds the serializable settings that Export keeps, serializes and restores, and that the options
 * form binds through bsOptions. Unit starts from Param.Unite when an instance is created, Format
 * starts at its enum default, and CSVSeparator starts as ";".
 */
namespace Jalvavel.Interfaces.Job.Jalnevia.Exp1
{
    using System;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Xls;
    using Jalvavel.Processes.Api.Model.Link;

    [Serializable]
    public class ExportOptions : LinkOptions
    {
        private Unite unit = Param.Unite;
        public Unite Unit {
            get { return unit; }
            set { unit = value; }
        }

        private InterfaceFileFormat format;
        public InterfaceFileFormat Format {
            get { return format; }
            set { format = value; }
        }

        private string csvSeparator = ";";
        public string CSVSeparator {
            get { return csvSeparator; }
            set { csvSeparator = value; }
        }
    }
}
