/*
 * Toolbar button that shows its check status as an icon: the constructor sets the undefined icon,
 * and each change to State picks the icon for the new status.
 */
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Bouton de contrôle des références techniques de l'affaire.
    /// </summary>
    class CheckTechnosButton : ButtonItem
    {
        /// <summary>
        /// Starts as Undefined, the enum's zero value, which matches the icon set in the
        /// constructor.
        /// </summary>
        CheckState state;

        public CheckTechnosButton()
        {
            Icon = Jalvavel.Forms.Plm.Properties.Resources.CheckTechnos_Undefined;
        }

        public CheckState State
        {
            get { return state; }
            set
            {
                // Assigning the current value again does nothing, so the icon is only replaced on
                // a real change.
                if (state != value)
                {
                    state = value;
                    // A cast value outside the three members is stored but leaves the previous
                    // icon shown.
                    switch (state)
                    {
                        case CheckState.Undefined:
                            Icon = Jalvavel.Forms.Plm.Properties.Resources.CheckTechnos_Undefined;
                            break;
                        case CheckState.Checked:
                            Icon = Jalvavel.Forms.Plm.Properties.Resources.CheckTechnos_OK;
                            break;
                        case CheckState.InError:
                            Icon = Jalvavel.Forms.Plm.Properties.Resources.CheckTechnos_KO;
                            break;
                    }

                }
            }
        }

        public enum CheckState
        {
            Undefined = 0,
            Checked = 1,
            InError = 2,
        }
    }
}
