using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ZalneBex.Base;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService
    {
        /// <summary>
        /// The state of the article weight step (.SetProductionChangeForArticleWeight): the responses whose
        /// weight is computed, each with its enquiry line.
        /// </summary>
        private struct bk
        {
            internal List<(IPriceResponseDto, IPriceEnquiryDetailDto)> responseToComputeWeightList;
        }

        /// <summary>
        /// The state of the enquiry export (.SetProductionChangeForArticleWeight's PreparePriceEnquiry and ExportPriceEnquiry).
        /// </summary>
        private struct bo
        {
            internal int penId;
            internal int langNumber;
            internal Unite stockDefaultUnitParameter;
            internal Unite unitParameter;
            internal bool useDefaultUnitParameter;
            internal IPriceEnquiryDto priceEnquiry;
            internal IAddressDto address;
            internal List<IPriceEnquiryDetailDto> priceEnquiryDetails;
        }

        /// <summary>
        /// The state of the response import (.SetProductionChangeForArticleWeight's PrepareImportPriceEnquiry): the enquiry or line id given and the
        /// enquiry found.
        /// </summary>
        private struct bp
        {
            internal int? penId;
            internal int? pendId;
            internal IPriceEnquiryDto existingPen;
        }

        /// <summary>
        /// The state of a production change save (.SetProductionChangeForArticleWeight's SetProductionChangesNo/Yes).
        /// </summary>
        private struct bq
        {
            internal bool saveNeeded;
        }

        /// <summary>
        /// The enquiry line that a production change answers (.SetProductionChangeForArticleWeight's SetProductionChangesNo/Yes).
        /// </summary>
        private struct bs
        {
            internal IPriceEnquiryDetailDto existingPend;
        }

        /// <summary>
        /// The state of a supplier prospect synchronisation (.AutoSelectPriceResponses): the enquiries read and the response ids to keep
        /// and to delete.
        /// </summary>
        private struct SyncSupplierProspectData
        {
            internal List<IPriceEnquiryDto> existingPriceEnquiryList;
            internal HashSet<int> responseIdToUpdateList;
            internal HashSet<int> responseIdToDeleteList;
        }
    }
}
