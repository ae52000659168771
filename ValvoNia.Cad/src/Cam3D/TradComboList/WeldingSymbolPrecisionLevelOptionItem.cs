/*
 * Combo list entry that pairs a welding symbol precision level with its int value and translated
 * text.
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
    public class WeldingSymbolPrecisionLevelOptionItem : TradComboListItem
    {
        #region Variable
        private ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolPrecisionLevel precision;
        public ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolPrecisionLevel Precision
        {
            get { return precision; }
            set { precision = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Precision stays at the enum's zero value until the property or the other constructor
        /// sets it.
        /// </summary>
        public WeldingSymbolPrecisionLevelOptionItem() : base()
        {
            
        }
        /// <summary>
        /// Chains to the parameterless constructor, then fills Precision, Value and Text from the
        /// same member, so Value matches the member cast to int.
        /// </summary>
        internal WeldingSymbolPrecisionLevelOptionItem(ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolPrecisionLevel precision) : this()
        {
            this.precision = precision;
            this.Value = (int)precision;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolPrecisionLevel), precision);
        }
        #endregion
    }
}
