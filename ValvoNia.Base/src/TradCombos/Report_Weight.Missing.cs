// The report weight kinds, which no part holds: written from their one caller (196's FormReportManager), which hands
// their names on as the reports' "Param.Weight" parameter and to Select_Part_Factory.SetWeight; values chosen.
namespace ValvoNia.Base.TradCombos
{
    public enum Report_Weight
    {
        Net = 0,
        Gross = 1,
        CAD = 2,
        Customer = 3
    }
}
