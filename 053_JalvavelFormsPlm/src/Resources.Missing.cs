// The lock entity names of the project screen (FormProjectManager's VerrouContract) in the part's resource table; written from
// that caller. Their entries did not come with the commit: each is read by its name from the table, as the generated members are.
namespace Jalvavel.Forms.Plm
{
    internal partial class Resources
    {
        /// <summary>The entity name under which the project's contract is locked.</summary>
        internal static string FormProjectManager_ObtenirVerrou_Entité___Contrat__0_
        {
            get { return ResourceManager.GetString("FormProjectManager_ObtenirVerrou_Entité___Contrat__0_", resourceCulture); }
        }

        /// <summary>The entity name under which the project itself is locked.</summary>
        internal static string FormProjectManager_ObtenirVerrou_Entité___Squelette__0_
        {
            get { return ResourceManager.GetString("FormProjectManager_ObtenirVerrou_Entité___Squelette__0_", resourceCulture); }
        }

        // The loading and saving texts of the send-to-production screen (FormSendToProductionManager.6); their entries did not come either.
        internal static string StrCommunicationWIip => ResourceManager.GetString("StrCommunicationWIip", resourceCulture);
        internal static string StrLoadingNesting => ResourceManager.GetString("StrLoadingNesting", resourceCulture);
        internal static string StrLoadingNestDet => ResourceManager.GetString("StrLoadingNestDet", resourceCulture);
        internal static string StrLoadingMefItems => ResourceManager.GetString("StrLoadingMefItems", resourceCulture);
        internal static string StrNoData => ResourceManager.GetString("StrNoData", resourceCulture);
        internal static string StrLoading3DScene => ResourceManager.GetString("StrLoading3DScene", resourceCulture);
        internal static string StrMessageSaving => ResourceManager.GetString("StrMessageSaving", resourceCulture);
        // The affair screen's (FormGestionAffaireManager.13, held out): the entity name it tests the project lock
        // under and the title of its part-deletion worker; read by name, as above (the entries did not come).
        internal static string _PROJECT
        {
            get { return ResourceManager.GetString("_PROJECT", resourceCulture); }
        }

        internal static string PartSuppression
        {
            get { return ResourceManager.GetString("PartSuppression", resourceCulture); }
        }
    }
}
