using NormeLin.Plm.Ws;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class WsFactoryTests
    {
        [Fact]
        public void The_workstation_query_keeps_bar_types_for_bars_plate_types_for_plates_and_all_for_other_kinds()
        {
            string bar = Ws_Factory.RequeteWorkstationForType(3, NestingType.Barre);
            string plate = Ws_Factory.RequeteWorkstationForType(3, NestingType.Tole);
            string other = Ws_Factory.RequeteWorkstationForType(3, NestingType.Provisoire);

            Assert.Contains("where WsWorkShopId = 3", bar);
            Assert.Contains("WsWsType = 131073", bar);
            Assert.DoesNotContain("WsWsType = 7", bar);
            Assert.Contains("WsWsType = 196615", plate);
            Assert.DoesNotContain("WsWsType", other);
        }
    }
}
