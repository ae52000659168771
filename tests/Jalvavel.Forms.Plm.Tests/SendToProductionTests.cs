using System;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Production;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Fabjob;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The send-to-production screen, which the project and nesting screens open on a fabrication job (a FormWorkflowBase,
    // which Mono cannot create; the manager stands uninitialized with the job row its release rules read).
    public class SendToProductionTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly Type Manager = typeof(FormSendToProductionManager);

        private static FormSendToProductionManager NewManager(MefStatusFilter status)
        {
            var manager = (FormSendToProductionManager)FormatterServices.GetUninitializedObject(Manager);
            var dt = new SP_DataTable("MEF") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("MEF_ID", typeof(int));
            dt.Columns.Add("MEF_STA", typeof(int));
            dt.Rows.Add(5, (int)status);
            dt.AcceptChanges();
            Manager.GetField("fabjobRow", Private).SetValue(manager, new Fabjob_Table(dt).GetFirst());
            return manager;
        }

        private static bool Call(FormSendToProductionManager manager, string name)
        {
            return (bool)Manager.GetMethod(name, Private).Invoke(manager, null);
        }

        // A job is sent to production at its status's parameter: 0 refuses the send, 2 forces it while the times are not
        // calculated yet (once calculated, nothing is forced); supplying reads MefApproTmp, to-produce and in-production
        // MefProdTmp; another status is always allowed and never forced.
        [Fact]
        public void The_send_follows_the_parameter_of_the_job_status()
        {
            int appro = Param.MefApproTmp, prod = Param.MefProdTmp;
            try
            {
                Param.MefApproTmp = 0;
                Param.MefProdTmp = 2;
                var supplying = NewManager(MefStatusFilter.Approvisionnement);
                Assert.False(Call(supplying, "IsSendAllowedByParameters"));
                Assert.False(Call(supplying, "IsSendForcedByParameters"));

                var inProduction = NewManager(MefStatusFilter.Enproduction);
                Assert.True(Call(inProduction, "IsSendAllowedByParameters"));
                Assert.True(Call(inProduction, "IsSendForcedByParameters"));
                Manager.GetField("timesCalculated", Private).SetValue(inProduction, true);
                Assert.False(Call(inProduction, "IsSendForcedByParameters"));

                Param.MefProdTmp = 0;
                Assert.False(Call(NewManager(MefStatusFilter.AProduire), "IsSendAllowedByParameters"));
                var finished = NewManager(MefStatusFilter.Termine);
                Assert.True(Call(finished, "IsSendAllowedByParameters"));
                Assert.False(Call(finished, "IsSendForcedByParameters"));
            }
            finally
            {
                Param.MefApproTmp = appro;
                Param.MefProdTmp = prod;
            }
        }

        // A screen opened without a job row allows the send and forces nothing.
        [Fact]
        public void Without_a_job_row_the_send_is_allowed_and_not_forced()
        {
            var manager = (FormSendToProductionManager)FormatterServices.GetUninitializedObject(Manager);
            Assert.True(Call(manager, "IsSendAllowedByParameters"));
            Assert.False(Call(manager, "IsSendForcedByParameters"));
        }
    }
}
