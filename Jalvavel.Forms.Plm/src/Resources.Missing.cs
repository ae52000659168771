// The lock entity names of the project screen (FormProjectManager's VerrouContract) in the part's resource table; written from
// that caller. Their entries did not come with the commit: each its own name in words (chosen), {0} where the caller formats
// the record's key.
namespace Jalvavel.Forms.Plm
{
    internal partial class Resources
    {
        /// <summary>The entity name under which the project's contract is locked.</summary>
        internal static string FormProjectManager_ObtenirVerrou_Entité___Contrat__0_
        {
            get { return "Contract {0}"; }
        }

        /// <summary>The entity name under which the project itself is locked.</summary>
        internal static string FormProjectManager_ObtenirVerrou_Entité___Squelette__0_
        {
            get { return "Skeleton {0}"; }
        }

        // the loading and saving texts of the send-to-production screen (FormSendToProductionManager.IsSendForcedByParameters); their entries did not come either.
        internal static string StrCommunicationWIip => "Communicating with the workshop";
        internal static string StrLoadingNesting => "Loading the nestings";
        internal static string StrLoadingNestDet => "Loading the nesting details";
        internal static string StrLoadingMefItems => "Loading the MEF items";
        internal static string StrNoData => "No data";
        internal static string StrLoading3DScene => "Loading the 3D scene";
        internal static string StrMessageSaving => "Saving";
        // the affair screen's (FormGestionAffaireManager.btnSupprimer_Click, held out): the entity name it tests the project lock under and the
        // title of its part-deletion worker; in words, as above (the entries did not come).
        internal static string _PROJECT
        {
            get { return "Project"; }
        }

        internal static string PartSuppression
        {
            get { return "Part deletion"; }
        }
    }
}
