/*
 * Serializable link options carrying one setting, Section, which the options form edits through
 * data binding and the export passes to its drawing query.
 */
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.Brinolor.JobExport
{
    [Serializable()]
    public class ExportOptions : LinkOptions
    {
        #region Variables

        private string section = "NOM LIBELLE";

        #endregion

        #region Properties

        public string Section { get { return this.section; } set { this.section = value; } }

        #endregion

        #region Constructors

        public ExportOptions()
        {
        }

        #endregion
    }
}
