using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Processes.Api.Model.Interfaces
{
    /// <summary>
    /// Interface that allows to give some information to the component so that it can format
    /// its warning or validation messages without knowing the current context.
    /// UI application are responsible for the implementation.
    /// </summary>
    public interface IStockValidationContext
    {
        /// <summary>
        /// In which unit should the messages be formatted
        /// </summary>
        Unite Unit { get; }

        /// <summary>
        /// Generate a warning message that will inform the user that no stock information was found
        /// </summary>
        void ShowNotFoundWarning(string trackingId, INestingFeedbackInfo nestingFeedbackInfo);

        /// <summary>
        /// Generate a message to detail and let the user handle the invalid stock information
        /// </summary>
        DialogResult ShowValidationError(string trackingId, INestingFeedbackInfo nestingFeedbackInfo, StockInfo badStockInfo, ValidationError validationError);
    }
}
