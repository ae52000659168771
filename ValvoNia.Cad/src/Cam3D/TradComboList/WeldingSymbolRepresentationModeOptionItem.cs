/*
 * Combo list entry that pairs a welding symbol representation mode with its int value and
 * translated text.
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
    public class WeldingSymbolRepresentationModeOptionItem : TradComboListItem
    {
        #region Variable
        private ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolRepresentationMode mode;
        public ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolRepresentationMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Mode stays at the enum's zero value until the property or the other constructor sets it.
        /// </summary>
        public WeldingSymbolRepresentationModeOptionItem() : base()
        {
            
        }
        /// <summary>
        /// Chains to the parameterless constructor, then fills Mode, Value and Text from one
        /// member, so Value matches the member cast to int.
        /// </summary>
        internal WeldingSymbolRepresentationModeOptionItem(ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolRepresentationMode mode) : this()
        {
            this.mode = mode;
            this.Value = (int)mode;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(ValvoNia.Cad.Cam3D.WeldingSymbol.WeldingSymbolRepresentationMode), mode);
        }
        #endregion
    }
}
