/*
 * Fills related data onto certificate DTOs in place, driven by the flags in the certificate expand
 * mode. It makes one batched lookup each for the certificates' trackings, attached documents and
 * countries, then gives each certificate the entries whose CertificateId, OriginKey1 or country id
 * matches it. Trackings are fetched with certificate expansion set to None, so that lookup does
 * not expand certificates in turn. Documents need a positive company id, and a missing one throws
 * after any trackings have already been loaded.
 */
namespace Jalvavel.Logic.Services.Stock
{
    using ZalneBex.Base;
    using ZalneBex.Documents;
    using ZalneBex.Enums.Base;
    using ZalneBex.Enums.Documents;
    using ZalneBex.Enums.Stock;
    using ZalneBex.Stock;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal partial class TrackingService
    {
        #region Private Methods

        /// <summary>
        /// Returns nothing; the certificates in the list are changed in place, and a property is
        /// set only when its flag is on and its lookup found something.
        /// </summary>
        private void ExpandCertificates(List<ICertificateDto> certificateToExpandList, CertificateExpandMode certificateExpandMode, TrackingExpandMode trackingExpandMode, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, int? cpyId)
        {
            // Because null, empty and None all return here, the repeated checks in the three flags
            // below always hold, so HasFlag alone decides each one.
            if (certificateExpandMode == CertificateExpandMode.None || certificateToExpandList == null || !certificateToExpandList.Any())
            {
                return;
            }

            //return documents / country
            bool expandDocuments = certificateExpandMode != CertificateExpandMode.None && certificateToExpandList != null && certificateToExpandList.Any() && certificateExpandMode.HasFlag(CertificateExpandMode.Documents);
            bool expandCountry = certificateExpandMode != CertificateExpandMode.None && certificateToExpandList != null && certificateToExpandList.Any() && certificateExpandMode.HasFlag(CertificateExpandMode.Country);
            bool expandTrackings = certificateExpandMode != CertificateExpandMode.None && certificateToExpandList != null && certificateToExpandList.Any() && certificateExpandMode.HasFlag(CertificateExpandMode.Trackings);

            //get certificateIds
            HashSet<int> certificateToExpandIds = new HashSet<int>();
            // Duplicate certificate ids collapse here, so each id is sent to the lookups once.
            certificateToExpandIds = certificateToExpandList.Select(crt => crt.Id).ToHashSet();

            //get countryIds
            HashSet<int> certificateCountryIds = certificateToExpandList.Where(crt => crt.CountryId > 0).Select(crt => (int)crt.CountryId).ToHashSet();

            //specific values to treat for trackings
            List<ITrackingDto> trackingList = null;
            if (expandTrackings)
            {
                //trackings
                trackingList = GetTrackingsByCertificateIds(certificateToExpandIds, trackingExpandMode: trackingExpandMode, certificateExpandMode: CertificateExpandMode.None, deliveryExpandMode: deliveryExpandMode, deliveryDetailExpandMode: deliveryDetailExpandMode);
            }

            //specific values to treat for documents
            List<IDocumentDto> docList = null;
            if (expandDocuments)
            {
                //build DocLinkDto list
                List<IDocLinkDto> certificateToExpandDocLinkDtoList = new List<IDocLinkDto>();
                // Each link carries the Certificate origin and the certificate id as Key1, which
                // is why documents are matched back through OriginKey1 below.
                certificateToExpandDocLinkDtoList = certificateToExpandList.Select(crt => new DocLinkDto { Origin = DocumentOrigins.Certificate, Key1 = crt.Id }).ToList<IDocLinkDto>();

                // Null, zero and negative ids all throw, so a caller passing -1 cannot request
                // Documents.
                if (cpyId == null || cpyId <= 0)
                {
                    throw new ArgumentNullException(ErrMsg.GL_ErrMsg_Dorlafen_BadParameters_21327);
                }
                //documents
                docList = documentService.Value.GetDocumentsByOrigins((int)cpyId, certificateToExpandDocLinkDtoList);
            }

            //specific values to treat for country
            Dictionary<int, ICountryDto> countryDic = null;
            if (expandCountry)
            {
                //countries
                countryDic = baseInfoService.Value.GetCountryByIds(countryIds: certificateCountryIds);
            }

            //build remaining properties
            bool hasTrackings = trackingList != null && trackingList.Any();
            // When a lookup returns nothing, the matching property is left as it was rather than
            // being set to an empty list.
            bool hasDocuments = docList != null && docList.Any();
            bool hasCountryIds = countryDic != null && countryDic.Any();

            foreach (var certificateToExpand in certificateToExpandList)
            {
                if (expandTrackings && hasTrackings)
                {
                    // When only some certificates have trackings, the others get an empty list;
                    // for example, with certificates 5 and 7 and trackings only for 5, certificate
                    // 7 gets an empty list. The as-cast gives a null entry for any item that is
                    // not a TrackingDto.
                    certificateToExpand.Trackings = trackingList?.Where(crt => crt.CertificateId == certificateToExpand.Id)?.Select(doc => doc as TrackingDto)?.ToList();
                }
                if (expandDocuments && hasDocuments)
                {
                    certificateToExpand.Documents = docList?.Where(crt => crt.OriginKey1 == certificateToExpand.Id)?.Select(doc => doc as DocumentDto)?.ToList();
                }
                if (expandCountry && hasCountryIds)
                {
                    // A certificate with no CountryId, a zero CountryId or an id that the lookup
                    // did not return keeps its current Country.
                    if (certificateToExpand.CountryId > 0 && countryDic.TryGetValue((int)certificateToExpand.CountryId, out var country))
                    {
                        certificateToExpand.Country = country as CountryDto;
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
