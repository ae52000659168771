/*
 * Declares, inside the send-to-production manager form, a private delegate type whose methods take
 * one graphics object and return nothing.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Newtonsoft.Json;
using Jalvavel.Solrozo.Base;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Processes.Plm;
using Jalvavel.Forms.Plm.Nesting;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
    {
        #region Events
        /// <summary>
        /// Being private and nested, only code inside this partial class can declare variables of
        /// this type or invoke them.
        /// </summary>
        private delegate void GraphicsObjectHandler(Jalvavel.Graphics.GraphicsObject graphics);
        #endregion
    }
}
