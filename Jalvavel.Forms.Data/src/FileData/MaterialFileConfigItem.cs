/*
 * Describes the MATERIAL table's fields by registering each field name with its DbType. Name and
 * density are given positions 0 and 1, while the other four go through the overload that takes no
 * position. Name reads back the MAT_NAM value.
 */
using System;
using System.Data;

namespace Jalvavel.Forms.Data.FileData
{
    public class MaterialFileConfigItem : FileConfigItem
    {
        public const string TableNameMaterial = "MATERIAL";
        public override string Name => GetPropertyValue(MAT_NAM);
        public override string TableName => TableNameMaterial;

        public MaterialFileConfigItem():base()
        {
            AddPropertyIndex(MAT_NAM,          0, DbType.String);
            AddPropertyIndex("MAT_TEM",                DbType.Int32);
            AddPropertyIndex("MAT_MBD",                DbType.DateTime);
            AddPropertyIndex(MAT_DENS,         1, DbType.Double);
            AddPropertyIndex("MAT_DBT",                DbType.Int32);
            AddPropertyIndex("MAT_DBD",                DbType.DateTime);
        }

        public const string MAT_NAM = "MAT_NAM";

        public const string MAT_DENS = "MAT_DENS";


    }
}
