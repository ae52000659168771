/*
 * Shows, in a tree, the detail rows of the feedback row assigned to CurrentSelectedBar. Setting
 * that property calls Update_display, which fetches the rows with GetBarDetails, rebuilds the tree
 * and hides the whole control when there is nothing to show. BuildDetailTree makes one root node,
 * a child node for each run of consecutive rows sharing a positive Begbay value, and one leaf per
 * row.
 */
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using Cell = DevComponents.AdvTree.Cell;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
using DataRow = System.Data.DataRow;
using Node = DevComponents.AdvTree.Node;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Feedback {
    /// <summary>
    /// 
    /// Classe permettant d'afficher les détails de passage devant un poste
    /// 
    /// </summary>
    public partial class FeedbackBarDetailViewer : SpUserControl {
        private FeedbackHMasterRow currentSelectedBar;
        /// <summary>
        /// Assigning the same reference again does nothing, so the tree is rebuilt only when a
        /// different row, or null, is set.
        /// </summary>
        internal FeedbackHMasterRow CurrentSelectedBar {
            get { return currentSelectedBar; }
            set {
                if (currentSelectedBar != value) {
                    currentSelectedBar = value;
                    Update_display();
                }
            }
        }
        
        /// <summary>
        /// 
        /// Creates a new FeedbackBarDetailViewer instance.
        /// 
        /// </summary>
        public FeedbackBarDetailViewer() {
            InitializeComponent();
        }
        private void Update_display()
        {
            // A null selection leaves rows null, so BuildDetailTree returns null and the control
            // hides itself; an empty array does the same, since no root node is ever created.
            System.Data.DataRow[] rows = null;
            if (currentSelectedBar != null)
            {
                rows = currentSelectedBar.GetBarDetails();
            }

            // BeginUpdate and EndUpdate wrap the clear and the rebuild so the tree is not redrawn
            // between the steps.
            adtBarDetails.BeginUpdate();
            adtBarDetails.Nodes.Clear();
            Node parent = BuildDetailTree(rows);
            if (parent != null)
            {
                adtBarDetails.Nodes.Add(parent);
                Visible = true;
            }else Visible = false;
            
            adtBarDetails.EndUpdate();
        }

        private static Node BuildDetailTree(DataRow[] rows)
        {
            if (rows == null)
                return null;

            Node parent = null;
            Node bayNode = null;
            foreach (DataRow d in rows)
            {
                if (parent == null)
                {
                    parent = new Node
                    {
                        ImageIndex = 0,
                        Expanded = true,
                        Text = string.Format("m_ {0} h_ {1} _",d["BegWSText"],Traduction.TradWord("dusqJuilletAuAooutDeuuxMille"), d["EndWSText"]),
                        Tag = 0
                    };
                }

                // tmp holds the bay of the current group. The root carries Tag 0, so after falling
                // back to the root, rows with bay 0 stay there without starting a new group.
                Int32 tmp = 0;
                if (bayNode != null)
                    tmp = (int)bayNode.Tag;

                Int32 bay = d["Begbay"].ToInt32(0);
                // Grouping follows row order. Bays 3, 3, 0, 5 give a node "3" with two leaves,
                // then a leaf directly under the root, then a node "5". Bays 3, 5, 3 give two
                // separate "3" nodes.
                if (bay != tmp)
                {
                    if (bay > 0)
                    {
                        bayNode = new Node();
                        bayNode.Text = bay.ToString();
                        bayNode.ImageIndex = 0;
                        bayNode.Tag = bay;
                        bayNode.Expanded = true;
                        parent.Nodes.Add(bayNode);
                    }
                    else
                    {
                        bayNode = parent;
                    }
                }

                // If the first row has bay 0, bayNode is still null here, which is why the leaf is
                // added to bayNode ?? parent.
                Node n1= new Node();
                n1.Text = d["WSUseEs"].ToString();
                n1.ImageIndex = 1;

                Cell cellMaj = new Cell();
                cellMaj.Text = d["MajDate"].ToString();
                n1.Cells.Add(cellMaj);

                // A converter is built for each row, using the unit in Param.Unite and the time
                // measurement type. SetVal returns the text shown for a duration.
                UnitConverter unitConverter = new UnitConverter();
                unitConverter.SP_Unite = Param.Unite;
                unitConverter.SP_Type = MeasurementType.Time;

                var dbs = d["UpdateToDone"].ToDouble(0d);
                double val1 = d["LastMajDone"].ToDouble(0d);

                Cell cell =new Cell();
                cell.Text = unitConverter.SetVal(dbs);
                n1.Cells.Add(cell);

                Cell cell1 = new Cell();
                // A last-update value of zero or below leaves this column blank, while the passed
                // time is shown even when it is zero.
                if (val1 > 0) cell1.Text = unitConverter.SetVal(val1);
                else
                    cell1.Text = string.Empty;
                n1.Cells.Add(cell1);

                (bayNode ?? parent).Nodes.Add(n1);
            }
            return parent;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
