using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock;
using Xunit;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Tests
{
    public class OrderServiceTests
    {
        private sealed class Service : OrderService
        {
            public Service(IOrderRepository repository, IUserService users, IBaseInfoService baseInfo)
                : base(repository, null, null, null, null, null, null, null, null, null, new Lazy<IUserService>(() => users))
            {
                // The program's configuration, its parameters read through the base-info service.
                SpConfiguration = new Lazy<SolveVanConfiguration>(() => new SpConfiguration(new Lazy<IBaseInfoService>(() => baseInfo)));
            }
        }

        [Fact]
        public void An_emitted_order_within_the_buyers_limit_is_approved_and_saved_with_its_approval()
        {
            IOrderManager managed = null;
            var repository = InterfaceFake<IOrderRepository>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetOrdersByIds"] = a => new List<IOrder> { new Order { Id = 5, CompanyId = 31, Number = "C-5", Status = OrderStatusValue.Emmited, TotalAmount = 4000 } },
                ["ManageOrder"] = a => { managed = (IOrderManager)a[0]; return null; },
            });
            var users = InterfaceFake<IUserService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetUserWithGroupInfo"] = a => new User { GroupMaxAmount = 5000 },
            });
            // Company 31 has order approval switched on (its STOCK_ORDER_APPROVAL parameter).
            var baseInfo = InterfaceFake<IBaseInfoService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetParameters"] = a => ((IEnumerable<string>)a[1]).Select(name => (IParameterDto)new ParameterDto { Name = name, Value = name == "STOCK_ORDER_APPROVAL" && (int)a[0] == 31 ? (object)"1" : null }).ToList(),
            });
            var approvedAt = new DateTime(2024, 6, 3, 9, 30, 0);

            var result = new Service(repository, users, baseInfo).ApproveOrder(5, userId: 2, dateTime: approvedAt);

            Assert.True(result.OrderApproved);
            Assert.Equal(OrderApprovalStatus.Approved, Assert.Single(managed.OrderToUpdateList).ApprovalStatus);
            var approval = Assert.Single(managed.OrderToApproveList);
            Assert.Equal(5, approval.OrderId);
            Assert.Equal(2, approval.UserId);
            Assert.Equal(approvedAt, approval.ApprovalDateTime);
        }

        [Fact]
        public void A_production_change_for_an_order_that_does_not_exist_is_refused_with_a_business_error_naming_its_id()
        {
            var repository = InterfaceFake<IOrderRepository>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetOrdersByIds"] = a => new List<IOrder>(),
            });

            var refused = Assert.Throws<Jalvavel.Logic.Objects.Exceptions.LogicException>(() => new Service(repository, null, null)
                .ProcessProductionChangeForOrder(77, null, new List<ZalneBex.Stock.IProcessProductionChangeDto> { new ZalneBex.Stock.ProcessProductionChangeDto { Id = 3 } }));

            Assert.Equal(ZalneBex.Enums.ErrorCode.BusinessError, refused.ErrorCode);
            Assert.Equal("Order with id 77 does not exist", refused.DetailedMessage);
        }

        [Fact]
        public void Clearing_a_fully_delivered_line_deletes_its_project_allocations_also_those_without_nesting_stock()
        {
            var projects = new List<ZalneBex.Stock.IOrderDetailProjectDto>
            {
                new ZalneBex.Stock.OrderDetailProjectDto { Id = 21, OrderDetailId = 11, Quantity = 3, ProductionChange = OrderDetailProjectProductionChange.NoChanges },
            };

            var (_, _, odpIdsToDelete, _, _, _) = new Service(null, null, null)
                .PrepareOrderDetailProjectsForClear(new HashSet<int> { 11 }, null, projects, new List<Jalvavel.Logic.Objects.Nesting.INeststk>(), true);

            Assert.Equal(new[] { 21 }, odpIdsToDelete);
        }
    }
}
