/*
 * Tree node for a company row: it uses the company image and starts expanded. Its text is the
 * trimmed company name, refreshed on a general change or when CPY_NAM changes.
 */
using System;
using ElnoRa.Data.Nodes;
using ValvoNia.Base;
using NormeLin.Base.Company;
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.Employee
{
    public class CompanyNode : BaseNode<Company_Row>
    {
     
        public CompanyNode(Company_Row row, ButtonItem contextMenu )
            :base(row, contextMenu)
        {
            ImageIndex = (int)CompanyNodeImage.COMPANY;
            Expanded = true;
        }

        protected override void ResetBinding(string propertyName = null)
        {
            if(String.IsNullOrEmpty(propertyName) || propertyName == nameof(Company_Row.CPY_NAM))
                this.Text = Row.CPY_NAM.ToString().Trim();
        }
    }
}
