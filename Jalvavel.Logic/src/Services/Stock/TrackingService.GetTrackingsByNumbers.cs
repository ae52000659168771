/*
 * Service operations for stock tracking records. Most read methods fetch entities from the
 * tracking repository, convert them with TrackingMapper into DTO lists of the interface type, and
 * some then pass the list to ExpandTrackings with the requested expand modes. Saving splits
 * incoming DTOs into new and existing items by Id and routes them to creation or to update.
 * Deletion removes heats, tracking origins and trackings inside one transaction. Barcode lookups
 * combine a tracking, a location and a plate offcut into one result, and new tracking numbers are
 * built from company configuration plus a repository counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Services.Analysis;
using System.Transactions;
using ZalneBex.Nesting;
using ZalneBex.Base;
using Jalvavel.Logic.Mappers.Nesting;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class TrackingService : ServiceBase, ITrackingService
    {
        /// <summary>
        /// Returns null when the mapper yields null; otherwise the mapped list is copied into a
        /// List&lt;ITrackingDto&gt;, because List&lt;TrackingDto&gt; cannot be returned as
        /// List&lt;ITrackingDto&gt; directly in C#.
        /// </summary>
        public List<ITrackingDto> GetTrackingsByNumbers(int cpyId, HashSet<string> trackingNameList)
        {
            List<TrackingDto> trk = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetTrackingsByNumbers(cpyId, trackingNameList));
            if (trk == null)
            {
                return null;
            }
            else
            {
                return trk.ToList<ITrackingDto>();
            }
        }

        /// <summary>
        /// Maps the DTOs to POCOs, runs the POCO update, and maps the repository's returned
        /// entities back to DTOs. The mapped result is dereferenced without a null check.
        /// </summary>
        public List<ITrackingDto> UpdateTrackings(int companyId, List<ITrackingDto> trackings)
        {
            List<ITracking> newTrackings = TrackingMapper.ToPoco.TrackingDtoList(trackings);
            return TrackingMapper.ToDto.TrackingList(this.UpdateTrackingsPOCO(companyId, newTrackings)).ToList<ITrackingDto>();
        }

        /// <summary>
        /// PrepareTracking runs on the list before the repository call, so the repository receives
        /// the prepared items. The flags are passed as false and true.
        /// </summary>
        public List<ITracking> UpdateTrackingsPOCO(int companyId, List<ITracking> trackings)
        {
            this.PrepareTracking(companyId, trackings, false, true);
            return this.trackingRepository.UpdateTrackings(trackings);
        }

        /// <summary>
        /// Returns null when the input is null or empty. Otherwise it returns the combined results
        /// of creation and update, which may be an empty list.
        /// </summary>
        public List<ITrackingDto> SaveTrackings(int companyId, List<ITrackingDto> trackings)
        {
            if (trackings != null && trackings.Any())
            {
                List<ITrackingDto> existingTrackings = new List<ITrackingDto>();
                List<ITrackingDto> insertedTrackings = new List<ITrackingDto>();
                List<ITrackingDto> duplicateTrackings = new List<ITrackingDto>();
                foreach (ITrackingDto trk in trackings)
                {
                    // An Id of zero or below marks a tracking as not yet stored. For example, Ids
                    // 0, 5 and -1 send 0 and -1 to creation and 5 to update.
                    if (trk.Id <= 0)
                    {
                        insertedTrackings.Add(trk);
                    }
                    else
                    {
                        existingTrackings.Add(trk);
                    }
                }

                // New items are created before existing items are updated, so created results come
                // first in the returned list. A null or empty result from either step adds
                // nothing.
                if (insertedTrackings.Any())
                {
                    List<ITrackingDto> trkIns = this.CreateTrackings(companyId, insertedTrackings);
                    if (trkIns != null && trkIns.Any())
                    {
                        duplicateTrackings.AddRange(trkIns);
                    }
                }

                if (existingTrackings.Any())
                {
                    List<ITrackingDto> trkUpd = this.UpdateTrackings(companyId, existingTrackings);
                    if (trkUpd != null && trkUpd.Any())
                    {
                        duplicateTrackings.AddRange(trkUpd);
                    }
                }

                return duplicateTrackings;
            }

            return null;
        }

        public List<ITrackingDto> GetTrackingsByIds(
            HashSet<int> trackingIdList,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.None,
            DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None,
            DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None)
        {
            // The null-conditional keeps a null mapper result as null instead of throwing, and
            // that null is still passed to ExpandTrackings. Expansion of stock articles is always
            // off here.
            List<ITrackingDto> trackings = TrackingMapper.ToDto.TrackingList(this.GetTrackingsByIdsPOCO(trackingIdList))?.ToList<ITrackingDto>();
            this.ExpandTrackings(trackings, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, StockArticleExpandMode.None);
            return trackings;
        }

        /// <summary>
        /// Uses the same repository fetch as the list variant but without any expansion step.
        /// </summary>
        public Dictionary<int, ITrackingDto> GetTrackingsByIdsAsDictionary(HashSet<int> trackingIdList)
        {
            return TrackingMapper.ToDto.TrackingDictionary(this.GetTrackingsByIdsPOCO(trackingIdList));
        }

        public List<ITracking> GetTrackingsByIdsPOCO(HashSet<int> trackingIdList)
        {
            return this.trackingRepository.GetTrackingsByIds(trackingIdList);
        }

        public List<ITrackingDto> GetTrackingsWithLocation(
            HashSet<int> trackingIdList)
        {
            // Uses only the location expand mode, and all other expand modes are turned off.
            List<ITrackingDto> trackings = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetTrackingsWithLocation(trackingIdList))?.ToList<ITrackingDto>();
            this.ExpandTrackings(trackings, TrackingExpandMode.Location, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None);
            return trackings;
        }

        public List<ITrackingDto> GetTrackingsWithLocationAndMovement(
            HashSet<int> trackingIdList)
        {
            // The repository query differs from GetTrackingsWithLocation, but the expansion is the
            // same: location only.
            List<ITrackingDto> trackings = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetTrackingsWithLocationAndMovement(trackingIdList))?.ToList<ITrackingDto>();
            this.ExpandTrackings(trackings, TrackingExpandMode.Location, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None);
            return trackings;
        }

        /// <summary>
        /// Returns the sum of the counts reported by the three delete steps. Heats and tracking
        /// origins linked to the ids are removed before the trackings themselves.
        /// </summary>
        public int DeleteTrackings(HashSet<int> trkIds)
        {
            int del = 0;
            // If any step throws, Complete is never reached, and disposing the scope rolls back
            // all three deletes together.
            using (TransactionScope scope = new TransactionScope())
            {
                // Delete the heats (if any)
                del += this.DeleteHeatByTrackingIds(trkIds);
                
                // Delete the tracking origins
                del += this.DeleteTrackingOriginByTrackingIds(trkIds);

                // Delete the trackings
                del += this.trackingRepository.DeleteTrackings(trkIds);
                
                // Trigger end of transaction with success status
                scope.Complete();
            }

            return del;
        }

        public List<ITrackingDto> GetTrackingsByDeliveryDetailIds(
            HashSet<int> dldIds,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode)
        {
            List<ITrackingDto> trackings = TrackingMapper.ToDto.TrackingList(this.GetTrackingsByDeliveryDetailIdsPOCO(dldIds))?.ToList<ITrackingDto>();
            this.ExpandTrackings(trackings, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, StockArticleExpandMode.None);
            return trackings;
        }

        public List<ITracking> GetTrackingsByDeliveryDetailIdsPOCO(HashSet<int> dldIds)
        {
            return this.trackingRepository.GetTrackingsByDeliveryDetailIds(dldIds);
        }

        public void DeleteCertificateReference(int crtId)
        {
            this.trackingRepository.DeleteCertificateReference(crtId);
        }

        public List<ITrackingDto> GetIsLinkedToNST(HashSet<int> trkIds)
        {
            // Uses the same null handling and interface-list copy as GetTrackingsByNumbers.
            List<TrackingDto> trk = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetIsLinkedToNST(trkIds));
            if (trk == null)
            {
                return null;
            }
            else
            {
                return trk.ToList<ITrackingDto>();
            }
        }

        public List<ITrackingDto> GetTrackingByOrderIds(
            HashSet<int> ordIds,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode)
        {
            // Same fetch-map-expand sequence as the other lookups, keyed by order ids.
            List<ITrackingDto> trackings = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetTrackingByOrderIds(ordIds))?.ToList<ITrackingDto>();
            this.ExpandTrackings(trackings, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, StockArticleExpandMode.None);
            return trackings;
        }

        public List<ITrackingDto> GetTrackingsByCertificateIds(
            HashSet<int> crtIds,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode)
        {
            // Same fetch-map-expand sequence, keyed by certificate ids.
            List<ITrackingDto> trackings = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetTrackingsByCertificateIds(crtIds))?.ToList<ITrackingDto>();
            this.ExpandTrackings(trackings, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, StockArticleExpandMode.None);
            return trackings;
        }

        public ITrackingBarcodeInfoDto GetTrackingBarcodeInfos(ITrackingBarcodeArgsDto trackingBarcodeArgs)
        {
            // Each part of the result stays unset when its id is absent or its lookup returns
            // nothing, so callers must allow a partially filled result.
            ITrackingBarcodeInfoDto result = new TrackingBarcodeInfoDto();

            // Get tracking
            TrackingListFilterDto filterTrk = new TrackingListFilterDto
            {
                TrackingId = trackingBarcodeArgs.TrackingId.GetValueOrDefault(),
                ExpandMode = trackingBarcodeArgs.ExpandMode,
            };
            // When plate offcuts are requested, the delivery expand mode is also set to
            // OrderModifiedBy. A missing TrackingId becomes 0 through GetValueOrDefault.
            if (filterTrk.ExpandMode.HasFlag(TrackingExpandMode.PlateOffcut))
            {
                filterTrk.DeliveryExpandMode = DeliveryExpandMode.OrderModifiedBy;
            }

            List<ITrackingDto> trackings = this.GetTrackings(filterTrk);
            if (trackings != null && trackings.Count > 0)
            {
                // Only the first match is used. The 'as' cast leaves Tracking null if the element
                // is not a TrackingDto.
                result.Tracking = trackings.First() as TrackingDto;
            }

            // Get location
            if (trackingBarcodeArgs.LocationId > 0)
            {
                // The location is looked up only for a positive LocationId, and the first returned
                // location is kept.
                List<ILocationDto> bradavanLocation = this.baseInfoService.Value.GetLocations(-1, null, trackingBarcodeArgs.LocationId);
                if (bradavanLocation != null && bradavanLocation.Count > 0)
                {
                    result.Location = bradavanLocation.First() as LocationDto;
                }
            }

            // Get plate-offcut
            if (trackingBarcodeArgs.PlateOffcutId.HasValue && trackingBarcodeArgs.PlateOffcutId > 0)
            {
                // The nullable id is checked for a value and for positivity before it is wrapped
                // in a one-element set.
                List<IPlateOffcutDto> bradavanPlateOffcut = this.nestingService.Value.GetPlateOffcutsByIds(new HashSet<int> { trackingBarcodeArgs.PlateOffcutId.Value });
                if (bradavanPlateOffcut != null && bradavanPlateOffcut.Count > 0)
                {
                    result.PlateOffcut = bradavanPlateOffcut.First() as PlateOffcutDto;
                }
            }

            // Done
            return result;
        }

        /// <summary>
        /// LoadParameters is called for the pattern, prefix and separator codes before any of them
        /// is read. A separator is required for every pattern except Increment, and a prefix only
        /// for the three prefix patterns. For example, with prefix TR, separator "-", a year ending
        /// in 24, the third month and index 15, PrefixYearMonthIncrement yields "TR-24-3-15".
        /// </summary>
        public string GetNewTrackingNumber(int cpyId, DateTime creationDate)
        {
            string separator = null;
            TrackingAutoNumberPattern pattern;
            string prefix = null;
            int index;
            string newTrackingNumber;
            ((SolveVanBaseConfiguration)SpConfiguration.Value.GetCompanyConfiguration(cpyId)).LoadParameters(
                ParameterCode.TrackingAutoNumberPattern,
                ParameterCode.TrackingAutoNumberPrefix,
                ParameterCode.TrackingAutoNumberSeparator);

            // The configuration is fetched again for each read instead of being kept in a local
            // variable.
            pattern = SpConfiguration.Value.GetCompanyConfiguration(cpyId).TrackingAutoNumberPattern;
            if (pattern != TrackingAutoNumberPattern.Increment)
            {
                separator = SpConfiguration.Value.GetCompanyConfiguration(cpyId).TrackingAutoNumberSeparator;
                if (separator == null || separator == string.Empty)
                {
                    throw new SpInvalidArgumentException($"Empty tracking auto number separator but auto number is enable!");
                }
            }

            if(pattern == TrackingAutoNumberPattern.PrefixIncrement ||
                pattern == TrackingAutoNumberPattern.PrefixYearIncrement ||
                pattern == TrackingAutoNumberPattern.PrefixYearMonthIncrement)
            {
                prefix = SpConfiguration.Value.GetCompanyConfiguration(cpyId).TrackingAutoNumberPrefix;
                if (prefix == null || prefix == string.Empty)
                {
                    throw new SpInvalidArgumentException($"Empty tracking auto number prefix but auto number is enable!");
                }
            }

            // Increment and PrefixIncrement leave year and month null, so the repository counter
            // is requested without them.
            int? year = null, month = null;
            switch (pattern)
            {
                case TrackingAutoNumberPattern.Increment:
                    break;
                case TrackingAutoNumberPattern.YearIncrement:
                    year = creationDate.Year;
                    break;
                case TrackingAutoNumberPattern.YearMonthIncrement:
                    year = creationDate.Year;
                    month = creationDate.Month;
                    break;
                case TrackingAutoNumberPattern.PrefixYearIncrement:
                    year = creationDate.Year;
                    break;
                case TrackingAutoNumberPattern.PrefixYearMonthIncrement:
                    year = creationDate.Year;
                    month = creationDate.Month;
                    break;
            }

            // Keeps the last two digits of the year as an integer, so a leading zero is lost: a
            // year ending in 07 becomes 7. The month is not padded either.
            if(year != null)
            {
                int _yy = year.Value;
                year = _yy.ToString().Right(2).ToInt32(0);
            }

            // The next index comes from the repository for this company, scoped by the year and
            // month values, which may be null.
            index = this.trackingRepository.GetNextTrackingNumber(cpyId, year, month);
            switch (pattern)
            {
                case TrackingAutoNumberPattern.Increment:
                    newTrackingNumber = $"{index}";
                    break;
                case TrackingAutoNumberPattern.YearIncrement:
                    newTrackingNumber = $"{year}{separator}{index}";
                    break;
                case TrackingAutoNumberPattern.YearMonthIncrement:
                    newTrackingNumber = $"{year}{separator}{month}{separator}{index}";
                    break;
                case TrackingAutoNumberPattern.PrefixIncrement:
                    newTrackingNumber = $"{prefix}{separator}{index}";
                    break;
                case TrackingAutoNumberPattern.PrefixYearIncrement:
                    newTrackingNumber = $"{prefix}{separator}{year}{separator}{index}";
                    break;
                case TrackingAutoNumberPattern.PrefixYearMonthIncrement:
                    newTrackingNumber = $"{prefix}{separator}{year}{separator}{month}{separator}{index}";
                    break;
                // A pattern value not listed above produces a null tracking number rather than an
                // exception.
                default:
                    newTrackingNumber = null;
                    break;
            }

            return newTrackingNumber;
        }

        /// <summary>
        /// Delegates directly to the repository; the dictionary can hold a null index for an origin
        /// number.
        /// </summary>
        public Dictionary<string, int?> GetLastTrackingIndexForScrapReintegration(int companyId, HashSet<string> originTrackingNumberList)
        {
            return this.trackingRepository.GetLastTrackingIndexForScrapReintegration(companyId, originTrackingNumberList);
        }
    }
}
