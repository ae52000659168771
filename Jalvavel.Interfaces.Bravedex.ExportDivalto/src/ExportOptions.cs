using System;
using System.Drawing.Design;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
    /// <summary>
    /// Opzioni di esportazione dati
    /// </summary>
    [Serializable]
    class ExportOptions : LinkOptions
    {

        #region Costruttori

        /// <summary>
        /// Inizializza una nuova istanza di ExportOptions
        /// </summary>
        public ExportOptions()
            : base()
        {
        }

        #endregion
    }
}
