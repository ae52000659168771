using Jalvavel.Analysis.Dashboards;

namespace Jalvavel.Analysis.Services.DataBase.Dashboards
{
    public partial class DbDashboardService
    {
        /// <summary>
        /// Written for the build (GetAll calls it and no piece holds it): gives each card, in the list's final order, the
        /// generated id the front end builds its tree from. Nothing in the tree says which card is another's parent, so
        /// ParentGeneratedId stays null and every card stands as a root (a null parent marks a root card).
        /// </summary>
        private static void FinalizeDashboardCards(List<DashboardCard> dashboardCards)
        {
            for (var i = 0; i < dashboardCards.Count; i++)
                dashboardCards[i].GeneratedId = i + 1;
        }
    }
}
