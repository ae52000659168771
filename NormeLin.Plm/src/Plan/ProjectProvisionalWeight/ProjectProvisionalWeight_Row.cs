/*
 * Wraps one data row of project provisional weights, exposing its project id, date, weight and
 * type columns as untyped properties, a translated type label, and defaults for new rows. It
 * follows the drawing provisional weight row, except that the base defaults run after its own
 * assignments, not before.
 */
using System;
using System.Data;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Plan.ProjectProvisionalWeight
{
    public class ProjectProvisionalWeight_Row : Row, IReadOnlyPropertyObject
    {

        public object COM_ID
        {
            get { return this["COM_ID"]; }
            set { this["COM_ID"] = value; }
        }

        public object PPR_DAT
        {
            get { return this["PPR_DAT"]; }
            // A value that breaks a table constraint, such as a date that duplicates another key
            // for the same project, raises a ConstraintException to the caller.
            set { this["PPR_DAT"] = value; }
        }

        public object PPR_PDS
        {
            get { return this["PPR_PDS"]; }
            set { this["PPR_PDS"] = value; }
        }

        public object PPR_TYP
        {
            get { return this["PPR_TYP"]; }
            set { this["PPR_TYP"] = value; }
        }

        /// <summary>
        /// Returns a user-readable label for the provisional weight type.
        /// </summary>
        public string TypeLabel
        {
            get
            {
                // Only type 1 gives the translated "Production"; any other value, including the
                // default 0, gives "Forecast".
                return PPR_TYP.ToInt32() == 1
                    ? ValvoNia.Base.Traduction.TradWord("Production")
                    : ValvoNia.Base.Traduction.TradWord("Forecast");
            }
        }

        public ProjectProvisionalWeight_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public ProjectProvisionalWeight_Row(System.Data.DataTable dt) : base(dt) { }

        #region SetDefaultValue
        public override void SetDefaultValue()
        {

            #region initialisation des variables

            // The creator and modifier are both set to the current user, and both timestamps to
            // the current moment.
            this["PPR_CRE"] = ValvoNia.Base.CurrentUser.ID;

            #endregion

            #region affectations

            this["PPR_MOD"] = ValvoNia.Base.CurrentUser.ID;
            this["PPR_MOD_DAT"] = DateTime.Now;
            this["PPR_CRE_DAT"] = DateTime.Now;
            this["PPR_PDS"] = 0;
            this["PPR_TYP"] = 0;
            // Keeps the date part only: with COM_ID defaulting to 0, two rows defaulted on the
            // same day carry the same project id and date until one of them is changed.
            this["PPR_DAT"] = DateTime.Now.Date;
            this["COM_ID"] = 0;
            // Runs last, so anything the base assigns to the columns above replaces the values set
            // here.
            base.SetDefaultValue();

            #endregion

        }
        #endregion

        #region ReadOnlyProperty
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // Returns true only for an empty name, so every named property stays editable.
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
