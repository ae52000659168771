/*
 * Supplies the enum selector with two buttons, Assembly and Part, each with its own icon resource
 * and Alt shortcut, and gives the selector its title text.
 */
namespace Jalvavel.Forms.Plm.Blueprint
{
    using ValvoNia.Base.Enums;
    using DevComponents.DotNetBar;
    using ElnoRa;
    using NormeLin.Plm.TransmittalAction;
    using NormeLin.Plm.Blueprint;

    internal class TransmittalEntityTypeSelector : EnumSelectorItem<TransmittalEntityType>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:TransmittalEntityTypeSelector"/> class.
        /// </summary>
        public TransmittalEntityTypeSelector()
            : base()
        {

        }

        #endregion Constructor

        #region Protected Methods

        protected override void ButtonNeeded()
        {
            // Assembly uses the assembly icon and Alt+F2; Part uses Alt+F3.
            base.AddNewButton(TransmittalEntityType.Assembly, ElnoRa.Data.Properties.TransmittalEntityType.Assembly32, eShortcut.AltF2, false);
            base.AddNewButton(TransmittalEntityType.Part, ElnoRa.Data.Properties.TransmittalEntityType.Part32, eShortcut.AltF3, false);
        }

        protected override string GetTitle()
        {
            // The title is the enum's type name given as a fixed string.
            return "TransmittalEntityType";
        }

        #endregion Protected Methods
    }
}
