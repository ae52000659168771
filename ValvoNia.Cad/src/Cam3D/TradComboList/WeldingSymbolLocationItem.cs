/*
 * Combo list entry that pairs a welding symbol location with its int value and translated text.
 */
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ValvoNia.Base;
using static ValvoNia.Base.Param;
using ValvoNia.Cad.Cam3D.WeldingSymbol;
using ValvoNia.Cad.Robot;

using devDept.Eyeshot;


namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class WeldingSymbolLocationItem : TradComboListItem
    {
        #region Variable
        private ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolLocation location;
        public ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolLocation Location
        {
            get { return location; }
            set { location = value; }
        }   
        #endregion

        #region Constructor
        /// <summary>
        /// Location stays at the enum's zero value until the property or the other constructor sets
        /// it.
        /// </summary>
        public WeldingSymbolLocationItem() : base()
        {
            
        }
        /// <summary>
        /// Chains to the parameterless constructor, then sets all three values from the one member,
        /// so Value always equals the member cast to int.
        /// </summary>
        internal WeldingSymbolLocationItem(ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolLocation location) : this()
        {
            this.location = location;
            this.Value = (int)location;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolLocation), location);
        }
        #endregion
    }
}
