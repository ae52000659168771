using System;
using System.Collections.Generic;
using NormeLin.Base.Profile;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.Part;
using NormeLin.Plm.SubAssembly;

namespace NormeLin.Plm.PartView
{
    // Members that another version's PartView_Row pieces call and that no piece, file or other version in the tree
    // shows the body of.
    public partial class PartView_Row
    {
        public PartView_Row(PartView_Table partViewTable, bool forceProductMode)
        {
            throw new NotSupportedException("PartView_Row.PartView_Row(PartView_Table, bool): its body did not come with the commit");
        }

        public PartView_Row(PartView_Table partViewTable, Part_Row partRow, KeyAss_Row keyAssRow, List<PartItemRow> partItemRows, bool forceProductMode)
        {
            throw new NotSupportedException("PartView_Row.PartView_Row(PartView_Table, Part_Row, KeyAss_Row, List<PartItemRow>, bool): its body did not come with the commit");
        }

        public PartView_Row(PartView_Table partViewTable, PartView_Row parentRow, Part_Row partRow, SubAssembly_Row subAssemblyRow, List<SubAssemblyItemRow> subAssemblyItemRows, bool forceProductMode)
        {
            throw new NotSupportedException("PartView_Row.PartView_Row(PartView_Table, PartView_Row, Part_Row, SubAssembly_Row, List<SubAssemblyItemRow>, bool): its body did not come with the commit");
        }

        private void InitGuid(bool pCreateGui)
        {
            throw new NotSupportedException("PartView_Row.InitGuid: its body did not come with the commit");
        }

        private void AssignNamForOffcut()
        {
            throw new NotSupportedException("PartView_Row.AssignNamForOffcut: its body did not come with the commit");
        }

        private void ReloadParentPartRow()
        {
            throw new NotSupportedException("PartView_Row.ReloadParentPartRow: its body did not come with the commit");
        }

        private void ReloadParentPartOfSubAssemblyRow()
        {
            throw new NotSupportedException("PartView_Row.ReloadParentPartOfSubAssemblyRow: its body did not come with the commit");
        }

        private void OnImportDefaultsFromProfile(Profile_Row profileRow)
        {
            throw new NotSupportedException("PartView_Row.OnImportDefaultsFromProfile: its body did not come with the commit");
        }

        /// <summary>The machining (CAM) of the part rebuilt from project, part and profile names and dimensions.</summary>
        private static object CalculeCut(string projectName, object pceNam, object prfNam, object pceLen, object pceWdt, object pceUni, object pceCam)
        {
            throw new NotSupportedException("PartView_Row.CalculeCut: its body did not come with the commit");
        }

        // The same rebuild under the names the other pieces call it.
        private static object GetCamName(string projectName, object pceNam, object prfNam, object pceLen, object pceWdt, object pceUni, object pceCam) => CalculeCut(projectName, pceNam, prfNam, pceLen, pceWdt, pceUni, pceCam);
        private static object FunctionCAM(string projectName, object pceNam, object prfNam, object pceLen, object pceWdt, object pceUni, object pceCam) => CalculeCut(projectName, pceNam, prfNam, pceLen, pceWdt, pceUni, pceCam);
    }
}
