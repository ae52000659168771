using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
	// The stock levels call of 053's available-stock dialog (Stock/FormStockDimensionSelectionManager), moved here
	// unchanged from the stock caller's piece .SaveOrder (out) (only timeoutInS: -> timeoutInSeconds: and ToList<IStockLevelDto>(), as the other moved calls).
	internal partial class BackendApiCallerStockMgr
	{
		public List<IStockLevelDto> GetStockLevelsForAutoOutputFix(StockLevelFilterDto stockLevelFilterDto)
		{
			List<IStockLevelDto> stockLevelDtoList = null;
			if (LogIn())
			{
				try
				{
					using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
					{
						stockLevelDtoList =
							new StockManagementApiClient(c).GetStockLevelsForAutoOutputFix(
									stockLevelFilterDto)
								.ToList<IStockLevelDto>();
					}
				}
				finally
				{
					if (stockLevelDtoList == null)
					{
						stockLevelDtoList = new List<IStockLevelDto>();
					}
				}
			}
			return stockLevelDtoList;
		}
	}
}
