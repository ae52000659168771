/*
 * Compares the plate-gap rows stored for one workstation with the technology parameters Actcut
 * reports for it, and shows them as two mirrored trees grouped by material. AfterOpenAndNew loads
 * both lists, rounds their thicknesses, registers the material, thickness and gap tables with
 * SpDatabase and builds a comparer. DisplayNodes then runs the comparison, and BuildNodes fills
 * the left tree from stored rows and the right tree from Actcut, pairing nodes by Name through
 * NodeAttached. Per-node small buttons and the bar's Add and Update buttons write right-side
 * values into the gap table; Update also deletes stored rows whose left node is marked ToTest.
 * BeforeCancel reverts edited gap values, and Saved records that a save completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Material_Cod_Thk;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Plm.Actcut
{
	public class FormActcutCompareTechnoParamsManager : FormCompareManager<FormActcutCompare>
	{
		#region private key words

		/// <summary>
		/// Workstation under comparison; its WS_ID, WS_NAM and company ID feed loading, new gap
		/// rows and both tree roots.
		/// </summary>
		private WorkstationViewRow wsViewRow;
		/// <summary>
		/// Gap table supplied by the caller; rows are added, edited and removed here, and it is
		/// registered with SpDatabase alongside the material tables.
		/// </summary>
		private WsPlateGap_Table plateGapTable;
		/// <summary>
		/// Material and thickness tables for the workstation's company, loaded in AfterOpenAndNew;
		/// AddTechnoParams looks up or creates rows in both.
		/// </summary>
		private Material_Cod_Table materialCodTable;
		private Material_Cod_Thk_Table materialCodThkTable;
		/// <summary>
		/// BuildNodes reads TechnoParamsList1 into the left tree and TechnoParamsList2 into the
		/// right tree, and uses Differences to pick node states.
		/// </summary>
		private GenericTechnoParamsListComparer technoParamsComparer;
		private ActcutVersion actcutVersion = Variables.LocalSettings.GlobalOptions.ActcutVersion;
		/// <summary>
		/// Formats distances in node cells with two decimals, a dot separator and the unit from
		/// Param.Unite.
		/// </summary>
		private UnitConverter unitConverter;
		/// <summary>
		/// Tree roots, linked to each other through NodeAttached; they stay null until DisplayNodes
		/// runs, and both bar buttons return at once while either is null.
		/// </summary>
		private WsNode leftWsNode;
		private WsNode rightWsNode;
		/// <summary>
		/// Left nodes whose rows RemoveDeletedRows deleted, held here so they are detached only
		/// after its recursive walk ends; BtnBarUpdate_Click resets it to null.
		/// </summary>
		private List<TechnoParamsNode> removedNodes;
		private bool saved;
		#endregion

		#region public key words

		/// <summary>
		/// Set to true by AfterSave, so code holding this manager can tell that a save took place.
		/// </summary>
		public bool Saved
		{
			get
			{
				return saved;
			}
			set
			{
				saved = value;
			}
		}

		#endregion

		#region constructor

		public FormActcutCompareTechnoParamsManager( WorkstationViewRow workstationViewRow
																						, WsPlateGap_Table wsPlateGapTable )
		{
			unitConverter = new UnitConverter();
			unitConverter.SP_Nb_Decimale = 2;
			unitConverter.SP_separation_decimale = DecimalSeparator.Dot;
			unitConverter.SP_Type = MeasurementType.Distance;
			unitConverter.SP_Unite = Param.Unite;
			Form.btnBarUpdate.Visible = true;
			// Columns are built before any node exists, so every node created later fills the same
			// layout.
			InitializeColumns();
			// Loading runs on a thread, so the tree work in AfterOpenAndNew and FormVisible goes
			// through InvokeMethod instead of being called directly.
			threadLoadingEnabled = true;
			wsViewRow = workstationViewRow;
			plateGapTable = wsPlateGapTable;
			plateGapTable.Filter = "";
			Form.compareControl1.AdvTreeLeft.ImageList = Form.ilNodes;
			Form.compareControl1.AdvTreeRight.ImageList = Form.ilNodes;
			Form.Titre = "Actcut 2023 : projet";
			Form.HelpId = 0xBA;
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Only rows that are both Added and internally Modified are touched: their gap values are
		/// reverted and AcceptChanges marks the DataRow unchanged. Rows in any other state are
		/// skipped by the two continue checks.
		/// </summary>
		protected override void BeforeCancel()
		{
			base.BeforeCancel();
			foreach ( WsPlateGap_Row wsPlateGapRow in plateGapTable )
			{
				if ( wsPlateGapRow.State != System.Data.DataRowState.Added )
				{
					continue;
				}
				if ( wsPlateGapRow.RowInternalState != System.Data.DataRowState.Modified )
				{
					continue;
				}
				wsPlateGapRow.RevertGapValues();
				wsPlateGapRow.DataRow.AcceptChanges();
			}
		}

		/// <summary>
		/// Runs on the AfterDiffClick event and expands the whole left workstation tree; nothing
		/// happens before the tree exists or while it has no children.
		/// </summary>
		private void OnAfterDiffClick( object sender
									, EventArgs e  )
		{
			if ( leftWsNode != null
					&& leftWsNode.Nodes.Count > 0  )
			{
				leftWsNode.ExpandAll( eTreeAction.Code );
			}
		}

		protected override void AfterSave()
		{
			base.AfterSave();
			Saved = true;
		}

		/// <summary>
		/// Disables Save and Cancel first, then leaves through Action_Quit.
		/// </summary>
		protected override void Cancel()
		{
			Enable_BtnSave( false	 );
			Enable_BtnCancel( false	 );
			Action_Quit();
		}

		/// <summary>
		/// Loads and prepares both sides of the comparison; the trees themselves are built later in
		/// DisplayNodes.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();
			ReportLoadingProgress( -1, "Création..." );
			try
			{
				// A null or empty Actcut list skips all of the setup below, so DisplayNodes is
				// never invoked, the roots stay null and the bar buttons do nothing.
				GenericTechnoParamsList actcutTechnoParamList = ActcutManager.GetTechnoParametersList( Variables.LocalSettings.GlobalOptions.ActcutVersion, wsViewRow.WS_NAM.ToString() );
				if ( actcutTechnoParamList != null
						&& actcutTechnoParamList.Count > 0 )
				{
					// Stored gap rows are turned into the same list type as the Actcut data so the
					// comparer can match them item by item.
					GenericTechnoParamsList list = PlateNestingHelper.CreateFrom( plateGapTable );
					// Both lists are rounded the same way so that thickness values compare on
					// equal terms.
					actcutTechnoParamList.RoundThickness();
					list.RoundThickness();
					materialCodTable = Material_Cod_Factory.GetByCpyId( wsViewRow.WsRow.CPY_ID.ToInt32( 0 ) );
					materialCodThkTable = Material_Cod_Thk_Factory.GetByCpyId( wsViewRow.WsRow.CPY_ID.ToInt32( 0 ) );
					SpDatabase.Add( materialCodTable );
					SpDatabase.Add( materialCodThkTable );
					SpDatabase.Add( plateGapTable );
					// These dependencies link the new material and thickness rows to their gap
					// rows through MAT_COD_ID and MCTH_ID so they are saved together; the tables are
					// registered first.
					SpDatabase.AddDependency( materialCodThkTable, new string[] { "MAT_COD_ID" }, materialCodTable, new string[] { "MAT_COD_ID" }, "MAT_COD_ID" );
					SpDatabase.AddDependency( plateGapTable, new string[] { "MCTH_ID" }, materialCodThkTable, new string[] { "MCTH_ID" }, "MCTH_ID" );
					// The comparer is only built here; Compare is called in DisplayNodes just
					// before the nodes are built.
					technoParamsComparer = new GenericTechnoParamsListComparer( list, actcutTechnoParamList );
					InvokeMethod( new System.Windows.Forms.MethodInvoker( DisplayNodes ) );
				}
			}
			catch ( Exception exception )
			{
				ElnoRa.MessageBox.Show( exception );
				base.Verrou = Verrou.BloqueEnEcriture;
				Form.bgwfLoad.InvokMethod( new System.Windows.Forms.MethodInvoker( QuitForm ) );
			}
		}

		/// <summary>
		/// The headers read leftWsNode, so they are set once loading has finished and the form is
		/// shown.
		/// </summary>
		protected override void FormVisible()
		{
			base.FormVisible();
			InvokeMethod( new System.Windows.Forms.MethodInvoker( InitializeHeaders ) );
			ReportLoadingProgress( 100, "Affichage..." );
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Every handler attached here is detached in UnhandleEvents; adding one needs a matching
		/// removal there. TreeSelectionChanged serves both trees.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.btnBarUpdate.Click += BtnBarUpdate_Click;
			Form.compareControl1.AdvTreeLeft.SelectionChanged += TreeSelectionChanged;
			Form.btnBarAdd.Click += BtnBarAdd_Click;
			Form.compareControl1.AdvTreeRight.SelectionChanged += TreeSelectionChanged;
			AfterDiffClick += OnAfterDiffClick;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			Form.compareControl1.AdvTreeRight.SelectionChanged -= TreeSelectionChanged;
			Form.btnBarAdd.Click -= BtnBarAdd_Click;
			AfterDiffClick -= OnAfterDiffClick;
			Form.compareControl1.AdvTreeLeft.SelectionChanged -= TreeSelectionChanged;
			Form.btnBarUpdate.Click -= BtnBarUpdate_Click;
		}

		protected override void BeforeClose()
		{
			base.BeforeClose();
			this.plateGapTable.Filter = "";
		}

		#endregion

		#region private methods

		/// <summary>
		/// Builds matching column sets for both trees: a 120 px name column, then material,
		/// thickness, left and top edge, part gap, common cut, right and bottom edge at 70 px each.
		/// ColumnName holds the gap field names, and both trees use the same order so the cells of
		/// paired nodes line up.
		/// </summary>
		private void InitializeColumns()
		{
			ColumnHeader wsNamColumn = new ColumnHeader();
			ColumnHeader matColumn = new ColumnHeader();
			ColumnHeader thkColumn = new ColumnHeader();
			ColumnHeader edgeLeftColumn = new ColumnHeader();
			ColumnHeader edgeTopColumn = new ColumnHeader();
			ColumnHeader defaultGapColumn = new ColumnHeader();
			ColumnHeader commonColumn = new ColumnHeader();
			ColumnHeader edgeRightColumn = new ColumnHeader();
			ColumnHeader edgeBottomColumn = new ColumnHeader();
			ColumnHeader wsNamCpyColumn = new ColumnHeader();
			ColumnHeader matCpyColumn = new ColumnHeader();
			ColumnHeader thkCpyColumn = new ColumnHeader();
			ColumnHeader edgeLeftCpyColumn = new ColumnHeader();
			ColumnHeader edgeTopCpyColumn = new ColumnHeader();
			ColumnHeader defaultGapCpyColumn = new ColumnHeader();
			ColumnHeader commonCpyColumn = new ColumnHeader();
			ColumnHeader edgeRightCpyColumn = new ColumnHeader();
			ColumnHeader edgeBottomCpyColumn = new ColumnHeader();
			ColumnHeader filler2Column = new ColumnHeader();
			int comparedColumnPixelWidth = 70;
			wsNamColumn.ColumnName = "WS_NAM";
			wsNamColumn.Name = "wsNamColumn";
			wsNamColumn.SortingEnabled = false;
			wsNamColumn.Width.Absolute = 120;
			matColumn.ColumnName = "MAT_COD_NAM";
			matColumn.Name = "matColumn";
			matColumn.SortingEnabled = false;
			matColumn.Text = "Nuance";
			matColumn.Width.Absolute = comparedColumnPixelWidth;
			thkColumn.ColumnName = "MCTH_THK";
			thkColumn.Name = "thkColumn";
			thkColumn.SortingEnabled = false;
			thkColumn.Text = "Épaisseur";
			thkColumn.Width.Absolute = comparedColumnPixelWidth;
			edgeLeftColumn.ColumnName = "WSPG_LEFT";
			edgeLeftColumn.Name = "edgeLeftColumn";
			edgeLeftColumn.SortingEnabled = false;
			edgeLeftColumn.Text = "Marge gauche";
			edgeLeftColumn.Width.Absolute = comparedColumnPixelWidth;
			edgeTopColumn.ColumnName = "WSPG_TOP";
			edgeTopColumn.Name = "edgeTopColumn";
			edgeTopColumn.SortingEnabled = false;
			edgeTopColumn.Text = "Marge haute";
			edgeTopColumn.Width.Absolute = comparedColumnPixelWidth;
			defaultGapColumn.ColumnName = "WSPG_PART";
			defaultGapColumn.Name = "defaultGapColumn";
			defaultGapColumn.SortingEnabled = false;
			defaultGapColumn.Text = "Intervalle roue";
			defaultGapColumn.Width.Absolute = comparedColumnPixelWidth;
			commonColumn.ColumnName = "WSPG_COMMON_CUT";
			commonColumn.Name = "commonColumn";
			commonColumn.SortingEnabled = false;
			commonColumn.Text = "Joint";
			commonColumn.Width.Absolute = comparedColumnPixelWidth;
			edgeRightColumn.ColumnName = "WSPG_RIGHT";
			edgeRightColumn.Name = "edgeRightColumn";
			edgeRightColumn.SortingEnabled = false;
			edgeRightColumn.Text = "Marge droite";
			edgeRightColumn.Width.Absolute = comparedColumnPixelWidth;
			edgeBottomColumn.ColumnName = "WSPG_BOTTOM";
			edgeBottomColumn.Name = "edgeBottomColumn";
			edgeBottomColumn.SortingEnabled = false;
			edgeBottomColumn.Text = "Marge basse";
			edgeBottomColumn.Width.Absolute = comparedColumnPixelWidth;
			wsNamCpyColumn.ColumnName = "WS_NAM";
			wsNamCpyColumn.Name = "wsNamCpyColumn";
			wsNamCpyColumn.SortingEnabled = false;
			wsNamCpyColumn.Width.Absolute = 120;
			matCpyColumn.ColumnName = "MAT_COD_NAM";
			matCpyColumn.Name = "matCpyColumn";
			matCpyColumn.SortingEnabled = false;
			matCpyColumn.Text = "Nuance";
			matCpyColumn.Width.Absolute = comparedColumnPixelWidth;
			thkCpyColumn.ColumnName = "MCTH_THK";
			thkCpyColumn.Name = "thkCpyColumn";
			thkCpyColumn.SortingEnabled = false;
			thkCpyColumn.Text = "Épaisseur";
			thkCpyColumn.Width.Absolute = comparedColumnPixelWidth;
			edgeLeftCpyColumn.ColumnName = "WSPG_LEFT";
			edgeLeftCpyColumn.Name = "edgeLeftCpyColumn";
			edgeLeftCpyColumn.SortingEnabled = false;
			edgeLeftCpyColumn.Text = "Marge gauche";
			edgeLeftCpyColumn.Width.Absolute = comparedColumnPixelWidth;
			edgeTopCpyColumn.ColumnName = "WSPG_TOP";
			edgeTopCpyColumn.Name = "edgeTopCpyColumn";
			edgeTopCpyColumn.SortingEnabled = false;
			edgeTopCpyColumn.Text = "Marge haute";
			edgeTopCpyColumn.Width.Absolute = comparedColumnPixelWidth;
			defaultGapCpyColumn.ColumnName = "WSPG_PART";
			defaultGapCpyColumn.Name = "defaultGapCpyColumn";
			defaultGapCpyColumn.SortingEnabled = false;
			defaultGapCpyColumn.Text = "Intervalle roue";
			defaultGapCpyColumn.Width.Absolute = comparedColumnPixelWidth;
			commonCpyColumn.ColumnName = "WSPG_COMMON_CUT";
			commonCpyColumn.Name = "commonCpyColumn";
			commonCpyColumn.SortingEnabled = false;
			commonCpyColumn.Text = "Joint";
			commonCpyColumn.Width.Absolute = comparedColumnPixelWidth;
			edgeRightCpyColumn.ColumnName = "WSPG_RIGHT";
			edgeRightCpyColumn.Name = "edgeRightCpyColumn";
			edgeRightCpyColumn.SortingEnabled = false;
			edgeRightCpyColumn.Text = "Marge droite";
			edgeRightCpyColumn.Width.Absolute = comparedColumnPixelWidth;
			edgeBottomCpyColumn.ColumnName = "WSPG_BOTTOM";
			edgeBottomCpyColumn.Name = "edgeBottomCpyColumn";
			edgeBottomCpyColumn.SortingEnabled = false;
			edgeBottomCpyColumn.Text = "Marge basse";
			edgeBottomCpyColumn.Width.Absolute = comparedColumnPixelWidth;
			// The right tree gets one extra 15 px filler column with no ColumnName.
			filler2Column.Name = "filler2";
			filler2Column.SortingEnabled = false;
			filler2Column.Width.Absolute = 15;
			this.Form.compareControl1.AdvTreeLeft.Columns.Add( wsNamColumn );
			this.Form.compareControl1.AdvTreeLeft.Columns.Add( matColumn );
			this.Form.compareControl1.AdvTreeLeft.Columns.Add( thkColumn );
			this.Form.compareControl1.AdvTreeLeft.Columns.Add( edgeLeftColumn );
			this.Form.compareControl1.AdvTreeLeft.Columns.Add( edgeTopColumn );
			this.Form.compareControl1.AdvTreeLeft.Columns.Add( defaultGapColumn );
			this.Form.compareControl1.AdvTreeLeft.Columns.Add( commonColumn );
			this.Form.compareControl1.AdvTreeLeft.Columns.Add( edgeRightColumn );
			this.Form.compareControl1.AdvTreeLeft.Columns.Add( edgeBottomColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( wsNamCpyColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( matCpyColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( thkCpyColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( edgeLeftCpyColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( edgeTopCpyColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( defaultGapCpyColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( commonCpyColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( edgeRightCpyColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( edgeBottomCpyColumn );
			this.Form.compareControl1.AdvTreeRight.Columns.Add( filler2Column );
		}

		/// <summary>
		/// Walks a tree recursively and runs AddTechnoParams on each Incomplete node. The walk
		/// recurses into every node's children, so nodes under material nodes are reached.
		/// AddTechnoParams only changes node states and links, so the collection being enumerated
		/// is not modified.
		/// </summary>
		private void AddMissingNodes( NodeCollection nodeCollection )
		{
			foreach ( ActcutCompareNode node in nodeCollection )
			{
				if ( node is TechnoParamsNode )
				{
					TechnoParamsNode technoParamsNode = node as TechnoParamsNode;
					if ( technoParamsNode.StateNode == StateNode.Incomplete )
					{
						AddTechnoParams( technoParamsNode );
					}
				}
				AddMissingNodes( node.Nodes );
			}
		}

		/// <summary>
		/// Turns one Incomplete Actcut node into a stored gap row. It needs exactly one left node
		/// with the same Name whose parameters are still in Dummy state; otherwise nothing happens.
		/// Any exception is shown in a message box rather than propagated.
		/// </summary>
		private void AddTechnoParams( TechnoParamsNode sender )
		{
			Node[] wsNodes;
			TechnoParamsNode correspondingNode;
			wsNodes = this.leftWsNode.Nodes.Find( sender.Name, true );
			if ( wsNodes != null
					&& wsNodes.Length == 1
					&& wsNodes[ 0 ] is TechnoParamsNode )
			{
				correspondingNode = wsNodes[ 0 ] as TechnoParamsNode;
				if ( correspondingNode.TechnoParams.State == ItemState.Dummy )
				{
					try
					{
						// The material row is reused by name; a new one is given the workstation's
						// company ID.
						Material_Cod_Row materialCode = materialCodTable.FindByNam( sender.TechnoParams.MaterialCode );
						if ( materialCode == null )
						{
							materialCode = new Material_Cod_Row( materialCodTable.GetTable() );
							materialCode.MAT_COD_NAM = sender.TechnoParams.MaterialCode;
							materialCode.CPY_ID = wsViewRow.WsRow.CPY_ID;
							materialCodTable.NewRow( materialCode );
						}
						// The thickness lookup uses the material row's ID, so it has to follow the
						// find-or-create step above; a new thickness row takes MAT_COD_ID from
						// that row.
						Material_Cod_Thk_Row item = materialCodThkTable.FindMatCodThk( materialCode.MAT_COD_ID.ToInt32( 0 ), sender.TechnoParams.Thickness );
						if ( item == null )
						{
							item = new Material_Cod_Thk_Row( materialCodThkTable.GetTable() );
							item.MAT_COD_ID = materialCode.MAT_COD_ID;
							item.MCTH_THK = sender.TechnoParams.Thickness;
							materialCodThkTable.NewRow( item );
						}
						// The new gap row points to the thickness row through MCTH_ID, carries the
						// material name and thickness for display, and takes every gap value from
						// the Actcut parameters.
						WsPlateGap_Row gapRow = new WsPlateGap_Row( plateGapTable.GetTable() );
						gapRow.WS_ID = wsViewRow.WS_ID;
						gapRow.MCTH_ID = item.MCTH_ID;
						gapRow.MAT_COD_NAM = sender.TechnoParams.MaterialCode;
						gapRow.MCTH_THK = sender.TechnoParams.Thickness;
						gapRow.WSPG_PART = sender.TechnoParams.DefaultGap;
						gapRow.WSPG_LEFT = sender.TechnoParams.EdgeGapLeft;
						gapRow.WSPG_RIGHT = sender.TechnoParams.EdgeGapRight;
						gapRow.WSPG_TOP = sender.TechnoParams.EdgeGapTop;
						gapRow.WSPG_BOTTOM = sender.TechnoParams.EdgeGapBottom;
						gapRow.WSPG_COMMON_CUT = sender.TechnoParams.CommonCut;
						gapRow.WSPG_SKELETON = sender.TechnoParams.SkeletonGap;
						// Rows added here always get 0 for WSPG_3D_MACHINE.
						gapRow.WSPG_3D_MACHINE = 0;
						plateGapTable.NewRow( gapRow );
						// Linking both ways lets TreeSelectionChanged mirror selection. Because
						// the left parameters leave Dummy state, a second call for the same pair
						// does nothing, and hiding the button removes its trigger.
						correspondingNode.NodeAttached = sender;
						correspondingNode.TechnoParams.State = ItemState.Normal;
						correspondingNode.UpdateCells();
						sender.NodeAttached = correspondingNode;
						sender.StateNode = StateNode.Same;
						sender.HideSmallButton();
					}
					catch ( Exception exception )
					{
						ElnoRa.Data.MessageBox.Show( exception );
					}
				}
			}
		}

		/// <summary>
		/// Same recursive walk as AddMissingNodes, running UpdateTechnoParams on each Different
		/// node.
		/// </summary>
		private void UpdateUnequalNodes( NodeCollection nodeCollection )
		{
			foreach ( ActcutCompareNode node in nodeCollection )
			{
				if ( node is TechnoParamsNode )
				{
					TechnoParamsNode technoParamsNode = node as TechnoParamsNode;
					if ( technoParamsNode.StateNode == StateNode.Different )
					{
						UpdateTechnoParams( technoParamsNode );
					}
				}
				UpdateUnequalNodes( node.Nodes );
			}
		}

		/// <summary>
		/// Copies the Actcut gap values of one Different node into the stored row, found by
		/// material code and thickness. It needs exactly one left node with the same Name; if no
		/// row is found, both nodes stay Different.
		/// </summary>
		private void UpdateTechnoParams( TechnoParamsNode sender )
		{
			Node[] wsNodes = leftWsNode.Nodes.Find( sender.Name, true );
			if ( wsNodes != null
					&& wsNodes.Length == 1
					&& wsNodes[ 0 ] is TechnoParamsNode )
			{
				TechnoParamsNode technoParamsNode = wsNodes[ 0 ] as TechnoParamsNode;
				try
				{
					WsPlateGap_Row wsPlateGapRow = plateGapTable.FindMatCodThk( sender.TechnoParams.MaterialCode, sender.TechnoParams.Thickness, 0 );
					// A found row for which IsAllNull is true is marked Added and given this
					// workstation's ID before its values are written.
					if ( wsPlateGapRow != null
							&& wsPlateGapRow.IsAllNull() )
					{
						wsPlateGapRow.DataRow.SetAdded();
						wsPlateGapRow.WS_ID = wsViewRow.WS_ID;
					}
					if ( wsPlateGapRow != null )
					{
						wsPlateGapRow.WSPG_PART = sender.TechnoParams.DefaultGap;
						wsPlateGapRow.WSPG_LEFT = sender.TechnoParams.EdgeGapLeft;
						wsPlateGapRow.WSPG_RIGHT = sender.TechnoParams.EdgeGapRight;
						wsPlateGapRow.WSPG_TOP = sender.TechnoParams.EdgeGapTop;
						wsPlateGapRow.WSPG_BOTTOM = sender.TechnoParams.EdgeGapBottom;
						wsPlateGapRow.WSPG_COMMON_CUT = sender.TechnoParams.CommonCut;
						wsPlateGapRow.WSPG_SKELETON = sender.TechnoParams.SkeletonGap;
						// The left node takes the right node's parameter object, so both show
						// identical values once UpdateCells redraws it.
						technoParamsNode.TechnoParams = sender.TechnoParams;
						technoParamsNode.StateNode = StateNode.Same;
						technoParamsNode.UpdateCells();
						sender.NodeAttached = technoParamsNode;
						sender.StateNode = StateNode.Same;
						sender.HideSmallButton();
					}
				}
				catch ( Exception exception )
				{
					ElnoRa.Data.MessageBox.Show( exception );
				}
			}
		}

		/// <summary>
		/// Mirrors selection between the trees. For example, selecting a Same node on the right
		/// whose left partner is not selected selects that partner and scrolls it into view;
		/// selecting an Incomplete or Different node clears the other tree's selection instead.
		/// </summary>
		private void TreeSelectionChanged( object sender
									, EventArgs e  )
		{
			TechnoParamsNode sourceNode;
			SpTreeView sourceControl = ( SpTreeView ) sender;
			SpTreeView destinationControl = ( sourceControl == Form.compareControl1.AdvTreeLeft ? Form.compareControl1.AdvTreeRight : Form.compareControl1.AdvTreeLeft );
			// Only a single selected TechnoParamsNode is handled; workstation and material nodes,
			// and multi-selections, leave the other tree alone.
			if ( sourceControl.SelectedNode != null
					&& sourceControl.SelectedNodes.Count <= 1
					&& sourceControl.SelectedNode is TechnoParamsNode )
			{
				// Without this detach, changing the other tree's selection would raise its
				// SelectionChanged and run this handler again in the opposite direction; it is
				// reattached at the end.
				destinationControl.SelectionChanged -= TreeSelectionChanged;
				sourceNode = sourceControl.SelectedNode as TechnoParamsNode;
				if ( sourceNode.StateNode == StateNode.Same
						&& sourceNode.NodeAttached != null
						&& !sourceNode.NodeAttached.IsSelected )
				{
					sourceNode.NodeAttached.TreeControl.SelectedNode = sourceNode.NodeAttached;
					sourceNode.NodeAttached.TreeControl.SelectedNode.EnsureVisible();
				}
				else
				{
					if ( destinationControl.SelectedNode != null )
					{
						destinationControl.DeselectNode( destinationControl.SelectedNode, eTreeAction.Code );
					}
				}
				destinationControl.SelectionChanged += TreeSelectionChanged;
			}
		}

		/// <summary>
		/// Adds every Incomplete Actcut node as a stored row. Both trees are held in BeginUpdate so
		/// they repaint once, and the finally block makes sure EndUpdate runs even if an exception
		/// is thrown.
		/// </summary>
		private void BtnBarAdd_Click( object sender
									, EventArgs e  )
		{
			if ( leftWsNode == null
					|| rightWsNode == null )
			{
				return;
			}
			Form.compareControl1.AdvTreeLeft.BeginUpdate();
			Form.compareControl1.AdvTreeRight.BeginUpdate();
			try
			{
				AddMissingNodes( this.rightWsNode.Nodes );
				this.rightWsNode.ExpandAll( eTreeAction.Code );
			}
			finally
			{
				Form.compareControl1.AdvTreeLeft.EndUpdate();
				Form.compareControl1.AdvTreeRight.EndUpdate();
			}
		}

		/// <summary>
		/// Steps run in a fixed order: stored rows for ToTest left nodes are deleted and those
		/// nodes are detached, together with any right node of the same Name. Missing Actcut rows
		/// are then added, and differing ones are overwritten.
		/// </summary>
		private void BtnBarUpdate_Click( object sender
									, EventArgs e  )
		{
			if ( leftWsNode == null
					|| rightWsNode == null )
			{
				return;
			}
			Form.compareControl1.AdvTreeLeft.BeginUpdate();
			Form.compareControl1.AdvTreeRight.BeginUpdate();
			try
			{
				// RemoveDeletedRows only collects the nodes; they are detached here after its
				// recursion has finished, because removing them during the foreach would change
				// the collection being enumerated.
				RemoveDeletedRows( this.leftWsNode.Nodes );
				if ( removedNodes != null )
				{
					foreach ( var item in this.removedNodes )
					{
						Node[] wsNodes = this.rightWsNode.Nodes.Find( item.Name, true );
						if ( wsNodes != null
								&& wsNodes.Length == 1
								&& wsNodes[ 0 ] is TechnoParamsNode )
						{
							wsNodes[ 0 ].Remove();
						}
						item.Remove();
					}
					// Reset so the next click starts from an empty list.
					removedNodes = null;
				}
				AddMissingNodes( this.rightWsNode.Nodes );
				UpdateUnequalNodes( this.rightWsNode.Nodes );
			}
			finally
			{
				Form.compareControl1.AdvTreeLeft.EndUpdate();
				Form.compareControl1.AdvTreeRight.EndUpdate();
			}
		}

		/// <summary>
		/// Places a node under the material node whose name matches its material code, searching
		/// only the direct children of the workstation node and creating and expanding that
		/// material node if none exists.
		/// </summary>
		private void AddTechnoParamsNode( WsNode wsNode
									, TechnoParamsNode technoParamsNode
									, bool isNodeCopyWithCod )
		{
			MatCodNode matCodNode = null;
			Node[] materialNodes = wsNode.Nodes.Find( technoParamsNode.TechnoParams.MaterialCode, false );
			if ( materialNodes == null
					|| materialNodes.Length == 0 )
			{
				matCodNode = CreateMatCodNode( technoParamsNode.TechnoParams.MaterialCode );
				wsNode.Nodes.Add( matCodNode );
				matCodNode.Expand( eTreeAction.Code );
			}
			else
			{
				matCodNode = materialNodes[ 0 ] as MatCodNode;
			}
			if ( matCodNode != null )
			{
				matCodNode.Nodes.Add( technoParamsNode );
			}
			// For right-tree nodes, the material node is linked both ways with the left material
			// node of the same name, so the left tree must be built first, as BuildNodes does.
			if ( isNodeCopyWithCod )
			{
				Node[] correspondingMatCodNodes = leftWsNode.Nodes.Find( matCodNode.Name, false );
				if ( correspondingMatCodNodes != null
						&& correspondingMatCodNodes.Length == 1
						&& correspondingMatCodNodes[ 0 ] is MatCodNode )
				{
					matCodNode.NodeAttached = correspondingMatCodNodes[ 0 ] as MatCodNode;
					( correspondingMatCodNodes[ 0 ] as MatCodNode ).NodeAttached = matCodNode;
				}
			}
		}

		private MatCodNode CreateMatCodNode( string name )
		{
			return new MatCodNode( name );
		}

		/// <summary>
		/// Both roots carry the same workstation ID and name and point to each other. Sort runs
		/// before the loops so nodes are created in the comparer's order.
		/// </summary>
		private void BuildNodes()
		{
			leftWsNode = new WsNode( wsViewRow.WS_ID.ToInt32( 0 ), wsViewRow.WS_NAM.ToString() );
			rightWsNode = new WsNode( wsViewRow.WS_ID.ToInt32( 0 ), wsViewRow.WS_NAM.ToString() );
			leftWsNode.NodeAttached = rightWsNode;
			rightWsNode.NodeAttached = leftWsNode;
			technoParamsComparer.Sort();
			foreach ( GenericTechnoParams item in technoParamsComparer.TechnoParamsList1 )
			{
				TechnoParamsNode technoParamsNode = new TechnoParamsNode( item, unitConverter );
				AddTechnoParamsNode( leftWsNode, technoParamsNode, false );
				// A Normal left item listed in Differences becomes ToTest, which marks its stored
				// row for deletion on the next Update click.
				if ( item.State == ItemState.Normal
						&& technoParamsComparer.Differences.Contains( item ) )
				{
					technoParamsNode.StateNode = StateNode.ToTest;
				}
			}
			foreach ( GenericTechnoParams item in technoParamsComparer.TechnoParamsList2 )
			{
				TechnoParamsNode technoParamsNode = new TechnoParamsNode( item, unitConverter );
				AddTechnoParamsNode( rightWsNode, technoParamsNode, true );
				// Items that are not Normal get no state here. A Normal right item listed in
				// Differences becomes Incomplete and gets the add button.
				if ( item.State == ItemState.Normal )
				{
					if ( technoParamsComparer.Differences.Contains( item ) )
					{
						technoParamsNode.StateNode = StateNode.Incomplete;
						technoParamsNode.SmallAddButtonClick += TechnoParamsNode_SmallAddButtonClick;
					}
					else
					{
						// Any other Normal right item is paired with the single left node of the
						// same Name, and the pair is linked both ways.
						Node[] correspondingTechNodes = leftWsNode.Nodes.Find( technoParamsNode.Name, true );
						if ( correspondingTechNodes != null
								&& correspondingTechNodes.Length == 1
								&& correspondingTechNodes[ 0 ] is TechnoParamsNode )
						{
							TechnoParamsNode correspondingTechnoParamsNode = correspondingTechNodes[ 0 ] as TechnoParamsNode;
							technoParamsNode.NodeAttached = correspondingTechnoParamsNode;
							correspondingTechnoParamsNode.NodeAttached = technoParamsNode;
							// For example, if one gap value such as the left edge differs between
							// a paired stored node and Actcut node, both become Different,
							// UnequalGapProperties flags the cells on each side, and only the
							// right node gets the update button.
							if ( !technoParamsNode.TechnoParams.CompareGapValues( correspondingTechnoParamsNode.TechnoParams ) )
							{
								technoParamsNode.StateNode = StateNode.Different;
								correspondingTechnoParamsNode.StateNode = StateNode.Different;
								technoParamsNode.CopyStateNode( technoParamsNode.TechnoParams.UnequalGapProperties, true );
								correspondingTechnoParamsNode.CopyStateNode( correspondingTechnoParamsNode.TechnoParams.UnequalGapProperties, false );
								technoParamsNode.SmallUpdateButtonClick += TechnoParamsNode_SmallUpdateButtonClick;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sends a node's own add button to the same method the bar Add uses, so single-node and
		/// bulk adds share the same steps.
		/// </summary>
		private void TechnoParamsNode_SmallAddButtonClick( object sender
										, EventArgs e  )
		{
			if ( sender is TechnoParamsNode )
			{
				AddTechnoParams( sender as TechnoParamsNode );
			}
		}

		/// <summary>
		/// Sends a node's own update button to the same method the bar Update uses.
		/// </summary>
		private void TechnoParamsNode_SmallUpdateButtonClick( object sender
										, EventArgs e  )
		{
			if ( sender is TechnoParamsNode )
			{
				UpdateTechnoParams( sender as TechnoParamsNode );
			}
		}

		/// <summary>
		/// For each ToTest node, removes every table row that has this workstation's ID and matches
		/// the node's parameters through EqualsTo, then queues the node in removedNodes; the walk
		/// recurses into every node's children.
		/// </summary>
		private void RemoveDeletedRows( NodeCollection nodeCollection )
		{
			foreach ( ActcutCompareNode node in nodeCollection )
			{
				if ( node is TechnoParamsNode )
				{
					TechnoParamsNode technoParamsNode = node as TechnoParamsNode;
					if ( technoParamsNode.StateNode == StateNode.ToTest )
					{
						// ToList fixes the matches before removal, because removing rows while the
						// Where query is still enumerating the table would change its source.
						List<WsPlateGap_Row> rowToRemove = plateGapTable.Where( ( match ) => match.WS_ID.ToInt32( 0 ) == this.wsViewRow.WS_ID.ToInt32( 0 ) && match.EqualsTo( technoParamsNode.TechnoParams ) ).ToList();
						if ( rowToRemove != null )
						{
							foreach ( WsPlateGap_Row gapRow in rowToRemove )
							{
								plateGapTable.Remove( gapRow );
							}
							if ( removedNodes == null )
							{
								removedNodes = new List<TechnoParamsNode>();
							}
							removedNodes.Add( technoParamsNode );
						}
					}
				}
				RemoveDeletedRows( node.Nodes );
			}
		}

		/// <summary>
		/// Compare must run before BuildNodes, since BuildNodes reads the Differences and item
		/// states it produces. The roots are attached to the controls only when both exist, and
		/// only the right tree is suspended during the build.
		/// </summary>
		private void DisplayNodes()
		{
			Form.compareControl1.AdvTreeRight.BeginUpdate();
			technoParamsComparer.Compare( true );
			BuildNodes();
			if ( leftWsNode != null
					&& rightWsNode != null )
			{
				Form.compareControl1.AdvTreeLeft.Nodes.Add( leftWsNode );
				Form.compareControl1.AdvTreeRight.Nodes.Add( rightWsNode );
			}
			Form.compareControl1.AdvTreeRight.EndUpdate();
		}

		/// <summary>
		/// Wraps Action_Quit as a parameterless method so it can be passed as a MethodInvoker.
		/// </summary>
		private void QuitForm()
		{
			Action_Quit();
		}

		/// <summary>
		/// The left header shows the module name and the right header shows the translated name of
		/// the detected Actcut version; the left root is expanded only if the trees were built.
		/// </summary>
		private void InitializeHeaders()
		{
			Form.compareControl1.HeaderTextLeft = Variables.DisplayModuleName;
			Form.compareControl1.HeaderTextRight = Traduction.TradWord( ActcutManager.DetectedVersion.ToString() );
			if ( leftWsNode != null )
			{
				leftWsNode.Expand();
			}
		}

		#endregion
  }
}
