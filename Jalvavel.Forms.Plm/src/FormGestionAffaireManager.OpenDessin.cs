/*
 * Declares four delegate types nested in the partial manager class: one public with no parameters,
 * and three private ones taking nothing, a GraphicsObject or a GraphicsData.
 */
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Events

        public delegate void OpenDessin();
        private delegate void ActionCallback();
        /// <summary>
        /// These two callbacks differ only in their argument's type, which comes from a different
        /// graphics namespace in each.
        /// </summary>
        private delegate void GraphicsObjectCallback(Jalvavel.Graphics.GraphicsObject graphics);
        private delegate void GraphicsDataCallback(ValvoNia.Cad.Graphics.GraphicsData data);
        #endregion//Events
    }
}
