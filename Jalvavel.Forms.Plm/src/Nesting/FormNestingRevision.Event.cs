/*
 * Supplies the revision form's constructor, which builds its designer-defined controls.
 */
namespace Jalvavel.Forms.Plm.Nesting {
    using System.ComponentModel;
    using Jalvavel.Forms.Data;

    [DesignTimeVisible(false)]
    public sealed partial class FormNestingRevision : FormStandard {
        #region Methodes
        #region Constructeurs
        public FormNestingRevision() {
            // Creates the revision-row binding source and binds the description and date inputs to
            // it.
            this.InitializeComponent();
        }
        #endregion
        #endregion
    }
}
