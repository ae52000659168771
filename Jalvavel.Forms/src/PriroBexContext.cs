/*
 * Holds a session's login, password, domain, company id, user id and unit. It passes
 * stock-validation prompts to the IFromStockValidation given at construction. Credentials are set
 * through the explicit IContext.UpdateContext, while UserId and Unit have internal setters only.
 */
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    internal class PriroBexContext : IContext, IStockValidationContext
    {
        private readonly IFromStockValidation fromStockValidation;

        public string Login { get; internal set; }

        public string Password { get; internal set; }

        public string Domain { get; internal set; }

        public int CpyId { get; internal set; }

        public int UserId { get; internal set; }

        public Unite Unit { get; internal set; }

        public PriroBexContext(IFromStockValidation fromStockValidation)
        {
            // Both prompt methods delegate to this object, so it must be supplied for them to
            // work.
            this.fromStockValidation = fromStockValidation;
        }

        /// <summary>
        /// As an explicit implementation, this can be called only through an IContext reference,
        /// and it leaves UserId and Unit unchanged.
        /// </summary>
        void IContext.UpdateContext(string login, string pwd, int cpyId, string domain)
        {
            Login = login;
            Password = pwd;
            Domain = domain;
            CpyId = cpyId;
        }

        public void ShowNotFoundWarning(string trackingId, INestingFeedbackInfo nestingFeedbackInfo)
        {
            fromStockValidation.ShowNotFoundWarning(trackingId, nestingFeedbackInfo);
        }

        public DialogResult ShowValidationError(string trackingId, INestingFeedbackInfo nestingFeedbackInfo, StockInfo badStockInfo, ValidationError validationError)
        {
            return fromStockValidation.ShowValidationError(trackingId, nestingFeedbackInfo, badStockInfo, validationError);
        }
    }
}
