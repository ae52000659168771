using System;
using System.ComponentModel;
using ValvoNia.Cad.Cam;

namespace NormeLin.Plm.PartView
{
    // Members that another version's PartView_Table pieces call and that no piece, file or other version in the tree
    // shows the body of.
    public partial class PartView_Table
    {
        private void BuildNesting()
        {
            throw new NotSupportedException("PartView_Table.BuildNesting: its body did not come with the commit");
        }

        private void ApplyFilter()
        {
            throw new NotSupportedException("PartView_Table.ApplyFilter: its body did not come with the commit");
        }

        private void PostCreationOperationForSubPart(PartView_Row row, SubAssemblyOptions options)
        {
            throw new NotSupportedException("PartView_Table.PostCreationOperationForSubPart: its body did not come with the commit");
        }

        private void CheckCamNotches(CCam cam, SubAssemblyOptions options)
        {
            throw new NotSupportedException("PartView_Table.CheckCamNotches: its body did not come with the commit");
        }

        private void CheckCamWeldings(CCam cam, SubAssemblyOptions options)
        {
            throw new NotSupportedException("PartView_Table.CheckCamWeldings: its body did not come with the commit");
        }

        private void CheckCamContour(CCam cam)
        {
            throw new NotSupportedException("PartView_Table.CheckCamContour: its body did not come with the commit");
        }

        private bool IsSameProduct(PartView_Row product, PartView_Row row)
        {
            throw new NotSupportedException("PartView_Table.IsSameProduct: its body did not come with the commit");
        }

        // The handler that PartView_Table.CreerScriptTriage hooks on the first assembly row.
        private void _AssemblyRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            throw new NotSupportedException("PartView_Table._AssemblyRow_PropertyChanged: its body did not come with the commit");
        }
    }
}
