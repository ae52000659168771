using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ContractTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The contract screen is a FormStandard, which Mono cannot create: its key box refuses to create a contract once closing is
        // asked, before the company's contracts are looked up.
        [Fact]
        public void No_contract_is_created_while_the_contract_screen_closes()
        {
            var manager = (FormContractManager)FormatterServices.GetUninitializedObject(typeof(FormContractManager));
            System.Type type = typeof(FormContractManager);
            while (type.GetField("closing", Private) == null)
                type = type.BaseType;
            type.GetField("closing", Private).SetValue(manager, true);
            var e = new CancelEventArgs();

            typeof(FormContractManager).GetMethod("ClcCle0CreateNewData", Private).Invoke(manager, new object[] { null, e });

            Assert.True(e.Cancel);
        }
    }
}
