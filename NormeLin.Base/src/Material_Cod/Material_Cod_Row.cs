using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Diagnostics;
using System.Data;
using System;
using System.Collections.Generic;

using System.Data.Common;
namespace NormeLin.Base.Material_Cod
{
    /// <summary>
    /// Represents a row of the table.
    /// </summary>
	[DebuggerDisplay("MAT_COD_ID={this.MAT_COD_ID}, CPY_ID={this.CPY_ID}, MAT_COD_NAM={this.MAT_COD_NAM}, MAT_COD_DES={this.MAT_COD_DES}")]
    public class Material_Cod_Row : Row
    {

        
        /// <summary>
        /// Gets or sets MAT_COD_ID
        /// </summary>
        public object MAT_COD_ID { get { return this["MAT_COD_ID"]; } set { this["MAT_COD_ID"] = value; } }
        
        /// <summary>
        /// Gets or sets CPY_ID
        /// </summary>
        public object CPY_ID { get { return this["CPY_ID"]; } set { this["CPY_ID"] = value; } }
        
        /// <summary>
        /// Gets or sets MAT_COD_NAM
        /// </summary>
        public object MAT_COD_NAM { get { return this["MAT_COD_NAM"]; } set { this["MAT_COD_NAM"] = value; } }
        
        /// <summary>
        /// Gets or sets MAT_COD_DES
        /// </summary>
        public object MAT_COD_DES { get { return this["MAT_COD_DES"]; } set { this["MAT_COD_DES"] = value; } }

        /// <summary>
        /// Gets or sets <see cref="MAT_COD_TYP"/>
        /// </summary>
        public object MAT_COD_TYP { get { return this["MAT_COD_TYP"]; } set { this["MAT_COD_TYP"] = value; } }

        /// <summary>
        /// Gets or sets <see cref="MAT_COD_TYP"/> as an int. (Convert the SQL object to an int or set an object to an int, if you want to work with this it's easier)
        /// </summary>
        /// <value>The material code type as an int.</value>
        public int MAT_COD_TYP_int { get { return this["MAT_COD_TYP"].ToInt32(0); } set { this["MAT_COD_TYP"] = value; } }
        
        /// <summary>
        /// Used to get the material id if the query contains it.
        /// </summary>
        public object MAT_ID => ContainProperty("MAT_ID") ? this["MAT_ID"] : DBNull.Value;

        /// <summary>
        /// Like MAT_ID, this column only exists when the query selected it; otherwise DBNull is
        /// returned instead of failing.
        /// </summary>
        public object MAT_TYP_ID => ContainProperty("MAT_TYP_ID") ? this["MAT_TYP_ID"] : DBNull.Value;

        /// <summary>
        /// Name of live DataRow field
        /// Constructor
        /// </summary>
        public Material_Cod_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }
       
        /// <summary>
        /// Name of live DataTable field
        /// Constructor
        /// </summary>
        public Material_Cod_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Set all important fields to default values. <para>
        /// Use this method when detecting an 'New Row' on a List record.</para>
        /// </summary>
        public override void SetDefaultValue()
        {
            // A new row belongs to the company current at the time it is created.
            CPY_ID = CurrentCompany.ID;
            // New codes start with type 3; MAT_COD_TYP_int reads a missing or non-numeric type as
            // 0.
            MAT_COD_TYP = 3;
        }
    }
}
