/*
 * Supplies LinkImportManager with a factory that wraps each link import in a FormImportManager
 * together with its link data.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link.Properties;
using ZalneBex;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data.Link
{
    public class LinkHelper
    {
        #region Import

        public static LinkImportManager.FormImportInitializer GetFormImportInitializer()
        {
            // The cast throws InvalidCastException for any import that does not implement
            // ILinkDataImport.
            return linkImport => new FormImportManager(linkImport, ((ILinkDataImport)linkImport).LinkData);
        }

        #endregion
    }
}
