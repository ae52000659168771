/*
 * Describes the PROFILE table's fields in the same form as the material description. It registers
 * 26 field names with consecutive positions and four more without one, and Name reads back the
 * PRF_NAM value.
 */
using System.Data;

namespace Jalvavel.Forms.Data.FileData
{
    public class ProfileFileConfigItem : FileConfigItem
    {
        /// <summary>
        /// Returned by TableName, and identifies which table these fields belong to.
        /// </summary>
        public const string TableNameProfile = "PROFILE";


        /// <summary>
        /// Each constant's value is identical to its identifier, so the string is the property name
        /// passed to AddPropertyIndex and used for lookups.
        /// </summary>
        public const string PRF_CAT = "PRF_CAT";

        public const string PRF_NAM = "PRF_NAM";


        public const string PRF_H = "PRF_H";

        public const string PRF_B = "PRF_B";

        public const string PRF_C= "PRF_C";

        public const string PRF_A = "PRF_A";

        public const string PRF_E = "PRF_E";

        public const string PRF_R = "PRF_R";

        public const string PRF_H1 = "PRF_H1";

        public const string PRF_B1 = "PRF_B1";

        public const string PRF_C1 = "PRF_C1";

        public const string PRF_A1 = "PRF_A1";

        public const string PRF_E1 = "PRF_E1";

        public const string PRF_R1 = "PRF_R1";

        public const string PRF_R2 = "PRF_R2";

        public const string PRF_EX = "PRF_EX";

        public const string PRF_EY = "PRF_EY";


        public const string PRF_TR = "PRF_TR";

        public const string PRF_TR1 = "PRF_TR1";

        public const string PRF_PRC = "PRF_PRC";

        public const string PRF_PRC1 = "PRF_PRC1";

        public const string PRF_PDS = "PRF_PDS";

        public const string PRF_SRF = "PRF_SRF";

        public const string PRF_SEC = "PRF_SEC";

        public const string PRF_UNI = "PRF_UNI";

        public const string PRF_DES = "PRF_DES";



        public override string Name => GetPropertyValue(PRF_NAM);

        public override string TableName => TableNameProfile;

        /// <summary>
        /// Positions come from a counter that is incremented on each call, so PRF_UNI gets 0,
        /// PRF_DES 1, PRF_H 2 and PRF_SEC 23. Inserting, removing or reordering one of these lines
        /// shifts the position of every later field.
        /// </summary>
        public ProfileFileConfigItem():base()
        {
            int i = 0;
            AddPropertyIndex(PRF_UNI, i++, DbType.String);
            AddPropertyIndex(PRF_DES, i++, DbType.String);
            AddPropertyIndex(PRF_H,i++,DbType.Double);
            AddPropertyIndex(PRF_B, i++, DbType.Double);
            AddPropertyIndex(PRF_C, i++, DbType.Double);
            AddPropertyIndex(PRF_A, i++, DbType.Double);
            AddPropertyIndex(PRF_E, i++, DbType.Double);
            AddPropertyIndex(PRF_R, i++, DbType.Double);
            AddPropertyIndex(PRF_H1, i++, DbType.Double);
            AddPropertyIndex(PRF_B1, i++, DbType.Double);
            AddPropertyIndex(PRF_C1, i++, DbType.Double);
            AddPropertyIndex(PRF_A1, i++, DbType.Double);
            AddPropertyIndex(PRF_E1, i++, DbType.Double);
            AddPropertyIndex(PRF_R1, i++, DbType.Double);
            AddPropertyIndex(PRF_R2, i++, DbType.Double);
            AddPropertyIndex(PRF_EX, i++, DbType.Double);
            AddPropertyIndex(PRF_EY, i++, DbType.Double);
            AddPropertyIndex(PRF_TR, i++, DbType.Double);
            AddPropertyIndex(PRF_TR1, i++, DbType.Double);
            AddPropertyIndex(PRF_PRC, i++, DbType.Double);
            AddPropertyIndex(PRF_PRC1, i++, DbType.Double);
            AddPropertyIndex(PRF_PDS, i++, DbType.Double);
            AddPropertyIndex(PRF_SRF, i++, DbType.Double);
            AddPropertyIndex(PRF_SEC, i++, DbType.Double);

            // PRF_CAT and PRF_NAM continue the sequence at 24 and 25, so the name is the last
            // positioned field.
            AddPropertyIndex(PRF_CAT, i++, DbType.Int32);
            AddPropertyIndex(PRF_NAM, i++, DbType.String);
            // These four fields use the overload without a position, so the counter stops after 26
            // positioned fields.
            AddPropertyIndex("PRF_MID", DbType.DateTime);
            AddPropertyIndex("PRF_DBD", DbType.DateTime);
            AddPropertyIndex("PRF_DBT", DbType.Int32);
            AddPropertyIndex("PRF_TEM", DbType.Int32);


        }

    }
}
