/*
 * Drives the stock-to-term screen: the filter panel builds a request for the stock API, and the
 * reply is shown as one grid row per stock article with one group of columns per week. A load runs
 * through the grid's auto-load events in order: SetWaitState at begin, GetDtos while loading, then
 * column and row building, SetWaitState and UpdateState on completion. GetDtos fills _RequestDto
 * and _Dtos, and the column builder, row builder and cell formatting all read them. Each row
 * carries its dto in Tag, and the "Week__<index>" names of the need columns link each cell back to
 * a week key. The chosen display unit is stored in configuration under ScreenName, and changing it
 * empties the grid until the next refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ValvoNia.Base.Tools;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Stock;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Plan;

namespace Jalvavel.Forms.Plm.Stock
{
	/// <summary>
	/// Formulaire du stock à terme
	/// </summary>
	public sealed class FormStockToTermManager : FormStandardForApiManager<FormStockToTerm>
	{
		#region Private properties & variables

		/// <summary>
		/// Contexte du stock en cours
		/// </summary>		
		private StockContext _StockContext;

		/// <summary>
		/// liste des dtos récupérées de l'api
		/// </summary>
		private List<IStockToTermDto> _Dtos;

		/// <summary>
		/// paramètres de recherche pour l'api
		/// </summary>
		private IStockToTermRequestDto _RequestDto;

		/// <summary>
		/// Configuration key under which OnUnitClick stores the chosen unit and GetUnite reads it
		/// back.
		/// </summary>
		string ScreenName { get { return this.Form.Name + "_Unit"; } }

		private string WeekColumnName { get { return "Week"; } }
		private string StockArticleColumnName { get { return "StockArticle"; } }
		/// <summary>
		/// Prefix of the need column names; BuildDataGridColumns appends "_" and the week index, so
		/// week 2 becomes "Week__2".
		/// </summary>
		private string QuantityColumnName { get { return "Week_"; } }

		/// <summary>
		/// True when the weight radio button is checked; it switches the quantity, booked and need
		/// columns to unit-aware measurement columns.
		/// </summary>
		private bool _IsDisplayByWeight { get { return this.Form.rbWeight.Checked; } }

		#endregion

		#region Constructors & initializers

		/// <summary>
		/// Constructeur
		/// </summary>
		public FormStockToTermManager()
		{
			// Defaults to four weeks starting from the week of today; the user may widen the range
			// up to 100 periods.
			Form.tlvtbDateFilter.MaxNbPeriod = 100;
			Form.tlvtbDateFilter.NbPeriod = 4;
			Form.tlvtbDateFilter.Items[2].Visible = false;
			Form.tlvtbDateFilter.View = CalendarView.Week;
			Form.tlvtbDateFilter.SelectedDate = DateTime.Now.Date;
			Form.rbQuantity.Checked = true;

			// When the default unit parameter is set, GetUnite always returns
			// Param.DefaultStockUnit, so the unit menu would have no effect and is hidden.
			if (Param.UniteDefaut)  
				Form.btnSetUnit.Visible = false;

			base.SetReadOnlyControlsException(new Control[] { Form.pnlFilters });
		}

		/// <summary>
		/// constructeur
		/// </summary>
		/// <param name="stockContext"></param>
		public FormStockToTermManager(StockContext stockContext) : this()
		{
			// The chained parameterless constructor has already set the date filter and unit
			// defaults; this part only adapts the filter layout to product management.
			_StockContext = stockContext;
			if (_StockContext.IsProductManagementEnabled)
			{
				// The panels are 30 pixels taller than in the other branch to make room for the
				// product selector and its checkbox.
				Form.pnlStockArticleFilter.Size = new Size(Form.pnlStockArticleFilter.Size.Width, 70);
				Form.pnlFilters.Size = new Size(Form.pnlFilters.Size.Width, 95);
				Form.lblProduct.Visible = true;
				Form.stbcProduct.Visible = true;
				Form.chkOnlyProfiles.Visible = true;
				Form.chkOnlyProfiles.Checked = true;
				Form.chkOnlyProducts.Visible = true;
				Form.chkOnlyProducts.Checked = true;
			}
			else
			{
				Form.pnlStockArticleFilter.Size = new Size(Form.pnlStockArticleFilter.Size.Width, 40);
				Form.pnlFilters.Size = new Size(Form.pnlFilters.Size.Width, 65);
				Form.lblProduct.Visible = false;
				Form.stbcProduct.Visible = false;
				Form.chkOnlyProfiles.Visible = false;
				// Hidden checkboxes are unchecked so they do not enable their selectors. GetDtos
				// still sends OnlyProfiles as true while its checkbox is hidden.
				Form.chkOnlyProfiles.Checked = false;
				Form.chkOnlyProducts.Visible = false;
				Form.chkOnlyProducts.Checked = false;
			}
		}

		#endregion

		#region Events Handlers

		private void OnChkOnlyProfilesChanged(object sender, EventArgs e)
		{
			// GetDtos reads SelectedEntity whether or not a selector is enabled, so unchecking
			// also clears the selections; otherwise a hidden filter would still restrict the
			// request.
			Form.stbcProfile.Enabled = Form.chkOnlyProfiles.Checked;
			Form.stbcMaterial.Enabled = Form.chkOnlyProfiles.Checked;
			Form.stbcTreatment.Enabled = Form.chkOnlyProfiles.Checked;

			if (!Form.chkOnlyProfiles.Checked)
			{
				Form.stbcProfile.SelectedEntity = null;
				Form.stbcMaterial.SelectedEntity = null;
				Form.stbcTreatment.SelectedEntity = null;
			}
		}

		private void OnChkOnlyProductsChanged(object sender, EventArgs e)
		{
			Form.stbcProduct.Enabled = Form.chkOnlyProducts.Checked;

			if (!Form.chkOnlyProducts.Checked)
			{
				Form.stbcProduct.SelectedEntity = null;
			}
		}

		private void OnSelectProfileListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
		{
			// The select boxes ask for their entity list on demand, and each handler calls the API
			// again every time a list is required.
			e.Entities = ProfileViewModelList.ToViewModelObjectList(BaseInfoApiCaller.GetProfilesOfDefaultStockUnit());
		}

		private void OnSelectMaterialListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
		{
			e.Entities = MaterialViewModelList.ToViewModelObjectList(BaseInfoApiCaller.GetMaterialsList());
		}

		private void OnSelectTreatmentListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
		{
			e.Entities = TreatmentViewModelList.ToViewModelObjectList(BaseInfoApiCaller.GetTreatmentsList());
		}
		private void OnSelectProductListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
		{
			e.Entities = ProductViewModelList.ToViewModelObjectList(BaseInfoApiCaller.GetProductList(ZalneBex.Enums.Base.ProductExpandMode.None));
		}

		private void OnLoadDataAutoClick(object sender, EventArgs e)
		{
			// The grid's wait animation serves as the busy flag, so a click during a running load
			// does not start a second one.
			if (!IsWeekBusy())
				Form.dgvStockToTerm.LoadDataAuto();
		}

		private void DataGridView1_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			// Called at both the start and the end of a load, so the filters follow whatever wait
			// state the grid has at each point.
			SetWaitState();
		}

		private void DataGridView1_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			GetDtos();
		}

		private void DataGridView1_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			// On error the previous grid content is left untouched; only the controls are
			// re-enabled.
			if (e.Error != null)
			{
				ElnoRa.Data.MessageBox.Show(e.Error);
				SetWaitState();
				return;
			}

			// Columns are rebuilt on every load because the week count, the unit and the weight or
			// quantity mode may have changed since the last one.
			BuildDataGridColumnsAndFillRows();
			SetWaitState();
			UpdateState();
		}

		private void OnCellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
		{
			var colName = Form.dgvStockToTerm.Columns[e.ColumnIndex].Name;

			#region Set LightLight week column

			// Darkens every week header column by 15 on each colour channel and returns, so these
			// columns never get a threshold flag.
			if (colName == WeekColumnName)
			{
				e.CellStyle.BackColor = Color.FromArgb(e.CellStyle.BackColor.A,
					e.CellStyle.BackColor.R - 15,
					e.CellStyle.BackColor.G - 15,
					e.CellStyle.BackColor.B - 15);
				return;
			}
			#endregion

			// No dtos means no Tag to inspect, so only the week shading applies.
			if (_Dtos?.Any() != true) return;

			#region Set Flag on StockArticle element

			// This column receives the dto's current quantity or weight, so its flag comes from
			// CurrentQuantityThresholdMessage.
			if (colName == StockArticleColumnName)
			{
				var row = Form.dgvStockToTerm.Rows[e.RowIndex];

				if (row.Tag != null)
				{
					var stockToTermDto = row.Tag as StockToTermDto;

					// Tag holds an IStockToTermDto; only rows whose dto is the concrete
					// StockToTermDto can be flagged.
					if (stockToTermDto != null &&
						!string.IsNullOrWhiteSpace(stockToTermDto.CurrentQuantityThresholdMessage))
					{
						var cell = row.Cells[e.ColumnIndex];
						e.CellStyle.BackColor = Color.Red;

						// The tooltip is written only once, so the first message stays on the cell
						// across repaints.
						if (string.IsNullOrWhiteSpace(cell.ToolTipText))
							cell.ToolTipText = stockToTermDto.CurrentQuantityThresholdMessage;
					}
				}

				return;
			}
			#endregion

			#region Set Flag on Quantity element
			// Only need columns carry this prefix; the "Week" header columns returned earlier and
			// the quantity and booked columns have other names or none.
			if (colName.StartsWith(QuantityColumnName))
			{
				var row = Form.dgvStockToTerm.Rows[e.RowIndex];

				if (row.Tag != null)
				{
					var stockToTermDto = row.Tag as StockToTermDto;

					if (stockToTermDto != null)
					{
						// Skips the prefix and the extra underscore: "Week__3" gives 3 and
						// "Week__-1" gives -1, the key of the week before the range.
						var weekId = Int32.Parse(colName.Substring(QuantityColumnName.Length + 1));

						StockToTermWeekDto stockToTermWeekDto;

						string msg = null;

						if (stockToTermDto.Weeks.TryGetValue(weekId, out stockToTermWeekDto))
						{
							msg = stockToTermWeekDto.FinalQuantityThresholdMessage;
						}

						// Mirrors the row builder, which carries the last known final value into
						// weeks with no entry. Here the message of the greatest key not above
						// weekId is used instead, so key 1 flags a missing week 3. A week that
						// exists with an empty message does not fall back, and the week before the
						// range (-1) never does.
						if (stockToTermWeekDto == null && string.IsNullOrWhiteSpace(msg) && weekId >= 0)
						{
							#region Chercher le min de la dernière valeur définie précedement

							using (var enumerator = stockToTermDto.Weeks
								.OrderByDescending(kvp => kvp.Key)
								.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									if (enumerator.Current.Key <= weekId)
									{
										msg = enumerator.Current.Value.FinalQuantityThresholdMessage;
										break;
									}
								}
							}
							#endregion
						}

						if (!string.IsNullOrWhiteSpace(msg))
						{
							var cell = row.Cells[e.ColumnIndex];
							e.CellStyle.BackColor = Color.Red;

							if(string.IsNullOrWhiteSpace(cell.ToolTipText))
								cell.ToolTipText = msg;
						}
					}
				}
			}
			#endregion
		}

		private void OnUnitClick(object sender, EventArgs e)
		{
			var btn = sender as ButtonItem;
			if (btn != null)
			{
				// The unit sub-items act as radio buttons: the clicked one is checked and all the
				// others are unchecked.
				btn.Checked = true;

				#region Uncheck all radioButton 

				foreach (ButtonItem item in Form.btnSetUnit.SubItems)
				{
					if (item != btn) item.Checked = false;
				}
				#endregion

				// The default button leaves the unit as None, which GetUnite turns back into the
				// default stock unit when the grid is built.
				var unit = Unite.None;

				if (Form.btnSetUnitMetric.Checked)
					unit = Unite.Metric;
				else if (Form.btnSetUnitImperial.Checked)
					unit = Unite.Imperial;

				// Persists the choice so the next opening of the screen restores it in
				// AfterOpenAndNew.
				SpConfiguration.SetAttribute(ScreenName, unit.ToString(), true);

				// Existing cells were formatted with the old unit, so the grid is emptied until
				// the user refreshes.
				Form.dgvStockToTerm.Rows.Clear();
				Form.dgvStockToTerm.Columns.Clear();
			}
		}
		#endregion

		#region Internal & Public methods

		protected override void HandleEvents()
		{
			base.HandleEvents();

			Form.btnRefresh.Click += OnLoadDataAutoClick;
			Form.stbcProfile.EntitiesListRequired += OnSelectProfileListRequired;
			Form.dgvStockToTerm.BeginLoadDataAuto += DataGridView1_BeginLoadDataAuto;
			Form.dgvStockToTerm.LoadingDataAuto += DataGridView1_LoadingDataAuto;
			Form.dgvStockToTerm.LoadDataAutoCompleted += DataGridView1_LoadDataAutoCompleted;
			Form.stbcTreatment.EntitiesListRequired += OnSelectTreatmentListRequired;
			Form.dgvStockToTerm.CellFormatting += OnCellFormatting;
			Form.btnSetUnitDefault.Click += OnUnitClick;
			Form.stbcProduct.EntitiesListRequired += OnSelectProductListRequired;
			Form.chkOnlyProfiles.CheckedChanged += OnChkOnlyProfilesChanged;
			Form.stbcMaterial.EntitiesListRequired += OnSelectMaterialListRequired;
			Form.btnSetUnitMetric.Click += OnUnitClick;
			Form.chkOnlyProducts.CheckedChanged += OnChkOnlyProductsChanged;
			Form.btnSetUnitImperial.Click += OnUnitClick;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			Form.chkOnlyProducts.CheckedChanged -= OnChkOnlyProductsChanged;
			Form.dgvStockToTerm.CellFormatting -= OnCellFormatting;
			Form.btnSetUnitDefault.Click -= OnUnitClick;
			Form.stbcProduct.EntitiesListRequired -= OnSelectProductListRequired;
			Form.stbcTreatment.EntitiesListRequired -= OnSelectTreatmentListRequired;
			Form.btnSetUnitMetric.Click -= OnUnitClick;
			Form.chkOnlyProfiles.CheckedChanged -= OnChkOnlyProfilesChanged;
			Form.dgvStockToTerm.LoadingDataAuto -= DataGridView1_LoadingDataAuto;
			Form.dgvStockToTerm.LoadDataAutoCompleted -= DataGridView1_LoadDataAutoCompleted;
			Form.btnSetUnitImperial.Click -= OnUnitClick;
			Form.btnRefresh.Click -= OnLoadDataAutoClick;
			Form.stbcMaterial.EntitiesListRequired -= OnSelectMaterialListRequired;
			Form.stbcProfile.EntitiesListRequired -= OnSelectProfileListRequired;
			Form.dgvStockToTerm.BeginLoadDataAuto -= DataGridView1_BeginLoadDataAuto;
		}

		/// <summary>
		/// Databind les controls et l'entite
		/// </summary>
		protected override void SetDataBindings()
		{
			this.ClearDataBindings();
		}

		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();

			// On first launch a stored None stays None, so the default button keeps its check and
			// no other button is checked.
			var unit = GetUnite(firstLaunch: true);

			if (unit == Unite.None)
				return;

			Form.btnSetUnitDefault.Checked = false;
				
			if (unit == Unite.Metric)
			{
				Form.btnSetUnitMetric.Checked = true;
			}
			else if (unit == Unite.Imperial)
			{
				Form.btnSetUnitImperial.Checked = true;
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Reads the grid's wait animation flag as the sign that a load is in progress.
		/// </summary>
		private bool IsWeekBusy()
		{
			return Form.dgvStockToTerm.EnableWaitAnim;
		}

		private void GetDtos()
		{
			_RequestDto = new StockToTermRequestDto
			{
				CompanyId = _StockContext.CompanyId
			};

			// Reset before the week check, so an early return or a failed call leaves an empty
			// list and the completion handler clears the rows.
			_Dtos = new List<IStockToTermDto>();

			var weekNumber = WeekNumber.GetWeekNumber(Form.tlvtbDateFilter.SelectedDate);

			// Rejects a selected week that has already ended. For example, a date in last week has
			// LastDate before today and shows an error.
			if (DateTime.Now.Date > weekNumber.LastDate)
			{
				var msg = Traduction.TradWord("Impossible de récupérer la première semaine");
				var title = Traduction.TradWord(Form.Title);
				ElnoRa.MessageBox.Show(msg, title, SP_Message_Image.Error, MessageBoxButtons.OK);
				return;
			}

			_RequestDto.DateStart = weekNumber.FirstDate;
			// Extends to the end of the last requested week: with NbPeriod 4, DateEnd is the start
			// week's LastDate plus 21 days.
			_RequestDto.DateEnd = weekNumber.LastDate.AddDays((Form.tlvtbDateFilter.NbPeriod - 1) * 7);

			// A selection of an unexpected type casts to null and leaves that filter Id null.
			if (Form.stbcProfile.SelectedEntity != null)
				_RequestDto.ProfileId = (Form.stbcProfile.SelectedEntity as ProfileViewModel)?.Id;

			if (Form.stbcMaterial.SelectedEntity != null)
				_RequestDto.MaterialId = (Form.stbcMaterial.SelectedEntity as MaterialViewModel)?.Id;

			if (Form.stbcTreatment.SelectedEntity != null)
				_RequestDto.TreatmentId = (Form.stbcTreatment.SelectedEntity as TreatmentViewModel)?.Id;

			if (Form.stbcProduct.SelectedEntity != null)
				_RequestDto.ProductId = (Form.stbcProduct.SelectedEntity as ProductViewModel)?.Id;

			// With product management off the checkbox is hidden and unchecked, yet profiles-only
			// is still requested.
			_RequestDto.OnlyProfiles = Form.chkOnlyProfiles.Visible ? Form.chkOnlyProfiles.Checked : true;
			// Both branches yield the checkbox state, so OnlyProducts equals
			// chkOnlyProducts.Checked.
			_RequestDto.OnlyProducts = Form.chkOnlyProducts.Checked ? Form.chkOnlyProducts.Checked : false;
			_RequestDto.WithWeight = Form.rbWeight.Checked;
			// Equivalent profiles are requested only when a unit can be chosen; the row builder
			// uses them to rename articles whose profile unit differs.
			_RequestDto.WithEquivalentProfile = !Param.UniteDefaut;

			try
			{
				_Dtos = _StockContext.StockMgrApiCaller.GetStockToTerm(Variables.Langue, _RequestDto);
			}
			catch (Jalvavel.Processes.Base.BackendApi.ApiException exApi)
			{
				// A 404 is treated as "no stock" and silently leaves the empty list; every other
				// error is shown to the user.
				if (exApi.StatusCode != HttpStatusCode.NotFound)
					ElnoRa.MessageBox.Show(exApi);
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		/// <summary>
		/// Construit les colonnes en fonction du nombre de semaines sélectionnées. one column per week
		/// </summary>
		private void BuildDataGridColumnsAndFillRows()
		{
			// A null or empty result clears the rows but keeps the columns of the previous load.
			if (_Dtos?.Any() == true)
			{
				var unit = GetUnite();

				//construction des colonnes
				BuildDataGridColumns(unit);

				//remplissage des lignes
				BuildDataGridRows(unit);
			}
			else Form.dgvStockToTerm.Rows.Clear();
		}

		/// <summary>
		/// Get Unit from config or default stock unit
		/// </summary>
		/// <param name="firstLaunch"></param>
		/// <returns></returns>
		private Unite GetUnite(bool firstLaunch = false)
		{
			// When the default unit parameter is set, the stored choice is ignored. An empty
			// stored value also yields the default stock unit.
			var res = Param.DefaultStockUnit;
			if (Param.UniteDefaut) return res;

			var val = SpConfiguration.GetAttribute(ScreenName, true);
			if (!string.IsNullOrWhiteSpace(val))
			{
				// An unparsable stored value becomes None; outside the first launch None means
				// "use the default stock unit", so the grid always gets a concrete unit from this
				// path.
				res = val.ToEnumType<Unite>(Unite.None);
				if (!firstLaunch && res == Unite.None) res = Param.DefaultStockUnit;
			}

			return res;
		}

		private void SetWaitState()
		{
			Action action = () =>
			{
				var enableWaitAnimSetted = Form.dgvStockToTerm.EnableWaitAnim;
				// An enabled save button counts as unsaved changes, and the filters stay disabled
				// while it is enabled.
				var saved = !Form.tsBtnSave.Enabled;

				// Filters, the ribbon tab and the stock article panel are enabled only when no
				// load is running and nothing is pending save.
				Form.tlvtbDateFilter.Enabled = !enableWaitAnimSetted && saved;
				RibbonToolPanel.TabEnabled = !enableWaitAnimSetted && saved;
				Form.pnlStockArticleFilter.Enabled = !enableWaitAnimSetted && saved;
			};

			action();
		}

		private void UpdateState()
		{
			var msgItems = Traduction.TradWord("élément(s)");

			// The count is taken after BuildDataGridRows, so it is the number of stock articles
			// shown.
			var stateString = string.Format("{0} {1} trouvé(s)", Form.dgvStockToTerm.Rows.Count, msgItems);

			SetStateString(stateString);
		}

		/// <summary>
		/// Build columns of datagridview
		/// </summary>
		/// <param name="unit"></param>
		private void BuildDataGridColumns(Unite unit)
		{
			// Four frozen columns come first: availability, length, width and stock article.
			// BuildDataGridRows fills them in that order.
			Form.dgvStockToTerm.Columns.Clear();

			{ // Dispo column
				var dataGridViewTextBoxColumnDispo = new DataGridViewTextBoxColumn();
				dataGridViewTextBoxColumnDispo.HeaderText = Traduction.TradWord("Disponibilité");
				dataGridViewTextBoxColumnDispo.Width = 120;
				dataGridViewTextBoxColumnDispo.SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridViewTextBoxColumnDispo.Frozen = true;
				Form.dgvStockToTerm.Columns.Add(dataGridViewTextBoxColumnDispo);
			}

			{
				SPTextBoxMesureColumn spTextBoxMesureColumnLength, spTextBoxMesureColumnWidth;

				#region Columns : length
				spTextBoxMesureColumnLength = SP_DataGridViewColumn.AddTextBoxMesureColumn(string.Empty, string.Empty);
				spTextBoxMesureColumnLength.Name = "Length";
				spTextBoxMesureColumnLength.HeaderText = Traduction.TradWord("Length");
				spTextBoxMesureColumnLength.VideSiZero = true;
				spTextBoxMesureColumnLength.Type = MeasurementType.Distance;
				spTextBoxMesureColumnLength.Unite = unit;
				spTextBoxMesureColumnLength.AffichageUnite = true;
				spTextBoxMesureColumnLength.Frozen = true;
				spTextBoxMesureColumnLength.SortMode = DataGridViewColumnSortMode.NotSortable;
				Form.dgvStockToTerm.Columns.Add(spTextBoxMesureColumnLength);
				#endregion

				#region Columns : width
				spTextBoxMesureColumnWidth = SP_DataGridViewColumn.AddTextBoxMesureColumn(string.Empty, string.Empty);
				spTextBoxMesureColumnWidth.Name = "Width";
				spTextBoxMesureColumnWidth.HeaderText = Traduction.TradWord("Width");
				spTextBoxMesureColumnWidth.VideSiZero = true;
				spTextBoxMesureColumnWidth.Type = MeasurementType.Distance;
				spTextBoxMesureColumnWidth.Unite = unit;
				spTextBoxMesureColumnWidth.AffichageUnite = true;
				spTextBoxMesureColumnWidth.Frozen = true;
				spTextBoxMesureColumnWidth.SortMode = DataGridViewColumnSortMode.NotSortable;
				Form.dgvStockToTerm.Columns.Add(spTextBoxMesureColumnWidth);
				#endregion
			}

			#region Columns : StockArticle

			// In weight mode the column shows the unit of the current weight; in quantity mode it
			// is plain text.
			if (_IsDisplayByWeight)
			{
				SPTextBoxMesureColumn spTextBoxMesureColumnStockArticle;

				// add SP columns
				spTextBoxMesureColumnStockArticle = SP_DataGridViewColumn.AddTextBoxMesureColumn(string.Empty, string.Empty);
				spTextBoxMesureColumnStockArticle.Name = StockArticleColumnName;
				spTextBoxMesureColumnStockArticle.HeaderText = Traduction.TradWord("S.C.N");
				spTextBoxMesureColumnStockArticle.VideSiZero = false;
				spTextBoxMesureColumnStockArticle.Type = MeasurementType.Autre;
				spTextBoxMesureColumnStockArticle.Unite = unit;
				spTextBoxMesureColumnStockArticle.AffichageUnite = true;
				spTextBoxMesureColumnStockArticle.Frozen = true;
				spTextBoxMesureColumnStockArticle.SortMode = DataGridViewColumnSortMode.NotSortable;
				Form.dgvStockToTerm.Columns.Add(spTextBoxMesureColumnStockArticle);
			}
			else
			{
				Form.dgvStockToTerm.Columns.Add(new DataGridViewTextBoxColumn()
				{
					HeaderText = Traduction.TradWord("S.C.N"),
					SortMode = DataGridViewColumnSortMode.NotSortable,
					Name = StockArticleColumnName,
					Frozen = true
				});
			}

			#endregion

			// buil dynamic columns (weeks and quantity for each week)
			WeekNumber currWeekNumber = null;
			// The loop runs once with i = -1 and a null week, then once per week of the request.
			// The update expression assigns the week before incrementing i, so it is still -1 when
			// the week of DateStart is fetched. With four weeks this makes five groups of four
			// columns: header, quantity, booked and need.
			for (var i = -1;
				(i == -1 || currWeekNumber.FirstDate <= _RequestDto.DateEnd);
				currWeekNumber = (i != -1 ? currWeekNumber.GetNext(1) : WeekNumber.GetWeekNumber(_RequestDto.DateStart)), i++
			) // week of the resquest
			{
				#region Column before the first week for consommation that have diplay in the selection/filter

				// The extra group before the first week holds values dated before the range; its
				// Besoin column is named "Week__-1".
				if (i == -1)
				{
					var dataGridViewTextBoxColumnWeekBeforeFirst = new DataGridViewTextBoxColumn();
					var firstWeekDate = _RequestDto.DateStart;
					dataGridViewTextBoxColumnWeekBeforeFirst.HeaderText = Traduction.TradWord("S-");
					dataGridViewTextBoxColumnWeekBeforeFirst.Width = 60;
					dataGridViewTextBoxColumnWeekBeforeFirst.SortMode = DataGridViewColumnSortMode.NotSortable;
					dataGridViewTextBoxColumnWeekBeforeFirst.Name = WeekColumnName;
					dataGridViewTextBoxColumnWeekBeforeFirst.ToolTipText = "Semaine avant la première semaine affichée dans le tableau.\nLa première est du " + firstWeekDate.ToShortDateString();
					Form.dgvStockToTerm.Columns.Add(dataGridViewTextBoxColumnWeekBeforeFirst);
				}
				else if (currWeekNumber != null) // week of request, but not the before week
				{
					var firstWeek = currWeekNumber.FirstDate;
					Form.dgvStockToTerm.Columns.Add(new DataGridViewTextBoxColumn()
					{
						HeaderText = currWeekNumber.Number.ToString(),
						Width = 30,
						SortMode = DataGridViewColumnSortMode.NotSortable,
						Name = WeekColumnName,
						ToolTipText = $"S{currWeekNumber.Number}\n {firstWeek.ToShortDateString()} - {currWeekNumber.LastDate.ToShortDateString()}"
					});
				}

				#endregion

				#region Columns : Week i

				// Every header column is named "Week" so OnCellFormatting shades them all; in
				// weight mode the quantity and booked columns share the names "Quantity" and
				// "Booked" across weeks.
				if (_IsDisplayByWeight)
				{
					SPTextBoxMesureColumn spTextBoxMesureColumnQty;

					spTextBoxMesureColumnQty = SP_DataGridViewColumn.AddTextBoxMesureColumn(string.Empty, string.Empty);
					// add SP columns
					spTextBoxMesureColumnQty.HeaderText = Traduction.TradWord("Qté.");
					spTextBoxMesureColumnQty.VideSiZero = false;
					spTextBoxMesureColumnQty.Unite = unit;
					spTextBoxMesureColumnQty.Type = MeasurementType.Autre;
					spTextBoxMesureColumnQty.AffichageUnite = true;
					spTextBoxMesureColumnQty.Name = "Quantity";
					spTextBoxMesureColumnQty.SortMode = DataGridViewColumnSortMode.NotSortable;
					Form.dgvStockToTerm.Columns.Add(spTextBoxMesureColumnQty);
				}
				else
				{
					Form.dgvStockToTerm.Columns.Add(new DataGridViewTextBoxColumn()
					{
						HeaderText = Traduction.TradWord("Qté."),
						Width = 60,
						SortMode = DataGridViewColumnSortMode.NotSortable
					});
				}
				#endregion

				#region Columns : booke i

				if (_IsDisplayByWeight)
				{
					SPTextBoxMesureColumn spTextBoxMesureColumnBook;
					spTextBoxMesureColumnBook = SP_DataGridViewColumn.AddTextBoxMesureColumn(string.Empty, string.Empty);
					// add SP columns
					spTextBoxMesureColumnBook.HeaderText = Traduction.TradWord("Booké");
					spTextBoxMesureColumnBook.VideSiZero = false;
					spTextBoxMesureColumnBook.Unite = unit;
					spTextBoxMesureColumnBook.Type = MeasurementType.Autre;
					spTextBoxMesureColumnBook.AffichageUnite = true;
					spTextBoxMesureColumnBook.Name = "Booked";
					spTextBoxMesureColumnBook.SortMode = DataGridViewColumnSortMode.NotSortable;
					Form.dgvStockToTerm.Columns.Add(spTextBoxMesureColumnBook);
				}
				else
				{
					Form.dgvStockToTerm.Columns.Add(new DataGridViewTextBoxColumn()
					{
						HeaderText = Traduction.TradWord("Booké"),
						Width = 60,
						SortMode = DataGridViewColumnSortMode.NotSortable
					});
				}
				#endregion

				#region Columns : besoin i

				if (_IsDisplayByWeight)
				{
					SPTextBoxMesureColumn spTextBoxMesureColumnNeed;
					spTextBoxMesureColumnNeed = SP_DataGridViewColumn.AddTextBoxMesureColumn(string.Empty, string.Empty);
					// add SP columns
					spTextBoxMesureColumnNeed.HeaderText = Traduction.TradWord("Besoin");
					spTextBoxMesureColumnNeed.VideSiZero = false;
					spTextBoxMesureColumnNeed.Unite = unit;
					spTextBoxMesureColumnNeed.Type = MeasurementType.Autre;
					spTextBoxMesureColumnNeed.AffichageUnite = true;
					// This name links the column to dto.Weeks key i in OnCellFormatting, so it
					// must keep the format prefix + "_" + index.
					spTextBoxMesureColumnNeed.Name = QuantityColumnName + "_" + i;
					spTextBoxMesureColumnNeed.SortMode = DataGridViewColumnSortMode.NotSortable;
					Form.dgvStockToTerm.Columns.Add(spTextBoxMesureColumnNeed);
				}
				else
				{
					Form.dgvStockToTerm.Columns.Add(new DataGridViewTextBoxColumn()
					{
						HeaderText = Traduction.TradWord("Besoin"),
						Width = 60,
						Name = QuantityColumnName + "_" + i,
						SortMode = DataGridViewColumnSortMode.NotSortable
					});
				}
				#endregion
			}
		}

		/// <summary>
		/// Adds one row per dto, with values laid out to match BuildDataGridColumns. The week loop
		/// must use the same start, end and -1 offset as the column loop, or the values shift under
		/// the wrong headers.
		/// </summary>
		private void BuildDataGridRows(Unite unit)
		{
			//clear rows
			Form.dgvStockToTerm.Rows.Clear();

			foreach (var dto in _Dtos)
			{
				//Création de la ligne de données
				#region Préparation de la ligne à affichée
				var stockArticleName = dto.StockArticle.Name;

				// When the chosen unit differs from the profile's unit and an equivalent profile
				// name exists, the article is shown as equivalent profile, material and treatment.
				if (unit != Unite.None
					&& dto.StockArticle.Profile != null
					&& unit != dto.StockArticle.Profile.Unit)
				{
					if (!string.IsNullOrEmpty(dto.StockArticle.EqualityProfile?.Name))
					{
						stockArticleName = dto.StockArticle.EqualityProfile?.Name + " - " + dto.StockArticle.Material.Name + " - " + dto.StockArticle.Treatment?.Name;
					}
				}
				// These four values fill the four frozen columns in order, so the current quantity
				// or weight appears under the stock article header.
				var row = new List<Object>
				{
					stockArticleName,
					dto.Length,
					dto.Width,
					_RequestDto.WithWeight ? dto.CurrentWeight : dto.CurrentQuantity
				};

				// The do-while starts at key -1 with no week and advances the week after each
				// group. With four weeks it writes keys -1 to 3, matching the five column groups.
				var weekNumber = (WeekNumber)null;
				var cellToUpdate = -1;
				StockToTermWeekDto lastWeekDto = null;

				do
				{
					// For a week with an entry, a null goes under the week header, then the
					// quantity to be delivered, booked and final values, as weights or quantities.
					StockToTermWeekDto currWeekDto;

					//GetCellsQuantity
					if (dto.Weeks != null && dto.Weeks.TryGetValue(cellToUpdate, out currWeekDto))
					{
						lastWeekDto = currWeekDto;
						row.Add(null);
						if (_RequestDto.WithWeight)
						{
							row.Add(currWeekDto.WeightToBeDelivered);
							row.Add(currWeekDto.WeightBooked);
							row.Add(currWeekDto.FinalWeight);
						}
						else
						{
							row.Add(currWeekDto.QuantityToBeDelivered);
							row.Add(currWeekDto.QuantityBooked);
							row.Add(currWeekDto.FinalQuantity);
						}
					}
					else
					{
						// For a week with no entry, only the need column gets a value: the final
						// value of the last week that had one, or the current stock if none has
						// yet.
						row.Add(null);
						row.Add(null);
						row.Add(null);

						// Affiche de la valeur précédante car sinon toutes les valeurs sont à zéro
						if (_RequestDto.WithWeight)
						{
							row.Add(lastWeekDto != null ? lastWeekDto.FinalWeight : dto.CurrentWeight);
						}
						else
						{
							row.Add(lastWeekDto != null ? lastWeekDto.FinalQuantity : dto.CurrentQuantity);
						}
					}

					// The first pass sets the week of DateStart. The loop stops once a week starts
					// after DateEnd, the same test the column loop uses.
					weekNumber = weekNumber != null ? weekNumber.GetNext(1) : WeekNumber.GetWeekNumber(_RequestDto.DateStart);

					cellToUpdate++;
				} while (weekNumber.FirstDate <= _RequestDto.DateEnd); // weeek de la selection
				#endregion

				// The dto goes into Tag so OnCellFormatting can read the threshold messages for
				// this row.
				var index = Form.dgvStockToTerm.Rows.Add(row.ToArray());
				Form.dgvStockToTerm.Rows[index].Tag = dto;
			}
		}
		#endregion
	}
}
