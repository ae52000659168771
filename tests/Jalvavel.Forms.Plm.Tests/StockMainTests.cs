using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ValvoNia.Base;
using Xunit;
using ZalneBex.Enums.Base;
using ZalneBex.Rights;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockMainTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The main stock screen opens a list screen (here the price enquiries list, by its button's module function) with the
        // rights the contributor holds on that function, which become the context's current function; a function the
        // (non-admin) contributor holds no rights on keeps the screen's own flags and no current function.
        [Fact]
        public void Main_stock_screen_opens_a_list_with_the_rights_of_its_module_function()
        {
            var context = (StockContext)typeof(StockContext).GetConstructors(Private).Single(c => c.GetParameters().Length == 4).Invoke(new object[] { null, null, 7, 3 });
            typeof(StockContext).GetField("contributorRightsDto", Private).SetValue(context, new ContributorRightsDto
            {
                IsAdmin = false,
                ModuleFunctionRights = new Dictionary<int, ModuleFunctionRightsDto> { [(int)ModuleFunctionKeys.PriceEnquiries] = new ModuleFunctionRightsDto { CanCreate = false, CanModify = true, CanDelete = false } },
            });
            var manager = FormatterServices.GetUninitializedObject(typeof(FormMainStockManager));
            typeof(FormMainStockManager).GetField("context", Private).SetValue(manager, context);
            MethodInfo create = typeof(FormMainStockManager).GetMethod("CreateContext", Private, null, new[] { typeof(object), typeof(Function) }, null);

            var enquiries = new Function { bCreation = true, bModification = true, bDelete = true };
            var opened = (StockContext)create.Invoke(manager, new object[] { new ButtonItem { Tag = ModuleFunctionKeys.PriceEnquiries }, enquiries });

            Assert.Equal((int)ModuleFunctionKeys.PriceEnquiries, opened.CurrentMfcId);
            Assert.Same(enquiries, opened.CurrentFunction);
            Assert.False(enquiries.bCreation);
            Assert.True(enquiries.bModification);
            Assert.False(enquiries.bDelete);

            var orders = new Function { bCreation = true, bModification = true, bDelete = true };
            opened = (StockContext)create.Invoke(manager, new object[] { new ButtonItem { Tag = ModuleFunctionKeys.Orders }, orders });

            Assert.Equal((int)ModuleFunctionKeys.Orders, opened.CurrentMfcId);
            Assert.Null(opened.CurrentFunction);
            Assert.True(orders.bCreation && orders.bModification && orders.bDelete);
        }
    }
}
