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
    }
}
