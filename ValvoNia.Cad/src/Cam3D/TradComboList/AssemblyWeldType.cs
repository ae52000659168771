/*
 * Combo-list item for a weld type that exposes the 16x16 entry of its icon table.
 */
using ValvoNia.Base;
using devDept.Eyeshot.Entities;
using System.Drawing;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class AssemblyWeldType : TradComboListItem
    {
        #region Properties

        public Icon Icon16x16
        {
            get { return icons[IconSize.Size_16x16]; }
        }

        #endregion
    }
}
