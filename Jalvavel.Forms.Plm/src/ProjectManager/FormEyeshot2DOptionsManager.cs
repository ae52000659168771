/*
 * Edits the 2D preview options of one company. Open loads the company by its key, shows the first
 * row's CPY_PREVIEW2D_OPT in the options control and subscribes to the control's PropertyChanged,
 * so every later edit is written straight back into that row. BeforeSave refuses a null control
 * value and otherwise copies the row's value into the current company. Cancel reloads the control
 * from the row. When the lock is write-blocked the control is disabled.
 */
namespace Jalvavel.Forms.Plm.ProjectManager
{
    using System.ComponentModel;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base.Company;
    using NormeLin.Base.Lock;
    using Jalvavel.Forms.Data;

    public sealed class FormEyeshot2DOptionsManager : FormStandardManager<FormEyeshot2DOptions>
    {
        private Company_Table tableCompany;
        private Company_Row rowCompany;

        public FormEyeshot2DOptionsManager() => this.LockStandard = new LockStandard(this.Name, aps.aicm(277352));

        protected override void FormVisible()
        {
            base.FormVisible();
            // Only the BloqueEnEcriture state disables the control; in any other lock state the
            // options stay editable.
            if (this.Verrou == Verrou.BloqueEnEcriture)
            {
                this.Form.preview2DOptionsControl.Enabled = false;
            }
        }

        protected override void Cancel()
        {
            base.Cancel();
            // Runs after the base cancel, so the control is refilled from the row as it stands
            // once that cancel has finished.
            this.Form.preview2DOptionsControl.Preview2DOptionsBindable = this.rowCompany.CPY_PREVIEW2D_OPT.ToString();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);

            // A null control value stops the save through e.Cancel and returns before the current
            // company is changed.
            if (this.Form.preview2DOptionsControl.Preview2DOptionsBindable == null)
            {
                e.Cancel = true;
                return;
            }

            // The row already holds the control's value through the PropertyChanged handler, so
            // the row is the source copied here.
            ValvoNia.Base.CurrentCompany.Preview2DOptions = this.rowCompany.CPY_PREVIEW2D_OPT.ToString();
        }

        protected override void Open(string Key)
        {
            base.Open(Key);

            this.tableCompany = Company_Factory.GetById(Key.ToInt32(), null);

            // Only the first row of the looked-up table is used.
            this.rowCompany = this.tableCompany.GetFirst();
            // The handler is detached while the control is filled from the row, so the load itself
            // is not written back. Removing before adding also keeps at most one subscription when
            // Open runs more than once.
            this.Form.preview2DOptionsControl.PropertyChanged -= this.Preview2DOptionsControl_PropertyChanged;
            this.Form.preview2DOptionsControl.Preview2DOptionsBindable = this.rowCompany.CPY_PREVIEW2D_OPT.ToString();
            this.Form.preview2DOptionsControl.PropertyChanged += this.Preview2DOptionsControl_PropertyChanged;
            this.SpDatabase.Add(this.tableCompany);
        }

        /// <summary>
        /// Any property change copies the whole bindable value into the row; e.PropertyName is not
        /// checked.
        /// </summary>
        private void Preview2DOptionsControl_PropertyChanged(object sender, PropertyChangedEventArgs e) => this.rowCompany.CPY_PREVIEW2D_OPT = this.Form.preview2DOptionsControl.Preview2DOptionsBindable;

        public override void Load()
        {
            base.Load();
            // The key selector is limited to the companies returned by the current-user query, and
            // deleting is turned off.
            this.Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;

            this.DisableBtnDelete = true;
        }
    }
}
