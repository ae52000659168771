/*
 * Wraps one data row of the drawing status evolution table. It exposes three untyped values
 * through the base row indexer and renders them as text, together with the category read as a
 * DrawingStatus.
 */
using System.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;


namespace NormeLin.Plm.Drawing_Status_Evol
{
    public class Drawing_Status_Evol_Row : Row
    {
        // ReSharper disable once InconsistentNaming
        public object DWG_ID
        {
            get { return this[lm.iwe(295084)]; }
            set { this[lm.iwe(295098)] = value; }
        }

        public object DWG_CAT
        {
            get { return this[lm.iwe(295048)]; }
            set { this[lm.iwe(296125)] = value; }
        }

        // ReSharper disable once InconsistentNaming
        public object COM_REV
        {
            get { return this[lm.iwe(296117)]; }
            set { this[lm.iwe(296077)] = value; }
        }

        public Drawing_Status_Evol_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public Drawing_Status_Evol_Row(DataTable dt)
            : base(dt)
        {
        }
        #region Decriptif
        public override string ToString()
        {
            // DWG_CAT is passed twice, once raw and once converted with ToEnumType, so the format
            // string gets four arguments.
            return string.Format(lm.iwe(296069), DWG_ID, DWG_CAT, COM_REV, DWG_CAT.ToEnumType<DrawingStatus>());
        }
        #endregion
    }
}
