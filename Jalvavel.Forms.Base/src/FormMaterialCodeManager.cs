/*
 * Edits one material code record and its links to materials and material types. New or Open runs
 * first: it loads or creates the row r in table t and reads cpy_id from Key1. AfterOpenAndNew then
 * registers t and the two link tables cm and ct with SpDatabase, ties each link table to t through
 * MAT_COD_ID, binds r to the form and fills the two dual lists. Moving an item between the sides
 * of a list adds or removes a link row, keyed by the code id and the item id. If no code table is
 * obtained, the main panel is disabled and deletion is blocked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Material_Cod_Mat;
using NormeLin.Base.Material_Cod_Typ;
using NormeLin.Base.Material_Typ;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base {
	public sealed class FormMaterialCodeManager : FormStandardManager<FormMaterialCode> {
		#region Properties

		Material_Cod_Table	t;
		Material_Cod_Row	r;

		Material_Table		materialTable;

		Material_Cod_Mat_Table		cm;	// FK vers Material
		Material_Typ_Table			materialTypTable;
		Material_Cod_Typ_Table		ct;	// Fk vers materailTyp


		/// <summary>
		/// Company id, set from Key1 by New and Open and copied into CPY_ID of a new row.
		/// </summary>
		int cpy_id = -1;

		#endregion

		// =================================================================================================
		#region Constructors

		/// <summary>
		/// FormMaterialCodeManager
		/// </summary>
		public FormMaterialCodeManager() : base () {

			ChampObligatoire( new System.Windows.Forms.Control [] {form.tbMatCodNam});

			LockStandard = new NormeLin.Base.Lock.LockStandard(this.Name, "Material_Cod");
		}

		#endregion

		#region New
		protected override void New(string Key1, string Nom) {

			base.New(Key1, Nom);

			// Requested with id -1; a null result disables the form below instead of creating a
			// row.
			t = Material_Cod_Factory.GetById(-1);

			cpy_id = Key1.ToInt32 (0);


			if (t != null) {

				r = new Material_Cod_Row(t.GetTable());

				// The name is cut to 31 characters, the same limit set on tbMatCodNam, so a
				// 40-character name keeps its first 31.
				if (Nom != null && Nom.Length > 31) {
					Nom = Nom.Substring(0, 31);
				}
				r.MAT_COD_NAM = Nom;

				r.CPY_ID = cpy_id;

				t.NewRow(r);
			}
			else {
				form.pnlPrincipal.Enabled = false;
				DisableBtnDelete = true;
			}
		}

		#endregion
		#region Open
		protected override void Open(string Key1, string Key2) {

			base.Open(Key1, Key2);

			cpy_id = Key1.ToInt32 (0);

			t = Material_Cod_Factory.GetById(Key2.ToInt32(0));

			// r is the first row of the table returned for the id in Key2; no null check is made
			// on t or r here.
			r = t.GetFirst();

			// The lock is keyed on the opened record's id; for a new record this is done in
			// AfterSave.
			LockStandard.Key = LockKey.Key (r.MAT_COD_ID.ToString());
		}

		#endregion
		#region AfterOpenAndNew

		protected override void AfterOpenAndNew() {
			base.AfterOpenAndNew();

			form.tabStrip.SelectedTab = form.tiGeneral;

			if (t != null) {

				// t is registered first; the link tables added below are tied to it by MAT_COD_ID
				// dependencies.
				SpDatabase.Add(t);

				materialTable		= Material_Factory.GetAll ();

				// Link rows are fetched by the id of r, which for a new record is the id of the
				// row added in New.
				cm					= Material_Cod_Mat_Factory.GetByCodId (r.MAT_COD_ID.ToInt32 (0));

				ct					= Material_Cod_Typ_Factory.GetByCodId (r.MAT_COD_ID.ToInt32 (0));

				form.tbMatCodDes.MaxLength = 31;
				form.bsMaterialCodRow.DataSource = r;

				form.cbMatTypeMat.DataSource = TradComboListHelper.GetAllWithTrad(typeof(MaterialCodeType));


				materialTypTable			= Material_Typ_Factory.GetAll ();

				form.tbMatCodNam.MaxLength	= 31;

				// When cm is null it is not registered, and UpdateMaterials then disables the
				// materials list.
				if (cm != null) {
					SpDatabase.Add (cm);
					SpDatabase.AddDependency (cm, new string [] { "MAT_COD_ID"},	t,	new string [] { "MAT_COD_ID"}, "FK_Material_Cod");
				}

				if (ct != null) {
					SpDatabase.Add (ct);
					SpDatabase.AddDependency (ct, new string [] { "MAT_COD_ID"},	t,	new string [] { "MAT_COD_ID"}, "FK_Material_Cod_1");
				}

				UpdateMaterials();

				UpdateMaterialsTypes();
			}
			else {
				form.pnlPrincipal.Enabled = false;
				DisableBtnDelete = true;
			}
		}
		#endregion
		#region Delete

		protected override void Delete(CancelEventArgs e) {

			base.Delete(e);

			if (t != null) {
				if (r != null) {
					t.Remove(r);
				}
			}
		}
		#endregion

		#region FormVisible

		protected override void FormVisible() {

			base.FormVisible();

			if (!form.tbMatCodNam.Focus()) {
				form.ActiveControl = form.tbMatCodNam;
			}

		}
		#endregion


		protected override void AfterSave() {
			base.AfterSave();

			// Only a record being created gets its lock key here, once the save has given r its
			// MAT_COD_ID.
			if (bEnCreation) {
				LockStandard.Key = LockKey.Key (r.MAT_COD_ID.ToString());
			}
		}
		#region BeforeClose

		protected override void BeforeClose() {
			if (r != null) {
				// A return value holding id and name is set only for a row that is neither Added
				// nor Detached.
				if (r.State != DataRowState.Added && r.State != DataRowState.Detached) {
					Retour = new FormRetour(r.MAT_COD_ID.ToString(), r.MAT_COD_NAM.ToString());
				}
			}

			base.BeforeClose();
		}

		#endregion
		#region Cancel

		protected override void Cancel() {
			// A detached row is replaced by the first row of t and rebound; both lists are then
			// rebuilt from cm and ct.
			if (r.State == DataRowState.Detached) {
				r = t.GetFirst ();
				form.bsMaterialCodRow.DataSource = r;
			}

			UpdateMaterials ();
			UpdateMaterialsTypes ();
		}
		#endregion


		#region HandleEvents

		protected override void HandleEvents() {
			base.HandleEvents();

			form.ecCle0.Enter		+= Ec0_Enter;
			form.ecCle1.Enter		+= Ec1_Enter;

			this.form.sdMaterial.DestAdd	+= MaterialDestAdd_RowMove;
			this.form.sdMaterial.DestRemove	+= MaterialDestRemove_RowMove;

			this.form.sdMatTyp.DestAdd		+= MatTypDestAdd_RowMove;
			this.form.sdMatTyp.DestRemove	+= MatTypDestRemove_RowMove;

		}

		protected override void UnhandleEvents() {
			base.UnhandleEvents();

			form.ecCle0.Enter		-= Ec0_Enter;
			form.ecCle1.Enter		-= Ec1_Enter;

			this.form.sdMaterial.DestAdd	-= MaterialDestAdd_RowMove;
			this.form.sdMaterial.DestRemove	-= MaterialDestRemove_RowMove;

			this.form.sdMatTyp.DestAdd		-= MatTypDestAdd_RowMove;
			this.form.sdMatTyp.DestRemove	-= MatTypDestRemove_RowMove;

		}

		private void Ec0_Enter(object sender, EventArgs e) {
			this.form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
		}

		private void Ec1_Enter(object sender, EventArgs e) {
			// The code query depends on the company chosen in ecCle0, so it is rebuilt each time
			// ecCle1 gets focus.
			this.form.ecCle1.Requete = Material_Cod_Factory.sRequeteIdNamMaterialCodForCompany(Convert.ToInt32 (this.form.ecCle0.ValeurCle));
		}

		private void MaterialDestAdd_RowMove(object sender, SPRowMoveEventArgs e) {
			// Adds a link row whose key is the current code id and the moved material's id.
			Material_Cod_Mat_Row row = new Material_Cod_Mat_Row (cm.GetTable ());

			row.MAT_COD_ID	= r.MAT_COD_ID;
			row.MAT_ID		= e.Key.ToInt32(0);

			cm.NewRow (row);

		}

		private void MaterialDestRemove_RowMove(object sender, SPRowMoveEventArgs e) {
			// The link row is found by the same two-part key; if none is found, nothing is
			// removed.
			Material_Cod_Mat_Row row = cm.FindPrimaryKey( new object [] { r.MAT_COD_ID, e.Key.ToInt32 (0) });

			if (row != null) {
				cm.Remove(row);
			}

		}

		private void MatTypDestAdd_RowMove(object sender, SPRowMoveEventArgs e) {
			// Same as the material case, with MAT_TYP_ID as the second key column.
			Material_Cod_Typ_Row row = new Material_Cod_Typ_Row (ct.GetTable ());

			row.MAT_COD_ID	= r.MAT_COD_ID;
			row.MAT_TYP_ID	= e.Key.ToInt32(0);

			ct.NewRow (row);

		}

		private void MatTypDestRemove_RowMove(object sender, SPRowMoveEventArgs e) {
			Material_Cod_Typ_Row row = ct.FindPrimaryKey( new object [] { r.MAT_COD_ID, e.Key.ToInt32 (0) });

			if (row != null) {
				ct.Remove(row);
			}
		}
		#endregion
		#region Trad

		protected override void Trad() {
			base.Trad();

			form.sdMaterial.EnTeteSource = Traduction.TradWord ("Materials available");
			form.sdMatTyp.EnTeteSource = Traduction.TradWord ("Materials Types available");
		}

		#endregion

		// ==============================================================================


		#region UpdateMaterials
		private void UpdateMaterials() {
			// Rebuilt from scratch so the list matches cm after opening or cancelling.
			form.sdMaterial.Clear();

			if (materialTable != null && cm != null) {

				foreach (Material_Row row in materialTable) {
					// Every material is listed and marked as selected when cm holds a link row for
					// this code id and that material id.
					form.sdMaterial.AddToListView(row.MAT_ID.ToString(), row.MAT_NAM.ToString(), (cm.FindPrimaryKey(new object [] {r.MAT_COD_ID, row.MAT_ID}) != null));
				}
			}
			else {
				form.sdMaterial.Enabled = false;
			}
		}

		private void UpdateMaterialsTypes() {
			form.sdMatTyp.Clear();

			if (materialTypTable != null && ct != null) {

				foreach (Material_Typ_Row row in materialTypTable) {
					// Every material type is listed and marked as selected when ct holds a link
					// row for this code id and that type id.
					form.sdMatTyp.AddToListView(row.MAT_TYP_ID.ToString(), row.MAT_TYP_NAM.ToString(), (ct.FindPrimaryKey(new object [] {r.MAT_COD_ID, row.MAT_TYP_ID}) != null));
				}
			}
			else {
				form.sdMatTyp.Enabled = false;
			}
		}
		#endregion
	}
}
