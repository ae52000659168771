/*
 * Exposes one result row of a project part analysis as read-only properties. Each property returns
 * the raw object stored under its column key with no conversion. DisplayName combines the COM_NAM,
 * DWG_NAM, ASS_NAM and PCE_NAM values through StringFunctions.GetPartDisplayName. Through
 * IReadOnlyPropertyObject, the row reports every property as read-only and itself as not
 * deletable.
 */
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System.Diagnostics;

namespace NormeLin.Plm.Analysis.ProjectPartAnalysis
{
    /// <summary>
    /// The debugger view shows the display name next to the raw PCE_QTY value.
    /// </summary>
    [DebuggerDisplay("{this.DisplayName}, PCE_QTY={this.PCE_QTY}")]
    public class ProjectPartAnalysis_Row : Row, IReadOnlyPropertyObject
    {

        public object COM_ID
        {
            get { return this[lm.iwe(2186197)]; }
        }

        public object COM_NAM
        {
            get { return this[lm.iwe(2186156)]; }
        }

        public object DWG_ID
        {
            get { return this[lm.iwe(2185733)]; }
        }

      

        public object DWG_NAM
        {
            get { return this[lm.iwe(2186693)]; }
        }

        public object ASS_ID
        {
            get { return this[lm.iwe(2187563)]; }
        }

        public object ASS_NAM
        {
            get { return this[lm.iwe(2187557)]; }
        }

        public object PCE_ID
        {
            get { return this[lm.iwe(2190875)]; }
        }

        public object PCE_NAM
        {
            get { return this[lm.iwe(2191841)]; }
        }

        public object PCE_LEN
        {
            get { return this[lm.iwe(2191865)]; }
        }

        public object PCE_WDT
        {
            get { return this[lm.iwe(2191857)]; }
        }

        public object PCE_UNI
        {
            get { return this[lm.iwe(2195431)]; }
        }

        public object PCE_QTY
        {
            get { return this[lm.iwe(2195455)]; }
        }

        public object PRF_NAM
        {
            get { return this[lm.iwe(2195403)]; }
        }

        public object MAT_NAM
        {
            get { return this[lm.iwe(2195077)]; }
        }

        public string DisplayName => GetDisplayName();

        public ProjectPartAnalysis_Row(System.Data.DataRow dtRow) :
           base(dtRow)
        {

        }

        public ProjectPartAnalysis_Row(System.Data.DataTable dt)
            : base(dt)
        {

        }

        /// <summary>
        /// Each name is converted with null passed as ToStringValue's default, and the four values
        /// go to GetPartDisplayName in COM, DWG, ASS, PCE order.
        /// </summary>
        private string GetDisplayName()
        {
            return
                StringFunctions.GetPartDisplayName(COM_NAM.ToStringValue(null), DWG_NAM.ToStringValue(null), ASS_NAM.ToStringValue(null), PCE_NAM.ToStringValue(null));
        }

        /// <summary>
        /// Returns true for any propertyName, including null or unknown names, so no property is
        /// ever editable.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Always false, so rows of this analysis cannot be deleted through the interface.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
    }
}
