/*
 * Lists the U-section profiles of a set of parts in a dialog and lets the user tick the ones whose
 * upper flange is turned up. The constructor first defines the grid columns and then scans every
 * part. Parts are merged by upper-cased profile name into one row whose flags record whether
 * scribing or countersinking was found on the web side and on the back side. Profiles with no back
 * machining are dropped, and those machined only at the back are set aside without display. The
 * rest are sorted by name and bound to the grid, and UFlangeUpProfileName later joins the
 * set-aside names with the rows the user has ticked.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI.Cad;
using ValvoNia.UI.Cad.Forms;
using ElnoRa;
using Jalvavel.Forms;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.UI.Cad.Forms
{
	using Traduction = ValvoNia.Base.Traduction;

	public sealed class FormExportDDXUProfilesManager : FormBaseDialogManager<FormExportDDXUProfiles>
	{
		#region private\t...........................................................................................................................

		/// <summary>
		/// Rows shown in the grid: after FillGrid, only profiles machined on both the web side and
		/// the back side.
		/// </summary>
		private List<ProfileRow> _profileRows;
		/// <summary>
		/// Upper-cased names of profiles machined only at the back, in the order the parts were
		/// met; these never appear in the grid but always count as flange up.
		/// </summary>
		private List<string> _backOnlyProfileNames;

		#endregion

		#region public\t...........................................................................................................................

		/// <summary>
		/// Rebuilt on each read, so a row ticked before this is read is included.
		/// </summary>
		public List<string> UFlangeUpProfileName
		{
			get
			{
				return GetUFlangeUpProfileNames();
			}
		}

		/// <summary>
		/// Autorise l'affichage de la fenêtre.
		/// </summary>
		public bool ShowForm
		{
			get
			{
				// False when every U profile was either dropped or set aside, meaning there is
				// nothing for the user to choose.
				return _profileRows.Count > 0;
			}
		}

		public FormExportDDXUProfilesManager(List<Part> c3dParts)
		{
			// FillGrid sets the DataSource, which binds to these columns through their
			// DataPropertyName values, so the columns are defined first.
			InitColumns();
			FillGrid(c3dParts);
		}

		#endregion

		#region Handle events methods 

		protected override void HandleEvents()
		{
			base.HandleEvents();

			Form.btnOk.Click += BtnOk_Click;
			Form.btnCancel.Click += BtnCancel_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			Form.btnOk.Click -= BtnOk_Click;
			Form.btnCancel.Click -= BtnCancel_Click;
		}


		#endregion

		#region private method..........................................................................

		private void BtnOk_Click(object sender, EventArgs e)
		{
			if(!Form.btnOk.Enabled)
				return;

			//Validation des données de la grille
			Form.Validate();
			// Together with Form.Validate just above, this pushes a pending checkbox edit into its
			// ProfileRow before the result is set, so UFlangeUp reflects the last click.
			Form.dgvData.Validate();

			//Valider la forme
			Form.DialogResult = DialogResult.OK;
		}

		private void BtnCancel_Click(object sender, EventArgs e)
		{
			if(!Form.btnCancel.Enabled)
				return;

			//Validation des données de la grille
			Form.dgvData.CancelEdit();
			// CancelEdit runs first so an unfinished edit is discarded rather than committed by
			// the validation.
			Form.Validate();

			//Valider la forme
			Form.DialogResult = DialogResult.Cancel;
		}

		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			Form.dgvData.CancelEdit();
			Form.Validate();
		}

		private void InitColumns()
		{
			Form.dgvData.Columns.Clear();

			// Integer division gives the same width to each of the six columns, e.g. a 605-pixel
			// grid gives 100-pixel columns.
			var columnWidth = Form.dgvData.Width / 6;

			//Nom du profil
			SP_TextBoxDataGridViewColumn colTextBox = new SP_TextBoxDataGridViewColumn();
			colTextBox.Name = "ProfileName";
			colTextBox.DataPropertyName = "Name";
			colTextBox.HeaderText = Traduction.TradWord("Nom du profil");
			colTextBox.Width = columnWidth;
			Form.dgvData.Columns.Add(colTextBox);
			colTextBox.ReadOnly = true;

			//Tracage de l'aile sup
			SP_ImageColumn colImage1 = SP_DataGridViewColumn.AddImageColumn("ColumnScribingWeb", SP_ImageColumnType.Select,
				"",//Traçage de l'aile sup.
				true, columnWidth);
			colImage1.DataPropertyName = "ScribingWeb";
			Form.dgvData.Columns.Add(colImage1);

			//Traçage de la partie arrière
			SP_ImageColumn colImage2 = SP_DataGridViewColumn.AddImageColumn("ColumnScribingBackWeb", SP_ImageColumnType.Select,
																							 "",//Traçage de l'aile sup. en ss couche.
																							 true, columnWidth);
			colImage2.DataPropertyName = "ScribingBackWeb";
			Form.dgvData.Columns.Add(colImage2);

			SP_ImageColumn colImage3 = SP_DataGridViewColumn.AddImageColumn("ColumnCounterinkWeb", SP_ImageColumnType.Select,
																							 "",//Perçage-Fraisurage de l'aile sup.
																							 true, columnWidth);
			colImage3.DataPropertyName = "CountersinkWeb";
			Form.dgvData.Columns.Add(colImage3);

			SP_ImageColumn colImage4 = SP_DataGridViewColumn.AddImageColumn("ColumnCounterinkBackWeb", SP_ImageColumnType.Select,
																							 "",//Perçage-Fraisurage de l'aile sup en ss couche.
																							 true, columnWidth);
			colImage4.DataPropertyName = "CountersinkBackWeb";
			Form.dgvData.Columns.Add(colImage4);

			DataGridViewCheckBoxColumn colCheck1 = new DataGridViewCheckBoxColumn();
			colCheck1.Name = "UFlangeUp";
			colCheck1.DataPropertyName = "UFlangeUp";
			colCheck1.HeaderText = Traduction.TradWord("Aile Sup en forme de U ?");
			colCheck1.Width = Form.dgvData.Width / 6;
			Form.dgvData.Columns.Add(colCheck1);

			Form.dgvData.RowTemplateHeight = 31;
		}

		//Remplir la grille
		private void FillGrid(List<Part> c3dParts)
		{
			_profileRows = new List<ProfileRow>();
			_backOnlyProfileNames = new List<string>();

			//Définition des colonnes
			foreach(var prt in c3dParts)
			{
				var prf = prt.GetProfile();

				//Ne garder que les profils en U
				if(prf.Type != SectionType.U)
					continue;

				//Une seule ligne par profil
				var prfName = prf.Name.ToUpper();
				// Names are stored upper-cased, so parts whose profile names differ only in case,
				// e.g. "u100" and "U100", share one row.
				var dgvRow = _profileRows.FirstOrDefault(r => r.Name.ToUpper() == prfName.ToUpper());
				if(dgvRow == null)
				{
					dgvRow = new ProfileRow(prfName, false, false, false, false, false);
					_profileRows.Add(dgvRow);
				}

				//Tracage de l'aile sup
				if(!dgvRow.ScribingWeb)
				{
					// Flags are only raised, never cleared, so a profile gets the flag if any of
					// its parts has the feature; a null toolings or scribings list makes the
					// lifted comparison false.
					dgvRow.ScribingWeb = prt.GetToolings()?.Scribings?.Where(s => s.Plane == PartPlane.Web)?.Count() > 0;
				}

				if(!dgvRow.ScribingBackWeb)
				{
					dgvRow.ScribingBackWeb = prt.GetToolings()?.Scribings?.Where(s => s.Plane == PartPlane.Back)?.Count() > 0;
				}

				//Counterink de l'aile sup
				if(!dgvRow.CountersinkWeb)
				{
					dgvRow.CountersinkWeb = prt.GetToolings()?.Holes?.Where(h => h.Plane == PartPlane.Web).SelectMany(h => h.Options).Where(o => o.Type == PartHoleOptionType.Countersink && o.Side == PartHoleOptionSide.Front)?.Count() > 0 ||
						prt.GetToolings()?.Holes?.Where(h => h.Plane == PartPlane.Back).SelectMany(h => h.Options).Where(o => o.Type == PartHoleOptionType.Countersink && o.Side == PartHoleOptionSide.Back)?.Count() > 0;
				}

				if(!dgvRow.CountersinkBackWeb)
				{
					dgvRow.CountersinkBackWeb = prt.GetToolings()?.Holes?.Where(h => h.Plane == PartPlane.Web).SelectMany(h => h.Options).Where(o => o.Type == PartHoleOptionType.Countersink && o.Side == PartHoleOptionSide.Back)?.Count() > 0 ||
						prt.GetToolings()?.Holes?.Where(h => h.Plane == PartPlane.Back).SelectMany(h => h.Options).Where(o => o.Type == PartHoleOptionType.Countersink && o.Side == PartHoleOptionSide.Front)?.Count() > 0;
				}

				//U up
				dgvRow.UFlangeUp = !dgvRow.ScribingWeb && !dgvRow.CountersinkWeb && (dgvRow.ScribingBackWeb || dgvRow.CountersinkBackWeb);
			}

			//Suppression des profils sans usinage à l'arrière ; ceux usinés uniquement à l'arrière sont retenus sans affichage
			if(_profileRows != null && _profileRows.Count > 0)
			{
				// After each removal, i is stepped back so the row that slid into slot i is not
				// skipped. Surviving rows have web machining, so the UFlangeUp computed above is
				// false for every displayed row until the user ticks it.
				for(int i = 0; i < _profileRows.Count; i++)
				{
					if(!_profileRows[i].ScribingBackWeb && !_profileRows[i].CountersinkBackWeb)
					{
						_profileRows.RemoveAt(i);
						i--;
						continue;
					}

					// Rows with machining on both sides stay in the grid for the user to decide.
					if(_profileRows[i].ScribingWeb || _profileRows[i].CountersinkWeb)
						continue;

					_backOnlyProfileNames.Add(_profileRows[i].Name);
					_profileRows.RemoveAt(i);
					i--;
				}
			}

			// Sorting happens after filtering; the set-aside names keep their discovery order.
			_profileRows = _profileRows.OrderBy(r => r.Name).ToList();

			//Affectation de la grille
			Form.dgvData.DataSource = _profileRows;
		}

		/// <summary>
		/// Retourne la liste des profils dont la case  UFlangeUp coché.
		/// </summary>
		/// <returns></returns>
		private List<string> GetUFlangeUpProfileNames()
		{
			//Commencer par la liste des profils usinés uniquement à l'arrière
			List<string> names = new List<string>();
			names.AddRange(_backOnlyProfileNames);
			// The two sources cannot overlap, because each profile has exactly one row and ends up
			// either set aside or displayed.
			names.AddRange(_profileRows.Where(r => r.UFlangeUp).Select(r => r.Name));

			return names;
		}

		#endregion

		#region private class

		/// <summary>
		/// Serves as the data item bound to the grid, whose columns read its bool properties by
		/// name.
		/// </summary>
		private class ProfileRow : DataGridViewRow
		{
			private string _name;
			private bool _scribingWeb;
			private bool _scribingBackWeb;
			private bool _countersinkWeb;
			private bool _countersinkBackWeb;
			private bool _uFlangeUp;

			public string Name {get { return _name; } set { _name = value; } }
			public bool ScribingWeb {get { return _scribingWeb; } set { _scribingWeb = value; } }
			/// <summary>
			/// Any nonzero value maps to true, e.g. 2 sets ScribingWeb to true; reading gives back
			/// only 0 or 1. The other Int properties behave the same way.
			/// </summary>
			public Int32 ScribingWebInt {get { return ScribingWeb ? 1 : 0; } set { ScribingWeb = value == 0 ? false : true; } }
			public bool ScribingBackWeb {get { return _scribingBackWeb; } set { _scribingBackWeb = value; } }
			public Int32 ScribingBackWebInt {get { return ScribingBackWeb ? 1 : 0; } set { ScribingBackWeb = value == 0 ? false : true; } }
			public bool CountersinkWeb {get { return _countersinkWeb; } set { _countersinkWeb = value; } }
			public Int32 CountersinkWebInt {get { return CountersinkWeb ? 1 : 0; } set { CountersinkWeb = value == 0 ? false : true; } }
			public bool CountersinkBackWeb {get { return _countersinkBackWeb; } set { _countersinkBackWeb = value; } }
			public Int32 CountersinkBackWebInt {get { return CountersinkBackWeb ? 1 : 0; } set { CountersinkBackWeb = value == 0 ? false : true; } }
			public bool UFlangeUp {get { return _uFlangeUp; } set { _uFlangeUp = value; } }

			public ProfileRow(string name, bool scribingWeb, bool scribingBackWeb, bool countersinkWeb, bool countersinkBackWeb, bool uFlangeUp)
			{
				Name = name;
				ScribingWeb = scribingWeb;
				ScribingBackWeb = scribingBackWeb;
				CountersinkWeb = countersinkWeb;
				CountersinkBackWeb = countersinkBackWeb;
				UFlangeUp = uFlangeUp;
			}
		}

		#endregion
	}
}
