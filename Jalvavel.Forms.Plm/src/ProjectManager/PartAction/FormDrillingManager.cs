/*
 * Runs a dialog that lists CAM drilling rows for a selected project, drawing, assembly or part.
 * Each row shows a read-only source drilling, an editable destination drilling and a face filter.
 * When the form is shown, LoadDataAsync loads the stored rows on a background task and then adds
 * rows for holes found in the CAM models of tube parts, skipping any hole that matches an existing
 * row within 0.01. A continuation binds the table to the grid, and OK is enabled only after that.
 * Ctrl+C and Ctrl+V move a drilling value between cells through one shared field.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
	using DevComponents.DotNetBar;
	using ElnoRa;
	using ElnoRa.Data.Alridex.DrillingEditor;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Cad.Cam.ToolingValue;
	using ValvoNia.Cad.Cam3D;
	using ValvoNia.Cad.Cam3D.Toolings;
	using ValvoNia.UI;
	using NormeLin;
	using NormeLin.Plm;
	using NormeLin.Plm.CamDrilling;
	using NormeLin.Plm.Cam3D;
	using NormeLin.Plm.Part;
	using Jalvavel.Forms;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using Traduction = ValvoNia.Base.Traduction;

	public sealed class FormDrillingManager : FormBaseDialogManager<FormDrilling>
	{
		/// <summary>
		/// These three values are written into CDR_ATTR for holes read from CAM models, one per
		/// hole geometry. Because they differ, the duplicate check never merges holes of different
		/// shapes.
		/// </summary>
		private const int RoundHoleAttribute = 2147483646;
		private const int TriangleHoleAttribute = 2147483645;
		private const int SquareHoleAttribute = 2147483644;

		/// <summary>
		/// Shows the drilling as it was found. It is read-only, so it can be copied from but not
		/// edited or pasted into.
		/// </summary>
		private DrillingEditorColumn drillingSrcColumn;
		/// <summary>
		/// This is the only column that accepts pastes. Its default unit follows the source unit of
		/// each row.
		/// </summary>
		private DrillingEditorColumn drillingDestColumn;
		private SP_ImageColumn wrenchIconColumn;

		private SelectedElementLevel selectedElementLevel;
		private CamDrilling_Table camDrillingTable;
		private DataGridViewComboBoxColumn filterDestColumn;
		/// <summary>
		/// Holds the value from the last Ctrl+C. It is null when nothing valid was copied, and
		/// Ctrl+V does nothing while it is null.
		/// </summary>
		private DrillingValue _copiedSourceDrillingValue;

		public CamDrilling_Table CamDrillingTable
		{
			get { return this.camDrillingTable; }
		}

		/// <summary>
		/// Only the four levels listed here are accepted, because LoadDataAsync has a query for
		/// each of them. Any other level throws before the grid columns are built.
		/// </summary>
		public FormDrillingManager(SelectedElementLevel selectedElementLevel)
		{
			if (selectedElementLevel == null) throw new ArgumentNullException();
			if (selectedElementLevel.Level != Level.Project && selectedElementLevel.Level != Level.Drawing && selectedElementLevel.Level != Level.Assembly && selectedElementLevel.Level != Level.Part) throw new ArgumentException();
			this.selectedElementLevel = selectedElementLevel;

			// OK stays disabled until LoadDataAsync has bound a table, so the dialog cannot be
			// confirmed with no data.
			this.Form.btnOk.Enabled = false;

			// The wrench column is added only when both the part checking and tool checking
			// parameters are on.
			if (Param.PartChecking && Param.CheckTool) {
				this.wrenchIconColumn = SP_DataGridViewColumn.AddImageColumn("sp_wrench_red_16x16.png", SP_ImageColumnType.ConverterDesignTime | SP_ImageColumnType.Reciprocal | SP_ImageColumnType.Draw, true, true, false);
				this.wrenchIconColumn.ToolTipText = Traduction.TradWord("Problème d'outillage");
				this.Form.dgvData.Columns.Add(this.wrenchIconColumn);
			}

			this.drillingSrcColumn = new DrillingEditorColumn(false, true, true, true, true);
			this.drillingSrcColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.drillingSrcColumn.DataPropertyName = "DrillingSrc";
			this.drillingSrcColumn.DefaultUnit = Unite.Millimeter;
			this.drillingSrcColumn.FillWeight = 50;
			this.drillingSrcColumn.HeaderText = "Source facteur d'usinage";
			this.drillingSrcColumn.Name = "DrillingSrc";
			this.drillingSrcColumn.ReadOnly = true;
			this.drillingSrcColumn.Resizable = DataGridViewTriState.True;
			this.drillingSrcColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			this.Form.dgvData.Columns.Add(this.drillingSrcColumn);

			this.drillingDestColumn = new DrillingEditorColumn(false, true, true, true, true);
			this.drillingDestColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.drillingDestColumn.DataPropertyName = "DrillingDest";
			this.drillingDestColumn.DefaultUnit = Unite.Millimeter;
			this.drillingDestColumn.FillWeight = 50;
			this.drillingDestColumn.HeaderText = "Destination facteur d'usinage";
			this.drillingDestColumn.Name = "DrillingDest";
			this.drillingDestColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			this.Form.dgvData.Columns.Add(this.drillingDestColumn);

			// This header is already translated here, so Trad translates only the two drilling
			// headers and the form title.
			this.filterDestColumn = SP_DataGridViewColumn.AddEnumComboBoxColumn<CamDrillingFaceFilter>(Traduction.TradWord("Filtre face"), "FaceFilterBinding", null);
			this.filterDestColumn.HeaderText = Traduction.TradWord("Filtre face");
			this.filterDestColumn.Width = 110;
			this.Form.dgvData.Columns.Add(this.filterDestColumn);
		}

		protected override void Trad()
		{
			base.Trad();

			this.drillingDestColumn.HeaderText = Traduction.TradWord(this.drillingDestColumn.HeaderText);
			this.drillingSrcColumn.HeaderText = Traduction.TradWord(this.drillingSrcColumn.HeaderText);
			this.Form.Text = Traduction.TradWord(this.Form.Text);
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();

			this.Form.KeyDown += new KeyEventHandler(this.OnFormKeyDown);
			this.Form.Shown += new EventHandler(this.OnFormShown);
			this.Form.btnCancel.Click += new EventHandler(this.OnBtnCancelClick);
			this.Form.btnOk.Click += new EventHandler(this.OnBtnOkClick);
			this.Form.FormClosing += new FormClosingEventHandler(this.OnFormFormClosing);

			this.drillingDestColumn.DefaultUnitRequested += new UnitCellEventHandler(this.OnDrillingDestColumnDefaultUnitRequested);
		}

		/// <summary>
		/// This must mirror HandleEvents handler for handler. Any handler added there and not
		/// removed here would keep firing on a form that is no longer managed.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.Form.FormClosing -= new FormClosingEventHandler(this.OnFormFormClosing);
			this.Form.KeyDown -= new KeyEventHandler(this.OnFormKeyDown);
			this.Form.Shown -= new EventHandler(this.OnFormShown);
			this.Form.btnCancel.Click -= new EventHandler(this.OnBtnCancelClick);
			this.Form.btnOk.Click -= new EventHandler(this.OnBtnOkClick);

			this.drillingDestColumn.DefaultUnitRequested -= new UnitCellEventHandler(this.OnDrillingDestColumnDefaultUnitRequested);
		}

		private void OnBtnOkClick(object sender, EventArgs e)
		{
			// The Enabled check matters because the handler can run while loading has the button
			// disabled. The dialog only closes if validation succeeds.
			if (this.Form.btnOk.Enabled) {
				if (this.Form.Validate()) {
					this.Form.DialogResult = DialogResult.OK;
				}
			}
		}

		private void OnBtnCancelClick(object sender, EventArgs e)
		{
			// Escape reaches this handler through RaiseClick, so this check is what blocks
			// cancelling during a load. CancelEdit drops the pending cell edit before Validate
			// runs, so that edit is not committed.
			if (this.Form.btnCancel.Enabled) {
				this.Form.dgvData.CancelEdit();
				this.Form.Validate();
				this.Form.DialogResult = DialogResult.Cancel;
			}
		}

		private void OnFormShown(object sender, EventArgs e)
		{
			this.LoadDataAsync();
		}

		private void OnFormFormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing by any route drops the pending cell edit first, in the same way as Cancel.
			this.Form.dgvData.CancelEdit();
			this.Form.Validate();
		}

		private void OnFormKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape) {
				this.Form.btnCancel.RaiseClick();
				return;
			}

			if (e.Control) {
				CamDrilling_Row camDrillingRow;

				// Ctrl+C copies from either drilling column and stores a null source as null. If
				// the current cell is in another column, the stored value is left as it was. If
				// there is no current row, the stored value is cleared.
				if (e.KeyCode == Keys.C) {
					camDrillingRow = this.Form.dgvData.CurrentCell?.OwningRow.DataBoundItem as CamDrilling_Row;
					if (camDrillingRow != null) {
						if (this.Form.dgvData.CurrentCell.OwningColumn.DataPropertyName == "DrillingSrc") {
							if (camDrillingRow.DrillingSrc != null) {
								_copiedSourceDrillingValue = camDrillingRow.DrillingSrc.Copy();
							} else {
								_copiedSourceDrillingValue = null;
							}
						} else if (this.Form.dgvData.CurrentCell.OwningColumn.DataPropertyName == "DrillingDest") {
							if (camDrillingRow.DrillingDest != null) {
								_copiedSourceDrillingValue = camDrillingRow.DrillingDest.Copy();
							} else {
								_copiedSourceDrillingValue = null;
							}
						}
					} else {
						_copiedSourceDrillingValue = null;
					}
				} else if (e.KeyCode == Keys.V) {
					if (_copiedSourceDrillingValue != null) {
						camDrillingRow = this.Form.dgvData.CurrentCell?.OwningRow.DataBoundItem as CamDrilling_Row;
						if (camDrillingRow != null) {
							if (this.Form.dgvData.CurrentCell.OwningColumn.DataPropertyName == "DrillingDest") {
								if (this.drillingDestColumn.IsValidForDrilingSrc(camDrillingRow.DrillingSrc, _copiedSourceDrillingValue)) {
									camDrillingRow.DrillingDest = _copiedSourceDrillingValue.Copy();
								}
							}
						}
					}
				}
			}
		}

		private void OnDrillingDestColumnDefaultUnitRequested(object sender, UnitCellEventArgs e)
		{
			CamDrilling_Row camDrillingRow = this.Form.dgvData.Rows[e.RowIndex].DataBoundItem as CamDrilling_Row;
			if (camDrillingRow != null) {
				// A destination cell defaults to the unit of its own row's source drilling. For
				// example, a row whose source is in inches gets inches as its destination default.
				e.Unit = camDrillingRow.DrillingSrc.Unit;
			}
		}

		private void LoadDataAsync()
		{
			// Both buttons stay disabled while the task runs, so the dialog can be neither
			// confirmed nor cancelled in that time. Only the continuation enables them again.
			this.Form.dgvData.EnableWaitAnim = true;
			this.Form.btnOk.Enabled = false;
			this.Form.btnCancel.Enabled = false;
			this.Form.Cursor = Cursors.WaitCursor;

			Task<CamDrilling_Table> taskLoadCamDrillingTable = Task.Factory.StartNew(() =>
			{
				Level lvl;
				CamDrilling_Table camDrillingTable = null;
				Part_Table partTable = null;

				// With an empty selection, no query is made and the rows come from CAM models
				// only, starting from a new empty table.
				if (this.selectedElementLevel.Count > 0) {
					lvl = this.selectedElementLevel.Level;
					switch (lvl) {
						case Level.Project:
							camDrillingTable = NormeLin.Plm.CamDrilling.CamDrilling_Factory.GetByComIdList(this.selectedElementLevel.ToArray());
							break;
						case Level.Drawing:
							camDrillingTable = NormeLin.Plm.CamDrilling.CamDrilling_Factory.GetByDwgIdList(this.selectedElementLevel.ToArray());
							break;
						case Level.Assembly:
							camDrillingTable = NormeLin.Plm.CamDrilling.CamDrilling_Factory.GetByAssIdList(this.selectedElementLevel.ToArray());
							break;
						case Level.Part:
							camDrillingTable = NormeLin.Plm.CamDrilling.CamDrilling_Factory.GetByPceIdList(this.selectedElementLevel.ToArray());
							break;
					}
				} else {
					camDrillingTable = new CamDrilling_Table();
				}

				// These columns are made writable so that the hole rows built below can set their
				// attributes, diameter, V0 to V3 and unit.
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_ORDER].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_SET].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_ATTR].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_DIA].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_V0].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_V1].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_V2].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_V3].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_UNI].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_BASE].ReadOnly = false;
				camDrillingTable.GetTable().Columns[CamDrilling_Table.COL.CDR_WORD].ReadOnly = false;

				partTable = null;
				// Parts are queried at the same level as the drilling rows, so the holes come from
				// the same selection.
				switch (this.selectedElementLevel.Level) {
					case Level.Project:
						partTable = NormeLin.Plm.Part.Part_Factory.GetByComIds(new HashSet<int>(this.selectedElementLevel.ToArray()));
						break;
					case Level.Drawing:
						partTable = NormeLin.Plm.Part.Part_Factory.GetByDwgIds(new HashSet<int>(this.selectedElementLevel.ToArray()));
						break;
					case Level.Assembly:
						partTable = NormeLin.Plm.Part.Part_Factory.GetByAssIds(new HashSet<int>(this.selectedElementLevel.ToArray()));
						break;
					case Level.Part:
						partTable = NormeLin.Plm.Part.Part_Factory.GetByIdList(selectedElementLevel.ToArray());
						break;
				}

				if (partTable != null && partTable.Count > 0) {
					using (Cam3DPartTableManager partTableManager = new Cam3DPartTableManager(partTable)) {
						// Only the project structure level is loaded, which is the level the part
						// lookup below reads.
						partTableManager.Context.Level = Cam3DUpdateLevel.ProjectStructure;
						partTableManager.Load();

						foreach (Cam3DPartRowManager partRowManager in partTableManager.Rows) {
							Cam3D cam3d = partRowManager.Cam3D;
							// Each model is cloned and read through the clone. A part with no
							// model, or one whose clone is not a Cam3D, is skipped.
							Cam3D cloned = cam3d?.Clone() as Cam3D;

							if (cloned != null) {
								ValvoNia.Cad.Cam3D.ProjectStructure.Part part = cloned.ProjectStructure.Parts.FirstOrDefault();
								// Only the first part of a model is read, and only when its
								// profile is a tube.
								if (part != null && part.GetProfile().Type == SectionType.Tube) {
									PartToolings partToolings = part.GetToolings();
									List<PartContour> contours = partToolings?.Contours;

									// Holes are read only when the part has more than one contour.
									// Contours of other types are ignored.
									if (contours != null && contours.Count > 1) {
										foreach (PartContour contour in contours) {
											if (contour.Type == PartContourType.Hole) {
												PartHole partHole = contour.ConvertToDrilling();
												if (partHole != null) {
													// The row is built against the table's DataTable but
													// is added only if the duplicate check below finds
													// no match.
													CamDrilling_Row camDrillingRow = new CamDrilling_Row(camDrillingTable.GetDataTable());
													camDrillingRow.CDR_UNI = part.Unit.ToInt32();

													switch (partHole.Geometry) {
														case PartHoleGeometry.Circle:
															camDrillingRow.CDR_ATTR = RoundHoleAttribute;
															camDrillingRow.CDR_DIA = partHole.Diameter;
															break;
														// For a rectangle, V0 holds the length and V1 the
														// width. V2 gets the angle and V3 gets half the
														// diameter, each only when nonzero. For example, a
														// diameter of 4 is stored as 2 in V3.
														case PartHoleGeometry.Rectangle:
															camDrillingRow.CDR_ATTR = SquareHoleAttribute;
															camDrillingRow.CDR_V0 = partHole.Length;
															camDrillingRow.CDR_V1 = partHole.Width;
															if (Math.Abs(partHole.Angle) > 0) {
																camDrillingRow.CDR_V2 = partHole.Angle;
															}
															if (Math.Abs(partHole.Diameter) > 0) {
																camDrillingRow.CDR_V3 = partHole.Diameter / 2;
															}
															break;
														// For a triangle, V1 gets the angle only when it is
														// nonzero. DIA holds the diameter and V0 the length.
														case PartHoleGeometry.Triangle:
															camDrillingRow.CDR_ATTR = TriangleHoleAttribute;
															if (Math.Abs(partHole.Angle) > 0) {
																camDrillingRow.CDR_V1 = partHole.Angle;
															}
															camDrillingRow.CDR_DIA = partHole.Diameter;
															camDrillingRow.CDR_V0 = partHole.Length;
															break;
													}

													// The new row counts as a duplicate if any row
													// already in the table has the same attribute and a
													// DIA and V0 to V3 all within 0.01. This includes
													// stored rows and holes added earlier in this loop.
													// For example, a round hole of 10.004 against an
													// existing 10.0 gives a difference of 0.004, so it
													// is skipped.
													if (camDrillingTable.Where(d =>
														{
															return d.CDR_ATTR.ToInt32() == camDrillingRow.CDR_ATTR.ToInt32() &&
																   Math.Abs(d.CDR_DIA.ToDouble() - camDrillingRow.CDR_DIA.ToDouble()) < 0.01 &&
																   Math.Abs(d.CDR_V2.ToDouble() - camDrillingRow.CDR_V2.ToDouble()) < 0.01 &&
																   Math.Abs(d.CDR_V0.ToDouble() - camDrillingRow.CDR_V0.ToDouble()) < 0.01 &&
																   Math.Abs(d.CDR_V1.ToDouble() - camDrillingRow.CDR_V1.ToDouble()) < 0.01 &&
																   Math.Abs(d.CDR_V3.ToDouble() - camDrillingRow.CDR_V3.ToDouble()) < 0.01;
														}).Count() == 0) {

														camDrillingTable.Add(camDrillingRow);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				return camDrillingTable;
			});

			MethodInvoker onContinue = () =>
			{
				// Result is read only after the task has finished, so it does not block. A failed
				// load is shown and leaves OK off, but the dialog can still be cancelled.
				if (taskLoadCamDrillingTable.IsFaulted) {
					this.Form.dgvData.EnableWaitAnim = false;
					this.Form.btnCancel.Enabled = true;
					this.Form.Cursor = Cursors.Arrow;
					ElnoRa.MessageBox.Show(taskLoadCamDrillingTable.Exception.GetBaseException());
					return;
				}
				this.camDrillingTable = taskLoadCamDrillingTable.Result;
				this.Form.bsCamDrillingTable.DataSource = this.camDrillingTable;
				if (this.camDrillingTable.Count > 0) {
					// The column-wide default unit is taken from the first row's source.
					// DefaultUnitRequested still sets it per row.
					this.drillingDestColumn.DefaultUnit = this.camDrillingTable[0].DrillingSrc.Unit;
				}
				this.Form.dgvData.EnableWaitAnim = false;

				// OK is enabled only here, after a successful load and binding. The faulted branch
				// above leaves it off.
				this.Form.btnOk.Enabled = true;
				this.Form.btnCancel.Enabled = true;
				this.Form.Cursor = Cursors.Arrow;
			};

			// ContinueWhenAll runs the continuation whether the task faulted or not, which is why
			// onContinue checks IsFaulted. The continuation runs on a pool thread and onContinue
			// touches controls, so it is passed with the form to MultiThreading.InvokeMethod
			// rather than called directly.
			Task.Factory.ContinueWhenAll(new Task[] { taskLoadCamDrillingTable }, (tasks) =>
			{
				MultiThreading.InvokeMethod(this.Form, onContinue);
			});
		}
	}
}
