/*
 * Drives an editor form for one part view row, loaded either from a table handed in by the caller
 * or from the database by part id, or created new. Open or New fills partviewTable and
 * partviewRow. AfterOpenAndNew binds that row to the form and subscribes to its events.
 * BeforeClose undoes those subscriptions, drops unsaved or virtual rows, detaches the table,
 * releases locks and hands the row back through partviewRowEnter. The five selected level ids
 * control which key fields can be edited and whether creation is allowed. Record and document
 * locks are taken in SetLockRequest, and BeforeCancel and Cancel work together to find the edited
 * row again by id.
 */
using DevComponents.DotNetBar.SuperGrid;
using NormeLin;
using NormeLin.Base.DocLink;
using NormeLin.Plm.GrpFab;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Part;
using NormeLin.Plm.ToolStd;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using System.ComponentModel;
using System;
using System.Data;
using NormeLin.Plm.Drawing;
using System.Collections.Generic;
using NormeLin.Base.Project;
using System.Windows.Forms;
using NormeLin.Base.Document;

namespace Jalvavel.Forms.Plm
{
    public abstract class FormPartViewBaseManager<T> : FormStandardManager<T> where T : FormPartViewBase
	{
		#region Members

		/// <summary>
		/// Each setter stores the id and then runs OnActivateForm, so assigning any level at once
		/// refreshes key field editability and whether New is allowed.
		/// </summary>
		public int SelectedContract { get { return selectedContract; } set { selectedContract = value; OnActivateForm(); } }
		public int SelectedProject { get { return selectedProject; } set { selectedProject = value; OnActivateForm(); } }
		public int SelectedDrawing { get { return selectedDrawing; } set { selectedDrawing = value; OnActivateForm(); } }
		public int SelectedAssembly { get { return selectedAssembly; } set { selectedAssembly = value; OnActivateForm(); } }
		public int SelectedPart { get { return selectedPart; } set { selectedPart = value; OnActivateForm(); } }

		/// <summary>
		/// A value of -1 means the level is not selected; SetLockRequest still writes "-1" into the
		/// lock key for unselected levels.
		/// </summary>
		protected int selectedContract = -1;
		protected int selectedProject = -1;
		protected int selectedDrawing = -1;
		protected int selectedAssembly = -1;
		protected int selectedPart = -1;

		/// <summary>
		/// Set by the caller before opening. When the table is set, Open and New reuse it instead
		/// of loading from the database, and BeforeClose writes the last edited row back here.
		/// </summary>
		public PartView_Row PartViewRow { set { partviewRowEnter = value; } get { return partviewRowEnter; } }
		public PartView_Table PartViewTable { set { partviewTableEnter = value; } get { return partviewTableEnter; } }
		/// <summary>
		/// Passed to PartView_Factory.GetPartView only on the database path of Open.
		/// </summary>
		public bool FromArchive { set { fromArchive = value; } get { return fromArchive; } }
		/// <summary>
		/// Open copies enModeAjouterExistant into this flag, New sets it to true and AfterCancelNew
		/// clears it.
		/// </summary>
		public bool IsNew { get { return isNew; } }
		/// <summary>
		/// These are the working row and table being edited, distinct from the caller-supplied ones
		/// below.
		/// </summary>
		protected PartView_Row partviewRow = null;
		protected PartView_Table partviewTable = null;

		protected PartView_Row partviewRowEnter = null;
		protected PartView_Table partviewTableEnter = null;

