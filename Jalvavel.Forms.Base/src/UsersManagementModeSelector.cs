/*
 * Builds a selector over UsersManagementMode with two buttons, one for users and one for groups,
 * each with a French label, an icon and an Alt function-key shortcut, and gives it the title
 * "Mode:".
 */
using ElnoRa;
using System.ComponentModel;

namespace Jalvavel.Forms.Base
{
    [Description("Permet de sélectionner une vue de gestion d'utilisateur.")]
    sealed class UsersManagementModeSelector : EnumSelectorItem<UsersManagementMode>
    {
        public UsersManagementModeSelector() {
        }
        protected override void ButtonNeeded()
        {
            // Each call adds one enum value: users first on Alt+F1, then groups on Alt+F2.
            this.AddNewButton(UsersManagementMode.Users, "Utilisateurs", Properties.Resources.User, DevComponents.DotNetBar.eShortcut.AltF1, false);
            this.AddNewButton(UsersManagementMode.Group, "Groupes", Properties.Resources.Users_group, DevComponents.DotNetBar.eShortcut.AltF2, false);
        }
        protected override string GetTitle()
        {
            return "Mode:";
        }
    }
}
