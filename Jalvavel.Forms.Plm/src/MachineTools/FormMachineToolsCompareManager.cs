/*
 * Shows a workstation's machine tools as two side-by-side trees and lets the user push the
 * right-hand tools into the WsHoleParamset table. The left tree comes from the comparer's
 * ReferenceList and the right from its NewList, each grouped under a workstation root and one node
 * per tool type. The constructor lays out the columns, and AfterOpenAndNew calls GetData, which
 * builds the trees on the UI thread. After that, the toolbar buttons and the small per-node
 * buttons copy right-hand tools to the left and write rows into the table. The two root fields and
 * the toRemove list are shared by every operation and stay empty until the trees are built.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using System.Linq;
using Jalvavel.Forms.Base;
using DevComponents.AdvTree;
using ValvoNia.Base;
using Jalvavel.Fnc.Tools;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsHoleParamset;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Actcut;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm.MachineTools
{
	/// <summary>
	/// Comparison window specialised for machine tools. The generic base supplies the Form,
	/// InvokeMethod, the loading and save machinery, and the AfterDiffClick event.
	/// </summary>
	public class FormMachineToolsCompareManager: FormCompareManager<FormMachineToolsCompare>
	{
		/// <summary>
		/// Formats distance values with two decimals and a dot separator, in the unit from
		/// Param.Unite. It is handed to every FncToolNode, so both trees display numbers the same
		/// way.
		/// </summary>
		private readonly UnitConverter UnitConverter = new UnitConverter
		{
			SP_Nb_Decimale = 2,
			SP_separation_decimale = Core.Base.Enums.DecimalSeparator.Dot,
			SP_Type = Core.Base.Enums.MeasurementType.Distance,
			SP_Unite = Core.Base.Param.Unite
		};

		/// <summary>
		/// All hole types, translated once in the constructor by DoTrad. GetToolTypeNode reads the
		/// label for a type from this collection by its integer value.
		/// </summary>
		private readonly ValvoNia.Base.TradCombos.FncHoleTypCollection TCFncHoleTyp = ValvoNia.Base.TradCombos.FncHoleTypCollection.GetAll();
		private readonly WorkstationViewRow WorkstationViewRow;
		private readonly WsHoleParamset_Table WsHoleParamsetTable;
		/// <summary>
		/// Left root, built from ReferenceList. It stays null until CreateComparaisonNodes runs,
		/// and both it and the right root are read by every button handler.
		/// </summary>
		protected WsNode? wsPlmNode;
		/// <summary>
		/// Right root, built from NewList and cross-linked with wsPlmNode through NodeAttached.
		/// </summary>
		protected WsNode? wsOtherNode;
		private FncToolListComparer FncToolListComparer;
		/// <summary>
		/// Left tool nodes whose table rows UpdateAll_Remove has already deleted. The nodes are
		/// removed from the trees only after that walk ends, so no node collection changes while it
		/// is being enumerated. BtnBar_Update_Click sets the list back to null.
		/// </summary>
		private List<FncToolNode>? toRemove;

		private string headerTextRight = string.Empty;

		/// <summary>
		/// Set to true only in AfterSave, so the code that opened the form can tell whether a save
		/// took place.
		/// </summary>
		public bool Saved { get; set; }
		public string HeaderTextRight { get => headerTextRight; set => headerTextRight = value; }

		/// <summary>
		/// Columns are set up first because that only touches Form controls, not the fields
		/// assigned below. The threadLoadingEnabled flag goes with the loading path in
		/// AfterOpenAndNew, which reports progress and quits through Form.bgwfLoad.
		/// </summary>
		public FormMachineToolsCompareManager(WorkstationViewRow workstationViewRow, WsHoleParamset_Table wsHoleParamsetTable, FncToolListComparer toolistComparer) : base()
		{
			base.Form.btnBarUpdate.Visible = true;
			SetComparaisonColumns();

            threadLoadingEnabled = true;
            WorkstationViewRow = workstationViewRow;
            WsHoleParamsetTable = wsHoleParamsetTable;
            FncToolListComparer = toolistComparer;

			// Both trees share one image list, so a node shows the same icon on either side.
			base.Form.compareControl1.AdvTreeLeft.ImageList = Form.ilNodes;
			base.Form.compareControl1.AdvTreeRight.ImageList = Form.ilNodes;

			this.TCFncHoleTyp.DoTrad();
			base.Form.Titre = "Gestion lme de la Machine-outil";
			base.Form.HelpId = 185;
			
		}

		/// <summary>
		/// Headers are set inside InvokeMethod because FormVisible may run while loading is still
		/// in progress. The right header is the translation of HeaderTextRight, so that property
		/// must be set before the form is shown. The left root is expanded only if the trees are
		/// already built.
		/// </summary>
		protected override void FormVisible() 
		{ 
			base.FormVisible();

			base.InvokeMethod(delegate 
			{
				base.Form.compareControl1.HeaderTextLeft = Variables.DisplayModuleName;
				base.Form.compareControl1.HeaderTextRight = Traduction.TradWord(this.HeaderTextRight);

				if (wsPlmNode != null)
					wsPlmNode.Expand();
			});
		}

		protected override void AfterSave()
		{
			base.AfterSave();

			Saved = true;
		}

		/// <summary>
		/// Disables Save and Cancel before quitting; this override writes nothing back.
		/// </summary>
		protected override void Cancel()
		{
			Enable_BtnSave(false);
			Enable_BtnCancel(false);
			base.Action_Quit();
		}

		/// <summary>
		/// The progress value passed here is -1. If GetData throws, the error is shown, the form is
		/// locked with BloqueEnEcriture so nothing can be written, and the quit is sent through the
		/// background worker's invoke instead of being called directly.
		/// </summary>
		protected override void AfterOpenAndNew()
        {
			base.AfterOpenAndNew();

			ReportLoadingProgress(-1, "Loading Machine Tools data...");
			try
			{
				GetData();
			}
			catch (Exception ex)
            {
				ElnoRa.MessageBox.Show(ex);

				base.Verrou = Core.Base.Enums.Verrou.BloqueEnEcriture;

				Form.bgwfLoad.InvokMethod(delegate { base.Action_Quit(); });
            }
		}

        /// <summary>
        /// One SelectionChanged handler serves both trees, and the handler tells them apart by its
        /// sender. Every subscription made here has a matching removal in UnhandleEvents.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            base.Form.compareControl1.AdvTreeRight.SelectionChanged += AdvTree_SelectionChanged;
			base.Form.btnBarAdd.Click += BtnBar_Add_Click;
            base.Form.compareControl1.AdvTreeLeft.SelectionChanged += AdvTree_SelectionChanged;
			base.AfterDiffClick += FormMachineToolsCompareManager_AfterDiffClick;
			base.Form.btnBarUpdate.Click += BtnBar_Update_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			base.AfterDiffClick -= FormMachineToolsCompareManager_AfterDiffClick;
			base.Form.btnBarUpdate.Click -= BtnBar_Update_Click;
            base.Form.btnBarAdd.Click -= BtnBar_Add_Click;
			base.Form.compareControl1.AdvTreeLeft.SelectionChanged -= AdvTree_SelectionChanged;
			base.Form.compareControl1.AdvTreeRight.SelectionChanged -= AdvTree_SelectionChanged;
		}

		/// <summary>
		/// Builds 14 columns for the left tree and 15 for the right, the extra one being a narrow
		/// button column added last. Column order follows the Add calls, not the declarations, so
		/// TS comes before Num. The Code columns exist but are hidden.
		/// </summary>
		private void SetComparaisonColumns()
        {
			ColumnHeader cNameLeft, cNumNameLeft, cTSLeft, cDNLeft, cCODLeft, cWidthLeft, cHeightLeft, cEMinLeft, cEMaxLeft, cSpeedLeft, cAngleLeft, cHStartLeft, cHEndLeft, cLifeLeft;
			ColumnHeader cNameRight, cNumNameRight, cTSRight, cDNRight, cCODRight, cWidthRight, cHeightRight, cEMinRight, cEMaxRight, cSpeedRight, cAngleRight, cHStartRight, cHEndRight, cLifeRight, cButtonRight;

			//COMPARE COLUMNS LEFTS
			cNameLeft = new ColumnHeader();
			cNameLeft.ColumnName = "Name";
			cNameLeft.Name = "cNameLeft";
			cNameLeft.SortingEnabled = false;
			cNameLeft.Width.Absolute = 120;

			cNumNameLeft = new ColumnHeader();
			cNumNameLeft.ColumnName = "cNumName";
			cNumNameLeft.Name = "cNumNameLeft";
			cNumNameLeft.SortingEnabled = false;
			cNumNameLeft.Text = "Num";
			cNumNameLeft.Width.Absolute = 50;

			cTSLeft = new ColumnHeader();
			cTSLeft.ColumnName = "TS";
			cTSLeft.Name = "cTSLeft";
			cTSLeft.SortingEnabled = false;
			cTSLeft.Text = "TS";
			cTSLeft.Width.Absolute = 50;

			cDNLeft = new ColumnHeader();
			cDNLeft.ColumnName = "DN";
			cDNLeft.Name = "cDNLeft";
			cDNLeft.SortingEnabled = false;
			cDNLeft.Text = "Diametre";
			cDNLeft.Width.Absolute = 90;

			cCODLeft = new ColumnHeader();
			cCODLeft.ColumnName = "Code";
			cCODLeft.Name = "cCODLeft";
			cCODLeft.SortingEnabled = true;
			cCODLeft.Text = "Code";
			cCODLeft.Width.Absolute = 50;
			cCODLeft.Visible = false;

			cWidthLeft = new ColumnHeader();
			cWidthLeft.ColumnName = "Width";
			cWidthLeft.Name = "cWidthLeft";
			cWidthLeft.SortingEnabled = true;
			cWidthLeft.Text = "Largeur";
			cWidthLeft.Width.Absolute = 60;

			cHeightLeft = new ColumnHeader();
			cHeightLeft.ColumnName = "Height";
			cHeightLeft.Name = "HeightLeft";
			cHeightLeft.SortingEnabled = true;
			cHeightLeft.Text = "Hauteur";
			cHeightLeft.Width.Absolute = 60;

			cEMinLeft = new ColumnHeader();
			cEMinLeft.ColumnName = "EMin";
			cEMinLeft.Name = "cEMinLeft";
			cEMinLeft.SortingEnabled = true;
			cEMinLeft.Text = "E Min";
			cEMinLeft.Width.Absolute = 60;

			cEMaxLeft = new ColumnHeader();
			cEMaxLeft.ColumnName = "EMax";
			cEMaxLeft.Name = "cEMaxLeft";
			cEMaxLeft.SortingEnabled = true;
			cEMaxLeft.Text = "E Max";
			cEMaxLeft.Width.Absolute = 60;

			cSpeedLeft = new ColumnHeader();
			cSpeedLeft.ColumnName = "Speed";
			cSpeedLeft.Name = "cSpeedLeft";
			cSpeedLeft.SortingEnabled = true;
			cSpeedLeft.Text = "Vitesse";
			cSpeedLeft.Width.Absolute = 60;

			cAngleLeft = new ColumnHeader();
			cAngleLeft.ColumnName = "Angle";
			cAngleLeft.Name = "cAngleLeft";
			cAngleLeft.SortingEnabled = true;
			cAngleLeft.Text = "Angle";
			cAngleLeft.Width.Absolute = 60;

			cHStartLeft = new ColumnHeader();
			cHStartLeft.ColumnName = "Origine Hauteur";
			cHStartLeft.Name = "cHStartLeft";
			cHStartLeft.SortingEnabled = true;
			cHStartLeft.Text = "Origine Hauteur";
			cHStartLeft.Width.Absolute = 60;

			cHEndLeft = new ColumnHeader();
			cHEndLeft.ColumnName = "HEnd";
			cHEndLeft.Name = "cHEndLeft";
			cHEndLeft.SortingEnabled = true;
			cHEndLeft.Text = "Fin Heuteur";
			cHEndLeft.Width.Absolute = 60;

			cLifeLeft = new ColumnHeader();
			cLifeLeft.ColumnName = "Longévité";
			cLifeLeft.Name = "cLifeLeft";
			cLifeLeft.SortingEnabled = true;
			cLifeLeft.Text = "Longévité";
			cLifeLeft.Width.Absolute = 60;

			//Ajout des colonnes
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cNameLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cTSLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cNumNameLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cDNLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cCODLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cWidthLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cHeightLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cEMinLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cEMaxLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cSpeedLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cAngleLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cHStartLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cHEndLeft);
			base.Form.compareControl1.AdvTreeLeft.Columns.Add(cLifeLeft);

			//COLONNES COMPARE RIGTH
			cNameRight = new ColumnHeader();
			cNameRight.ColumnName = "Name";
			cNameRight.Name = "cNameRight";
			cNameRight.SortingEnabled = false;
			// Each right width is copied from its left twin so that the rows of the two trees line
			// up.
			cNameRight.Width.Absolute = cNameLeft.Width.Absolute;

			cNumNameRight = new ColumnHeader();
			cNumNameRight.ColumnName = "cNumName";
			cNumNameRight.Name = "cNumNameRight";
			cNumNameRight.SortingEnabled = false;
			cNumNameRight.Text = "Num";
			cNumNameRight.Width.Absolute = cNumNameLeft.Width.Absolute;

			cTSRight = new ColumnHeader();
			cTSRight.ColumnName = "TS";
			cTSRight.Name = "cTSRight";
			cTSRight.SortingEnabled = false;
			cTSRight.Text = "TS";
			cTSRight.Width.Absolute = cTSLeft.Width.Absolute;

			cDNRight = new ColumnHeader();
			cDNRight.ColumnName = "DN";
			cDNRight.Name = "cDNRight";
			cDNRight.SortingEnabled = false;
			cDNRight.Text = "Diametre";
			cDNRight.Width.Absolute = cDNLeft.Width.Absolute;

			cCODRight = new ColumnHeader();
			cCODRight.ColumnName = "Code";
			cCODRight.Name = "cCODRight";
			cCODRight.SortingEnabled = true;
			cCODRight.Text = "Code";
			cCODRight.Width.Absolute = cCODLeft.Width.Absolute;
			cCODRight.Visible = false;

			// This column has no ColumnName. Because it is added after Life, it is the last column
			// on the right.
			cButtonRight = new ColumnHeader();
			cButtonRight.Name = "cButtonRight";
			cButtonRight.SortingEnabled = false;
			cButtonRight.Width.Absolute = 25;

			cWidthRight = new ColumnHeader();
			cWidthRight.ColumnName = "Width";
			cWidthRight.Name = "cWidthRight";
			cWidthRight.SortingEnabled = false;
			cWidthRight.Text = "Largeur";
			cWidthRight.Width.Absolute = cWidthLeft.Width.Absolute;

			cHeightRight = new ColumnHeader();
			cHeightRight.ColumnName = "Height";
			cHeightRight.Name = "HeightRight";
			cHeightRight.SortingEnabled = false;
			cHeightRight.Text = "Hauteur";
			cHeightRight.Width.Absolute = cHeightLeft.Width.Absolute;

			cEMinRight = new ColumnHeader();
			cEMinRight.ColumnName = "EMin";
			cEMinRight.Name = "cEMinRight";
			cEMinRight.SortingEnabled = false;
			cEMinRight.Text = "E Min";
			cEMinRight.Width.Absolute = cEMinLeft.Width.Absolute;

			cEMaxRight = new ColumnHeader();
			cEMaxRight.ColumnName = "EMax";
			cEMaxRight.Name = "cEMaxRight";
			cEMaxRight.SortingEnabled = false;
			cEMaxRight.Text = "E Max";
			cEMaxRight.Width.Absolute = cEMaxLeft.Width.Absolute;

			cSpeedRight = new ColumnHeader();
			cSpeedRight.ColumnName = "Speed";
			cSpeedRight.Name = "cSpeedRight";
			cSpeedRight.SortingEnabled = false;
			cSpeedRight.Text = "Vitesse";
			cSpeedRight.Width.Absolute = cSpeedLeft.Width.Absolute;

			cAngleRight = new ColumnHeader();
			cAngleRight.ColumnName = "Angle";
			cAngleRight.Name = "cAngleRight";
			cAngleRight.SortingEnabled = false;
			cAngleRight.Text = "Angle";
			cAngleRight.Width.Absolute = cAngleLeft.Width.Absolute;

			cHStartRight = new ColumnHeader();
			cHStartRight.ColumnName = "Origine Hauteur";
			cHStartRight.Name = "cHStartRight";
			cHStartRight.SortingEnabled = true;
			cHStartRight.Text = "Origine Hauteur";
			cHStartRight.Width.Absolute = cHStartLeft.Width.Absolute;

			cHEndRight = new ColumnHeader();
			cHEndRight.ColumnName = "HEnd";
			cHEndRight.Name = "cHEndRight";
			cHEndRight.SortingEnabled = false;
			cHEndRight.Text = "Fin Heuteur";
			cHEndRight.Width.Absolute = cHEndLeft.Width.Absolute;

			cLifeRight = new ColumnHeader();
			cLifeRight.ColumnName = "Longévité";
			cLifeRight.Name = "cLifeRight";
			cLifeRight.SortingEnabled = false;
			cLifeRight.Text = "Longévité";
			cLifeRight.Width.Absolute = cLifeLeft.Width.Absolute;

			//Ajout des colonnes
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cNameRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cTSRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cNumNameRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cDNRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cCODRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cWidthRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cHeightRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cEMinRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cEMaxRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cSpeedRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cAngleRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cHStartRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cHEndRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cLifeRight);
			base.Form.compareControl1.AdvTreeRight.Columns.Add(cButtonRight);

			// With 14 or 15 fixed-width columns the trees are usually wider than their panels, so
			// horizontal scrolling is turned on for both.
			base.Form.compareControl1.AdvTreeRight.HScrollBarVisible = true;
			base.Form.compareControl1.AdvTreeLeft.HScrollBarVisible = true;

		} 


		/// <summary>
		/// Does nothing when no comparer was given, which leaves both trees empty. The table is
		/// registered with SpDatabase before the nodes are built. Node creation and insertion run
		/// through InvokeMethod, and only the right tree is wrapped in BeginUpdate and EndUpdate.
		/// </summary>
		private void GetData()
        {
			if (FncToolListComparer != null)
			{
                SpDatabase.Add(WsHoleParamsetTable);
				InvokeMethod(() =>
				{
					base.Form.compareControl1.AdvTreeRight.BeginUpdate();
					CreateComparaisonNodes();

					// Both roots are set once CreateComparaisonNodes returns normally, so together
					// they are added to the trees.
					if (wsPlmNode != null && wsOtherNode != null)
					{
						base.Form.compareControl1.AdvTreeLeft.Nodes.Add(wsPlmNode);
						base.Form.compareControl1.AdvTreeRight.Nodes.Add(wsOtherNode);
					}
					base.Form.compareControl1.AdvTreeRight.EndUpdate();
				});
            }
        }

		/// <summary>
		/// Both roots get the same workstation id and name and point at each other, which lets the
		/// compare control draw the link border between them. Each tool's StateNode is read right
		/// after its FncToolNode is created and placed under a type group.
		/// </summary>
		protected void CreateComparaisonNodes()
		{
			wsPlmNode = new WsNode(WorkstationViewRow.WS_ID.ToInt32(0), WorkstationViewRow.WS_NAM.ToString());

			IEnumerable<FncTool> sourceList = FncToolListComparer.ReferenceList;
			IEnumerable<FncTool> destList = FncToolListComparer.NewList;

			wsOtherNode = new WsNode(WorkstationViewRow.WS_ID.ToInt32(0), WorkstationViewRow.WS_NAM.ToString());
			wsOtherNode.NodeAttached = wsPlmNode; //important to make the link border 
			wsPlmNode.NodeAttached = wsOtherNode; //important to make the link border 

			foreach (FncTool fncTool in sourceList)
			{
				FncToolNode sourceFncToolNode = new FncToolNode(fncTool, UnitConverter);

                UpdateCurrentToolTypeNode(wsPlmNode, sourceFncToolNode);

                // On the left side, a Different tool has its state copied with false, which clears
                // the highlight, so only the right tree is coloured.
                if (sourceFncToolNode.StateNode == StateNode.Different)
                {
                    sourceFncToolNode.CopyStateNode(null, false); //enlève la couleur
                }
            }

			foreach (FncTool fncTool in destList)
			{
				FncToolNode destFncNode = new FncToolNode(fncTool, UnitConverter);

				ToolTypeNode? destToolTypeNode;
				destToolTypeNode = UpdateCurrentToolTypeNode(wsOtherNode, destFncNode);

				// A right type group is linked to a left group only when exactly one direct child
				// of the left root has the same Name. Otherwise the group is left without a
				// partner.
				Node[] nodes = wsPlmNode.Nodes.Find(destToolTypeNode.Name, false);

				if (nodes != null && nodes.Length == 1 && nodes[0] is ToolTypeNode)
				{
					destToolTypeNode.NodeAttached = (ToolTypeNode)nodes[0];
					((ToolTypeNode)nodes[0]).NodeAttached = destToolTypeNode;
				}

				// Only Incomplete and Different tools get a handler for their small button; any
				// other state is left as it is.
				if (destFncNode.StateNode == StateNode.Incomplete)
				{
					destFncNode.SmallAddButtonClick += FncToolNode_SmallAddButtonClick;
                }
				else if (destFncNode.StateNode == StateNode.Different)
				{
                    destFncNode.CopyStateNode(null, true); /* surlignage dans l'arbre droit*/

                    destFncNode.SmallUpdateButtonClick += FncToolNode_SmallUpdateButtonClick;
				}
            }
        }

		/// <summary>
		/// Finds the type group under wsNode by the text of Tool.Type, searching direct children
		/// only, and creates, adds and expands the group if none is found. The tool node is then
		/// appended to the group. For example, two tools of the same type give one group: the first
		/// call creates it and the second finds it. Matching depends on the group's Name equalling
		/// that text.
		/// </summary>
		private ToolTypeNode? UpdateCurrentToolTypeNode(WsNode wsNode, FncToolNode plmFncToolNode)
		{
			ToolTypeNode? currentToolTypeNode = null;

			NodeCollection nodeCollection = wsNode.Nodes;
			Node[] nodes;
			if (((nodes = nodeCollection.Find(plmFncToolNode.Tool.Type.ToString(), false)) == null) || nodes.Length == 0)
			{
				currentToolTypeNode = GetToolTypeNode(plmFncToolNode.Tool.Type.Value);

				if (currentToolTypeNode is not null)
				{
					wsNode.Nodes.Add(currentToolTypeNode);
                    currentToolTypeNode.Expand(eTreeAction.Code);
				}
			}
			else
			{
				// When several groups match, the first one found is used.
				currentToolTypeNode = (ToolTypeNode)nodes[0];
			}
			if (currentToolTypeNode is not null)
			{
				currentToolTypeNode.Nodes.Add(plmFncToolNode);
			}

			return currentToolTypeNode;
		}

		/// <summary>
		/// The label is the translated text of the TCFncHoleTyp entry whose value is the enum's
		/// integer. The lookup result is dereferenced, so the type must be present in that
		/// collection.
		/// </summary>
		private ToolTypeNode GetToolTypeNode(ToolType toolType)
		{
			return new ToolTypeNode(toolType, TCFncHoleTyp.GetByValue((int)toolType).TradText);
		}

		/// <summary>
		/// After a diff click, expands the whole left tree, unless the left root has no children
		/// yet.
		/// </summary>
		private void FormMachineToolsCompareManager_AfterDiffClick(object? sender, EventArgs e)
		{
			if (wsPlmNode != null && wsPlmNode.Nodes.Count > 0)
			{
				wsPlmNode.ExpandAll(eTreeAction.Code);
			}
		}

		/// <summary>
		/// Keeps the two trees' selections in step, but only for a single selected tool node. The
		/// other tree's handler is detached while its selection is changed here, so that change
		/// does not fire this handler back and bounce between the trees. It is reattached
		/// afterwards.
		/// </summary>
		private void AdvTree_SelectionChanged(object? sender, EventArgs e)
		{
			AdvTree selectedAdvTree = (AdvTree)sender;
			AdvTree anotherAdvTree = base.Form.compareControl1.AdvTreeLeft != selectedAdvTree ? base.Form.compareControl1.AdvTreeLeft : base.Form.compareControl1.AdvTreeRight;

			if (selectedAdvTree.SelectedNode != null && selectedAdvTree.SelectedNodes.Count <= 1)
			{
				if (selectedAdvTree.SelectedNode is FncToolNode)
				{
					FncToolNode currentFncToolNode = (FncToolNode)selectedAdvTree.SelectedNode;
					anotherAdvTree.SelectionChanged -= AdvTree_SelectionChanged;

					// A Synchronized tool selects its partner and scrolls to it. Any other tool
					// clears whatever is selected in the other tree, so an unmatched pair never
					// looks linked.
					if (currentFncToolNode.StateNode == StateNode.Synchronized
						&& currentFncToolNode.NodeAttached != null
						&& currentFncToolNode.NodeAttached.IsSelected == false)
					{
						currentFncToolNode.NodeAttached.TreeControl.SelectedNode = currentFncToolNode.NodeAttached;
						currentFncToolNode.NodeAttached.TreeControl.SelectedNode.EnsureVisible();
					}
					else
					{
						if (anotherAdvTree.SelectedNode != null)
						{
							anotherAdvTree.DeselectNode(anotherAdvTree.SelectedNode, eTreeAction.Code);
						}
					}
					anotherAdvTree.SelectionChanged += AdvTree_SelectionChanged;
				}
			}
		}
		/// <summary>
		/// Order matters. First the ToTest rows are deleted and their nodes collected, then those
		/// nodes and their right-hand namesakes are removed, then Incomplete tools are added and
		/// Different tools updated. The finally block ends both tree updates even if a step throws.
		/// </summary>
		private void BtnBar_Update_Click(object? sender, EventArgs e)
		{
			base.Form.compareControl1.AdvTreeLeft.BeginUpdate();
			base.Form.compareControl1.AdvTreeRight.BeginUpdate();
			try
			{
				this.UpdateAll_Remove(this.wsPlmNode.Nodes);

				if (toRemove != null)
				{
					foreach (FncToolNode toRemoaveToolNode in toRemove)
					{
						// The right-hand partner is looked up by the same Name anywhere in the
						// right tree. It is removed only when exactly one FncToolNode matches, but
						// the left node is always removed.
						Node[] nodes = wsOtherNode.Nodes.Find(toRemoaveToolNode.Name, true);

						if (nodes != null && nodes.Length == 1)
						{
							if (nodes[0] is FncToolNode)
								nodes[0].Remove();
						}

						toRemoaveToolNode.Remove();
					}
					toRemove = null;
				}

				UpdateAllAdd(wsOtherNode.Nodes);

				UpdateAllUpdate(wsOtherNode.Nodes);

				this.wsOtherNode.ExpandAll(eTreeAction.Code);
			}
			finally
			{
				base.Form.compareControl1.AdvTreeLeft.EndUpdate();
				base.Form.compareControl1.AdvTreeRight.EndUpdate();
			}
		}

		/// <summary>
		/// Copies only Incomplete tools. It does not remove ToTest rows or update Different tools,
		/// which the Update button does.
		/// </summary>
		private void BtnBar_Add_Click(object? sender, EventArgs e)
		{
			base.Form.compareControl1.AdvTreeLeft.BeginUpdate();
			base.Form.compareControl1.AdvTreeRight.BeginUpdate();
			try
			{
				// Add New rows
				UpdateAllAdd(wsOtherNode.Nodes);

				// Expand rows
				this.wsOtherNode.ExpandAll(eTreeAction.Code);
			}
			finally
			{
				base.Form.compareControl1.AdvTreeLeft.EndUpdate();
				base.Form.compareControl1.AdvTreeRight.EndUpdate();
			}
		}

		/// <summary>
		/// The node raises its own small-button event, so the sender is the right-hand node to
		/// copy.
		/// </summary>
		private void FncToolNode_SmallUpdateButtonClick(object sender, EventArgs e)
		{
			if (sender is FncToolNode)
				UpdateFromRightToLeft((FncToolNode)sender);
		}

		private void FncToolNode_SmallAddButtonClick(object sender, EventArgs e)
		{
			if (sender is FncToolNode)
				AddFromRightToLeft((FncToolNode)sender);
		}

		/// <summary>
		/// Walks the whole right tree depth-first, and every node in it must be an
		/// ActcutCompareNode or the cast throws. The manual enumerator, disposed in finally, does
		/// the same as a foreach. AddFromRightToLeft changes node state but adds or removes no
		/// nodes, so the walk stays valid.
		/// </summary>
		private void UpdateAllAdd(NodeCollection nodes)
		{
			IEnumerator nodeCollectionEnumerator = ((System.Collections.CollectionBase)nodes).GetEnumerator();
			try
			{
				while (nodeCollectionEnumerator.MoveNext())
				{
					ActcutCompareNode actcutCompareNode = (ActcutCompareNode)nodeCollectionEnumerator.Current;
					{
						if (actcutCompareNode is FncToolNode toolNode)
						{
							if (toolNode.StateNode == StateNode.Incomplete)
							{
								AddFromRightToLeft(toolNode);
							}
						}
						UpdateAllAdd(actcutCompareNode.Nodes);
					}
				}
			}
			finally
			{
				IDisposable? disposable = nodeCollectionEnumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		/// <summary>
		/// Same depth-first walk as UpdateAllAdd, pushing every Different tool into its existing
		/// row.
		/// </summary>
		private void UpdateAllUpdate(NodeCollection nodes)
		{
			foreach (ActcutCompareNode actcutCompareNode in nodes)
			{
				if (actcutCompareNode is FncToolNode toolNode && toolNode.StateNode == StateNode.Different)
				{
					UpdateFromRightToLeft(toolNode);
				}
				UpdateAllUpdate(actcutCompareNode.Nodes);
			}
		}

		/// <summary>
		/// Acts only when exactly one left node has the same Name and its tool is still a Dummy
		/// placeholder. After a successful call the left tool is Equal, so a second click or a
		/// later Add-all returns early and adds no second row.
		/// </summary>
		private void AddFromRightToLeft(FncToolNode rightNode)
		{
			Node[] nodes = wsPlmNode.Nodes.Find(rightNode.Name, true);

			if (nodes != null && nodes.Length == 1 && nodes[0] is FncToolNode)
			{
				FncToolNode leftFncToolNode = (FncToolNode)nodes[0];

				if (leftFncToolNode.Tool.State != FncToolState.Dummy)
					return;

				leftFncToolNode.NodeAttached = rightNode;
				// The left node takes the right node's Tool, then both nodes are marked
				// Synchronized and linked, and the right button is hidden.
				leftFncToolNode.Tool = rightNode.Tool;
				leftFncToolNode.Tool.State = FncToolState.Equal;
				leftFncToolNode.StateNode = StateNode.Synchronized;
				leftFncToolNode.UpdateCells();

				rightNode.NodeAttached = leftFncToolNode;
				rightNode.StateNode = StateNode.Synchronized;
				rightNode.HideSmallButton();

				// The new row is built from the right node and handed to the table with NewRow.
				WsHoleParamset_Row row = NodeToRow(rightNode);
				WsHoleParamsetTable.NewRow(row);
			}
		}

		/// <summary>
		/// Finds the left namesake and the table row that matches on type, diameter, code, width
		/// and TS, and overwrites that row's other values from the right tool. When no row matches,
		/// nothing changes and the tool stays Different. An exception is shown in a message box,
		/// and the nodes keep their old state.
		/// </summary>
		private void UpdateFromRightToLeft(FncToolNode wsRightToolNode)
		{
			FncToolNode leftFncToolNode;

			Node[] leftFncToolNodeArray = wsPlmNode.Nodes.Find(wsRightToolNode.Name, true);
			if (leftFncToolNodeArray != null && leftFncToolNodeArray.Length == 1)
			{
				if (leftFncToolNodeArray[0] is FncToolNode)
				{
					leftFncToolNode = (FncToolNode)leftFncToolNodeArray[0];
					try
					{
						WsHoleParamset_Row? row = WsHoleParamsetTable.FirstOrDefault(match =>
							match.WSH_TYP.ToEnumType<ToolType>() == wsRightToolNode.Tool.Type
							&& match.WSH_DIA.ToDouble(0d) == wsRightToolNode.Tool.DN
							&& match.WSH_COD.ToStringValue(null) == wsRightToolNode.Tool.COD
							&& match.WSH_WID.ToDouble(0d) == wsRightToolNode.Tool.Width
							&& match.WSH_OUTIL.ToString() == wsRightToolNode.Tool.TS);

						if (row != null)
						{
							UpdateRowValues(wsRightToolNode, row);

							leftFncToolNode.Tool = wsRightToolNode.Tool;
							leftFncToolNode.StateNode = StateNode.Synchronized;
							leftFncToolNode.UpdateCells();

							wsRightToolNode.NodeAttached = leftFncToolNode;
							wsRightToolNode.StateNode = StateNode.Synchronized;
							wsRightToolNode.HideSmallButton();
						}
					}
					catch (Exception ex)
					{
						ElnoRa.Data.MessageBox.Show(ex);
					}
				}
			}
		}

		/// <summary>
		/// Overwrites only non-key columns. Type, TS, diameter, code, DMin, DMax and tool length
		/// are not written. Disabled is stored as 1 or 0. A negative Life becomes null: for
		/// example, -1 gives a null WSH_LIFE and 500 stays 500.
		/// </summary>
		protected void UpdateRowValues(FncToolNode rightNode, WsHoleParamset_Row wshpRow)
		{
			//cDIS
			wshpRow.WSH_DIS = rightNode.Tool.Disabled ? 1 : 0;
			//cLEN
			wshpRow.WSH_LEN = rightNode.Tool.Height;
			//cWID
			wshpRow.WSH_WID = rightNode.Tool.Width;
			//cEMIN
			wshpRow.WSH_E_MIN = rightNode.Tool.EMin;
			//cEMAX
			wshpRow.WSH_E_MAX = rightNode.Tool.EMax;
			//cVIT
			wshpRow.WSH_VIT = rightNode.Tool.Speed;
			//cANG
			wshpRow.WSH_ANG = rightNode.Tool.Angle;
			//cDEBH
			wshpRow.WSH_DEBH = rightNode.Tool.HStart;
			//cFINH
			wshpRow.WSH_FINH = rightNode.Tool.HEnd;
			//LIFE
			wshpRow.WSH_LIFE = rightNode.Tool.Life >= 0 ? rightNode.Tool.Life : null;
			//cTHD
			wshpRow.WSH_THD = rightNode.Tool.ToolHolderDia;
			//cTHL
			wshpRow.WSH_THL = rightNode.Tool.ToolHolderLen;
		}

		/// <summary>
		/// Builds a full row bound to the table's underlying table, including the key columns and
		/// tool length. As in UpdateRowValues, a negative Life is stored as null.
		/// </summary>
		protected WsHoleParamset_Row NodeToRow(FncToolNode rightNode)
		{
			return new WsHoleParamset_Row(WsHoleParamsetTable.GetTable())
			{
				//cTYP
				WSH_TYP = (int)rightNode.Tool.Type.Value,
				//cOUTIL
				WSH_OUTIL = rightNode.Tool.TS,
				//cDIA
				WSH_DIA = rightNode.Tool.DN,
				//cMIN
				WSH_MIN = rightNode.Tool.DMin,
				//cMAX
				WSH_MAX = rightNode.Tool.DMax,
				//cCOD
				WSH_COD = rightNode.Tool.COD,
				//cDIS
				WSH_DIS = rightNode.Tool.Disabled,
				//cLEN
				WSH_LEN = rightNode.Tool.Height,
				//cWID
				WSH_WID = rightNode.Tool.Width,
				//cEMIN
				WSH_E_MIN = rightNode.Tool.EMin,
				//cEMAX
				WSH_E_MAX = rightNode.Tool.EMax,
				//cVIT
				WSH_VIT = rightNode.Tool.Speed,
				//cANG
				WSH_ANG = rightNode.Tool.Angle,
				//cDEBH
				WSH_DEBH = rightNode.Tool.HStart,
				//cFINH
				WSH_FINH = rightNode.Tool.HEnd,
				//LIFE
				WSH_LIFE = rightNode.Tool.Life >= 0 ? rightNode.Tool.Life : null,
				//cTHD
				WSH_THD = rightNode.Tool.ToolHolderDia,
				//cTHL
				WSH_THL = rightNode.Tool.ToolHolderLen,
				// TOOL LEN RANDOM HOLES
				WSH_TOOL_LEN = rightNode.Tool.Len
			};
		}


		/// <summary>
		/// Walks the left tree, since the caller passes wsPlmNode.Nodes. It only deletes rows and
		/// queues nodes, and removes no node while enumerating.
		/// </summary>
		private void UpdateAll_Remove(NodeCollection nodes)
		{
			IEnumerator nodeCollectionEnumerator = ((System.Collections.CollectionBase)nodes).GetEnumerator();
			try
			{
				while (nodeCollectionEnumerator.MoveNext())
				{
					ActcutCompareNode actcutCompareNode = (ActcutCompareNode)nodeCollectionEnumerator.Current;
					{
						if (actcutCompareNode is FncToolNode toolNode)
						{
							UpdateChangedNodesOnLeftByRight(toolNode);
						}
						UpdateAll_Remove(actcutCompareNode.Nodes);
					}
				}
			}
			finally
			{
				IDisposable? disposable = nodeCollectionEnumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		/// <summary>
		/// For a ToTest tool, deletes every row whose trimmed TS, diameter and code match it, with
		/// a null code on either side compared as "". For example, a tool with no code matches rows
		/// whose WSH_COD is null. The node is queued in toRemove whether or not any row matched.
		/// </summary>
		private void UpdateChangedNodesOnLeftByRight(FncToolNode fncToolNode)
		{
			if (fncToolNode.StateNode == StateNode.ToTest)
			{
				List<WsHoleParamset_Row>? rows = WsHoleParamsetTable
                    .Where(hr => hr.WSH_OUTIL.ToString().Trim() == fncToolNode.Tool.TS && hr.WSH_DIA.ToDouble(0d) == fncToolNode.Tool.DN
						&& ObjectExtensions.ToString(hr.WSH_COD, "") == (fncToolNode.Tool.COD ?? ""))
					.ToList();

				if (rows != null)
				{
					foreach (var item in rows)
					{
                        WsHoleParamsetTable.Remove(item);
                    }

					if (toRemove == null)
						toRemove = new List<FncToolNode>();
					toRemove.Add(fncToolNode);
				}
			}
		}
	}
}