		/// <summary>
		/// Filled by BeforeCancel so Cancel can look the row up again; for a child of a subassembly
		/// the first holds the parent id and the second the child id.
		/// </summary>
		protected int beforeCancelId = -1;
		protected int subAssemblyBeforeCancelId = -1;
		/// <summary>
		/// True when Open had to create a row in a caller-supplied table because the key was not
		/// found there. It makes Cancel quit the form, stops AfterSave from locking, and makes
		/// BeforeClose remove the row.
		/// </summary>
		protected bool enModeAjouterExistant = false;
		/// <summary>
		/// Document lock created in SetLockRequest for non-subassembly rows when
		/// Param.bPreAssemblage is false.
		/// </summary>
		protected LockRequete lockRequete = null;
        /// <summary>
        /// When false, Open skips SetLockRequest entirely.
        /// </summary>
        protected bool addLock = true;
        /// <summary>
        /// Passed to NewRow; it also switches the ecCle1 lookup query and makes BeforeClose remove
        /// product rows from Products.
        /// </summary>
        protected bool productMode = false; 
        #endregion

        #region private members

        bool fromArchive = false;
		bool isNew = false;
        /// <summary>
        /// Attachment link table built by LoadAttachments and registered in SpDatabase.
        /// </summary>
        protected DocLink_Table docLinkTable;
        #endregion

        public FormPartViewBaseManager()
		{
            // Creation and ecCle1 auto-creation start disabled; OnActivateForm turns both on only
            // once an assembly is selected. The 31-character limit matches the truncation in New.
            DisableBtnNew = true;
            Form.ecCle1.AutoCreation = false;
            Form.ecCle1.MaxLength = 31;
        }
		#region Override

