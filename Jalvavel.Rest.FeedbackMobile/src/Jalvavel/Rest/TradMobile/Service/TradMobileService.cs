/*
 * A thin service layer over the translation repository: each instance creates its own repository
 * in the constructor, and both methods pass their arguments straight to it and return its result
 * unchanged.
 */
using System.Collections.Generic;

namespace Jalvavel.Rest.TradMobile.Service
{
    public class TradMobileService
    {
        private Jalvavel.Rest.FeedbackMobile.Repository.TradMobileRepository tradMobileRepository;


        public TradMobileService()
        {
            tradMobileRepository = new FeedbackMobile.Repository.TradMobileRepository();
        }

        public FeedbackMobile.Model.Trad GetTrad(string culture)
        {
            return tradMobileRepository.GetTrad(culture);
        }

        public void AddKeyWords(Dictionary<string, string> trads)
        {
            tradMobileRepository.AddKeyWords(trads);
        }
    }
}
