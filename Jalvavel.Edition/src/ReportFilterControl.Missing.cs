// The routines of ReportFilterControl.cs's version that no piece holds, written from their callers in that file: its
// set-up rk, and the criteria routines ri/rg/rh and handlers qn/qq, whose work no piece shows for this version (they throw).
using System;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using NormeLin.Base.Filter;

namespace Jalvavel.Edition
{
    public partial class ReportFilterControl
    {
        /// <summary>
        /// The set-up the constructor runs first: the designer piece's InitializeComponent (the node1-39 tree, its panel,
        /// date inputs and currency combo); this version's names of those one-of-a-kind controls are joined to them, and
        /// its other controls, which no piece builds, are created bare.
        /// </summary>
        private void rk()
        {
            InitializeComponent();
            mainPanel = mPanel;
            criteriaTree = tvFields;
            imageList = imageList1;
            nodeConnector = nodeConnector1;
            elementStyle = elementStyle1;
            dateFromInput = spDateFromValue;
            dateToInput = spDateToValue;
            comboBox = cmbCurrency;
            listNode1 = new Node { Name = "listNode1" };
            listNode2 = new Node { Name = "listNode2" };
            dateOptionNode1 = new Node { Name = "dateOptionNode1" };
            dateOptionNode2 = new Node { Name = "dateOptionNode2" };
            choiceNode1 = new Node { Name = "choiceNode1" };
            choiceNode2 = new Node { Name = "choiceNode2" };
            choiceNode3 = new Node { Name = "choiceNode3" };
            choiceNode4 = new Node { Name = "choiceNode4" };
            choiceNode5 = new Node { Name = "choiceNode5" };
            choiceNode6 = new Node { Name = "choiceNode6" };
            choiceNode7 = new Node { Name = "choiceNode7" };
            textNode1 = new Node { Name = "textNode1" };
            textNode2 = new Node { Name = "textNode2" };
            textNode3 = new Node { Name = "textNode3" };
            pgcNode = new Node { Name = "pgcNode" };
            textBox1 = new ElnoRa.SPTextBox { Name = "textBox1" };
            textBox2 = new ElnoRa.SPTextBox { Name = "textBox2" };
            textBox3 = new ElnoRa.SPTextBox { Name = "textBox3" };
        }

        /// <summary>The tree node of a criteria type.</summary>
        private Node ri(FilterDataType type)
        {
            throw new NotImplementedException("ReportFilterControl.ri: no piece shows this version's node of each criteria type");
        }

        /// <summary>Shows a criterion in its node.</summary>
        private void rg(FilterCriteria criteria)
        {
            throw new NotImplementedException("ReportFilterControl.rg: no piece shows how this version shows a criterion");
        }

        /// <summary>Writes a node back into its criterion.</summary>
        private void rh(FilterCriteria criteria)
        {
            throw new NotImplementedException("ReportFilterControl.rh: no piece shows how this version reads a criterion back");
        }

        /// <summary>The tree's check handler.</summary>
        private void qn(object sender, AdvTreeCellEventArgs e)
        {
            throw new NotImplementedException("ReportFilterControl.qn: no piece shows this version's check handler");
        }

        /// <summary>Runs when a date input changes.</summary>
        private void qq()
        {
            throw new NotImplementedException("ReportFilterControl.qq: no piece shows this version's date change step");
        }
    }
}
