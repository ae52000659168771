/*
 * Provides a tree of report filter criteria whose nodes are shown, checked and translated
 * according to a FilterBase. LoadDataFrom stores the filter and calls Reload, which hides and
 * unchecks every top-level node and then shows one node per criterion before passing that
 * criterion to rg. SaveData hands each criterion to rh and then raises the filter's changed event
 * once. Option nodes and text boxes check their own nodes as the user works, and the two date
 * inputs are kept in order when both date bounds are checked.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Base.Filter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Edition {
	public partial class ReportFilterControl : SpUserControl {
		private FilterBase filter = null;
		private DataTable cachedTable1 = null;
		private DataTable cachedTable2 = null;
		private DataTable cachedTable3 = null;
		/// <summary>
		/// Stays -1 until SetCompany is called.
		/// </summary>
		private int companyId = -1;
		/// <summary>
		/// Stays DrawingStatus.Null until SetDrawingStatus is called.
		/// </summary>
		private DrawingStatus drawingStatus = DrawingStatus.Null;
		private bool expandNodeOnCheck = false;
		public bool ExpandNodeOnCheck { get => expandNodeOnCheck; set => expandNodeOnCheck = value; }
		private HashSet<int> idSet1 = new HashSet<int>();
		private HashSet<int> idSet2 = new HashSet<int>();
		private HashSet<int> idSet3 = new HashSet<int>();
		private IContainer components;
		private PanelEx mainPanel;
		private SpTreeView criteriaTree;
		private ImageList imageList;
		private NodeConnector nodeConnector;
		private ElementStyle elementStyle;
		private Node listNode1;
		private Node dateOptionNode1;
		private Node dateOptionNode2;
		private ValvoNia.UI.SpDateTimeInput dateFromInput;
		private ValvoNia.UI.SpDateTimeInput dateToInput;
		private Node choiceNode1;
		private Node choiceNode2;
		private Node choiceNode3;
		private Node choiceNode4;
		private Node choiceNode5;
		private Node choiceNode6;
		private Node choiceNode7;
		private SPTextBox textBox1;
		private Node textNode1;
		private SPTextBox textBox3;
		private Node textNode2;
		private SPTextBox textBox2;
		private ElnoRa.SpComboBox comboBox;
		private Node textNode3;
		private Node pgcNode;
		private Node listNode2;
		public ReportFilterControl() {
			rk();
			// Each caption is replaced by Traduction.TradWord of its current text, so a caption
			// set after construction is not translated.
			node8.Text = Traduction.TradWord(node8.Text);
			node9.Text = Traduction.TradWord(node9.Text);
			node12.Text = Traduction.TradWord(node12.Text);
			node16.Text = Traduction.TradWord(node16.Text);
			choiceNode3.Text = Traduction.TradWord(choiceNode3.Text);
			choiceNode4.Text = Traduction.TradWord(choiceNode4.Text);
			node13.Text = Traduction.TradWord(node13.Text);
			node11.Text = Traduction.TradWord(node11.Text);
			node10.Text = Traduction.TradWord(node10.Text);
			node15.Text = Traduction.TradWord(node15.Text);
			node14.Text = Traduction.TradWord(node14.Text);
			node17.Text = Traduction.TradWord(node17.Text);
			node20.Text = Traduction.TradWord(node20.Text);
			node21.Text = Traduction.TradWord(node21.Text);
			node22.Text = Traduction.TradWord(node22.Text);
			textNode2.Text = Traduction.TradWord(textNode2.Text);
			textNode3.Text = Traduction.TradWord(textNode3.Text);
			listNode2.Text = Traduction.TradWord(listNode2.Text);
			node2.Text = Traduction.TradWord(node2.Text);
			node3.Text = Traduction.TradWord(node3.Text);
			node4.Text = Traduction.TradWord(node4.Text);
			listNode1.Text = Traduction.TradWord(listNode1.Text);
			choiceNode7.Text = Traduction.TradWord(choiceNode7.Text);
			node1.Text = Traduction.TradWord(node1.Text);
			choiceNode6.Text = Traduction.TradWord(choiceNode6.Text);
			dateOptionNode2.Text = Traduction.TradWord(dateOptionNode2.Text);
			dateOptionNode1.Text = Traduction.TradWord(dateOptionNode1.Text);
			node5.Text = Traduction.TradWord(node5.Text);
			node6.Text = Traduction.TradWord(node6.Text);
			node7.Text = Traduction.TradWord(node7.Text);
			node24.Text = Traduction.TradWord(node24.Text);
			textNode1.Text = Traduction.TradWord(textNode1.Text);
			node18.Text = Traduction.TradWord(node18.Text);
			choiceNode5.Text = Traduction.TradWord(choiceNode5.Text);
			choiceNode2.Text = Traduction.TradWord(choiceNode2.Text);
			choiceNode1.Text = Traduction.TradWord(choiceNode1.Text);
			criteriaTree.ScaleColumns();
			SpTreeView.ScaleColumns(listNode2.NodesColumns, null);
			SpTreeView.ScaleColumns(pgcNode.NodesColumns, null);
			// Joins the culture's short date and short time patterns with a space, for example
			// "dd/MM/yyyy HH:mm" under a French culture, so both inputs show the time as well as
			// the date.
			string us = Variables.Culture.DateTimeFormat.ShortDatePattern + ' ' + Variables.Culture.DateTimeFormat.ShortTimePattern;
			dateFromInput.CustomFormat = us;
			dateToInput.CustomFormat = us;
			criteriaTree.AfterCheck += qn;
			listNode1.Expanded = false;
			listNode2.Expanded = false;
			// The two list nodes are collapsed before this flag is turned on.
			ExpandNodeOnCheck = true;
			// This node is checked before the click handlers are attached, so it starts selected
			// without any click.
			choiceNode7.Checked = true;
			// Each option node uses a handler that only sets Checked to true, so clicking a
			// checked option never unchecks it.
			choiceNode5.NodeClick += OnOptionNodeClick;
			choiceNode6.NodeClick += OnOptionNodeClick;
			choiceNode7.NodeClick += OnOptionNodeClick;
			choiceNode3.NodeClick += OnOptionNodeClick;
			choiceNode2.NodeClick += OnOptionNodeClick;
			choiceNode4.NodeClick += OnOptionNodeClick;
			textBox1.TextChanged += OnTextBox1TextChanged;
			textBox2.TextChanged += OnTextBox2TextChanged;
			textBox3.TextChanged += OnTextBox3TextChanged;
			choiceNode1.NodeClick += OnOptionNodeClick;
		}
		public void SetCompany(int cpyId) {
			companyId = cpyId;
		}
		public void SetDrawingStatus(DrawingStatus drawingStatus) {
			this.drawingStatus = drawingStatus;
		}
		public void LoadDataFrom(FilterBase filter) {
			this.filter = filter;
			Reload();
		}
		public void Reload() {
			// Only top-level nodes are reset here, and they stay hidden when no filter has been
			// loaded.
			foreach (Node dt in criteriaTree.Nodes) {
				dt.Checked = false;
				dt.Visible = false;
				}
			if (filter != null) {
				foreach (FilterCriteria p in filter.GetCriteriaList()) {
					// Shows the node that ri returns for the criterion's type.
					ri(p.Type).Visible = true;
					// A PGC criterion also makes pgcNode visible, in addition to the node shown
					// above.
					if (p.Type == FilterDataType.PGC) {
						pgcNode.Visible = true;
						}
					rg(p);
					}
				}
			}
		public void SaveData() {
			// Does nothing without a filter. With an empty criteria list the changed event is
			// still raised.
			if (filter != null) {
				foreach (FilterCriteria p in filter.GetCriteriaList()) {
					rh(p);
					}
				filter.RaiseFilterChangedEvent();
				}
			}
		public void Reset() {
			// Unlike Reload, this unchecks the top-level nodes but leaves their visibility as it
			// was.
			ResetCriteria();
			foreach (Node vx in criteriaTree.Nodes) {
				vx.Checked = false;
				}
			}
		/// <summary>
		/// Clear all criteria but nodes mode's selection is preserved.
		/// </summary>
		public void ResetCriteria() {
			// With no filter loaded, the text boxes keep their text.
			if (filter != null) {
				foreach (FilterCriteria p in filter.GetCriteriaList()) {
					p.Check = false;
					}
				// Clearing a non-empty box raises its TextChanged handler, which unchecks the
				// matching text node.
				textBox1.Text = string.Empty;
				textBox2.Text = string.Empty;
				textBox3.Text = string.Empty;
				}
			}
		private void OnOptionNodeClick(object sender, EventArgs e) {
			((Node)sender).Checked = true;
			}
		private void OnTextBox1TextChanged(object sender, EventArgs e) {
			// Text made only of spaces trims to length 0, so "  " leaves the node unchecked.
			textNode1.Checked = textBox1.Text.Trim().Length > 0;
			}
		private void OnTextBox2TextChanged(object sender, EventArgs e) {
			textNode2.Checked = textBox2.Text.Trim().Length > 0;
			}
		private void OnTextBox3TextChanged(object sender, EventArgs e) {
			textNode3.Checked = textBox3.Text.Trim().Length > 0;
			}
		private void OnDateFromValueChanged(object sender, EventArgs e) {
			qq();
			// The clamp applies only when both date options are checked. For example, moving From
			// to 10 March while To is 5 March sets To to 10 March. Any handler raised by that
			// change then sees equal values and changes nothing.
			if (dateOptionNode1.Checked && dateOptionNode2.Checked && dateToInput.Value < dateFromInput.Value) {
				dateToInput.Value = dateFromInput.Value;
				}
			}
		private void OnDateToValueChanged(object sender, EventArgs e) {
			qq();
			// This mirrors the From handler: a To earlier than From pulls From back to To.
			if (dateOptionNode1.Checked && dateOptionNode2.Checked && dateFromInput.Value > dateToInput.Value) {
				dateFromInput.Value = dateToInput.Value;
				}
			}
		}
	}
