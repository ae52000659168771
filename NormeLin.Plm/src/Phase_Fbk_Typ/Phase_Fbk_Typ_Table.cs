/*
 * Describes the phase feedback type table for the shared Table base and supplies its save path.
 * SetDescription names the table, clears sChampId, and declares one data column, a two-part key
 * and four standard columns. GoFactorySave hands off to Phase_Fbk_Typ_Factory.Save, and
 * BuildUpdateCommand supplies the update statement with its three parameters.
 */
using Microsoft.SqlServer.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cn;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Plm.Part;
using System.Data.Common;

namespace NormeLin.Plm.Phase_Fbk_Typ
{
    public class Phase_Fbk_Typ_Table
        : Table<Phase_Fbk_Typ_Row>, ITableForFeedbackType
    {
        #region Constructors

        public Phase_Fbk_Typ_Table(SP_DataTable dt)
            : base(dt)
        { }
        public Phase_Fbk_Typ_Table()
        { }

        #endregion

        protected override void SetDescription()
        {
            nomTable = lm.iwe(1132493);

            sChampId = "";

            CreateColumn(
                lm.iwe(1141861)
                );

            CreateKey(lm.iwe(1132498), lm.iwe(1132469));

            CreateStandardColumn(
                lm.iwe(1133476),
                lm.iwe(1134936),
                lm.iwe(1141979),
                lm.iwe(1141921));
        }

        protected override void GoFactorySave()
        {
            Phase_Fbk_Typ_Factory.Save(this);
        }

        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            // The as cast gives null when row.Row is not a Phase_Fbk_Typ_Row, and the parameter
            // lines below then throw NullReferenceException.
            Phase_Fbk_Typ_Row feedb = row.Row as Phase_Fbk_Typ_Row;
            DbCommand cmd = null;
            string sqlUpdate = null;

            sqlUpdate = lm.iwe(1141814);
            cmd = ConnexionManager.PlmMain.GetCommand(sqlUpdate);
            cmd.CommandText = sqlUpdate;
            // The two ids are converted from the row's untyped values to ints and the duration to
            // a double before they are bound.
            ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(1141844), feedb.FAS_ID.ToInt32());
            ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(1143227), feedb.FDB_TYP_ID.ToInt32());
            ConnexionManager.PlmMain.AddDoubleParameter(cmd, lm.iwe(1143202), feedb.PFB_DUR.ToDouble());

            return cmd;
        }

        /// <summary>
        /// ManageDate false and ManageTime true fit the row type, whose DAT throws while TIM maps a
        /// column.
        /// </summary>
        public bool ManageDate
        {
            get { return false; }
        }

        public bool ManageTime
        {
            get { return true; }
        }
    }
}
