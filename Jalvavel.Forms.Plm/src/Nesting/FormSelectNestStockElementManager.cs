/*
 * Shows a dialog listing stock elements that can replace the stock element currently assigned to
 * an optimize-cutting entry, and applies the one the user picks. The constructor stores its inputs
 * and calls Initialising, which builds a row filter, selects matching rows from the view's stock
 * table and adds one tree node per row. When equivalence settings and tables apply, GetBarForItem
 * is called for each child item and the results are intersected, so only stock usable by every
 * item is offered. Pressing OK, pressing Enter or double-clicking calls SetStockItem with the
 * selected row and closes the dialog.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Equivalence;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Base.MaterialEquality;
using NormeLin;

namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
	/// Classe permetant de gerer le formulaire FormSelectNestStockElement
	/// </summary>
	public sealed class FormSelectNestStockElementManager : FormManager<FormSelectNestStockElement>
	{
		#region Field Private
		private OptimizeCuttingViewTable m_OptimizeCuttingViewTable;
		private OptimizeCutting m_OptimizeCutting;
		private Equivalence_Table m_EquivProfileTable;			//table d'equivalence de profile
		private Equivalence_Table m_EquivMaterialTable;		// Table d'equivalence de matériau
		private bool m_GestStorage = false;
		private int m_OldQty;
		private bool m_IsPlmStock = false;
		#endregion

		#region Constructor

		/// <summary>
		/// Every field is set before Initialising runs because it reads all of them. The default
		/// oldQty of -1 means the bar filter uses the entry's own BAR_QTY instead.
		/// </summary>
		public FormSelectNestStockElementManager(OptimizeCutting optimizeCutting, Equivalence_Table equivalenceProfileTable,
													Equivalence_Table equivalenceMaterialTable, bool gestStorage, bool isPlmStock, int oldQty = -1)
		{ 
			m_EquivProfileTable = equivalenceProfileTable;
			m_EquivMaterialTable = equivalenceMaterialTable;
			
			m_OptimizeCutting = optimizeCutting;
			m_OptimizeCuttingViewTable = m_OptimizeCutting.OptimizeCuttingViewTable;

			Form.tvSelect.ExpandWidth = 0;
			m_GestStorage = gestStorage;
			m_OldQty = oldQty;

			m_IsPlmStock = isPlmStock;
			// The lock column is shown only for PLM stock, which matches the lock icon that nodes
			// draw only in that mode.
			Form.lockColumn.Visible = m_IsPlmStock;
			Initialising();
		}

		#endregion

		#region Method - Override
		/// <summary>
		/// Each handler attached here is detached in UnhandleEvents, so the two lists must be kept
		/// in step.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			
			Form.tvSelect.NodeDoubleClick += OnTvSelectMouseDouble;		//sélectionner un matériau dans la liste
			Form.btnOk.Click += OnOk;													// valider
			Form.btnCancel.Click += OnCancel;											// annuler
			Form.KeyDown += OnKeyDown;													// intercepter escape et entrée
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			Form.btnCancel.Click -= OnCancel;
			Form.KeyDown -= OnKeyDown;
			Form.tvSelect.NodeDoubleClick -=  OnTvSelectMouseDouble;
			Form.btnOk.Click -= OnOk;
		}
		#endregion

		#region Method
		/// <summary>
		/// Builds a filter such as "((PRF_ID=p AND MAT_ID=m) OR (PRF_ID=e AND MAT_ID=f) ...)" and
		/// returns the NST_ID of every matching stock row, with duplicates merged by the set.
		/// </summary>
		public HashSet<int> GetBarForItem(OptimizeCuttingItem item)
		{
			string strWhere;
			DataRow[] drs;
			int count;
			DataRow dr;
			HashSet<int> barForItem;
			// Looks up the profile and material equivalences for this item, with -1 used when an
			// ID cannot be converted.
			Equivalence_Table equivForProfileMaterial = Equivalence_Factory.GetEquivForProfileMaterial(item.NestDetRow.PRF_ID.ToInt32(-1), item.NestDetRow.MAT_ID.ToInt32(-1), m_EquivProfileTable, m_EquivMaterialTable, null);

			// Opens the outer group and the item's own group. The item group is closed at the end
			// of the attribute checks and the outer group only at the select call.
			strWhere ="((PRF_ID=" + item.NestDetRow.PRF_ID;

			// The material and treatment terms narrow only the item's own profile. Equivalent rows
			// add their own IDs without these terms.
			if (Param.MebDistinctMaterial)
			{
				strWhere = strWhere + " AND MAT_ID=" + item.NestDetRow.MAT_ID ;
			}
			if (Param.MebDistinctTreatment)
			{
				strWhere += " AND (";
                // A missing or empty treatment becomes "TRT_ID is null", so untreated items match
                // only untreated stock.
                if (!CompareFunctions.NullOrDbNull(item.NestDetRow.TRT_ID) && item.NestDetRow.TRT_ID.ToString() != "")
                {
                    strWhere = strWhere + "TRT_ID=" + item.NestDetRow.TRT_ID;
                }
                else
                {
                    strWhere += "TRT_ID is null";
                }
                strWhere += ")";
            }

            strWhere += ")";
			foreach (Equivalence_Row row3 in equivForProfileMaterial)
			{
				// Equivalences of another COM_ID are skipped. A row with no COM_ID converts to -1
				// but an item with none converts to 0, so such a pair never matches.
				if (row3.COM_ID.ToInt32(-1) != item.NestDetRow.COM_ID.ToInt32(0))
				{
					continue;
				}
				strWhere += " OR ";
				// Each equivalence adds an alternative of profile plus material, material only or
				// profile only, depending on which equivalent IDs are set. Example: an item with
				// PRF_ID 10 and an equivalence giving profile 12 and material 5 adds " OR
				// (PRF_ID=12 AND MAT_ID=5)".
				if (!CompareFunctions.NullOrDbNull(row3.PRF_ID_EQUIV) && !CompareFunctions.NullOrDbNull(row3.MAT_ID_EQUIV))
				{
					strWhere = strWhere + "(PRF_ID=" + row3.PRF_ID_EQUIV + " AND MAT_ID=" + row3.MAT_ID_EQUIV;
				}
				else if (CompareFunctions.NullOrDbNull(row3.PRF_ID_EQUIV) && !CompareFunctions.NullOrDbNull(row3.MAT_ID_EQUIV))
				{
					strWhere = strWhere + "(MAT_ID=" + row3.MAT_ID_EQUIV;
				}
				else if (!CompareFunctions.NullOrDbNull(row3.PRF_ID_EQUIV) && CompareFunctions.NullOrDbNull(row3.MAT_ID_EQUIV))
				{
					strWhere = strWhere + "(PRF_ID=" + row3.PRF_ID_EQUIV;
				}
				strWhere += ")";
			}

			barForItem = new HashSet<int>();
			// The closing ")" is added here to end the outer group opened at the start of strWhere.
			drs = m_OptimizeCuttingViewTable.NestDorrevikTable.SelectDataRows(strWhere + ")");
			for (count = 0; count < drs.Length; count++)
			{
				dr = drs[count];
				barForItem.Add(dr["NST_ID"].ToInt32(-1));
			}
			return barForItem;
		}

		/// <summary>
		/// Fills the tree with the candidate stock rows, then enables OK and selects the first node
		/// only if there is at least one candidate.
		/// </summary>
		private void Initialising()
		{
            // The width column is shown only for bar nesting.
            if(m_OptimizeCutting.GetNestingType() != NestingType.Bar)
            {
                Form.widthColumn.Visible = false;
            }

			// BeginUpdate and EndUpdate enclose the clear and all the adds so the tree redraws
			// once.
			Form.tvSelect.BeginUpdate();
			Form.tvSelect.Nodes.Clear();
			string strWhere = "" ;
			
			// The equivalence path applies only when an equivalence setting is on and at least one
			// equivalence table was supplied. Otherwise the exact-match filter below is used.
			if (((Param.MebDistinctMaterial && Param.EquivNuance) || Param.EquivProfile) && (m_EquivProfileTable != null || m_EquivMaterialTable != null))
			{
				if (m_OptimizeCutting.ChildRows.Count > 0)
				{
					// The first item's set is copied and then intersected with each later item's
					// set. Example: sets {1,2,3} and {2,3,4} leave {2,3}, which are the IDs all
					// items accept.
					HashSet<int> barForItemRef = new HashSet<int>(GetBarForItem(m_OptimizeCutting.ChildRows[0]));

					for (int i = 1; i < m_OptimizeCutting.ChildRows.Count; i++)
					{
						OptimizeCuttingItem item = m_OptimizeCutting.ChildRows[i];
						HashSet<int> barForItem = GetBarForItem(item);
						barForItemRef.IntersectWith(barForItem);
					}

					bool first = true;
					// The current bar value (m_OldQty if given, else BAR_QTY) is always an allowed
					// BAR_ID, even when the intersection is empty.
					strWhere = strWhere + "(BAR_ID in (";
					if (m_OldQty == -1)
                    {
						strWhere = strWhere + m_OptimizeCutting.BAR_QTY;
					}
					else
                    {
						strWhere = strWhere + m_OldQty;
					}
					strWhere += ")";
					if (barForItemRef.Count > 0)
					{
						strWhere = strWhere + " OR BAR_ID in (";

						// Joins the IDs with commas. The first flag suppresses the leading comma,
						// so {2,3} gives "BAR_ID in (2,3)".
						var enumerator = barForItemRef.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								int barId = enumerator.Current;
								if (first)
								{
									first = false;
								}
								else
								{
									strWhere += ",";
								}
								strWhere = strWhere + barId;
							}
						}
						finally
						{
							enumerator.Dispose();
						}
						strWhere += ")";
					}
					strWhere += ")";
				}
				else
                {
					// With no child items the filter stays empty, no rows are selected, and OK
					// ends up disabled.
					strWhere = string.Empty;
				}
			}
			else
			{
				// Exact-match path: same profile and bar, plus material and treatment when those
				// settings are on. Example: "PRF_ID=10 AND BAR_ID=7 AND MAT_ID=3".
				strWhere = strWhere + "PRF_ID=" + m_OptimizeCutting.PRF_ID;
				if (m_OldQty == -1)
                {
					strWhere = strWhere + " AND BAR_ID=" + m_OptimizeCutting.BAR_QTY;
				}
				else
                {
					strWhere = strWhere + " AND BAR_ID=" + m_OldQty;
				}

				if (Param.MebDistinctMaterial)
				{
					strWhere = strWhere + " AND MAT_ID=" + m_OptimizeCutting.MAT_ID;
				}
                if (Param.MebDistinctTreatment)
                {
                    strWhere = strWhere + " AND (";
                    if (!CompareFunctions.NullOrDbNull(m_OptimizeCutting.TRT_ID) && m_OptimizeCutting.TRT_ID.ToString() != "")
                    {
                        strWhere = strWhere + "TRT_ID=" + m_OptimizeCutting.TRT_ID;
                    }
                    else
                    {
                        strWhere += "TRT_ID is null";
                    }
                    strWhere += ")";
                }
			}

			// For bar nesting, candidates must also have the same length and width as the current
			// bar. This is added only to a non-empty filter so it never produces a filter starting
			// with " AND".
			if (m_OptimizeCutting.GetNestingType() == NestingType.Bar)
			{
				if (strWhere != string.Empty)
				{
					strWhere += string.Format(" AND NST_LEN = {0} AND NST_WDT = {1}", m_OptimizeCutting.BarLength, m_OptimizeCutting.BarWidth);
				}
			}

			if (strWhere != string.Empty)
			{
				DataRow[] drs = m_OptimizeCuttingViewTable.NestDorrevikTable.SelectDataRows(strWhere);
				for (int count = 0; count < drs.Length; count++)
				{
					Neststk_Row nestDorrevikRow = drs[count].ToSpRow<Neststk_Row>();
					// The row already assigned to the entry is left out so the user can pick only
					// a different one.
					if (nestDorrevikRow != null && nestDorrevikRow != m_OptimizeCutting.NestDorrevikRow)
					{
						NodeForNestStockElement node = new NodeForNestStockElement(m_OptimizeCuttingViewTable, nestDorrevikRow, m_GestStorage, m_IsPlmStock);
						Form.tvSelect.Nodes.Add(node);
					}
				}
			}

			Form.tvSelect.EndUpdate();

			Form.btnOk.Enabled = Form.tvSelect.Nodes.Count > 0;

			if (Form.tvSelect.Nodes.Count > 0)
            {
				Form.tvSelect.SelectedIndex = 0;
			}
		}
		#endregion

		#region Event - Control
		/// <summary>
		/// Escape and Enter are routed through the buttons' click events so the keyboard follows
		/// the same handlers as the mouse.
		/// </summary>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				Form.btnCancel.RaiseClick();
			}
			if (e.KeyData == Keys.Return)
			{
				Form.btnOk.RaiseClick();
			}
		}
		private void OnCancel(object sender, System.EventArgs e)
		{
			Form.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// With no selected node the dialog closes as cancelled. If SetStockItem throws, the error
		/// is shown and no DialogResult is set, so the dialog stays open.
		/// </summary>
		private void OnOk(object sender, System.EventArgs e)
		{
			if (Form.tvSelect.SelectedNode != null)
			{
				try
				{
					NodeForNestStockElement node = Form.tvSelect.SelectedNode as NodeForNestStockElement;
					if (node != null)
					{
						m_OptimizeCutting.SetStockItem(node.NestDorrevikRow);
						Form.DialogResult = DialogResult.OK;
					}
				}
				catch (System.Exception Ex)
				{
					ElnoRa.Data.MessageBox.Show(Ex);
				}
			}
			else
			{
				Form.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// A double-click acts like OK on the node just selected.
		/// </summary>
		private void OnTvSelectMouseDouble(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
		{
			Form.btnOk.RaiseClick();
		}
		#endregion

		#region Inner Class - NodeForNestStockElement
		/// <summary>
		/// Tree row for one stock element. The order of Cells.Add calls defines which column each
		/// value appears in, not the order in which the cells are created.
		/// </summary>
		private class NodeForNestStockElement : Node
		{
			private OptimizeCuttingViewTable m_OptimizeCuttingViewTable;
			private Neststk_Row m_NestDorrevikRow;

			private Cell m_UsedCell;
			private Cell m_NameCell;
			private Cell m_WidthCell;
			private Cell m_LengthCell;
			private Cell m_QuantityCell;
			private Cell m_MatCell;
			private Cell m_QuantityUsedCell;
			private Cell m_TreatCell;
			private Cell m_StrCell;
			private Cell m_LocCell;
			private Cell m_Cmt1Cell;
			private Cell m_Cmt2Cell;
			private Cell m_Cmt3Cell;
			private Cell m_PriceCell;

			private UnitConverter m_Uc;

			public Neststk_Row NestDorrevikRow
			{
				get { return m_NestDorrevikRow; }
			}

			public NodeForNestStockElement(OptimizeCuttingViewTable optimizeCuttingViewTable, Neststk_Row nestDorrevikRow, bool gestStorage, bool isPlmStock)
			{
				m_OptimizeCuttingViewTable = optimizeCuttingViewTable;
				m_NestDorrevikRow = nestDorrevikRow;

				// The node image index comes from the stock type, or 0 when the type cannot be
				// converted.
				ImageIndex = ((Neststk_Base_Row)nestDorrevikRow).NST_TYP.ToInt32(0);
				m_UsedCell = new Cell();
				if (isPlmStock)
				{
					// The lock icon and tooltip are set only for PLM stock rows whose NST_LCK is
					// 4. All other rows get an empty first cell.
					if (((Neststk_Base_Row)nestDorrevikRow).NST_LCK.ToInt32(0) == 4)
					{
						m_UsedCell.Images.Image = ElnoRa.SP_ImageCell.SetNeststkLockIcon(ZalneBex.Enums.Nesting.NestingStockLock.NestingStockCreated).ToBitmap();
						m_UsedCell.Tooltip = Traduction.TradWord("åÊéÎáÍêÖÇÏÆåÊ·ßåÏÆ»öÊæΩøÖÏ×ÊÛßÄÖÊÐßÖÊϯÖÇÊÏÔæÒÄæÌÀåÚã±");
					}
				}
				Cells.Add(m_UsedCell);

				m_NameCell = new Cell();
				// Name, material and treatment cells stay blank when the ID is null or no matching
				// row is found in the view's lookup table.
				if (!CompareFunctions.NullOrDbNull(((Neststk_Base_Row)nestDorrevikRow).PRF_ID))
				{
					var profileRow = m_OptimizeCuttingViewTable.ProfileTable.FindPrimaryKey(new object[] { ((Neststk_Base_Row)nestDorrevikRow).PRF_ID });
					if (profileRow != null)
					{
						m_NameCell.Text = profileRow.PRF_NAM.ToString().Trim();
					}
				}
				Cells.Add(m_NameCell);

				m_MatCell = new Cell();
				if (!CompareFunctions.NullOrDbNull(((Neststk_Base_Row)nestDorrevikRow).MAT_ID))
				{
					var materialRow = m_OptimizeCuttingViewTable.MaterialTable.FindPrimaryKey(new object[] { ((Neststk_Base_Row)nestDorrevikRow).MAT_ID });
					if (materialRow != null)
					{
						m_MatCell.Text = materialRow.MAT_NAM.ToString();
					}
				}
				Cells.Add(m_MatCell);

				m_TreatCell = new Cell();
				if (!CompareFunctions.NullOrDbNull(((Neststk_Base_Row)nestDorrevikRow).TRT_ID))
				{
					var treatmentRow = m_OptimizeCuttingViewTable.TreatmentTable.FindPrimaryKey(new object[] { ((Neststk_Base_Row)nestDorrevikRow).TRT_ID });
					if (treatmentRow != null)
					{
						m_TreatCell.Text = treatmentRow.TRT_NOM.ToString();
					}
				}
				Cells.Add(m_TreatCell);

				m_Uc = new UnitConverter();
				// The converter is set to the row's unit and used to format both length and width,
				// so the two cells show values in the row's own unit.
				m_Uc.SP_Unite = (Unite) ((Neststk_Base_Row)nestDorrevikRow).NST_UNI.ToInt32(0);

				m_LengthCell = new Cell();
				m_LengthCell.Text = m_Uc.SetVal((double)((Neststk_Base_Row)nestDorrevikRow).NST_LEN);

				m_WidthCell = new Cell();
				m_WidthCell.Text = m_Uc.SetVal((double)((Neststk_Base_Row)nestDorrevikRow).NST_WDT);
				// Length is added before width, matching the column order, even though the width
				// cell is created first.
				Cells.Add(m_LengthCell);

				Cells.Add(m_WidthCell);
				m_QuantityCell = new Cell();
				m_QuantityCell.Text = ((Neststk_Base_Row)nestDorrevikRow).NST_QTY.ToString();

				m_QuantityUsedCell = new Cell();
				m_QuantityUsedCell.Text = nestDorrevikRow.NST_USED_QTY.ToString();
				Cells.Add(m_QuantityCell);
				Cells.Add(m_QuantityUsedCell);

				m_StrCell = new Cell();
				// With storage management on, storage and location show names from the row.
				// Otherwise the raw NST_STR and NST_LOC values are shown.
				if (gestStorage)
				{
					m_StrCell.Text = nestDorrevikRow.STR_NAM.ToString();
				}
				else
				{
					m_StrCell.Text = ((Neststk_Base_Row)nestDorrevikRow).NST_STR.ToString();
				}
				m_LocCell = new Cell();
				if (gestStorage)
				{
					m_LocCell.Text = nestDorrevikRow.LOC_NAM.ToString();
				}
				else
				{
					m_LocCell.Text = ((Neststk_Base_Row)nestDorrevikRow).NST_LOC.ToString();
				}
				// Location is added before storage, so the location column comes first.
				Cells.Add(m_LocCell);
				Cells.Add(m_StrCell);
				m_PriceCell = new Cell();
				m_PriceCell.Text = ((Neststk_Base_Row)nestDorrevikRow).NST_CST.ToString();
				m_Cmt1Cell = new Cell();
				m_Cmt1Cell.Text = ((Neststk_Base_Row)nestDorrevikRow).NST_CMT1.ToString();
				Cells.Add(m_PriceCell);
				Cells.Add(m_Cmt1Cell);
				m_Cmt2Cell = new Cell();
				m_Cmt2Cell.Text = ((Neststk_Base_Row)nestDorrevikRow).NST_CMT2.ToString();
				Cells.Add(m_Cmt2Cell);
				m_Cmt3Cell = new Cell();
				m_Cmt3Cell.Text = ((Neststk_Base_Row)nestDorrevikRow).NST_CMT3.ToString();
				Cells.Add(m_Cmt3Cell);
			}
		}
		#endregion
	}
}
