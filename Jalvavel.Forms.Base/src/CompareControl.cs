/*
 * Shows two tree views side by side, each above a collapsible lower panel, under a toolbar with
 * expand, collapse and difference buttons. The constructor only builds the layout and puts both
 * splitters at two thirds of the height; no handler is attached until LoadControl runs Init and
 * then HandleEvents, and Dispose detaches them through UnhandleEvents. Once attached, scroll,
 * wheel and selection handlers copy the scroll offset of one tree onto the other, and the splitter
 * handlers copy one split distance onto the other side. The difference button hides or shows pairs
 * of attached nodes whose state is NotDefined, and static helpers look up nodes by text or by
 * product flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Resources;
using System.Windows.Forms;
using System.Drawing.Design;

using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Base
{
	/// <summary>
	/// Contrôle pour les comparaisons d'arbres
	/// </summary>
	[Designer(typeof(CompareControlDesigner))]
	public partial class CompareControl : SpUserControl
	{
		#region Contrôles

		/// <summary>
		/// Accès au panneau inférieur du panneau gauche
		/// </summary>
		public PanelEx PnlBasLeft
		{
			get { return pnlBasLeft; }
		}

		/// <summary>
		/// Accès au panneau inférieur du panneau droit
		/// </summary>
		public PanelEx PnlBasRight
		{
			get { return pnlBasRight; }
		}

		/// <summary>
		/// Bar d'outils.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true),
		 NotifyParentProperty(true),
		 EditorBrowsable(EditorBrowsableState.Always),
		 Description("Bar d'outils.")]
		public Bar BarComparaison
		{
			get { return barComparaison; }
		}

		/// <summary>
		/// Afficher le Panel Bas
		/// </summary>
		[Browsable(true),
		 DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
		 DefaultValue(true),
		 Category("Comparaison"),
		 Description("Afficher le Panel Bas")]
		public bool ShowPanelBas
		{
			// The getter reads only the left container; the setter changes both, so the two sides
			// agree as long as the split containers are changed only through this property.
			get { return !splitContainerLeft.Panel2Collapsed; }
			set
			{
				splitContainerLeft.Panel2Collapsed = !value;
				splitContainerRight.Panel2Collapsed = !value;
			}
		}

		/// <summary>
		/// Afficher les bouton Différence, Déplier/Replier
		/// </summary>
		[Category( "Comparaison" ),
		 Browsable( true ),
		 DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
		 DefaultValue( true ),
		 Description( "Afficher les boutons Différence/Déplier/Replier" )]
		public bool ButtonStandardVisible {
			get { return buttonStandardVisible; }
			set {
				// The toolbar is laid out and redrawn only when the value actually changes, so
				// setting the same value again costs nothing.
				if( buttonStandardVisible != value ) {
					buttonStandardVisible = value;
					SetButtonVisible();
					barComparaison.RecalcLayout();
					barComparaison.RecalcSize();
					barComparaison.Refresh();
				}
			}
		}

		/// <summary>
		/// Détermine si le boutons Différence est visible.
		/// </summary>
		[Category("Comparaison"),
		 Browsable(true),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 DefaultValue(true),
		 Description("Détermine si le boutons Différence est visible.")]
		public bool StandardDiffButtonVisible
		{
			get { return buttonDiffVisible; }
			set {
				// Same pattern as ButtonStandardVisible; this flag alone cannot show the button
				// while the standard buttons are hidden, because SetButtonVisible combines the
				// two.
				if( buttonDiffVisible != value ) {
					buttonDiffVisible = value;
					SetButtonVisible();
					barComparaison.RecalcLayout();
					barComparaison.RecalcSize();
					barComparaison.Refresh();
				}
			}
		}

		/// <summary>
		/// Texte d'en-tête gauche.
		/// </summary>
		[Category("Comparaison"), 
		 Browsable(true), 
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
		 DefaultValue(""),
		 Description("Texte d'en-tête gauche.")]
		public string HeaderTextLeft
		{
			get { return lblLeft.Text; }
			set { lblLeft.Text = value; }
		}

		/// <summary>
		/// Texte d'en-tête droit.
		/// </summary>
		[Category("Comparaison"),
		 Browsable(true),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 DefaultValue(""),
		 Description("Texte d'en-tête droit.")]
		public string HeaderTextRight
		{
			get { return lblRight.Text; }
			set { lblRight.Text = value; }
		}

		/// <summary>
		/// Arbre de gauche.
		/// </summary>
		[Browsable(true),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 NotifyParentProperty(true),
		 EditorBrowsable(EditorBrowsableState.Always),
		 Description("Arbre de gauche.")]
		public SpTreeView AdvTreeLeft
		{
			get { return this.advTreeLeft; }
		}

		/// <summary>
		/// Arbre de droite
		/// </summary>
		[Browsable(true),
		 DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		 NotifyParentProperty( true ),
		 EditorBrowsable( EditorBrowsableState.Always ),
		 Description( "Arbre de droite." )]
		public SpTreeView AdvTreeRight {
			get { return this.advTreeRight; }
		}

		#endregion

		#region Evénements publics

		/// <summary>
		/// Se produit après un clic sur le bouton Différence.
		/// </summary>
		public event EventHandler AfterDiffClick;

		#endregion

		#region Variables

		/// <summary>
		/// Set by a drag on the left splitter and cleared once the right splitter has been copied;
		/// its right-side twin below works the same way in the other direction.
		/// </summary>
		bool preventLeftSplitter = false;
		bool preventRightSplitter = false;
		bool buttonStandardVisible = true;
		bool buttonDiffVisible = true;
		/// <summary>
		/// Set once LoadControl has wired the handlers, so a second LoadControl call does nothing.
		/// </summary>
		bool load = false;
		/// <summary>
		/// Set by Dispose after handlers are removed; it also stops LoadControl from wiring
		/// handlers on a disposed control.
		/// </summary>
		bool handle = false;

		#endregion

		#region Construction

		/// <summary>
		/// Constructeur
		/// </summary>
		public CompareControl()
		{
			// No event handler is attached here; LoadControl must be called before the buttons,
			// scroll sync or splitter sync do anything.
			InitializeComponent();

			int splitPos = 0;

			lblLeft.Text = string.Empty;
			lblRight.Text = string.Empty;
			// With the designer height of 190, 190 / 3.0 * 2.0 = 126.67, truncated to 126, so the
			// tree gets 126 pixels and the lower panel the rest. The right container's height is
			// used for both sides so that they start aligned.
			splitPos = ( int ) ( splitContainerRight.Height / 3.0 * 2.0 );
			splitContainerRight.SplitterDistance = splitPos;
			splitContainerLeft.SplitterDistance = splitPos;
			SetButtonVisible();
		}

		/// <summary>
		/// Chargement du contrôle.
		/// </summary>
		public void LoadControl()
		{
			// Init runs before HandleEvents, so an override of Init can prepare the trees before
			// any handler sees their events.
			if( !load ) {
				if( !handle ) {
					Init();
					HandleEvents();
					load = true;
				}
			}
		}

		#endregion

		#region Evenements

		void OnBtnExpand_Click( object sender, EventArgs e )
		{
			Log.WriteLogClickButton( btnExpand );

			try {
				// Both trees get the same flag before either expands, and it is reset only after
				// both have expanded.
				advTreeLeft.SuspendExpandChanging = true;
				advTreeRight.SuspendExpandChanging = true;

				advTreeLeft.ExpandAll();
				advTreeRight.ExpandAll();

				advTreeLeft.SuspendExpandChanging = false;
				advTreeRight.SuspendExpandChanging = false;
			} catch( Exception ex ) {
				ElnoRa.MessageBox.Show( ex );
			}
		}

		void OnBtnCollapse_Click( object sender, EventArgs e )
		{
			Log.WriteLogClickButton( btnCollapse );

			try {
				advTreeLeft.SuspendExpandChanging = true;
				advTreeRight.SuspendExpandChanging = true;

				advTreeLeft.CollapseAll();
				advTreeRight.CollapseAll();

				advTreeLeft.SuspendExpandChanging = false;
				advTreeRight.SuspendExpandChanging = false;
			} catch( Exception ex ) {
				ElnoRa.MessageBox.Show( ex );
			}
		}

		/// <summary>
		/// Nothing happens, not even the toggle, when the left tree is empty. The toggle comes
		/// before SetVisibleNode because that method reads btnDiff.Checked to decide visibility,
		/// and subscribers to AfterDiffClick receive the button as sender after the visibility
		/// pass.
		/// </summary>
		void OnBtnDiff_Click( object sender, EventArgs e )
		{
			SpCompareNode top = null;
			Log.WriteLogClickButton( btnDiff );

			try {
				if( advTreeLeft.Nodes.Count > 0 ) {
					btnDiff.Checked = !btnDiff.Checked;
					// Only the first root node of the left tree is walked; the right tree is
					// reached through each node's NodeAttached.
					top = advTreeLeft.Nodes[0] as SpCompareNode;
					if( top != null ) {
						SetVisibleNode( top );
					}
					if( AfterDiffClick != null ) {
						AfterDiffClick( sender, e );
					}
				}
			} catch( Exception ex ) {
				ElnoRa.MessageBox.Show( ex );
			}
		}

		private void SetButtonVisible()
		{
			// The difference button needs both flags: with ButtonStandardVisible false every
			// button is hidden, whatever StandardDiffButtonVisible says.
			btnExpand.Visible = buttonStandardVisible;
			btnCollapse.Visible = buttonStandardVisible;
			btnDiff.Visible = buttonStandardVisible && buttonDiffVisible;
		}

		void OnAdvTreeRight_Scroll( object sender, ScrollEventArgs e )
		{
			advTreeLeft.AutoScrollPosition = advTreeRight.AutoScrollPosition;
		}

		void OnAdvTreeLeft_Scroll( object sender, ScrollEventArgs e )
		{
			advTreeRight.AutoScrollPosition = advTreeLeft.AutoScrollPosition;
		}

		void OnAdvTreeLeft_MouseWheel( object sender, MouseEventArgs e )
		{

			// The left tree is scrolled by hand using the right tree's vertical scroll bar, as the
			// left one is built with VScrollBarVisible false. Y is treated as 0 at the top and
			// negative further down. Example: Y = -10, SmallChange = 20, Maximum = 300,
			// LargeChange = 100; wheel down gives max(-30, -200) = -30, wheel up gives min(0, 10)
			// = 0.
			if( advTreeLeft.AutoScroll && advTreeRight.VScrollBar != null ) {
				if( e.Delta < 0 ) {
					advTreeLeft.AutoScrollPosition = new Point( advTreeLeft.AutoScrollPosition.X,
						Math.Max( advTreeLeft.AutoScrollPosition.Y - advTreeRight.VScrollBar.SmallChange,
						-( advTreeRight.VScrollBar.Maximum - advTreeRight.VScrollBar.LargeChange ) ) );
				} else {
					advTreeLeft.AutoScrollPosition = new Point( advTreeLeft.AutoScrollPosition.X,
						Math.Min( 0, advTreeLeft.AutoScrollPosition.Y + advTreeRight.VScrollBar.SmallChange ) );
				}
			}
			// Runs even when the tree is not auto-scrolling, so the right tree always ends on the
			// left tree's offset.
			advTreeRight.AutoScrollPosition = advTreeLeft.AutoScrollPosition;
		}

		void OnAdvTreeRight_MouseWheel( object sender, MouseEventArgs e )
		{
			advTreeLeft.AutoScrollPosition = advTreeRight.AutoScrollPosition;
		}

		/// <summary>
		/// Attached to both trees. Only SpCompareNode items with a defined state are tested; other
		/// node types and NotDefined nodes are left as they are.
		/// </summary>
		void OnAdvTreeLeft_AfterNodeInsert( object sender, DevComponents.AdvTree.TreeNodeCollectionEventArgs e )
		{
			SpCompareNode node = e.Node as SpCompareNode;

			if( node != null ) {
				if( node.StateNode != StateNode.NotDefined ) {
					node.TestNode();
				}
			}
		}

		/// <summary>
		/// Only a drag raises this flag, so the SplitterMoved that follows knows the change came
		/// from the user on this side.
		/// </summary>
		void OnSplitContainerLeft_SplitterMoving( object sender, SplitterCancelEventArgs e )
		{
			preventRightSplitter = true;
		}

		private void OnSplitContainerLeft_SplitterMoved( object sender, SplitterEventArgs e )
		{
			// The flag is cleared right after the copy, so if the assignment raises SplitterMoved
			// on the right, that handler sees its own flag false and does not copy back, which
			// avoids a loop between the two sides.
			if( preventRightSplitter ) {
				splitContainerRight.SplitterDistance = splitContainerLeft.SplitterDistance;
				preventRightSplitter = false;
			}
		}

		void OnSplitContainerRight_SplitterMoving( object sender, SplitterCancelEventArgs e )
		{
			preventLeftSplitter = true;
		}

		private void OnSplitContainerRight_SplitterMoved( object sender, SplitterEventArgs e )
		{
			if( preventLeftSplitter ) {
				splitContainerLeft.SplitterDistance = splitContainerRight.SplitterDistance;
				preventLeftSplitter = false;
			}
		}

		void OnAdvTreeLeft_SelectionChanged( object sender, EventArgs e )
		{
			// Copies the left tree's scroll offset after a selection change so both trees keep the
			// same offset.
			advTreeRight.AutoScrollPosition = advTreeLeft.AutoScrollPosition;
		}

		void OnAdvTreeRight_SelectionChanged( object sender, EventArgs e )
		{
			advTreeLeft.AutoScrollPosition = advTreeRight.AutoScrollPosition;
		}

		#endregion

		/// <summary>
		/// Méthode récursif permettant de sélectionner si un noeud doit être visible ou non.
		/// </summary>
		/// <param name="node">Noeud à tester.</param>
		public void SetVisibleNode( SpCompareNode node )
		{
			// A child is changed only when it and its attached counterpart both have state
			// NotDefined; both then get the opposite of btnDiff.Checked. Recursion goes only into
			// visible children, so when a child is hidden its descendants keep their previous
			// visibility; when it is shown again, the walk reaches them on the same pass.
			SpCompareNode child = null;
			
			for( int i = 0; i < node.Nodes.Count; i++ ) {
				child = node.Nodes[i] as SpCompareNode;

				if( child != null ) {
					if( child.StateNode == StateNode.NotDefined && child.NodeAttached != null && child.NodeAttached.StateNode == StateNode.NotDefined ) {
						child.Visible = !btnDiff.Checked;
						child.NodeAttached.Visible = child.Visible;
					}

					if( child.Visible ) {
						SetVisibleNode( child );
					}
				}
			}
		}

		/// <summary>
		/// Méthode virtuelle permettant de redéfinir l'initialisation du contrôle. 
		/// </summary>
		protected virtual void Init()
		{
		}

		/// <summary>
		/// Méthode virtuelle permettant de redéfinir les evenements avec le contrôle
		/// </summary>
		protected virtual void HandleEvents()
		{
			// An override that does not call this base method leaves the toolbar buttons and the
			// tree and splitter syncing unwired.
			this.btnExpand.Click += new EventHandler( OnBtnExpand_Click );
			this.btnCollapse.Click += new EventHandler( OnBtnCollapse_Click );
			this.btnDiff.Click += new EventHandler( OnBtnDiff_Click );

			this.advTreeLeft.Scroll += new ScrollEventHandler( OnAdvTreeLeft_Scroll );
			this.advTreeRight.Scroll += new ScrollEventHandler( OnAdvTreeRight_Scroll );

			this.advTreeLeft.MouseWheel += new MouseEventHandler( OnAdvTreeLeft_MouseWheel );
			this.advTreeRight.MouseWheel += new MouseEventHandler( OnAdvTreeRight_MouseWheel );

			this.advTreeLeft.AfterNodeInsert += new DevComponents.AdvTree.TreeNodeCollectionEventHandler( OnAdvTreeLeft_AfterNodeInsert );
			this.advTreeRight.AfterNodeInsert += new DevComponents.AdvTree.TreeNodeCollectionEventHandler( OnAdvTreeLeft_AfterNodeInsert );

			this.splitContainerLeft.SplitterMoving += new SplitterCancelEventHandler( OnSplitContainerLeft_SplitterMoving );
			this.splitContainerLeft.SplitterMoved += new SplitterEventHandler( OnSplitContainerLeft_SplitterMoved );

			this.splitContainerRight.SplitterMoving += new SplitterCancelEventHandler( OnSplitContainerRight_SplitterMoving );
			this.splitContainerRight.SplitterMoved += new SplitterEventHandler( OnSplitContainerRight_SplitterMoved );

			this.advTreeLeft.SelectionChanged += new EventHandler( OnAdvTreeLeft_SelectionChanged );
			this.advTreeRight.SelectionChanged += new EventHandler( OnAdvTreeRight_SelectionChanged );
		}

		/// <summary>
		/// Méthode virtuelle permettant de redéfinir les evenements avec le contrôle
		/// </summary>
		protected virtual void UnhandleEvents()
		{
			// Must mirror HandleEvents; removing a delegate that was never added leaves the event
			// unchanged, so this is harmless when LoadControl was never called.
			this.btnExpand.Click -= new EventHandler( OnBtnExpand_Click );
			this.btnCollapse.Click -= new EventHandler( OnBtnCollapse_Click );
			this.btnDiff.Click -= new EventHandler( OnBtnDiff_Click );

			this.advTreeLeft.Scroll -= new ScrollEventHandler( OnAdvTreeLeft_Scroll );
			this.advTreeRight.Scroll -= new ScrollEventHandler( OnAdvTreeRight_Scroll );

			this.advTreeLeft.MouseWheel -= new MouseEventHandler( OnAdvTreeLeft_MouseWheel );
			this.advTreeRight.MouseWheel -= new MouseEventHandler( OnAdvTreeRight_MouseWheel );

			this.advTreeLeft.AfterNodeInsert -= new DevComponents.AdvTree.TreeNodeCollectionEventHandler( OnAdvTreeLeft_AfterNodeInsert );
			this.advTreeRight.AfterNodeInsert -= new DevComponents.AdvTree.TreeNodeCollectionEventHandler( OnAdvTreeLeft_AfterNodeInsert );

			this.splitContainerLeft.SplitterMoving -= new SplitterCancelEventHandler( OnSplitContainerLeft_SplitterMoving );
			this.splitContainerLeft.SplitterMoved -= new SplitterEventHandler( OnSplitContainerLeft_SplitterMoved );

			this.splitContainerRight.SplitterMoving -= new SplitterCancelEventHandler( OnSplitContainerRight_SplitterMoving );
			this.splitContainerRight.SplitterMoved -= new SplitterEventHandler( OnSplitContainerRight_SplitterMoved );

			this.advTreeLeft.SelectionChanged -= new EventHandler( OnAdvTreeLeft_SelectionChanged );
			this.advTreeRight.SelectionChanged -= new EventHandler( OnAdvTreeRight_SelectionChanged );
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The handle flag makes UnhandleEvents run once, even if Dispose is called more than
			// once.
			if( !handle ) {
				UnhandleEvents();
				handle = true;
			}

			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Méthodes Statics

		/// <summary>
		/// Méthode statique pour rechercher un noeud par son texte.
		/// </summary>
		/// <param name="nodecollect">Collection de noeuds à parcourir.</param>
		/// <param name="sText">Texte recherché.</param>
		/// <returns>Noeud trouvé.</returns>
		public static SpCompareNode GetNodeByText( DevComponents.AdvTree.NodeCollection nodecollect, string sText )
		{
			// Only the top level of the collection is searched, and foreach casts every item to
			// SpCompareNode. A node matches on its own text or on its attached node's text; the
			// first match is returned, or null when nothing matches.
			SpCompareNode oNodefind = null;

			foreach( SpCompareNode node in nodecollect ) {
				if( ComparNodeText( node, sText ) == false ) {
					if( node.NodeAttached == null || ComparNodeText( node.NodeAttached, sText ) == false ) {
						continue;
					}
				}
				oNodefind = node;
				break;
			}

			return oNodefind;
		}

		public static SpCompareNode GetFirstProduct( DevComponents.AdvTree.NodeCollection nodecollect )
		{
			SpCompareNode oNodefind = null;

			// Top level only, like GetNodeByText; returns null when no node has IsProduct set.
			foreach( SpCompareNode node in nodecollect ) {
				if( node.IsProduct == true ) {
					oNodefind = node;
					break;
				}
			}

			return oNodefind;

		}

		/// <summary>
		/// Méthode statique pour comparer le texte d'un noeud avec une chaine de caractères.
		/// </summary>
		/// <param name="node">Noeud à comparer.</param>
		/// <param name="text">Texte de comparaison.</param>
		/// <returns>Résultats de la comparaison.</returns>
		public static bool ComparNodeText( SpCompareNode node, string text )
		{
			if( node == null ) {
				throw new ArgumentNullException( "node" );
			}
			if( text == null ) {
				throw new ArgumentNullException( "text" );
			}
			// Both sides are trimmed, so surrounding spaces never affect the result.
			text = text.Trim();

			if( text == string.Empty ) {
				// An empty or blank search text matches a node with NameEmpty set or with blank
				// text. Example: text "  " becomes "", and a node with Text "A" and NameEmpty
				// false gives false.
				if( node.NameEmpty == false && ( node.Text.Trim() != string.Empty ) ) {
					return false;
				}
				return true;
			} else {
				// Otherwise the match is an exact, case-sensitive equality of the trimmed strings.
				return node.Text.Trim() == text.Trim();
			}
			
		}

		#endregion

	}
}
