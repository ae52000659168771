/*
 * Edits several assembly rows at once: the rows appear in a read-only grid, the values they all
 * share fill the edit fields, and each field change is written into every row. Once
 * AssemblyViewRowList is set, AfterOpenAndNew collects the distinct assembly ids, fills the fields
 * through LoadCommonValues and takes a lock on those ids; FormVisible then adds the table to the
 * database and binds the grid. Every field handler ends in UpdateField, which records the column
 * in modifiedColumns, writes the value into each row and repaints the affected grid column, while
 * suspendUpdate stops fields set by code from being written back. Before a save, treatment and
 * painting changes go to the parts of the assemblies, after a confirmation when
 * Part_Factory.PartsUsedOutList reports true.
 */
using DevComponents.Editors.DateTimeAdv;
using ElnoRa.Data;
using ValvoNia.Base.Collections;
using NormeLin;
using NormeLin.Plm.AssemblyView;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Painting;
using NormeLin.Base.Assembly_Category;
using NormeLin.Base.Treatment;
using Jalvavel.Forms.Properties;
using ElnoRa;
using System.Linq;
using NormeLin.Plm.Part;
using ValvoNia.Base.Enums;
using NormeLin.Base.Lock;

namespace Jalvavel.Forms.Plm

{ public sealed class FormAssemblyMultiModifManager : FormStandardManager<FormAssemblyMultiModif>