		/// <summary>
		/// key2 must hold the part id (PCE_ID) as an integer string; key1 is not read here.
		/// </summary>
		protected override void Open(string key1, string key2)
		{
            PartView_Row row = null;
            bool bExistPartView = false;

            // Only the database branch uses these defaults.
            PartView_DefaultValues defaultValues = new PartView_DefaultValues(-1,-1, -1, -1, Param.Unite);

            //ouverture d'une apv, on utilise la partview enter
            if (partviewTableEnter != null)
            {
                // The caller's table is attached to SpDatabase before searching; BeforeClose and
                // Dispose detach it again with RemoveFromDataBase.
                partviewTable = partviewTableEnter;
                partviewTable.AddToDatabase(SpDatabase);
                partviewRow = row = partviewTable.FindPceId(Convert.ToInt32(key2), true);
                bExistPartView = row != null;
                // When the entry row matches the requested id, one of three cases applies. A
                // subassembly child is edited as given. An id missing from the table gets a new
                // row named after the ecCle1 text. A found id uses the entry row only if its
                // trimmed name equals the trimmed ecCle1 text; otherwise the row found by id
                // stays.
                if (partviewRowEnter != null && ObjectExtensions.ToInt32(partviewRowEnter.PCE_ID, 0) == ObjectExtensions.ToInt32(key2, 0))
                {
                    if (partviewRowEnter.RowIsPartOfSubAssembly)
                    {
                        partviewRow = partviewRowEnter;
                    }
                    else if (!bExistPartView)
                    {
                        enModeAjouterExistant = true;
                        partviewRow = partviewTable.NewRow(Form.ecCle1.Text, productMode);
                    }
                    else
                    {
                        if (partviewRowEnter.PCE_NAM.ToString().Trim() == Form.ecCle1.Text.Trim())
                        {
                            partviewRow = partviewRowEnter;
                        }
                    }
                }
                else if (!bExistPartView)
                {
                    SetEnCreation();
                    enModeAjouterExistant = true;
                    partviewRow = partviewTable.NewRow(Form.ecCle1.Text, productMode);
                }
                // Subassembly rows reload their part rows, while other rows run the out-of-date
                // check.
                if (partviewRow.RowIsSubAssembly)
                {
                    partviewRow.ReloadPartRow(true);
                }
                else
                {
                    partviewRow.IsOutOfDate(true);
                }
            }
            else
            {
                // Database path: loads the part view for part key2 alone, with project, drawing
                // and assembly left at -1.
                partviewTable = PartView_Factory.GetPartView(SpDatabase, -1, -1, -1, ProjectGuid.Null, Convert.ToInt32(key2),
                    defaultValues, false, false, fromArchive, false);
                // The company's fabrication group dataset and standard machining flag are attached
                // to the part table before the row is used.
                partviewTable.GetPartTable().DsGrpProfilAuto = GrpFab_Factory.GetDataSetGrpFab(((GrpFab_Table)GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID)).GetTable(), CurrentCompany.ID);
                partviewTable.GetPartTable().UsinageStandard = ToolStd_Factory.HasRow(CurrentCompany.ID);
                partviewRow = partviewTable.GetFirst();
                // If the first row is not the requested part but is a subassembly, its children
                // are searched. Example: key2 "57", first row 40 with children 55 and 57 gives
                // child 57. With no match, the first row stays.
                if (ObjectExtensions.ToInt32(partviewRow.PCE_ID, 0) != ObjectExtensions.ToInt32(key2, -1) && partviewRow.RowIsSubAssembly)
                {
                    //the wanted part is a subassembly
                    foreach (PartView_Row selectedPartRow in partviewRow.SubAssemblyRowCollection)
                    {
                        if (ObjectExtensions.ToInt32(selectedPartRow.PCE_ID, 0) == ObjectExtensions.ToInt32(key2, -1))
                        {
                            partviewRow = selectedPartRow;
                            break;
                        }
                    }
                }
            }
            // On the database path this flag keeps whatever enModeAjouterExistant already held.
            isNew = enModeAjouterExistant;
            // Assigning through the property refreshes the key fields; SetLockRequest then uses
            // this id in the lock key.
            SelectedPart = Convert.ToInt32(partviewRow.PCE_ID.ToString());
            if (addLock)
            {
                SetLockRequest();
            }
        }
		/// <summary>
		/// With no entry table, the new row is created under the selected project, drawing and
		/// assembly.
		/// </summary>
		protected override void New(string key1, string nom)
		{
            PartView_DefaultValues defaultValues = new PartView_DefaultValues(-1, -1, -1, -1, Param.Unite);
            if (partviewTableEnter != null)
            {
                partviewTable = partviewTableEnter;
                partviewTable.AddToDatabase(SpDatabase);
            }
            else
            {
                partviewTable = PartView_Factory.GetPartView(SpDatabase, selectedProject, selectedDrawing, selectedAssembly, ProjectGuid.Null, defaultValues, false, false, false, false);
                partviewTable.GetPartTable().DsGrpProfilAuto = GrpFab_Factory.GetDataSetGrpFab(((GrpFab_Table)GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID)).GetTable(), CurrentCompany.ID);
            }
            isNew = true;
            // The name is cut to 31 characters to match ecCle1's MaxLength; for example, a
            // 40-character name keeps its first 31.
            nom = StringFunctions.SP_Substring(nom, 0, 31);
            partviewRow = partviewTable.NewRow(nom, productMode);
            // The new row's PCE_ID must convert to an integer through ToString, or this throws.
            SelectedPart = Convert.ToInt32(partviewRow.PCE_ID.ToString());
        }
		protected override void AfterOpenAndNew()
		{            
            // The row is bound to the form, and both handlers are detached again in BeforeClose.
            Form.bsPartView.DataSource = partviewRow;
			partviewRow.GetPartRow().PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PartrowPropertyChanged);
			partviewTable.GetPartTable().OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(ParttableOnAfterInsertRowInDatabase);                       
		}
		protected override void AfterSave()
		{
            // A row opened without a lock, for example a new one, is locked after its first save,
            // except in add-existing mode; that mode then ends.
            if (m_Lock == null)
            {
                if (!enModeAjouterExistant)
                {
                    SetLockRequest();
                }
            }

            enModeAjouterExistant = false;
		}
		protected override void BeforeCancel()
		{
            // Ids are captured before the base cancel so Cancel can look the row up again by id.
            beforeCancelId = -1;
            if (partviewRow != null && partviewRow.PCE_ID != DBNull.Value)
            {
                if (!partviewRow.RowIsPartOfSubAssembly)
                {
                    beforeCancelId = Convert.ToInt32(partviewRow.PCE_ID);
                }
                else
                {
                    beforeCancelId = Convert.ToInt32(partviewRow.ParentRow.PCE_ID);
                    subAssemblyBeforeCancelId = Convert.ToInt32(partviewRow.PCE_ID);
                }
            }
            base.BeforeCancel();
        }
		protected override void Cancel()
		{
            // A row created in add-existing mode has nothing to revert to, so cancelling clears
            // the selection and quits the form.
            if (enModeAjouterExistant)
            {
                selectedPart = -1;
                Enable_BtnCancel(false);
                Enable_BtnSave(false);
                Action_Quit();
                return;
            }
            // Otherwise the working row is fetched again by the saved id; a subassembly child is
            // found through its parent's collection.
            if (partviewRow != null && partviewRow.SubAssemblyRowCollection != null && beforeCancelId != -1)
            {
                if (subAssemblyBeforeCancelId != -1)
                {
                    partviewRow = partviewTable.FindPceId(beforeCancelId, false).SubAssemblyRowCollection.FindPceId(subAssemblyBeforeCancelId);
                    return;
                }
                partviewRow = partviewTable.FindPceId(beforeCancelId, false);
            }
        }
		/// <summary>
		/// A cancelled new row is removed from the table. Its linked documents are deleted in the
		/// database unless in add-existing mode, and then the working state is cleared.
		/// </summary>
		protected override void AfterCancelNew()
		{
            if (partviewTable != null && partviewRow != null)
            {
                partviewTable.Remove(partviewRow);
            }
            if (docLinkTable != null)
            {
                docLinkTable.ClearSourceRowPropertyChangedEvent();
                if (!enModeAjouterExistant)
                {
                    ConnexionManager.Default.ExecDbCommandNonQuery(Document_Factory.GetCommandToDeleteWithDocNumList(docLinkTable.GetDocNumList(), CurrentCompany.ID), true);
                }
            }
            partviewRow = null;
            partviewTable = null;
            isNew = false;
        }
		protected override void Delete(CancelEventArgs e)
		{
            // While a lock is held, deletion is refused through e.Cancel if the lock does not
            // allow deleting the element.
            if (m_Lock != null)
            {
                if (!LockFonction.CanDeleteContractElement(m_Lock))
                {
                    e.Cancel = true;
                    return;
                }
            }
           
            // Drawing and assembly ids are set on Part_Factory before the row is removed.
            Part_Factory.SetLevelId(selectedDrawing, selectedAssembly);
			partviewTable.Remove(partviewRow);
		}
		protected override void FormVisible()
		{
            if(enModeAjouterExistant)
                ModificationRow();
     	}
		/// <summary>
		/// Order of steps: virtual children are dropped, pending edits are cancelled or an unsaved
		/// row removed, the table is detached, locks are released, handlers are unsubscribed, and
		/// the row is handed back.
		/// </summary>
		protected override void BeforeClose()
		{
            //supprime tout les sous ensemble virtuel  
            if (partviewRow != null && partviewRow.RowIsSubAssembly)
            {
                // The loop runs backwards so that removing an entry does not shift indexes that
                // have not been visited yet.
                for (int i = partviewRow.SubAssemblyRowCollection.Count - 1; i >= 0; i--)
                {
                    if (partviewRow.SubAssemblyRowCollection[i].RowIsVirtuelle)
                    {
                        partviewRow.SubAssemblyRowCollection.Remove(partviewRow.SubAssemblyRowCollection[i]);
                    }
                }
            }
            
            if (!enModeAjouterExistant)
            {
                if (partviewRow != null)
                {
                    if (!CompareFunctions.NullOrDbNull(partviewRow.PCE_ID))
                    {
                        SelectedPart = Convert.ToInt32(partviewRow.PCE_ID.ToString());
                    }
                }
            }

            // An existing row with pending edits (Cancel enabled) and a key assembly row that is
            // not deleted gets its edits cancelled. A row in creation or add-existing mode is
            // removed, from Products if it is a product row.
            if (!bEnCreation && !enModeAjouterExistant)
            {
                if (Form.tsBtnCancel.Enabled && partviewRow != null && partviewRow.GetKeyAssRow() != null && partviewRow.GetKeyAssRow().State != DataRowState.Deleted)
                {
                    Action_Cancel();
                }
            }
            else if (partviewTable != null && partviewRow != null)
            {
                if (!partviewRow.RowIsProduct)
                {
                    partviewTable.Remove(partviewRow);
                }
                else {
                    partviewTable.Products.Remove(partviewRow);
                }
            }

            // This reverses the AddToDatabase done in Open or New.
            if (partviewTable != null && partviewTable.CurrentDatabase != null)
            {
                partviewTable.RemoveFromDataBase();
            }
            
            // The record lock is always released here; the document lock is deleted only under
            // pre-assembly and for subassembly rows.
            if (m_Lock != null)
            {
                LockFonction.DelVerrou(m_Lock);

                //Retrait du verrou sur les documents si besoin
                if(Param.bPreAssemblage)
                {
                    if(lockRequete != null)
                    {
                        if (lockRequete.IsSet)
                        {
                            if(partviewRow.RowIsSubAssembly)
                            {
                                lockRequete.Delete();
                            }
                        }
                    }                         
                }
            }

            // The visualisation lock is taken only when the form loaded its own table, so it is
            // released under the same condition.
            if (partviewTableEnter == null)
            {
                LockFonction.DeleteLockVisu(base.Name);
            }            

            if (partviewRow != null && partviewRow.GetPartRow() != null)
            {
                partviewRow.GetPartRow().PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(PartrowPropertyChanged);
                partviewRow.GetPartRow().BradavanUsi = null;
            }
            if (partviewTable != null && partviewTable.GetPartTable() != null)
            {
                partviewTable.GetPartTable().OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(ParttableOnAfterInsertRowInDatabase);
            }
            if (docLinkTable != null)
            {
                docLinkTable.ClearSourceRowPropertyChangedEvent();
            }            
            // The last edited row is handed back to the caller through PartViewRow before the
            // working state is cleared.
            partviewRowEnter = partviewRow;
            partviewRow = null;
            partviewTable = null;
            base.BeforeClose();
        }
		protected override void HandleEvents()
		{
			base.HandleEvents();			
			// Lookup queries are assigned on focus so they reflect the current company, project
			// and mode.
			Form.ecCle1.Enter += new EventHandler(ecCle1_Enter);			
            Form.ecCle0.Enter += new EventHandler(ecCle0_Enter);            
		}
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			//Dissociation
			Form.ecCle1.Enter -= new EventHandler(ecCle1_Enter);
            Form.ecCle0.Enter -= new EventHandler(ecCle0_Enter);
        }
        public override bool Dispose()
        {
            // The table is detached from the database only when base disposal succeeded.
            bool ret = base.Dispose();
            if (ret)
            {
                if (partviewTable != null)
                {
                    if (partviewTable.CurrentDatabase != null)
                    {
                        partviewTable.RemoveFromDataBase();
                    }
                }
            }
            return ret;
        }
		#endregion
		/// <summary>
		/// Takes the record lock on the part; on failure Verrou is set to BloqueEnEcriture.
		/// </summary>
		void SetLockRequest()
		{
            // First takes the visualisation lock, only when the form loaded its own table, then
            // the record lock keyed by the five level ids. Example: -1, 3, 8, 2, 57 gives a key
            // from "-1","3","8","2","57". If the document lock then fails, the record lock is
            // released and the form becomes read-only.
            LockKey lockKey;
            bool bLockVisu=true;

            if (partviewTableEnter == null)
            {
               bLockVisu=LockFonction.SetLockVisuForElement(Level.Part, base.Name, selectedPart);
            }

            if (bLockVisu)
            {
                lockKey = LockKey.Key(selectedContract.ToString(), selectedProject.ToString(), selectedDrawing.ToString(), selectedAssembly.ToString(), selectedPart.ToString());
                Verrou = LockFonction.AddVerrou(base.Name, Tables.PCE, lockKey, out m_Lock);

                // Any result other than ErrorLocked counts as acquired, so the document lock is
                // attempted.
                if (Verrou != Verrou.ErrorLocked)
                {
                    if (!Param.bPreAssemblage)
                    {
                        if (!partviewRow.RowIsSubAssembly)
                        {
                            lockRequete = new LockRequete(Tables.PCE, DocLink_Table.DOC_LINK_HEADER + partviewRow.PCE_ID.ToString(), base.Name);
                            if (!lockRequete.Add(true))
                            {
                                LockFonction.DelVerrou(m_Lock);
                                Verrou = Verrou.BloqueEnEcriture;
                                return;
                            }                            
                        }
                    }                    
                }
            }
            else
            {
                Verrou = Verrou.BloqueEnEcriture;
            }           
        }
		void ecCle0_Enter(object sender, System.EventArgs e)
		{
            // The project lookup is restricted to the current company.
            Form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);                   
		}
		void ecCle1_Enter(object sender, System.EventArgs e)
		{
            if (!productMode)
            {
                // Parts are listed for the project chosen in ecCle0, whose key must convert to an
                // integer; normal mode excludes subassemblies and product mode lists product
                // parts.
                Form.ecCle1.Requete = Part_Factory.sRequeteIdNamForProjectWithoutSubAssembly(Convert.ToInt32(Form.ecCle0.ValeurCle), false, false);
            }
            else
            {
                Form.ecCle1.Requete = Part_Factory.RequestIdNamGetAllPartProduct(Convert.ToInt32(Form.ecCle0.ValeurCle));
            }
           
        }

		void OnActivateForm()
		{
			// The project key is frozen once a project, drawing or assembly is known. New and
			// auto-creation are enabled only with an assembly, under which New creates rows;
			// contract and part have no effect here.
			if (selectedProject != -1 || selectedDrawing != -1 || selectedAssembly != -1)
			{
				Form.ecCle0.Enabled = false;
				Form.ecCle0.ReadOnly = true;
			}
            else
			{
				Form.ecCle0.Enabled = true;
				Form.ecCle0.ReadOnly = false;
			}
            if (selectedAssembly != -1)
            {
                Form.ecCle1.AutoCreation = true;
                DisableBtnNew = false;
            }
            else {
                DisableBtnNew = true;
                Form.ecCle1.AutoCreation = false;
            }
		}

        /// <summary>
        /// These are empty hooks for derived managers; both are subscribed in AfterOpenAndNew.
        /// </summary>
        protected virtual void ParttableOnAfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            
        }
        protected virtual void PartrowPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }
        protected virtual void LoadAttachments() 
        {            
            // Rebuilt only when absent or keyed to another part, in which case the old table is
            // removed from SpDatabase first. In creation it is tied to the unsaved row with header
            // BASE_ID = PCE. Otherwise it loads by part id, or 0 when PCE_ID is not an integer.
            if (docLinkTable == null || ObjectExtensions.ToInt32(docLinkTable.ColKey1, 0) != ObjectExtensions.ToInt32(partviewRow.PCE_ID, 0))
            {
                if (docLinkTable != null)
                {
                    SpDatabase.Remove(docLinkTable);
                }
                var currentRow = bEnCreation ? partviewRow : null;
                var header = !bEnCreation ? null : new Dictionary<string, string>
                {
                    { HeaderKey.BASE_ID, Tables.PCE },
                };
                docLinkTable = (DocLink_Table)DocLink_Factory.GetForEntity(currentRow, header, DocLink.DOC_LINK, ObjectExtensions.ToInt32(partviewRow.PCE_ID, 0));
                SpDatabase.Add(docLinkTable);
            }
        }

    }
}
