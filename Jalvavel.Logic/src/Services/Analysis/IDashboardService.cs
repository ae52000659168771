/*
 * Declares one call that returns dashboard cards for a company, with a date that is optional and
 * null by default.
 */
using System;
using System.Collections.Generic;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Services.Analysis
{
    public interface IDashboardService
    {
        List<IDashboadCardDto> GetDashboardCards(int companyId, DateTime? date=null);
    }
}
