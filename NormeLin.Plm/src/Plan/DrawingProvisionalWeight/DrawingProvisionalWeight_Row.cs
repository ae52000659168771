/*
 * Wraps one data row of drawing provisional weights, exposing its drawing id, date, weight and
 * type columns as untyped properties, a translated type label, and defaults for new rows. The
 * drawing id and date together form the table key, so the defaults and edits of these two decide
 * whether rows collide.
 */
using System;
using System.Data;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Plan.DrawingProvisionalWeight
{
    public class DrawingProvisionalWeight_Row : Row, IReadOnlyPropertyObject
    {

        public object DWG_ID
        {
            get { return this["DWG_ID"]; }
            set { this["DWG_ID"] = value; }
        }

        public object DPR_DAT
        {
            get { return this["DPR_DAT"]; }
            // A value that breaks a table constraint, such as a date that duplicates another key
            // for the same drawing, raises a ConstraintException to the caller.
            set { this["DPR_DAT"] = value; }
        }

        public object DPR_PDS
        {
            get { return this["DPR_PDS"]; }
            set { this["DPR_PDS"] = value; }
        }

        public object DPR_TYP
        {
            get { return this["DPR_TYP"]; }
            set { this["DPR_TYP"] = value; }
        }

        /// <summary>
        /// Returns a user-readable label for the provisional weight type.
        /// </summary>
        public string TypeLabel
        {
            get
            {
                // Only type 1 gives the translated "Commande"; every other value, including the
                // default 0, gives "Etude".
                return DPR_TYP.ToInt32() == 1
                    ? ValvoNia.Base.Traduction.TradWord("Commande")
                    : ValvoNia.Base.Traduction.TradWord("Etude");
            }
        }

        public DrawingProvisionalWeight_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public DrawingProvisionalWeight_Row(System.Data.DataTable dt) : base(dt) { }

        #region SetDefaultValue
        public override void SetDefaultValue()
        {

            #region initialisation des variables

            // Runs before the assignments below, so these values take precedence over anything the
            // base sets for the same columns.
            base.SetDefaultValue();

            #endregion

            #region affectations

            this["DPR_MOD"] = ValvoNia.Base.CurrentUser.ID;
            this["DPR_CRE"] = ValvoNia.Base.CurrentUser.ID;
            this["DPR_MOD_DAT"] = DateTime.Now;
            this["DPR_CRE_DAT"] = DateTime.Now;
            this["DPR_TYP"] = 0;
            this["DPR_PDS"] = 0;
            // Keeps the date part only: with DWG_ID defaulting to 0, two rows defaulted on the
            // same day share the key (0, today) until one of them is changed.
            this["DPR_DAT"] = DateTime.Now.Date;
            this["DWG_ID"] = 0;

            #endregion

        }
        #endregion

        #region ReadOnlyProperty
        /// <summary>
        /// Returns true only for an empty name, so every named property stays editable.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            return PropertyName == "";
        }
        #endregion

        #region Delete a row

        public bool CanDeleteObject()
        {
            return true;
        }

        #endregion
    }
}
