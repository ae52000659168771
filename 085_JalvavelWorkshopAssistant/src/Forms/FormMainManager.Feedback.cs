using Jalvavel.WorkshopAssistant.Modules;
using ValvoNia.Base.Enums;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// The feedback module's registration, moved unchanged out of FormMainManager's constructor (which calls
    /// AddFeedbackModule where it stood, so the tile keeps its first place). It builds the feedback screen
    /// FormFeedbackManager and comes into the build together with it.
    /// </summary>
    internal sealed partial class FormMainManager
    {
        partial void AddFeedbackModule()
        {
            this.moduleManager.AddModule(new ModuleItem(WorkshopAssistantModule.Feedback, string.Concat(ValvoNia.Base.Traduction.TradWord("PFR:Début"), " ", ValvoNia.Base.Traduction.TradWord("CIP:Saisie pointage main-d'oeuvre")), delegate (Context context)
            {
                return true;
            }, delegate (Context context)
            {
                return true;
            }, delegate (Context context)
            {
                return new FormFeedbackManager(context);
            }, (DevComponents.DotNetBar.Metro.eMetroTileColor)8, Jalvavel.WorkshopAssistant.Properties.Resources.feedback, ActionFunctionKey.F2, false));
        }
    }
}
