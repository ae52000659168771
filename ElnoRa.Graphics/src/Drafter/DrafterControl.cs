/*
 * A graphic control for drafting. The constructor tags it with the Drafter control type. LoadMenu
 * installs a DrafterMenu before the base menu loading runs. Menu activation updates do nothing,
 * and AddManager accepts only the PartDrafter manager type.
 */
using System;

namespace ElnoRa.Graphics.Drafter
{ 
    /// <summary> Drafter control </summary>
    /// <version> 1.0.0.36632</version>
    public sealed class DrafterControl : GraphicControl
    {
        #region Constructors
        public DrafterControl() : base ()
        {
            this.type = ControlType.Drafter;
        }
        #endregion Constructors

        #region Methods//////////////////////////////////////////////////////////////////////////

        protected override void LoadMenu()
        {
            // The field is set before the base call, so whatever base.LoadMenu does with the menu
            // acts on the drafter menu.
            this.menu = new DrafterMenu(this);
            base.LoadMenu();
        }
        /// <summary>
        /// Updates the menu activation.
        /// </summary>
        /// <version> 1.0.0.36322</version>
        protected internal override void UpdateMenuActivation()
        {
        }

        public override void AddManager(ManagerType type)
        {
            if(type== ManagerType.PartDrafter)
            {
                    base.AddManager(type);
            }
            else
            {
                // Any other manager type throws, so only PartDrafter managers are added through
                // this method.
                throw new InvalidOperationException("The manager type is not supported by the drafter control.");
            }
        }
        #endregion Methods
    }
}
