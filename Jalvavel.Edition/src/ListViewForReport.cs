/*
 * Shows reports in a two-column list and lets the user change each report's language by clicking
 * its language cell, which places one shared combo box over that cell. AddReport fills the rows.
 * OnMouseUp moves, preselects and shows the combo. Its selection, Leave and key handlers write the
 * chosen language back to the clicked row, then hide the combo. WndProc forces focus back to the
 * list on scrolling and can block a double click from changing a row's check box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using Jalvavel.Forms;
using Jalvavel.Processes.Base;
using Jalvavel.Processes;

using ElnoRa;

using DevComponents.DotNetBar.Controls;

using System.Windows.Forms;

using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Jalvavel.Edition
{
    internal class ListViewForReport : ListView
    {
        /// <summary>
        /// One combo, hosted as a hidden child control, is reused as the editor for every row's
        /// language cell.
        /// </summary>
        internal SpComboBox cbLanguages;

        private ColumnHeader colReport;
        private ColumnHeader colLanguage;

        /// <summary>
        /// Set by a reflected double-click notification and cleared by the next hit-test message,
        /// which it causes to fail.
        /// </summary>
        private bool suppressHitTest = false;
        private LanguageCollection languages;

        /// <summary>
        /// Recorded by OnMouseUp and read by the combo handlers, which expect both to be set
        /// already.
        /// </summary>
        private ListViewItem selectedItem;
        private ListViewItem.ListViewSubItem selectedSubItem;
        
        public ListViewForReport() : base()
		{
			this.InitializeComponent();
			((Control)this.cbLanguages).Visible = false;
			this.Controls.Add(this.cbLanguages);
			// In debug mode every language is offered; otherwise only the visible ones are.
			if (Variables.IsModeDebug)
			{
				this.languages = LanguageCollection.GetAll();
			}
			else
			{
				this.languages = LanguageCollection.GetAllVisible();
			}
			((TradComboList<Language>)this.languages).DoTrad();
			((ListControl)this.cbLanguages).DisplayMember = af.ahq(20551);
			((ListControl)this.cbLanguages).ValueMember = af.ahq(23934);
			((ComboBox)this.cbLanguages).DataSource = this.languages;
			this.FullRowSelect = true;
			((ListControl)this.cbLanguages).SelectedValueChanged += new EventHandler(this.cbLanguages_SelectedValueChanged);
			((Control)this.cbLanguages).Leave += new EventHandler(this.cbLanguages_Leave);
			((Control)this.cbLanguages).KeyPress += new KeyPressEventHandler(this.cbLanguages_KeyPress);
		}

		private bool doubleClickDoesCheck = true;

		[Category("Fabrikam Studio")]
		[Browsable(true)]
		[Description("Permet de désactiver la modification de l'état \"Checked\" quand on double click sur un élément.")]
		[DefaultValue(true)]
		public bool DoubleClickDoesCheck
		{
			get
			{
				return this.doubleClickDoesCheck;
			}
			set
			{
				this.doubleClickDoesCheck = value;
			}
		}

        /// <summary>
        /// The row is added only when its LngId matches a loaded language, whose text fills the
        /// language column; otherwise it is silently dropped.
        /// </summary>
        internal void AddReport(ListViewReportItem reportItem)
		{
			string text = string.Empty;
			using (IEnumerator<Language> enumerator = this.languages.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Language language = enumerator.Current;
					if (language.Value == (int)reportItem.LngId)
					{
						text = language.TradText;
						break;
					}
				}
			}
			if (text != string.Empty)
			{
				reportItem.SubItems.Add(text);
				if (!reportItem.Valid)
				{
					// Rows whose report is not valid are drawn struck through.
					reportItem.Font = new Font(reportItem.Font, FontStyle.Strikeout);
				}
				base.Items.Add(reportItem);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.selectedItem = base.GetItemAt(e.X, e.Y);
			if (this.selectedItem != null)
			{
				this.selectedSubItem = this.selectedItem.GetSubItemAt(e.X, e.Y);
				if (this.selectedSubItem != null)
				{
					// A sub-item whose text differs from the item's own text is taken to be the
					// language column, since sub-item zero carries the item text.
					if (this.selectedSubItem.Text != this.selectedItem.Text)
					{
						Rectangle bounds = this.selectedSubItem.Bounds;
						// A cell scrolled fully off the left edge gets no editor, and the base
						// handler is not called either.
						if (bounds.Left + base.Columns[1].Width < 0)
						{
							return;
						}
						if (bounds.Left < 0)
						{
							if (bounds.Left + base.Columns[1].Width > this.Width)
							{
								bounds.Width = this.Width;
								bounds.X = 0;
							}
							else
							{
								// For a cell partly scrolled off the left, the editor covers only
								// the visible part. For example, Left -30 with a column width of
								// 80 gives width 50 at X 2.
								bounds.Width = base.Columns[1].Width + bounds.Left;
								bounds.X = 2;
							}
						}
						else if (base.Columns[1].Width > this.Width)
						{
							bounds.Width = this.Width;
						}
						else
						{
							bounds.Width = base.Columns[1].Width;
						}
						((Control)this.cbLanguages).Bounds = bounds;
						// Choosing the index fires SelectedValueChanged, which hides the combo, so
						// the combo is made visible only after this loop.
						for (int i = 0; i < ((ComboBoxEx)this.cbLanguages).Items.Count; i++)
						{
							Language language = ((ComboBoxEx)this.cbLanguages).Items[i] as Language;
							if (language != null && language.Value == (int)((this.selectedItem as ListViewReportItem)).LngId)
							{
								((ListControl)this.cbLanguages).SelectedIndex = i;
								break;
							}
						}
						((Control)this.cbLanguages).Visible = true;
						((Control)this.cbLanguages).BringToFront();
						((Control)this.cbLanguages).Focus();
						base.OnMouseUp(e);
						return;
					}
				}
			}
			((Control)this.cbLanguages).Visible = false;
			base.OnMouseUp(e);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
			// Scrolling moves focus to the list, so the combo's Leave handler commits and hides an
			// open editor.
			case 276:
			case 277:
				this.Focus();
				break;
			// A hit test that comes right after a flagged double click returns -1, so it hits no
			// item and the check state stays as it was.
			case 4114:
				if (this.suppressHitTest)
				{
					this.suppressHitTest = false;
					m.Result = (IntPtr)(-1);
					return;
				}
				break;
			// 8270 is WM_REFLECT plus WM_NOTIFY, which is 0x2000 + 0x4E.
			case 8270:
				try
				{
					if (!this.DoubleClickDoesCheck && this.CheckBoxes)
					{
						NativeMethods.NMHDR nmhdr = (NativeMethods.NMHDR)Marshal.PtrToStructure(m.LParam, typeof(NativeMethods.NMHDR));
						if (nmhdr.code == -3)
						{
							this.suppressHitTest = true;
						}
					}
				}
				catch
				{
					this.suppressHitTest = false;
				}
				break;
			}
			base.WndProc(ref m);
		}

		private void cbLanguages_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			if (keyChar != '\r')
			{
				// Escape puts back the row's stored language before hiding. Enter only hides,
				// because a selection change has already been written.
				if (keyChar == '\u001b')
				{
					((ListControl)this.cbLanguages).SelectedValue = (object)(int)((this.selectedItem as ListViewReportItem)).LngId;
					((Control)this.cbLanguages).Visible = false;
					this.Refresh();
				}
			}
			else
			{
				((Control)this.cbLanguages).Visible = false;
				this.Refresh();
			}
		}

		/// <summary>
		/// Losing focus commits whatever the combo shows to the row's text and LngId.
		/// </summary>
		private void cbLanguages_Leave(object sender, EventArgs e)
		{
			this.selectedSubItem.Text = ((Control)this.cbLanguages).Text;
			(this.selectedItem as ListViewReportItem).LngId = (Langue)((Language)((ComboBox)this.cbLanguages).SelectedItem).Value;
			((Control)this.cbLanguages).Visible = false;
			this.Refresh();
		}

		private void cbLanguages_SelectedValueChanged(object sender, EventArgs e)
		{
			this.selectedSubItem.Text = ((Control)this.cbLanguages).Text;
			(this.selectedItem as ListViewReportItem).LngId = (Langue)((Language)((ComboBox)this.cbLanguages).SelectedItem).Value;
			((Control)this.cbLanguages).Visible = false;
			this.Refresh();
		}

		private void InitializeComponent()
		{
			this.cbLanguages = new SpComboBox();
			this.colReport = new ColumnHeader();
			this.colLanguage = new ColumnHeader();
			this.SuspendLayout();
			((ListControl)this.cbLanguages).FormattingEnabled = true;
			((Control)this.cbLanguages).Location = new Point(0, 0);
			((Control)this.cbLanguages).Name = af.ahq(20950);
			((Control)this.cbLanguages).Size = new Size(80, 21);
			((Control)this.cbLanguages).TabIndex = 0;
			this.colReport.Name = af.ahq(20985);
			this.colReport.Text = af.ahq(20773);
			this.colReport.Width = 120;
			this.colLanguage.Name = af.ahq(20786);
			this.colLanguage.Text = af.ahq(20770);
			this.colLanguage.Width = 80;
			base.Columns.AddRange(new ColumnHeader[]
			{
				this.colReport,
				this.colLanguage
			});
			this.ResumeLayout(false);
		}
    }


}