    {private SortableBindingList<AssemblyView_Row> assemblyViewRows { get; set; }
     /// <summary>
     /// The rows being edited; they must be set before the form opens, because AfterOpenAndNew,
     /// LoadCommonValues and UpdateField all loop over them and UpdatePartsTreatmentAndPainting
     /// reads the first one.
     /// </summary>
     public SortableBindingList<AssemblyView_Row> AssemblyViewRowList
        {set
            {
                assemblyViewRows = value;
            }
            get
            {
                return assemblyViewRows;
            }
        }
     private AssemblyView_Table assemblyViewTable { get; set; }

	 /// <summary>
	 /// FormVisible passes this table to AddToDatabase with SpDatabase, so it must be set before
	 /// the form is shown.
	 /// </summary>
	 public AssemblyView_Table AssemblyViewTable
		 {set
				{
					assemblyViewTable = value;
				}
			get
				{
					return assemblyViewTable;
				}
		 }

     /// <summary>
     /// True while code rather than the user fills the edit fields; UpdateField and the text
     /// handlers then do nothing, so loading or clearing a field neither writes into the rows twice
     /// nor marks a column as modified.
     /// </summary>
     private bool suspendUpdate = false;
     /// <summary>
     /// Column names changed since the last load, cancel or save, possibly listed more than once;
     /// the cell formatting handler highlights these columns and UpdatePartsTreatmentAndPainting
     /// checks them for treatment and painting.
     /// </summary>
     private List<string> modifiedColumns = new List<string>();
     /// <summary>
     /// These four lists hold the distinct trimmed values found in the rows for each text field,
     /// and LoadCommonValues rebuilds them from scratch on every call.
     /// </summary>
     private AutoCompleteStringCollection autoCompleteCom1 = new AutoCompleteStringCollection();
     private AutoCompleteStringCollection autoCompleteCom2 = new AutoCompleteStringCollection();
     private AutoCompleteStringCollection autoCompleteCom3 = new AutoCompleteStringCollection();
     private AutoCompleteStringCollection autoCompleteDescription = new AutoCompleteStringCollection();
     /// <summary>
     /// Distinct ASS_ID values of the rows, built in AfterOpenAndNew and used both for the lock and
     /// for the parts queries before saving; it stays null until then.
     /// </summary>
     private HashSet<int> assemblyIds = null;
	 /// <summary>
	 /// Lock over assemblyIds on the assembly table, created in AfterOpenAndNew and deleted in
	 /// BeforeClose when IsSet is true.
	 /// </summary>
	 private LockRequete lockRequete = null;
     /// <summary>
     /// The three lookup columns are kept so UpdateField can find their index by name and repaint
     /// them after the matching id changes.
     /// </summary>
     private DbSearchTextBoxColumn assemblyCategoryColumn;
     private DbSearchTextBoxColumn treatmentColumn;
     private DbSearchTextBoxColumn paintingColumn;
     /// <summary>
     /// Created once from the font of the first highlighted cell, then reused for every highlighted
     /// cell.
     /// </summary>
     private System.Drawing.Font boldCellFont = null;
	 /// <summary>
	 /// True when the last write to a property in TemplatedAssemblyProperties happened while at
	 /// least one row reports IsTemplateAssembly; Cancel does not reset it.
	 /// </summary>
	 public bool TemplatedAssemblyChanged
		{get
				{
					return templatedAssemblyChanged;
				}
		}
		private bool templatedAssemblyChanged = false;

        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FormAssemblyMultiModifManager"/>.
        /// </summary>
        public FormAssemblyMultiModifManager()
            {
                // The grid only displays the selection; all edits go through the fields so every
                // row receives the same value.
                Form.dgvAssembly.AllowUserToAddRows = false;
                Form.dgvAssembly.AllowUserToDeleteRows = false;
                Form.dgvAssembly.CanEditGrid = false;

                // New, Delete and Print are turned off because the form only changes an existing
                // selection of assemblies.
                base.DisableBtnDelete = true;
                base.DisableBtnNew = true;
                base.DisableBtnPrint = true;

                // Columns are built here, before FormVisible binds the data source; the category,
                // treatment and painting columns load their lookup lists from their factories at
                // this point.
                BuildColumns();
            }
        #endregion

        #region Méthodes

        protected override void BeforeClose()
        {
            // Unsaved edits are abandoned through Action_Cancel while the cancel button is still
            // enabled, and only afterwards is the lock released.
            if (Form.tsBtnCancel.Enabled)
            {
                Action_Cancel();
            }
			if(lockRequete.IsSet)
			{
				lockRequete.Delete();
			}
			
            base.BeforeClose();
        }

		protected override void Cancel()
		{
			// LoadCommonValues sets suspendUpdate while refilling the fields, so the refill adds
			// nothing to modifiedColumns; the list is then emptied, which also removes the grid
			// highlighting at the next repaint.
			LoadCommonValues();
			modifiedColumns.Clear();
			base.Cancel();
		}


        /// <summary>
        /// Actions to perform after open().
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // The set keeps each assembly once: rows with ASS_ID 5, 5 and 8 give the ids {5, 8},
            // which become the lock and parts scope.
            assemblyIds = new HashSet<int>();
            foreach (AssemblyView_Row avr in assemblyViewRows)
            {
                int assId = avr.ASS_ID.ToInt32(0);
                if (!assemblyIds.Contains(assId))
                {
                    assemblyIds.Add(assId);
                }
            }
			// The shared values are loaded whether or not the lock below succeeds; only Verrou
			// records the outcome.
			LoadCommonValues();

			// One lock request covers every selected assembly id on TBL_ASSEMBLY under this form's
			// Name; Verrou becomes LockOk when Add(true) returns true and ErrorLocked otherwise.
			lockRequete = new LockRequete(Jalvavel.Forms.Properties.Resources.TBL_ASSEMBLY, assemblyIds, Name); 
			if(lockRequete.Add(true))
			{
					Verrou=ValvoNia.Base.Enums.Verrou.LockOk;
			}
			else
			{
				Verrou=ValvoNia.Base.Enums.Verrou.ErrorLocked;
			}
        }


        /// <summary>
        /// Handles Events
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

			//Description
			Form.tbDescription.TextChanged += TbDescription_TextChanged;

			//Commentaires
			Form.tbCom2.TextChanged += TbCom2_TextChanged;
			Form.tbCom3.TextChanged += TbCom3_TextChanged;

			//Catégorie
			Form.dbstbAssCat.PropertyChanged += DbstbAssCat_PropertyChanged;

