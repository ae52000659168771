/*
 * Edits a single resource category record through a form. Open loads the row matching the key's id
 * and sets the lock key. New starts a table with one fresh row named from the given text.
 * AfterOpenAndNew then adds whichever table was prepared to the database object and binds it to
 * the form. The id, row and table fields are state shared by these methods, AfterSave and Delete.
 */
using NormeLin.Base.Lock;
using NormeLin.Plm.WorkResource.ResourceCategory;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace Jalvavel.Forms.Plm.WorkResource
{
    public class FormResourceCategoryManager : FormStandardManager<FormResourceCategory>
    {
        private ResourceCategory_Row ResourceCategory_Row;
        private ResourceCategory_Table ResourceCategory_Table;

        /// <summary>
        /// -1 means no category is loaded: Delete resets to it, and New asks GetById for it.
        /// </summary>
        private int CategoryResourceId = -1;

        public FormResourceCategoryManager() : base()
        {
            this.ChampObligatoire(this.form.tbRscCat);
            
            this.LockStandard = new LockStandard(this.Name, Jalvavel.Resources.ResourcesData.GetString("CategoryResource"));
        }

        /// <summary>
        /// Ouvre la fiche
        /// </summary>
        protected override void Open(string Key)
        {
            this.CategoryResourceId = Key.ToInt32(-1);

            this.ResourceCategory_Table = ResourceCategory_Factory.GetById(this.CategoryResourceId);
            this.ResourceCategory_Row = this.ResourceCategory_Table[0];

            this.LockStandard.Key = LockKey.Key(Key);

            base.Open(Key);
        }

        /// <summary>
        /// Evènement de création d'une ligne
        /// </summary>
        protected override void New(string Nom)
        {
            base.New(Nom);

            this.ResourceCategory_Table = ResourceCategory_Factory.GetById(-1);
            this.ResourceCategory_Row = new ResourceCategory_Row(this.ResourceCategory_Table.GetTable());
            this.ResourceCategory_Table.NewRow(this.ResourceCategory_Row);

            // The name is cut at 60, the same limit set on the text box's MaxLength.
            this.ResourceCategory_Row.RCA_NAM = Nom.SP_Substring(0, 60);
        }

        protected override void AfterOpenAndNew()
        {
            this.SpDatabase.Add(this.ResourceCategory_Table);

            this.form.resourceCategory_TableBindingSource.DataSource = this.ResourceCategory_Table;

            base.AfterOpenAndNew();

            this.form.tbRscCat.MaxLength = 60;
        }

        protected override void AfterSave()
        {
            // New sets no lock key, so for a created record the key is built from the row id
            // before base.AfterSave runs.
            if (this.bEnCreation)
                this.LockStandard.Key = LockKey.Key(this.ResourceCategory_Row.RCA_ID.ToString());
            base.AfterSave();
        }

        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            // Clears the id and the row reference, then removes the current row from the table;
            // base.Delete is not called.
            this.CategoryResourceId = -1;

            this.ResourceCategory_Row = null;

            this.ResourceCategory_Table.DeleteRowCourant();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
    }
}
