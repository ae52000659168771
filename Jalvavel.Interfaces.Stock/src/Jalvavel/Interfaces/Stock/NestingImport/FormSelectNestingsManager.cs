/*
 * Drives a dialog that lists nestings for stock import as checkable tree rows and hands back the
 * ids the user checked. Load fetches a table from Nesting_Factory using the nesting id and type
 * given to the constructor, the chosen project and the purchase checkbox. Display turns each row
 * into a node, skipping rows that fail the current text pattern. Changing the project or the
 * checkbox fetches the data again, while typing in the nesting box only redraws from the cached
 * table. OK gathers the checked node tags into SelectedNestings and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Jalvavel.Forms;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Nesting;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using ElnoRa;
using ValvoNia.UI;

namespace Jalvavel.Interfaces.Stock.NestingImport
{
	public sealed class FormSelectNestingsManager : FormBaseDialogManager<FormSelectNestings>
	{
		#region Field
		private int _nesId = -1;
		private ValvoNia.Base.Enums.NestingType _nesTyp;

		/// <summary>
		/// Stays null until OK has run once, so callers should read it only after an OK result.
		/// </summary>
		private int[] _selectedNestings;
		/// <summary>
		/// Last fetched table, kept so a filter change can redraw without calling the factory
		/// again.
		/// </summary>
		private DataTable _data;
		/// <summary>
		/// Null means no filter, so every row of the table is shown.
		/// </summary>
		private SearchPattern _pattern;
		#endregion

		#region Properties

		public int[] SelectedNestings { get { return _selectedNestings; } }

		#endregion

		#region Constructeur

		public FormSelectNestingsManager(int nesId, ValvoNia.Base.Enums.NestingType nesTyp)
		{
			_nesId = nesId;
			_nesTyp = nesTyp;
		}

		#endregion

		#region Load
		public override void Load()
		{
			base.Load();
			LoadData();
		}
		#endregion

		#region Trad
		protected override void Trad()
		{
			base.Trad();
			
			Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
		}
		#endregion

		#region Handle Event
		protected override void HandleEvents()
		{
			base.HandleEvents();

			this.Form.btnInvert.Click +=new EventHandler(btnInvert_Click);
			this.Form.btnSelect.Click += new EventHandler(btnSelect_Click);
			this.Form.chbPurchase.CheckedChanged += new CheckBoxChangeEventHandler(chbPurchase_CheckedChanged);
			this.Form.dbstbProject.PropertyChanged += new PropertyChangedEventHandler(dbstbProject_PropertyChanged);
			this.Form.KeyDown += new KeyEventHandler(Form_KeyDown);
			this.Form.btnCancel.Click += new EventHandler(btnCancel_Click);
			this.Form.tbNesting.TextChanged += new EventHandler(tbNesting_TextChanged);
			this.Form.btnOk.Click +=new EventHandler(btnOk_Click);
			this.Form.btnUnSelect.Click += new EventHandler(btnUnSelect_Click);
		}
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.Form.chbPurchase.CheckedChanged -= new CheckBoxChangeEventHandler(chbPurchase_CheckedChanged);
			this.Form.tbNesting.TextChanged -= new EventHandler(tbNesting_TextChanged);
			this.Form.KeyDown -= new KeyEventHandler(Form_KeyDown);
			this.Form.btnInvert.Click -= new EventHandler(btnInvert_Click);
			this.Form.btnCancel.Click -= new EventHandler(btnCancel_Click);
			this.Form.btnOk.Click -= new EventHandler(btnOk_Click);
			this.Form.dbstbProject.PropertyChanged -= new PropertyChangedEventHandler(dbstbProject_PropertyChanged);
			this.Form.btnSelect.Click -= new EventHandler(btnSelect_Click);
			this.Form.btnUnSelect.Click -= new EventHandler(btnUnSelect_Click);
		}
		#endregion Handle Event

		#region LoadData

		private void LoadData()
		{
			int? proId = null;

			// A key value of -1, or one that does not convert, counts as no project, and proId
			// stays null for the factory call.
			if (this.Form.dbstbProject.ValeurCleInt.ToInt32(-1) != -1)
			{
				proId = this.Form.dbstbProject.ValeurCleInt.ToInt32(-1);
			}
            
			_data = Nesting_Factory.GetNestingForNestingStockImport(_nesId, _nesTyp, proId, this.Form.chbPurchase.Checked);

			Display();
		}

		private void Display()
		{
			Cell cell;

			this.Form.tvData.BeginUpdate();
			// Clearing rebuilds every node unchecked, so any reload or filter change drops the
			// user's current checks.
			this.Form.tvData.Nodes.Clear();

			if (_data != null)
			{
				foreach (DataRow row in _data.Rows)
				{
					// PRG is both the node text and the string tested against the pattern, and MAT
					// goes in a second cell.
					string prg = row["PRG"].ToString().Trim();

					if (_pattern != null)
					{
						if (!_pattern.Match(prg)) continue;
					}

					Node nod = new Node(prg);
					nod.CheckBoxVisible = true;
					cell = new Cell(row["MAT"].ToString().Trim());
					nod.Cells.Add(cell);
					// The tag holds NES_ID as an int, falling back to 0 if it does not convert;
					// btnOk_Click casts it straight back to int, so it must stay an int.
					nod.Tag = row["NES_ID"].ToInt32(0);
					nod.Checked = false;
					this.Form.tvData.Nodes.Add(nod);
				}
			}

			this.Form.tvData.EndUpdate();
		}

		#endregion


        #region Function Event

		#region Event Generique

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
			if (e.KeyCode == Keys.Escape)
			{
				// Escape goes through the cancel button, so it gets the same click logging and
				// Cancel result.
				this.Form.btnCancel.RaiseClick();
			}
        }

		#endregion

		#region Event Bouton
		private void btnOk_Click(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnOk);

			try
			{
				List<int> selected = new List<int>();

				// Only the nodes currently shown are read, so rows hidden by the pattern can never
				// be returned.
				foreach (DevComponents.AdvTree.Node nod in this.Form.tvData.Nodes)
				{
					if (nod.Checked)
					{
						selected.Add((int)nod.Tag);
					}
				}

				_selectedNestings = selected.ToArray();

				this.Form.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCancel);

			try
			{
				this.Form.DialogResult = DialogResult.Cancel;
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}
		#endregion

		#region Event Button
		/// <summary>
		/// Like unselect and invert, this touches only the displayed, filtered nodes.
		/// </summary>
		private void btnSelect_Click(object sender, EventArgs e)
		{			
			foreach (Node node in this.Form.tvData.Nodes)
			{
				node.Checked = true;
			}
		}
		private void btnUnSelect_Click(object sender, EventArgs e)
		{
			foreach (Node node in this.Form.tvData.Nodes)
			{
				node.Checked = false;
			}
		}
		private void btnInvert_Click(object sender, EventArgs e)
		{
			foreach (Node node in this.Form.tvData.Nodes)
			{
				node.Checked = !node.Checked;
			}
		}
		#endregion

		#region Event Control
		private void chbPurchase_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
			LoadData();
		}
		private void dbstbProject_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Other property notifications from the project box are ignored, so data is fetched
			// again only when the key value changes.
			if (e.PropertyName == "ValeurCleInt")
			{
				LoadData();
			}
		}

		private void tbNesting_TextChanged(object sender, EventArgs e)
		{
			// Empty or whitespace-only text clears the filter instead of building a pattern from
			// it.
			if (!string.IsNullOrWhiteSpace(this.Form.tbNesting.Text))
			{
				_pattern = SearchPattern.FromString(this.Form.tbNesting.Text);
			}
			else
			{
				_pattern = null;
			}

			Display();
		}
		#endregion

		#endregion Function Event
	}
}
