using System;
using NormeLin.Plm.Feedback;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class CheckingProductionRowTests
    {
        // The session table as a load from the database hands it out, with its schema.
        private static CheckingProduction_Table SessionTable()
        {
            var dt = new SP_DataTable("CHECKING_PRODUCTION");
            dt.Columns.Add("CHP_ID", typeof(int)).AutoIncrement = true;
            dt.Columns.Add("CHP_DAT_DEB", typeof(DateTime));
            dt.Columns.Add("CHP_DAT_FIN", typeof(DateTime));
            dt.Columns.Add("CHJ_ID", typeof(int));
            dt.Columns.Add("EMP_ID", typeof(int));
            dt.Columns.Add("WS_ID", typeof(int));
            dt.Columns.Add("CHP_CMT", typeof(string));
            dt.Columns.Add("DATE_CREATION", typeof(DateTime));
            dt.Columns.Add("DATE_MODIFICATION", typeof(DateTime));
            dt.Columns.Add("MODIFICATEUR_ID", typeof(int));
            dt.Columns.Add("ID_CREATEUR", typeof(int));
            dt.Schema = true;
            return new CheckingProduction_Table(dt);
        }

        [Fact]
        public void A_new_session_has_no_end_date_and_reads_as_in_progress()
        {
            CheckingProduction_Table sessions = SessionTable();

            CheckingProduction_Row session = sessions.AddNew();

            Assert.Equal(DBNull.Value, session["CHP_DAT_FIN"]);
            Assert.True(session.IsInProgress());
            Assert.False(session.IsStopped());
        }
    }
}