			//Date de livraison
			Form.dtiAssLiv.ValueChanged += DtiAssLiv_ValueChanged;

			//Boutons Clear
			Form.btnClearDescription.Click += BtnClearDescription_Click;
			Form.btnClearCmt2.Click += BtnClearCmt2_Click;
			Form.btnClearCmt1.Click += BtnClearCmt1_Click;
			Form.btnClearCmt3.Click += BtnClearCmt3_Click;
			Form.btnClearAssCat.Click += BtnClearAssCat_Click;   
            // The three search boxes report changes through PropertyChanged, and their handlers
            // act only when the ValeurCle property changes.
            Form.dbstbPainting.PropertyChanged += DbstbPainting_PropertyChanged;
			Form.tbCom1.TextChanged += TbCom1_TextChanged;

            Form.dbstbTreatment.PropertyChanged += DbstbTreatment_PropertyChanged;
            Form.btnClearTreatment.Click += BtnClearTreatment_Click;
			Form.btnClearPainting.Click += BtnClearPainting_Click; 

            //Mis en évidence des champs qui ont un contenu différent
            Form.dgvAssembly.CellFormatting += DgvAssembly_CellFormatting;
        }


        /// <summary>
        /// Removes exactly the handlers that HandleEvents adds, one for one; a new field needs its
        /// subscription added in both methods.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

			//Description
			Form.tbDescription.TextChanged -= TbDescription_TextChanged;

			//Commentaires
			Form.tbCom2.TextChanged -= TbCom2_TextChanged;
			Form.tbCom3.TextChanged -= TbCom3_TextChanged;

			//Catégorie
			Form.dbstbAssCat.PropertyChanged -= DbstbAssCat_PropertyChanged;

			//Date de livraison
			Form.dtiAssLiv.ValueChanged -= DtiAssLiv_ValueChanged;

			//Boutons Clear
			Form.btnClearDescription.Click -= BtnClearDescription_Click;
			Form.btnClearCmt2.Click -= BtnClearCmt2_Click;
			Form.btnClearCmt1.Click -= BtnClearCmt1_Click;
			Form.btnClearCmt3.Click -= BtnClearCmt3_Click;
			Form.btnClearAssCat.Click -= BtnClearAssCat_Click;
            Form.dbstbPainting.PropertyChanged -= DbstbPainting_PropertyChanged;
			Form.tbCom1.TextChanged -= TbCom1_TextChanged;

            Form.dbstbTreatment.PropertyChanged -= DbstbTreatment_PropertyChanged;
            Form.btnClearTreatment.Click -= BtnClearTreatment_Click;
			Form.btnClearPainting.Click -= BtnClearPainting_Click;

            //Mis en évidence des champs qui ont un contenu différent
            Form.dgvAssembly.CellFormatting -= DgvAssembly_CellFormatting;
        }


		/// <summary>
		/// Runs when the form is shown: the table goes to AddToDatabase first, then the grid is
		/// bound to the row list and the description field gets focus.
		/// </summary>
		protected override void FormVisible()
		{
			// Ajout de la table en base
			AssemblyViewTable.AddToDatabase(SpDatabase);

            // Liste des assemblages à modifier
			Form.dgvAssembly.DataSource = AssemblyViewRowList;
            Form.ActiveControl = Form.tbDescription;
            // Positionnement du curseur dans le champ description
            Form.tbDescription.Focus();

            Form.Refresh();
            // Affiche l'onglet "General"
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
		}

		/// <summary>
		/// To do before entering Save() procedure.
		/// </summary>
		/// <param name="e">Permet d'annuler l'enregistrement.</param>
		protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
		{   
            base.BeforeSave(e);

			//Vérifie si des pièces sont déjà sorties
			if (Part_Factory.PartsUsedOutList(assemblyIds, null) == false)
			{
                // No part is reported as already out, so the treatment and painting changes are
                // sent to the parts without asking.
                UpdatePartsTreatmentAndPainting();
			}
			else
			{
				// Answering Yes sends the changes to the parts and returns, leaving e.Cancel as it
				// was so the save goes on.
				if (DialogResult.Yes == ElnoRa.MessageBox.Show($"{ValvoNia.Base.Traduction.TradWord("Attention")}\r\n\r\n{ValvoNia.Base.Traduction.TradWord("Certaines affaires sélectionnées possèdent des échanges en stock.\r\nModifier les échanges sélectionnés en stock ?")}", "Modification échange", ValvoNia.Base.Enums.SP_Message_Image.Question, System.Windows.Forms.MessageBoxButtons.YesNo))
				{
					UpdatePartsTreatmentAndPainting();
					return;
				}
			
				// Answering No stops the save and, when the cancel button is enabled, also
				// abandons the pending edits, so the fields return to the rows' values.
				e.Cancel = true;
				if (Form.tsBtnCancel.Enabled)
				{
					Action_Cancel();
				}				
			}
		}



        /// <summary>
        /// A value of -1 marks treatment or painting as unchanged; a new id is read from the first
        /// row, since UpdateField gives every row the same value. For example, a treatment change
        /// to 12 with painting untouched calls SetTrtIdAndPntIdUpdate with 12 and -1.
        /// </summary>
        private void UpdatePartsTreatmentAndPainting()
            {

                int treatementId = -1;
                int painitingId = -1;

				
				var avrFirst=assemblyViewRows[0];

                foreach (string refreshedColumnName in modifiedColumns)
                {
                    // TRT_ID is matched ignoring case, so "Trt_Id" recorded by the clear button
                    // counts too; PNT_ID must match exactly.
                    if (string.Equals(refreshedColumnName, "TRT_ID", StringComparison.OrdinalIgnoreCase))
                    {
                        treatementId = avrFirst.TRT_ID.ToInt32(0);
                    }

                    if (refreshedColumnName == "PNT_ID")
                    {
                        painitingId = avrFirst.PNT_ID.ToInt32(0);
                    }
                }

                // The parts are left alone when neither treatment nor painting was changed.
                if (treatementId > -1 || painitingId > -1)
                {
                    Part_Factory.SetTrtIdAndPntIdUpdate(assemblyIds, treatementId, painitingId);
                }

                // Emptying the list keeps a later save from resending the same ids and ends the
                // grid highlighting.
                modifiedColumns.Clear();
            }

		

		/// <summary>
		/// Construit les colonnes du gridview
		/// </summary>
		public void BuildColumns()
		{
			Form.dgvAssembly.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("ASS_CD", Jalvavel.Forms.Properties.Resources.GRID_REFERENCE, true));
            Form.dgvAssembly.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Ass_Des", "Description"));
			Form.dgvAssembly.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Ass_Com1", Jalvavel.Forms.Properties.Resources.GRID_SHIPNAME + " 1", false, true));
            Form.dgvAssembly.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Ass_Cmt2", Jalvavel.Forms.Properties.Resources.GRID_SHIPNAME + " 2", false, true));
            Form.dgvAssembly.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Ass_Cmt3", Jalvavel.Forms.Properties.Resources.GRID_SHIPNAME + " 3", false, true));
			Form.dgvAssembly.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Ass_Liv", Jalvavel.Forms.Properties.Resources.GRID_ASSEMBLY_DELIVERYDATE, false, true));
            assemblyCategoryColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("ASS_CAT_ID", Jalvavel.Forms.Properties.Resources.GRID_ASSEMBLY_CATEG, "ASS_CAT_LIB", Assembly_Category_Factory.GetAll());
            Form.dgvAssembly.Columns.Add(assemblyCategoryColumn);
            treatmentColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Trt_Id", Jalvavel.Forms.Properties.Resources.GRID_TREATMENT, "TRT_CD", Treatment_Factory.GetAll());
            Form.dgvAssembly.Columns.Add(treatmentColumn);
			paintingColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PNT_ID", Jalvavel.Forms.Properties.Resources.GRID_PAINTING, "PNT_CD", Painting_Factory.GetAll());
			Form.dgvAssembly.Columns.Add(paintingColumn);
		}
		
		/// <summary>
		/// Affiche dans les champs les valeurs communes aux assemblages sélectionnés
		/// </summary>
		private void LoadCommonValues()
		{
            // For each field the first row gives the candidate value, and any later row that
            // differs resets it to "", null or -1, so a field shows a value only when every row
            // holds it. With descriptions "A", "A", "B" the candidate is still "A" after two rows
            // and "" after the third; a later "A" cannot restore it, because "A" differs from "".
            bool first = true;

            autoCompleteCom1.Clear();
            autoCompleteCom2.Clear();
            autoCompleteCom3.Clear();
            autoCompleteDescription.Clear();

            // Set before any field is assigned, so the change events fired by the assignments
            // below do not write back into the rows.
            suspendUpdate = true;

            string valASS_TYP = "";
			string valAss_Com1 = "";
			string valAss_Com2 = "";
			string valAss_Des = "";
			DateTime? valAss_Liv = null;
			int valAss_Cat_Id = -1;
            int valTrt_Id = -1;
            int valPnt_Id = -1;

            if (assemblyViewRows.Count > 0)
			{
				foreach (AssemblyView_Row avr in assemblyViewRows)
				{
                    // Null and DBNull both become "" for text, null for the date and -1 for ids,
                    // so missing values compare as equal across rows.
                    string rowAssTyp = "";
                    string rowAssEnc = "";
                    string rowAssCmt3 = "";
                    string rowAssDes = "";
                    DateTime? rowAssLiv = null;
                    int rowAssCatId = -1;
                    int rowTrtId = -1;
                    int rowPntId = -1;

                    if (avr.ASS_TYP != null)
                    {
                        if (avr.ASS_TYP != DBNull.Value)
                        {
                            rowAssTyp = avr.ASS_TYP.ToString().Trim();
                        }
                    }
                    if ((avr.ASS_ENC) != null)
			            {
			                if ((avr.ASS_ENC) != DBNull.Value)
			                {
			                    rowAssEnc = (avr.ASS_ENC).ToString().Trim();
			                }
			            }
                    if (avr.ASS_CMT3 != null)
                    {
                        if (avr.ASS_CMT3 != DBNull.Value)
                        {
                            rowAssCmt3 = avr.ASS_CMT3.ToString().Trim();
                        }
                    }
			        if (avr.ASS_DES != null)
			            {
			                if (avr.ASS_DES != DBNull.Value)
			                {
			                    rowAssDes = (avr.ASS_DES).ToString().Trim();
			                }
			            }
			            if (avr.ASS_LIV != null)
			            {
			                if (avr.ASS_LIV != DBNull.Value)
			                {
			                    rowAssLiv = avr.ASS_LIV.ToDateTimeNullable();
			                }
			            }
			            if (avr.ASS_CAT_ID != null)
			            {
			                if (avr.ASS_CAT_ID != DBNull.Value)
			                {
			                    rowAssCatId = Convert.ToInt32(avr.ASS_CAT_ID);
			                }
			            }
                        if (avr.TRT_ID != null)
                        {
                            if (avr.TRT_ID != DBNull.Value)
                            {
                                rowTrtId = Convert.ToInt32(avr.TRT_ID);
                            }
                        }
                        if (avr.PNT_ID != null)
                        {
                            if (avr.PNT_ID != DBNull.Value)
                            {
                                rowPntId = Convert.ToInt32(avr.PNT_ID);
                            }
                        }
                    // Each list takes every distinct value once, including "" when a row has no
                    // value for that field.
                    if (!autoCompleteCom1.Contains(rowAssTyp))
                    {
                        autoCompleteCom1.Add(rowAssTyp);
                    }
                    if (!autoCompleteCom2.Contains(rowAssEnc))
                    {
                        autoCompleteCom2.Add(rowAssEnc);
                    }
                    if (!autoCompleteCom3.Contains(rowAssCmt3))
                    {
                        autoCompleteCom3.Add(rowAssCmt3);
                    }
                    if (!autoCompleteDescription.Contains(rowAssDes))
                    {
                        autoCompleteDescription.Add(rowAssDes);
                    }
				
					// The first row seeds the candidates and is then compared with itself, which
					// leaves them unchanged.
					if(first)
					{
						first = false;

						valASS_TYP = rowAssTyp;
                        valAss_Com1 = rowAssEnc;
                        valAss_Com2 = rowAssCmt3;
						valAss_Des = rowAssDes;
						valAss_Liv = rowAssLiv;
						valAss_Cat_Id = rowAssCatId;
                        valTrt_Id = rowTrtId;
                        valPnt_Id = rowPntId;
					}
								
					if(rowAssTyp != valASS_TYP)
					{
						valASS_TYP = "";
					}
					if(rowAssEnc != valAss_Com1)
					{
						valAss_Com1 = "";
					}
					if(rowAssCmt3 != valAss_Com2)
					{
						valAss_Com2 = "";
					}
					if(rowAssDes != valAss_Des)
					{
						valAss_Des = "";
					}
					// A row without a date differs from a row with one, so mixing them clears the
					// shared date.
					if(rowAssLiv != valAss_Liv)
					{
						valAss_Liv = null;
					}
					if(rowAssCatId != valAss_Cat_Id)
					{
						valAss_Cat_Id = -1;
					}
                    if (rowTrtId != valTrt_Id)
                    {
                        valTrt_Id = -1;
                    }
                    if (rowPntId != valPnt_Id)
                    {
                        valPnt_Id = -1;
                    }
				}

                // tbCom1 receives the shared ASS_TYP, tbCom2 ASS_ENC and tbCom3 ASS_CMT3; the val
                // variable names do not follow the field names.
                Form.tbCom1.AutoCompleteCustomSource = autoCompleteCom1;
                Form.tbCom2.AutoCompleteCustomSource = autoCompleteCom2;
                Form.tbCom3.AutoCompleteCustomSource = autoCompleteCom3;
                Form.tbDescription.AutoCompleteCustomSource = autoCompleteDescription;
                Form.tbDescription.Text = valAss_Des;

                Form.tbCom1.Text = valASS_TYP;
                Form.tbCom2.Text = valAss_Com1;
                Form.tbCom3.Text = valAss_Com2;

				// The date picker is set only when every row has the same date; otherwise it keeps
				// whatever value it already held.
				if (valAss_Liv.HasValue)
				{
					Form.dtiAssLiv.Value = valAss_Liv.Value;
				}

				// A -1 candidate, meaning either different or missing ids, empties the box; the
				// same rule follows for treatment and painting.
				if (valAss_Cat_Id == -1)
				{
					Form.dbstbAssCat.ValeurCleInt = null;
				}
				else
				{
					Form.dbstbAssCat.ValeurCleInt = valAss_Cat_Id;
				}

                if (valTrt_Id == -1)
                {
                    Form.dbstbTreatment.ValeurCleInt = null;
                }
                else
                {
                    Form.dbstbTreatment.ValeurCleInt = valTrt_Id;
                }

                if (valPnt_Id == -1)
                {
                    Form.dbstbPainting.ValeurCleInt = null;
                }
                else
                {
                    Form.dbstbPainting.ValeurCleInt = valPnt_Id;
                }
				suspendUpdate = false;
			}
		}


        #region Events

		/// <summary>
		/// Each text handler writes trimmed text; UpdateField turns "" into DBNull, so blanking a
		/// field clears that column in every row.
		/// </summary>
		private void TbDescription_TextChanged(object a, EventArgs b)
		{
			if (!suspendUpdate)
			{
				UpdateField("Ass_Des", Form.tbDescription.Text.Trim());
			}
		}

		private void TbCom1_TextChanged(object a, EventArgs b)
		{
			if (!suspendUpdate)
			{
				UpdateField("ASS_TYP", Form.tbCom1.Text.Trim());
			}
		}

		private void TbCom2_TextChanged(object a, EventArgs b)
		{
			if (!suspendUpdate)
			{
				UpdateField("Ass_Cmt2", Form.tbCom2.Text.Trim());
			}
		}

		private void TbCom3_TextChanged(object a, EventArgs b)
		{
			if (!suspendUpdate)
			{
				UpdateField("Ass_Cmt3", Form.tbCom3.Text.Trim());
			}
		}

		private void DtiAssLiv_ValueChanged(object a, EventArgs b)
		{
			if (!suspendUpdate)
			{
				object val = null;
				// A value with zero ticks, that is DateTime.MinValue, is sent as null, which
				// UpdateField stores as DBNull.
				if (Form.dtiAssLiv.Value.Ticks > 0)
				{
					val = Form.dtiAssLiv.Value;
				}
				UpdateField("Ass_Liv", val);
			}
		}

		/// <summary>
		/// The box names its own target column through ChampCle and its value through ValeurCle;
		/// the suspendUpdate check happens inside UpdateField, so values set by LoadCommonValues
		/// are ignored there.
		/// </summary>
		private void DbstbAssCat_PropertyChanged(object a, PropertyChangedEventArgs b)
		{
			DBSearchTextBox dbstb = a as DBSearchTextBox;

			if (dbstb != null)
			{
				if (b.PropertyName == "ValeurCle")
				{
					UpdateField(dbstb.ChampCle, dbstb.ValeurCle);
				}
			}
		}
		
            private void DbstbTreatment_PropertyChanged(object a, PropertyChangedEventArgs b)
            {
			DBSearchTextBox dbstb = a as DBSearchTextBox;

			if (dbstb != null)
			{
				if (b.PropertyName == "ValeurCle")
				{
					UpdateField(dbstb.ChampCle, dbstb.ValeurCle);
				}
			}
		}

		private void DbstbPainting_PropertyChanged(object a, PropertyChangedEventArgs b)
		{
			DBSearchTextBox dbstb = a as DBSearchTextBox;

			if (dbstb != null)
			{
				if (b.PropertyName == "ValeurCle")
				{
					UpdateField(dbstb.ChampCle, dbstb.ValeurCle);
				}
			}
		}

		/// <summary>
		/// Values are normalised before writing: null, an empty string or an int of 0 or less
		/// become DBNull, and anything else, such as a DateTime, goes through unchanged; a category
		/// key of 0 therefore clears the column. When refreshedColumnName is given it is recorded
		/// instead of champ, which none of the callers here do.
		/// </summary>
		private void UpdateField(string champ, object valeur, string refreshedColumnName = null, string refreshedColumnProperty = null)
		{
			if (suspendUpdate == true)
			{
				return;
			}
			if (refreshedColumnName == null)
			{
				// Every call made while updates are not suspended records the column here,
				// so the same name can be listed several times; readers only test membership.
				modifiedColumns.Add(champ);
			}
			else
			{
				modifiedColumns.Add(refreshedColumnName);
			}

			if (valeur == null)
			{
				valeur = DBNull.Value;
			}
			else 
			{
				if (valeur is string)
				{
					if (string.IsNullOrEmpty(valeur.ToString()))
					{
						valeur = DBNull.Value;
					}
				}
				else if (valeur is int)
				{
					if ((int)valeur <= 0)
					{
						valeur = DBNull.Value;
					}
				}
			}

			// Mise à jour de la table d'affaires
			foreach (AssemblyView_Row avr in assemblyViewRows)
			{
				((NormeLin.Row)avr.GetAssemblyRow())[champ] = valeur;
			}

			// These names are compared case-sensitively, so only these spellings repaint the
			// lookup column so that its cells show the new id's text.
			if (champ == "Ass_Cat_Id")
			{
				Form.dgvAssembly.InvalidateColumn(Form.dgvAssembly.Columns[assemblyCategoryColumn.Name].Index);
			}
			if (champ == "Trt_Id")
			{
				Form.dgvAssembly.InvalidateColumn(Form.dgvAssembly.Columns[treatmentColumn.Name].Index);
			}
			if (champ == "PNT_ID")
			{
				Form.dgvAssembly.InvalidateColumn(Form.dgvAssembly.Columns[paintingColumn.Name].Index);
			}



			// The flag is recomputed from all rows rather than accumulated, and since the
			// selection does not change, every such write yields the same result.
			if (AssemblyView_Row.TemplatedAssemblyProperties.Contains(champ))
			{
				templatedAssemblyChanged = AssemblyViewRowList.Any((avr) => avr.IsTemplateAssembly());
			}
		}

		/// <summary>
		/// Each clear button blocks the text event while emptying the field, then calls UpdateField
		/// once itself, so the column is cleared in every row even when the field was already empty
		/// and TextChanged would not fire.
		/// </summary>
		private void BtnClearDescription_Click(object a, EventArgs b)
		{
			suspendUpdate = true;
			Form.tbDescription.Text = "";
			suspendUpdate = false;
			UpdateField("Ass_Des", "");
		}

		private void BtnClearCmt1_Click(object a, EventArgs b)
		{
			suspendUpdate = true;
			Form.tbCom1.Text = "";
			suspendUpdate = false;
			UpdateField("ASS_TYP", "");
		}

		private void BtnClearCmt2_Click(object a, EventArgs b)
		{
			suspendUpdate = true;
			Form.tbCom2.Text = "";
			suspendUpdate = false;
			UpdateField("Ass_Cmt2", "");
		}

		private void BtnClearCmt3_Click(object a, EventArgs b)
		{
			suspendUpdate = true;
			Form.tbCom3.Text = "";
			suspendUpdate = false;
			UpdateField("Ass_Cmt3", "");
		}

		private void BtnClearAssCat_Click(object a, EventArgs b)
		{
			suspendUpdate = true;
			// The box is emptied with DBNull.Value, and the null passed next becomes DBNull in
			// every row's category column.
			Form.dbstbAssCat.ValeurCleInt = DBNull.Value;
			suspendUpdate = false;
			UpdateField("Ass_Cat_Id", null);
		}

        private void BtnClearTreatment_Click(object a, EventArgs b)
        {
            suspendUpdate = true;
            Form.dbstbTreatment.ValeurCleInt = DBNull.Value;
            suspendUpdate = false;           
            UpdateField("Trt_Id", null);          
        }

        private void BtnClearPainting_Click(object a, EventArgs b)
		{
			suspendUpdate = true;
			Form.dbstbPainting.ValeurCleInt = DBNull.Value;
			suspendUpdate = false;
			UpdateField("PNT_ID", null);
		}

        /// <summary>
        /// Mise en évidence des champs si contenu différent
        /// </summary>
        private void DgvAssembly_CellFormatting(object a, DataGridViewCellFormattingEventArgs b)
		{
            // Runs for each painted cell: when any column was modified, a cell whose column's
            // trimmed DataPropertyName is in modifiedColumns is drawn blue and bold, using
            // case-sensitive List.Contains, so column names and UpdateField names must be spelt
            // alike.
            string columnPropertyName;

			if (modifiedColumns != null && modifiedColumns.Count > 0)
			{
				columnPropertyName = Form.dgvAssembly.Columns[b.ColumnIndex].DataPropertyName.Trim();

				if (modifiedColumns.Contains(columnPropertyName))
				{
					// Writes the highlighted column's name to the console for each cell that is
					// highlighted.
					System.Console.WriteLine("Column " + columnPropertyName);
					b.CellStyle.ForeColor = System.Drawing.Color.Blue;
					if (boldCellFont == null)
					{
						// Built from the first highlighted cell's font, then reused even for cells
						// whose base font differs.
						boldCellFont = new System.Drawing.Font(b.CellStyle.Font, System.Drawing.FontStyle.Bold);
					}
					b.CellStyle.Font = boldCellFont;
				}
			}
		}

        #endregion

        #endregion
    }
}
