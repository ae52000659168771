using Jalvavel.Forms.Plm.Stock.ViewModels;
using ValvoNia.Base.Enums;
using Xunit;
using ZalneBex.Base;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockViewModelEditTests
    {
        // Choosing a contract on an order that is linked to a project keeps the contract and drops the project.
        [Fact]
        public void Choosing_a_contract_on_an_order_with_a_project_keeps_the_contract()
        {
            var order = new OrderViewModel(new OrderDto { Project = new ProjectDto { Id = 4 }, ProjectId = 4 });
            Assert.NotNull(order.Project);

            order.Contract = new ContractViewModel(new ContractDto { Id = 5 });

            Assert.Equal(5, order.ModelObject.Contract?.Id);
            Assert.Null(order.ModelObject.Project);
        }

        // A new manual output has no stock article yet; picking its profile is stored.
        [Fact]
        public void A_new_output_takes_a_profile()
        {
            var output = new StockOutputViewModel(false);

            output.Profile = new ProfileViewModel(new ProfileDto { Id = 3, Name = "HEA 200" });

            Assert.Equal(3, output.ModelObject.Profile?.Id);
        }

        // With no additional cost on a delivered line valued by amount, the price follows the amount entered.
        [Fact]
        public void A_delivered_amount_without_additional_cost_gives_the_price()
        {
            var line = new DeliveryDetailViewModel(true, new DeliveryDetailDto { Unit = new UnitDto { Category = "AMO", Coefficient = 1 }, Quantity = 1 }, Unite.Mm);

            line.DeliveredAmount = 200;

            Assert.Equal(200, line.DeliveredPrice);
        }
    }
}
