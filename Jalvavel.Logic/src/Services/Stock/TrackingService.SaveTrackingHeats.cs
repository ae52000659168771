/*
 * Synchronises the heat records stored under each tracking with the heat lists sent in tracking
 * DTOs, and copies certificate data onto nesting stock rows reached through bookings.
 * SaveTrackingHeats compares the incoming heats with what the repository holds and sorts them into
 * a HeatManager's create, update and delete lists. It passes that manager to
 * UpdateNestingStockHeatNumbers, applies it through the repository, then re-reads the heats to
 * build its result. The two certificate helpers both go from tracking ids to bookings with a
 * nesting id, then to nesting stock rows, and save the changed rows in one batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class TrackingService : ServiceBase, ITrackingService
    {
        #region Methods

        /// <summary>
        /// Returns one DTO per distinct tracking id, holding only the Id and the heats re-read
        /// after saving, so callers get database-assigned ids rather than their own input.
        /// </summary>
        public List<ITrackingDto> SaveTrackingHeats(List<ITrackingDto> trackings)
        {
            #region SaveDispatchTrackings

            if (trackings == null)
            {
                throw new ArgumentNullException("dispatchTrackings");
            }

            var trackingIds = new HashSet<int>();
            var heatManager = new HeatManager();

            // An empty list passes the null check but skips all work and falls through to the
            // empty result at the end.
            if (trackings?.Any() == true)
            {
                // The id set removes duplicates, so the final result has one entry per tracking id
                // even when the input repeats an id.
                trackingIds = trackings.Select(trk => trk.Id).ToHashSet();

                //*********************************
                // DELETE + CREATE + UPDATE
                //*********************************
                var heatDic = GetHeatByTrkIdsDictionary(trackingIds);
                // Each tracking takes one of three paths: it has stored heats and sends heats
                // (create, update or delete per heat), it has stored heats and sends none (delete
                // all), or it has no stored heats (create all sent heats).
                foreach (var Tracking in trackings)
                {
                    // Collects the ids kept by this tracking's update pass; any stored heat
                    // missing from it is deleted below.
                    var heatIds = new HashSet<int>();
                    if (heatDic != null && heatDic.TryGetValue(Tracking.Id, out var heatDbList))
                    {
                        if (Tracking.Heats?.Any() == true)
                        {
                            foreach (var heatDto in Tracking.Heats)
                            {
                                // A zero or negative Id marks a heat as new, and it is queued for
                                // insert under the current tracking.
                                if (heatDto.Id <= 0)
                                {
                                    //new item
                                    var heat = TrackingMapper.ToPoco.HeatDto(heatDto as HeatDto);
                                    heat.TrackingId = Tracking.Id;
                                    heatManager.ToCreateList.Add(heat);
                                    continue;
                                }

                                //item to update
                                if (heatDbList?.FirstOrDefault(dbItem => dbItem.Id == heatDto.Id) != null)
                                {
                                    heatIds.Add(heatDto.Id);
                                    heatManager.ToUpdateList.Add(TrackingMapper.ToPoco.HeatDto(heatDto as HeatDto));
                                }
                                //item not found in DATABASE but sent with a positive Id : IN space error
                                else
                                {
                                    // Throwing here happens before the repository call, so no heat
                                    // change from this request is applied when any single heat id
                                    // is unknown.
                                    throw GetBusinessErrorLogicException(
                                        BusinessErrorMessageEnum.ThisElementCouldntBeUpdatedBecauseDoesntExist,
                                        string.Format(TranslationResourceService.CurrentLibraryTranslations.TrackingLinesCantBeUpdated, heatDto.Id)
                                    );
                                }
                            }

                            //manage DELETE
                            if (heatDbList?.Any() == true)
                            {
                                foreach (var heatDbItem in heatDbList)
                                {
                                    if (!heatIds.Contains(heatDbItem.Id))
                                    {
                                        heatManager.ToDeleteList.Add(heatDbItem.Id);
                                    }
                                }
                            }
                        }
                        //all is deleted
                        else
                        {
                            // A null or empty Heats list on a tracking that has stored heats is
                            // read as a request to remove every one of them.
                            foreach (var heatDbItem in heatDbList)
                            {
                                heatManager.ToDeleteList.Add(heatDbItem.Id);
                            }
                        }
                    }
                    //No Heat in DATABASE for that tracking
                    else
                    {
                        if (Tracking.Heats?.Any() == true)
                        {
                            foreach (var heatDto in Tracking.Heats)
                            {
                                //new item
                                var heat = TrackingMapper.ToPoco.HeatDto(heatDto as HeatDto);
                                // The Id is reset because, with nothing stored for this tracking,
                                // any sent id cannot refer to an existing heat.
                                heat.Id = 0; // ensure it's a new insert
                                heat.TrackingId = Tracking.Id;
                                heatManager.ToCreateList.Add(heat);
                            }
                        }
                    }
                }

                //update nesting stock if needed
                var heatContext = new ei { heatManager = heatManager, trackingIds = trackingIds, trackings = trackings };
                // Runs before ManageHeats, so it receives the pending create, update and delete
                // lists while the stored heats are still unchanged.
                UpdateNestingStockHeatNumbers(ref heatContext);

                trackingRepository.ManageHeats(heatManager);

                //*********************************
                // GET
                //*********************************
                var heatsDtoDic = GetHeatByTrkIdsDictionary(trackingIds);
                var result = new List<ITrackingDto>();
                // Output order follows the id set, not the order of the input list.
                foreach (var trkId in trackingIds)
                {
                    if (heatsDtoDic != null && heatsDtoDic.TryGetValue(trkId, out var heatDtos))
                    {
                        var trkDto = new TrackingDto
                        {
                            Id = trkId,
                            Heats = new HeatDtoList(heatDtos != null ? heatDtos.Cast<HeatDto>() : null)
                        };
                        result.Add(trkDto);

                        continue;
                    }

                    // Trackings left with no heats still appear in the result, with an empty list
                    // instead of null.
                    var trkDtoEmpty = new TrackingDto
                    {
                        Id = trkId,
                        Heats = new HeatDtoList()
                    };
                    result.Add(trkDtoEmpty);
                }

                return result;
            }
            #endregion

            return new List<ITrackingDto>();
        }

        /// <summary>
        /// Passes straight through to the repository and returns its value unchanged.
        /// </summary>
        public int DeleteHeatByTrackingIds(HashSet<int> trkIds)
        {
            return trackingRepository.DeleteHeatByTrackingIds(trkIds);
        }

        public int DeleteHeatsByCertificateIds(HashSet<int> crtIds)
        {
            return trackingRepository.DeleteHeatsByCertificateIds(crtIds);
        }

        /// <summary>
        /// Retrieves a list of heat data transfer objects (DTOs) based on the provided tracking IDs.
        /// </summary>
        /// <param name="trkIds">A hash set containing tracking IDs to filter the heat data.</param>
        /// <returns>
        /// A list of <see cref="IHeatDto"/> objects that match the specified tracking IDs, or null if no data is found.
        /// </returns>
        public List<IHeatDto> GetHeatByTrkIds(HashSet<int> trkIds)
        {
            // The mapper's null result is passed on as null; otherwise the heats are returned
            // typed as IHeatDto.
            var dtos = TrackingMapper.ToDto.HeatList(trackingRepository.GetHeatByTrkIds(trkIds));
            if (dtos == null)
            {
                return null;
            }

            return dtos.ToList<IHeatDto>();
        }

        /// <summary>
        /// Retrieves a dictionary of heat data transfer objects (DTOs) grouped by their associated tracking IDs.
        /// </summary>
        /// <param name="trkIds">A hash set containing tracking IDs to filter the heat data.</param>
        /// <returns>
        /// A dictionary where the key is the tracking ID and the value is a list of <see cref="IHeatDto"/> objects,
        /// or null if no data is found.
        /// </returns>
        public Dictionary<int, List<IHeatDto>> GetHeatByTrkIdsDictionary(HashSet<int> trkIds)
        {
            // Grouping by tracking id is done by the mapper; SaveTrackingHeats relies on this
            // being keyed by tracking id for both its comparison and its result.
            return TrackingMapper.ToDto.HeatTrackingDictionary(trackingRepository.GetHeatByTrkIds(trkIds));
        }

        protected IStockJsonExportParamDto GetExportParamDto(int cpyId)
        {
            // Resolves the export parameters for the given company id through baseInfoService.
            return baseInfoService.Value.GetStockJsonExportParam(cpyId);
        }

        /// <summary>
        /// Copies each tracking's certificate number, country and heat numbers onto the nesting
        /// stock rows created from that tracking's bookings.
        /// </summary>
        private void UpdateNestingStockFromCertificateTrackings(CertificateDto certificateDto)
        {
            var neststkToSave = new List<INeststk>();
            var trackingIds = certificateDto.Trackings.Select(trk => trk.Id).ToHashSet();
            if (trackingIds != null && trackingIds.Any())
            {
                var bookings = bookingService.Value.GetBookingsByTrackingIdsPOCO(trackingIds);
                // Only bookings with a positive NestingId are kept, so bookings not linked to
                // nesting never reach the stock lookup.
                var bookingIds = bookings?.Where(boo => boo.NestingId > 0).Select(boo => ((ILogicObjectInsert)boo).Id).ToHashSet();
                if (bookingIds != null && bookingIds.Any())
                {
                    var neststks = nestingStockService.Value.GetNestingStockByBookingIdsPOCO(bookingIds);
                    if (neststks != null && neststks.Any())
                    {
                        foreach (var neststkToProcess in neststks)
                        {
                            // A nesting stock row is tied to its booking by OriginId converted to
                            // an int, with 0 when conversion fails; for example OriginId "42"
                            // matches booking 42.
                            var matchingBooking = bookings.FirstOrDefault(boo => ((ILogicObjectInsert)boo).Id == ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(neststkToProcess.OriginId, 0));
                            if (matchingBooking != null)
                            {
                                // The booking's TrackingId picks the tracking whose certificate
                                // and heat numbers are copied; rows whose booking or tracking is
                                // not found are left unsaved.
                                ITrackingDto tracking = certificateDto.Trackings.FirstOrDefault(trk => trk.Id == matchingBooking.TrackingId);
                                if (tracking != null)
                                {
                                    neststkToProcess.Certificate = tracking.Certificate.Number;
                                    neststkToProcess.ExternalReference = tracking.HeatNumbers;
                                    neststkToProcess.CountryId = tracking.Certificate.CountryId;
                                    neststkToSave.Add(neststkToProcess);
                                }
                            }
                        }
                    }
                }
            }

            // Saving is skipped when nothing matched, and otherwise done in a single batch call.
            if (neststkToSave.Any())
            {
                nestingStockService.Value.SaveNestingStockListPOCO(neststkToSave);
            }
        }

        /// <summary>
        /// Pushes a changed certificate number or country to every nesting stock row reached
        /// through the certificate's trackings.
        /// </summary>
        private void UpdateNestingStockOnCertificateChange(ICertificateDto existingCertificate, ICertificateDto certificateUpdated)
        {
            // When neither the number nor the country changed, nothing is read or written.
            if (existingCertificate.Number == certificateUpdated.Number && existingCertificate.CountryId == certificateUpdated.CountryId)
            {
                return;
            }

            var neststkToSave = new List<INeststk>();
            // Trackings are re-read by certificate id with no expansion, since only their ids are
            // needed to find the bookings.
            var trackings = GetTrackingsByCertificateIds(
                new HashSet<int> { certificateUpdated.Id },
                TrackingExpandMode.None,
                CertificateExpandMode.None,
                DeliveryExpandMode.None,
                DeliveryDetailExpandMode.None);
            var trackingIds = trackings.Select(trk => trk.Id).ToHashSet();
            if (trackingIds != null && trackingIds.Any())
            {
                var bookings = bookingService.Value.GetBookingsByTrackingIdsPOCO(trackingIds);
                var bookingIds = bookings?.Where(boo => boo.NestingId > 0).Select(boo => ((ILogicObjectInsert)boo).Id).ToHashSet();
                if (bookingIds != null && bookingIds.Any())
                {
                    var neststks = nestingStockService.Value.GetNestingStockByBookingIdsPOCO(bookingIds);
                    if (neststks != null && neststks.Any())
                    {
                        // Unlike the per-tracking copy, every row found gets the same number and
                        // country, and ExternalReference is left as it was.
                        foreach (var neststk in neststks)
                        {
                            neststk.Certificate = certificateUpdated.Number;
                            neststk.CountryId = certificateUpdated.CountryId;
                            neststkToSave.Add(neststk);
                        }
                    }
                }
            }

            // Saving is skipped when no rows were found, and otherwise done in a single batch
            // call.
            if (neststkToSave.Any())
            {
                nestingStockService.Value.SaveNestingStockListPOCO(neststkToSave);
            }
        }

        #endregion

    }
}
