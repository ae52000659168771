/*
 * Wraps a data row of production entity columns in typed properties, each of which reads or writes
 * the column of the same name through the base Row indexer. Alongside the columns, the row holds
 * two in-memory values that are not stored as columns: an attached ProductionEntity and a Check
 * flag. SetDefaultValue fills defaults for a new row, and Dispose releases the attached entity.
 */
using System;
using NormeLin;
using System.Data;
using System.Data.SqlClient;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// Makes the debugger show the id, type and both keys instead of the type name.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("PDE_ID={this.PDE_ID}, PDE_TYP={this.PDE_TYP}, PDE_KEY_1={this.PDE_KEY_1}, PDE_KEY_2={this.PDE_KEY_2}")]
    public class Production_Entity_Row : Row,IDisposable
    {
        // A column of another version that ProductionEntity compares with a sub-assembly's WST_ANA_ID2 (chosen: named after itself).
        public object WST_ID => this["WST_ID"];

        /// <summary>
        /// Has a getter only, so this wrapper cannot change the id.
        /// </summary>
        public System.Object PDE_ID
        {
            get { return this[@"PDE_ID"]; }
        }
        public System.Object PDE_TYP
        {
            get { return this[@"PDE_TYP"]; }
            set { this[@"PDE_TYP"] = value; }
        }
        // The parent id column (PDE_IDF) by which ProcessProductionManager picks the entities that have no parent.
        public System.Object PDE_IDF
        {
            get { return this[@"PDE_IDF"]; }
            set { this[@"PDE_IDF"] = value; }
        }
        public System.Object PDE_KEY_1
        {
            get { return this[@"PDE_KEY_1"]; }
            set { this[@"PDE_KEY_1"] = value; }
        }
        public System.Object PDE_KEY_2
        {
            get { return this[@"PDE_KEY_2"]; }
            set { this[@"PDE_KEY_2"] = value; }
        }
        public System.Object PDE_QTY
        {
            get { return this[@"PDE_QTY"]; }
            set { this[@"PDE_QTY"] = value; }
        }
        public System.Object PDE_NB_PART_UNI
        {
            get { return this[@"PDE_NB_PART_UNI"]; }
            set { this[@"PDE_NB_PART_UNI"] = value; }
        }
        public System.Object PDE_BOO_NEED_CHECK
        {
            get { return this[@"PDE_BOO_NEED_CHECK"]; }
            set { this[@"PDE_BOO_NEED_CHECK"] = value; }
        }
        public System.Object NES_ID
        {
            get { return this[@"NES_ID"]; }
            set { this[@"NES_ID"] = value; }
        }
        public System.Object PDE_PDS
        {
            get { return this[@"PDE_PDS"]; }
            set { this[@"PDE_PDS"] = value; }
        }
       /// <summary>
       /// The row owns this entity, since Dispose disposes it.
       /// </summary>
       ProductionEntity production_entity;

       public ProductionEntity ProductionEntity
       {
           get { return production_entity; }
           set { production_entity = value; }
       }
     
        /// <summary>
        /// Starts true for every row and is not stored in any column.
        /// </summary>
        bool check = true;
  
        public bool Check
        {
            get { return check; }
            set { check = value; }
        }
        public Production_Entity_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }
        public Production_Entity_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Base defaults run first, so the two zeros below replace whatever the base sets for these
        /// columns.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            this.PDE_PDS = 0;
            this.PDE_BOO_NEED_CHECK = 0;
        }

        #region IDisposable Members

        /// <summary>
        /// Clearing the field after disposing makes a second call do nothing; the underlying data
        /// row is left untouched.
        /// </summary>
        public void Dispose()
        {
            if (production_entity != null)
            {
                production_entity.Dispose();
                production_entity=null;
            }
        }

        #endregion
    }
}
