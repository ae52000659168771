/*
 * Recomputes which entries stay visible in three filter trees: divisions under nd, departments
 * under nc and companies under na. Each pass narrows a data table (mo, mn or mm) with LINQ by the
 * company selection in na, and for companies also by the checked entries of ol. When mq or mp
 * holds entries, it also applies a required-customer predicate. It then shows only nodes whose Id
 * survives and unchecks every hidden node. The division and department passes read na's checked
 * states, which the company pass can clear, so running the company pass first lets them see its
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa.Data;


namespace Jalvavel.Edition
{
    //#################################################################################################################################
    public partial class ReportFilterControl : SpUserControl
    {
        private void FilterDivisionNodes()
        {
            IEnumerable<DataRow> allDivs = null;
            HashSet<Int32> filteredDivIds = null;
            if (this.mo != null)
            {
                // When no company in na is checked, every company Id in na is used, so this set is
                // empty only when na has no nodes; e.g. with companies 1, 2 and 3 and only 2
                // checked, divisions are kept for company 2 alone.
                var filteredOrSelectedComIds = new HashSet<Int32>(!na.Nodes.OfType<Node>().Any(subNode => subNode.Checked) ? na.Nodes.OfType<Node>().Select(subNode => ((FilterElementNode)subNode).Id) : na.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Select(subNode => ((FilterElementNode)subNode).Id));
                allDivs = this.mo.AsEnumerable();
                if (filteredOrSelectedComIds.Count > 0)
                {
                     allDivs = allDivs.Where(row => filteredOrSelectedComIds.Contains(row.Field<Int32>(SpSEG_DIV.COL_72)));
                }
                if (mq.Count > 0)
                {
                    // Applied only when mq has entries; the chained Where calls are deferred and
                    // all run together when the Id set below is built.
                    allDivs = allDivs.Where(rowIsCustomerDivThatIsRequired);
                }

                // Duplicate division Ids collapse in the set; a non-null set, even an empty one,
                // switches every node to Id-based visibility, so an empty result hides all
                // divisions.
                filteredDivIds = new HashSet<Int32>(allDivs.Select(row => row[SpSEG_DIV.COL_77].ToInt32()));
            }
            // With mo null, no filter data exists, so visibility follows the checked state of nd
            // instead.
            foreach (FilterElementNode node in this.nd.Nodes)
            {
                if (filteredDivIds != null)
                {
                    node.Visible = filteredDivIds.Contains(node.Id);
                }
                else
                {
                    node.Visible = this.nd.Checked;
                }
                if (node.Visible == false)
                {
                    // Unchecking a hidden node keeps it out of the checked selection that later
                    // filtering reads.
                    node.Checked = false;
                }
            }
        }
        private void FilterDepartmentNodes()
        {
            IEnumerable<DataRow> allDepts = null;
            HashSet<Int32> filteredDeptIds = null;
            if (this.mn != null)
            {
                // Same company selection rule as for divisions: with no company checked, all
                // companies in na count.
                var filteredOrSelectedComIds = new HashSet<Int32>(!na.Nodes.OfType<Node>().Any(subNode => subNode.Checked) ? na.Nodes.OfType<Node>().Select(subNode => ((FilterElementNode)subNode).Id) : na.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Select(subNode => ((FilterElementNode)subNode).Id));
                allDepts = this.mn.AsEnumerable();
                if (filteredOrSelectedComIds.Count > 0)
                {
                    allDepts = allDepts.Where(row => filteredOrSelectedComIds.Contains(row.Field<Int32>(SpSEG_DEPT.COL_72)));
                }
                if (mq.Count > 0)
                {
                    allDepts = allDepts.Where(rowIsCustomerDeptThatIsRequired);
                }

                filteredDeptIds = new HashSet<Int32>(allDepts.Select(row => row[SpSEG_DEPT.COL_78].ToInt32()));
            }
            foreach (FilterElementNode node in this.nc.Nodes)
            {
                if (filteredDeptIds != null)
                {
                    node.Visible = filteredDeptIds.Contains(node.Id);
                }
                else
                {
                    // Without mn, departments follow the checked state of nc.
                    node.Visible = this.nc.Checked;
                }
                if (node.Visible == false)
                {
                    node.Checked = false;
                }
            }
        }
        private void FilterCompanyNodes()
        {
            IEnumerable<DataRow> allCompanies = null;
            HashSet<Int32> filteredComIds = null;
            if (this.mm != null)
            {
                // Unlike the company set, only checked ol entries count, so with none checked this
                // set is empty and the ol filter is skipped.
                var filteredOrSelectedCntIds = new HashSet<Int32>(ol.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Select(subNode => ((FilterElementNode)subNode).Id));
                var filteredOrSelectedComIds = new HashSet<Int32>(!na.Nodes.OfType<Node>().Any(subNode => subNode.Checked) ? na.Nodes.OfType<Node>().Select(subNode => ((FilterElementNode)subNode).Id) : na.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Select(subNode => ((FilterElementNode)subNode).Id));
                allCompanies = this.mm.AsEnumerable();
                if (filteredOrSelectedCntIds.Count > 0)
                {
                    allCompanies = allCompanies.Where(row => filteredOrSelectedCntIds.Contains(row.Field<Int32>(SpSEG_COM.COL_66)));
                }
                if (filteredOrSelectedComIds.Count > 0)
                {
                    // Rows are kept only when their COL_76 value is already in the na set, and the
                    // same column yields the visible Ids, so once any company is checked only
                    // checked companies can stay visible.
                    allCompanies = allCompanies.Where(row => filteredOrSelectedComIds.Contains(row.Field<Int32>(SpSEG_COM.COL_76)));
                }
                if (mp.Count > 0)
                {
                    allCompanies = allCompanies.Where(rowIsCustomerThatIsRequired);
                }
                filteredComIds = new HashSet<Int32>(allCompanies.Select(row => row[SpSEG_COM.COL_76].ToInt32()));
            }
            foreach (FilterElementNode node in this.na.Nodes)
            {
                if (filteredComIds != null)
                {
                    node.Visible = filteredComIds.Contains(node.Id);
                }
                else
                {
                    // Without mm, companies follow the checked state of ol.
                    node.Visible = this.ol.Checked;
                }
                if (node.Visible == false)
                {
                    node.Checked = false;
                }
            }
        }
    }
}
