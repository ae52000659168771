/*
 * Typed row over the assembly-tool columns, mostly plain pass-through accessors. ATO_USI turns a
 * bool or an integer into an int and treats -1 as a toggle, while SetUsiIndeterminate stores -1
 * directly. TOL_NAM reads as DBNull when the row lacks that column. The copy constructor builds a
 * new row from another row's original values.
 */
using System.Data;
using System;
using Newtonsoft.Json.Serialization;
using NormeLin.Plm.Archiving;
using ValvoNia.Base.Extensions;
using static System.Collections.Specialized.BitVector32;
using Color = System.Drawing.Color;


namespace NormeLin.Plm.AssemblyTool
{
    public class AssemblyTool_Base_Row : Row
    {
        #region Accessors
        public object ASS_ID
        {
            get { return this["ASS_ID"]; }
            set { this["ASS_ID"] = value; }
        }
        public object TOL_ID
        {
            get { return this["TOL_ID"]; }
            set { this["TOL_ID"] = value; }
        }
        public object ATO_QTY
        {
            get { return this["ATO_QTY"]; }
            set { this["ATO_QTY"] = value; }
        }
        public object ATO_DES
        {
            get { return this["ATO_DES"]; }
            set { this["ATO_DES"] = value; }
        }
        public object ATO_QT1
        {
            get { return this["ATO_QT1"]; }
            set { this["ATO_QT1"] = value; }
        }
        public object ATO_QT2
        {
            get { return this["ATO_QT2"]; }
            set { this["ATO_QT2"] = value; }
        }
        public object ATO_QT3
        {
            get { return this["ATO_QT3"]; }
            set { this["ATO_QT3"] = value; }
        }
        public object ATO_QT4
        {
            get { return this["ATO_QT4"]; }
            set { this["ATO_QT4"] = value; }
        }
        public object ATO_STD
        {
            get { return this["ATO_STD"]; }
            set { this["ATO_STD"] = value; }
        }
        public object ATO_USI
        {
            get { return this["ATO_USI"]; }
            set
            {
                // Both the current and the incoming value go through ToInt32(0), so a bool true
                // becomes 1 and false becomes 0 before they are compared.
                int oldValue = ((object)this["ATO_USI"]).ToInt32(0);

                int newValue = 0;
                // Est-ce un booléen ou un entier ?
                if (value is bool)
                    newValue = ((bool)value) ? 1 : 0;
                else
                    newValue = value.ToInt32(0);

                // An equal value is skipped only when the cell is not DBNull. Writing into a null
                // cell therefore always stores a value, and an unchanged write leaves the row
                // untouched.
                if (newValue == oldValue && (object)this["ATO_USI"] != System.DBNull.Value) 
                    return;


                // For example, a cell holding 0 set to -1 stores 1, and a cell holding 1 or 5
                // stores 0. A cell already at -1 set to -1 hits the early return and stays -1.
                if (newValue == -1) // Gestion de la valeur 'indéfinie' (NULL)
                {
                    if (oldValue == 0)
                        this["ATO_USI"] = 1;
                    else
                        this["ATO_USI"] = 0;
                }
                else
                {
                    this["ATO_USI"] = newValue;
                }
            }
        }
        public object ATO_TIM
        {
            get { return this["ATO_TIM"]; }
            set { this["ATO_TIM"] = value; }
        }
        public object TOL_NAM
        {
            // Only the getter checks for the column; the setter writes regardless.
            get { return ContainProperty("TOL_NAM") ? this["TOL_NAM"] : System.DBNull.Value; }
            set { this["TOL_NAM"] = value; }
        }

        #endregion


        #region Constructors
        public AssemblyTool_Base_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public AssemblyTool_Base_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// Copies the original version of ten columns; ATO_TIM and TOL_NAM are not copied. Reading
        /// DataRowVersion.Original throws if obj has no original version, such as a newly added
        /// row. ATO_USI goes through its setter, so an original -1 is toggled against the new row's
        /// value instead of being kept.
        /// </summary>
        public AssemblyTool_Base_Row(System.Data.DataTable dt, NormeLin.Plm.AssemblyTool.AssemblyTool_Base_Row obj) : base(dt)
        {
            this.ASS_ID = obj.DataRow["ASS_ID", System.Data.DataRowVersion.Original];
            this.ATO_DES = obj.DataRow["ATO_DES", System.Data.DataRowVersion.Original];
            this.ATO_QT1 = obj.DataRow["ATO_QT1", System.Data.DataRowVersion.Original];
            this.ATO_QT2 = obj.DataRow["ATO_QT2", System.Data.DataRowVersion.Original];
            this.ATO_QT3 = obj.DataRow["ATO_QT3", System.Data.DataRowVersion.Original];
            this.ATO_QT4 = obj.DataRow["ATO_QT4", System.Data.DataRowVersion.Original];
            this.ATO_QTY = obj.DataRow["ATO_QTY", System.Data.DataRowVersion.Original];
            this.ATO_STD = obj.DataRow["ATO_STD", System.Data.DataRowVersion.Original];
            this.ATO_USI = obj.DataRow["ATO_USI", System.Data.DataRowVersion.Original];
            this.TOL_ID = obj.DataRow["TOL_ID", System.Data.DataRowVersion.Original];
        }
        #endregion //Constructors



        /// <summary>
        /// Writes -1 straight into the cell because the ATO_USI setter would turn -1 into 0 or 1.
        /// </summary>
        public void SetUsiIndeterminate()
        {
            this["ATO_USI"] = -1;
        }
    }


}
