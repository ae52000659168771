using ZalneBex.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Stock
{
    /// <summary>
    /// Provides methods for retrieving stock indicators.
    /// </summary>
    public interface IIndicatorsService
    {
        /// <summary>
        /// Retrieves a list of indicators based on the requested dto.
        /// </summary>
        /// <param name="requestedIndicators">The dto containing requested indicators.</param>
        /// <param name="companyId">The company id.</param>
        /// <returns>A list of indicators.</returns>
        List<ISimpleIndicatorDto> GetIndicators(ISimpleIndicatorRequestDto requestedIndicators, int companyId = -1);
    }
}
