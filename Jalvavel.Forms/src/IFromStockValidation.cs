using System.Windows.Forms;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;

namespace Jalvavel.Forms
{
    /// <summary>
    /// The screen that shows the stock warnings and validation errors for PriroBexContext, which
    /// hands both calls on to it unchanged.
    /// </summary>
    public interface IFromStockValidation
    {
        void ShowNotFoundWarning(string trackingId, INestingFeedbackInfo nestingFeedbackInfo);

        DialogResult ShowValidationError(string trackingId, INestingFeedbackInfo nestingFeedbackInfo, StockInfo badStockInfo, ValidationError validationError);
    }
}
