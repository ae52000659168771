using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Services;
using ValvoNia.Base.Enums;
using Xunit;
using ZalneBex.Enums;

namespace Jalvavel.Logic.Tests
{
    public class ServiceBaseRuleTests
    {
        private sealed class Service : ServiceBase
        {
        }

        [Fact]
        public void Stock_kept_by_project_needs_a_project_and_drops_the_contract()
        {
            var service = new Service();

            var ids = service.CheckProjectContractCoherence(StockLevelManagement.ByProject, 4, 9, "Line ");
            var error = Assert.Throws<LogicException>(() => service.CheckProjectContractCoherence(StockLevelManagement.ByProject, null, 9, "Line "));

            Assert.Equal(4, ids.ProjectId);
            Assert.Null(ids.ContractId);
            Assert.Equal(ErrorCode.ValidationError, error.ErrorCode);
        }

        [Fact]
        public void An_update_is_refused_where_only_creation_is_allowed()
        {
            var service = new Service();

            service.CheckIdForCreateOrUpdate(0, true, false, "Order ");
            var error = Assert.Throws<LogicException>(() => service.CheckIdForCreateOrUpdate(5, true, false, "Order "));

            Assert.Equal(ErrorCode.BusinessError, error.ErrorCode);
        }
    }
}
