// Written from its callers (in no part): the tree of the tube nesting's amperage dialog (FormTubeNestingAmperage), which
// its manager fills on Shown. One MaterialDataNode per material group (checked: the group is generated), its amperage
// choices below it as radio rows (AmperageNode: the id in Tag, the first one checked). SelectedAmperageIds gives each
// generated group's checked amperage; ExcludedMaterialGroups the unchecked groups, which the 3D cutting screen leaves out.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevComponents.AdvTree;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Forms.Plm.Nesting.Tube
{
    [DesignTimeVisible(false)]
    public class TvTubeNestingAmperage : AdvTree
    {
        private bool isBusy;
        private bool cancelRequested;

        /// <summary>Raised when a load has ended (run through or cancelled).</summary>
        public event EventHandler Completed;

        /// <summary>True while LoadAmperages is building the nodes.</summary>
        public bool IsBusy
        {
            get { return isBusy; }
        }

        /// <summary>The checked amperage id of every checked group.</summary>
        public Dictionary<MaterialData, int> SelectedAmperageIds
        {
            get
            {
                var ids = new Dictionary<MaterialData, int>();
                foreach (Node node in Nodes)
                {
                    MaterialDataNode groupNode = node as MaterialDataNode;
                    if (groupNode == null || !groupNode.Checked)
                        continue;
                    foreach (Node choice in groupNode.Nodes)
                    {
                        if (choice.Checked && choice.Tag is int)
                            ids[groupNode.MaterialData] = (int)choice.Tag;
                    }
                }
                return ids;
            }
        }

        /// <summary>The groups left unchecked.</summary>
        public List<MaterialData> ExcludedMaterialGroups
        {
            get
            {
                var groups = new List<MaterialData>();
                foreach (Node node in Nodes)
                {
                    MaterialDataNode groupNode = node as MaterialDataNode;
                    if (groupNode != null && !groupNode.Checked)
                        groups.Add(groupNode.MaterialData);
                }
                return groups;
            }
        }

        public TvTubeNestingAmperage()
        {
            AfterCheck += TvTubeNestingAmperage_AfterCheck;
        }

        /// <summary>Stops a running load after the group being built.</summary>
        public void Cancel()
        {
            if (isBusy)
                cancelRequested = true;
        }

        /// <summary>Builds one checked node per material group, with the group's amperage choices below it.</summary>
        public void LoadAmperages(Dictionary<MaterialData, List<Tuple<int, string>>> materialDataAmperageCheck, List<MaterialData> materialDataList)
        {
            isBusy = true;
            cancelRequested = false;
            try
            {
                Nodes.Clear();
                if (materialDataList != null)
                {
                    foreach (MaterialData materialData in materialDataList)
                    {
                        if (cancelRequested)
                            break;
                        var groupNode = new MaterialDataNode(materialData) { Checked = true, Expanded = true };
                        List<Tuple<int, string>> choices = null;
                        if (materialDataAmperageCheck != null)
                            materialDataAmperageCheck.TryGetValue(materialData, out choices);
                        new AmperageNode(groupNode, choices);
                        Nodes.Add(groupNode);
                    }
                }
            }
            finally
            {
                isBusy = false;
                cancelRequested = false;
            }
            Completed?.Invoke(this, EventArgs.Empty);
        }

        // The choices of a group are radio rows: checking one unchecks the others.
        private void TvTubeNestingAmperage_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            Node choice = e.Cell.Parent;
            if (choice == null || !choice.Checked || !(choice.Parent is MaterialDataNode))
                return;
            foreach (Node sibling in choice.Parent.Nodes)
            {
                if (sibling != choice && sibling.Checked)
                    sibling.Checked = false;
            }
        }
    }
}
