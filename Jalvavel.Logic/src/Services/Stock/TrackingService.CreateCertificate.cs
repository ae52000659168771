/*
 * Creates, updates, saves and deletes certificates for the tracking service, each inside a
 * transaction scope built from an optional token. Saving updates when the id is positive and
 * creates otherwise, then may export the result. Creation first reconciles certificates that
 * already exist for the same number and supplier and detaches them from the incoming trackings. It
 * then checks each tracking's supplier against its delivery order, persists, creates analysis
 * plans and attaches documents. Deletion removes documents, heats, analysis plans and references
 * before the certificate rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Documents;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Documents;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.Enums;
using ZalneBex.Enums.Analysis;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class TrackingService : ServiceBase, ITrackingService
    {
        public ICertificateDto CreateCertificate(ICertificateDto certificateDto, byte[]? transactionToken = null)
        {
            // The mapped POCO, not the incoming DTO, is what the reconciliation steps below change
            // and what gets persisted. Document handling later reads the original DTO.
            var certificate = TrackingMapper.ToPoco.CertificateDto(certificateDto);
            using (var transactionScope = GetTransactionScope(transactionToken))
            {
                // Reconciliation against stored certificates runs only for a new certificate. A
                // certificate that already has an id skips straight to the supplier check.
                if (certificate.Id == 0)
                {
                    if (certificate != null && certificate.Trackings?.Any() == true)
                    {
                        var existingCertificates = certificate.Trackings.Select(x => TrackingMapper.ToDto.Certificate(x.Certificate)).ToList();
                        // The repository lookup matches on certificate number and supplier. A null
                        // or empty result skips reconciliation.
                        var trackings = GetCertificatesByNumberAndSupplierId(existingCertificates.ToList<ICertificateDto>());
                        if (trackings != null && trackings.Any())
                        {
                            foreach (var existingCertificate in trackings)
                            {
                                // Incoming trackings are matched to a stored certificate by Number
                                // alone. Every tracking with that number is affected by the detach
                                // below.
                                var trackingsList = certificate.Trackings.Where(trk => trk.Certificate != null && trk.Certificate.Number == existingCertificate.Number).ToList();
                                var tracking = trackingsList.FirstOrDefault();

                                // Only the control date, shipping date, type index and country are
                                // compared. A change limited to CompanyId or OnlyAddDocuments does
                                // not trigger the update, even though both are copied when it
                                // runs.
                                if (existingCertificate.ControlDateTime != tracking.Certificate.ControlDateTime ||
                                    existingCertificate.ShippingDateTime != tracking.Certificate.ShippingDateTime ||
                                    existingCertificate.CertificateType?.Index != tracking.Certificate.CertificateType?.Index ||
                                    existingCertificate.CountryId != tracking.Certificate.CountryId)
                                {
                                    existingCertificate.ControlDateTime = tracking.Certificate.ControlDateTime;
                                    existingCertificate.ShippingDateTime = tracking.Certificate.ShippingDateTime;
                                    existingCertificate.CertificateType = EnumValueMapper.ToDto.EnumValue(tracking.Certificate.CertificateType);
                                    existingCertificate.CountryId = tracking.Certificate.CountryId;
                                    existingCertificate.CompanyId = tracking.Certificate.CompanyId;
                                    existingCertificate.OnlyAddDocuments = tracking.Certificate.OnlyAddDocuments;
                                    UpdateCertificate(existingCertificate);
                                }

                                // Clearing Certificate on these trackings means the supplier check
                                // below falls back to the parent certificate's supplier for them.
                                trackingsList.ForEach(x => x.Certificate = null);

                            }
                        }
                    }
                }


                // The hash set drops duplicate tracking ids, so each stored tracking is loaded
                // once together with its delivery.
                var trackingIds = certificate.Trackings?.Select(trk => trk.Id).ToHashSet();
                if (trackingIds != null && trackingIds.Any())
                {
                    var trackings = GetTrackingsByIds(trackingIds, TrackingExpandMode.Delivery);
                    // If none of the ids is found, the whole check is skipped and no error is
                    // raised. The not-found error fires only when some of the ids load and others
                    // do not.
                    if (trackings != null && trackings.Any())
                    {
                        foreach (var trackingToCreate in certificate.Trackings)
                        {
                            var tracking = trackings.FirstOrDefault(x => x.Id == trackingToCreate.Id);
                            if (tracking == null)
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.CertificateNotExists, String.Format(resxAnalysis.CertificateDoNotExistsInDatabase, trackingToCreate.Id));
                            var delivery = tracking.Delivery;
                            if (delivery?.Order != null)
                            {
                                // A tracking certificate without a supplier inherits the parent's.
                                // For example, tracking supplier null, parent supplier 7 and order
                                // SupplierId 9 makes supplierToCheck 7, and the error reports 7
                                // and 9.
                                if (trackingToCreate.Certificate != null && trackingToCreate.Certificate.Supplier is null)
                                    trackingToCreate.Certificate.Supplier = certificate.Supplier;
                                var supplierToCheck = trackingToCreate.Certificate?.Supplier ?? certificate.Supplier;
                                if (supplierToCheck.Id != tracking.Delivery.Order.SupplierId)
                                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.CertificateNotMatchingSupplier, String.Format(resxAnalysis.AssignCertificateToOrder, supplierToCheck.Id, tracking.Delivery.Order.SupplierId));
                            }
                        }
                    }
                }

                var certificateCreated = trackingRepository.CreateCertificate(certificate);
                // Analysis plans are built from the caller's DTO, not from the reconciled POCO.
                CreateAnalysisPlans(certificateDto);

                // Records certificate ids whose documents are already handled, so trackings that
                // share one certificate save its documents only once.
                var addedCertificates = new HashSet<int>();
                foreach (var trackingDto in certificateDto.Trackings)
                {
                    // Created trackings are matched back to the DTO trackings by Number. With
                    // duplicate numbers, the first match wins.
                    var addedTracking = certificateCreated.Trackings.FirstOrDefault(trk => trk.Number == trackingDto.Number);
                    if (addedTracking is null)
                        throw new ArgumentNullException(resxCommon.ErrorTrackingCantBeNull);
                    if (trackingDto.Certificate is not null)
                        trackingDto.Certificate.Id = addedTracking.CertificateId ?? addedTracking.Certificate.Id;
                    var certificateKey = trackingDto.Certificate?.Id ?? 0;
                    // A key of 0 means the tracking has no certificate, so document handling is
                    // skipped.
                    if (certificateKey > 0)
                    {
                        if (!addedCertificates.Contains(certificateKey))
                        {
                            if (trackingDto.Certificate != null)
                            {
                                if (trackingDto.Certificate.Documents?.Count > 0)
                                {
                                    foreach (IDocumentDto certificatesDocumentDto in trackingDto.Certificate.Documents)
                                    {
                                        // Documents without an origin key are tied to the newly
                                        // created certificate.
                                        if (certificatesDocumentDto.OriginKey1 is null)
                                        {
                                            certificatesDocumentDto.OriginKey1 = addedTracking.Certificate.Id;
                                        }
                                    }
                                    // DocumentFlag 1 saves only the documents. Any other value
                                    // runs a full UpdateCertificate, which saves documents and the
                                    // certificate row.
                                    if (trackingDto.Certificate.DocumentFlag == 1)
                                    {
                                        ICertificate poco = TrackingMapper.ToPoco.CertificateDto(trackingDto.Certificate);
                                        addedTracking.Certificate.Documents = documentService.Value.SaveDocumentsPOCO(trackingDto.Certificate.CompanyId, new List<IDocumentOrigin> { poco });
                                    }
                                    else
                                    {
                                        ICertificateDto targetUpdatedCertificateDto = UpdateCertificate(trackingDto.Certificate);
                                        addedTracking.Certificate = TrackingMapper.ToPoco.CertificateDto(targetUpdatedCertificateDto);
                                    }

                                    // The key is recorded only when documents existed. A
                                    // certificate seen first without documents can still be
                                    // handled for a later tracking that carries them.
                                    addedCertificates.Add(certificateKey);
                                }
                            }
                        }
                    }
                }

                // Any exception thrown earlier leaves the scope uncompleted, so the creation,
                // updates and document saves commit together or not at all.
                transactionScope.Complete();

                // addedTracking belongs to certificateCreated.Trackings, so document changes made
                // above appear in the returned DTO.
                return TrackingMapper.ToDto.Certificate(certificateCreated);
            }
        }

        /// <summary>
        /// Loads the stored certificate first for two reasons: a missing id throws before anything
        /// is written, and OnCertificateUpdated receives both the old and the new state.
        /// </summary>
        public ICertificateDto UpdateCertificate(ICertificateDto certificateDto, byte[]? transactionToken = null)
        {
            using (var transactionScope = GetTransactionScope(transactionToken))
            {
                var certificate = TrackingMapper.ToPoco.CertificateDto(certificateDto);
                var existingCertificateDto = this.GetCertificatesByIds(new HashSet<int> { certificate.Id });
                ICertificateDto? existingCertificate = (existingCertificateDto != null) ? existingCertificateDto.FirstOrDefault() : null;
                if (existingCertificate == null)
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.CertificateNotExists, String.Format(resxAnalysis.CertificateDoNotExistsInDatabase, certificate.Id));
                // Documents are saved before the certificate row is updated. Both writes share the
                // scope, so a failure in either rolls back both.
                var coaDocuments = documentService.Value.SaveDocumentsPOCO(certificateDto.CompanyId, new List<IDocumentOrigin> { certificate });
                var certificateUpdated = trackingRepository.UpdateCertificate(certificate);
                OnCertificateUpdated(existingCertificate, certificateUpdated);
                // Documents on the updated certificate are replaced only when saving returned
                // some. Otherwise the repository's result is kept as is.
                if (coaDocuments != null && coaDocuments.Count > 0)
                {
                    certificateUpdated.Documents = coaDocuments;
                }
                transactionScope.Complete();

                return TrackingMapper.ToDto.Certificate(certificateUpdated);
            }
        }

        /// <summary>
        /// Wraps create or update and the optional export in one scope, passing the same token to
        /// the inner calls.
        /// </summary>
        public ICertificateDto SaveCertificate(ICertificateDto certificateDto, byte[]? transactionToken = null)
        {
            if (certificateDto == null) throw new ArgumentNullException(nameof(certificateDto));
            ICertificateDto? certificateDtoResult = null; 
            using (var transactionScope = GetTransactionScope(transactionToken))
            {
                if (certificateDto.Id > 0)
                    certificateDtoResult = UpdateCertificate(certificateDto, transactionToken);
                else
                    certificateDtoResult = CreateCertificate(certificateDto, transactionToken);
                // Export runs only when a result exists and the company has the integration
                // enabled.
                if (certificateDtoResult != null &&  IsPniIntegrationEnabled(certificateDto.CompanyId))
                    exportDataService.Value.ExportDelivery(GetExportParamDto(certificateDto.CompanyId), certificateDtoResult, transactionToken);
                transactionScope.Complete();
            }

            return certificateDtoResult;
        }

        /// <summary>
        /// Uses its own new TransactionScope rather than a token-derived one. Dependants are
        /// removed in order: documents, heats, analysis plans, references, and then the certificate
        /// rows.
        /// </summary>
        public int DeleteCertificates(HashSet<int> crtIds)
        {
            // The returned count covers deleted heats and certificates only. Document, plan and
            // reference deletions are not counted.
            var recordsDeleted = 0;
            using (TransactionScope transactionScope = new TransactionScope())
            {
                // One delete request is built per certificate id, with the certificate document
                // origin.
                List<IDeleteDocumentInfoDto> documentInfo = crtIds.Select(r => new DeleteDocumentInfoDto {
                    OriginKey1 = r, Origin = ZalneBex.Enums.Documents.DocumentOrigins.Certificate
                }).ToList<IDeleteDocumentInfoDto>();
                documentService.Value.DeleteDocuments(documentInfo);

                recordsDeleted += DeleteHeatsByCertificateIds(crtIds);

                DeleteAnalysisPlans(crtIds);

                foreach (var crtId in crtIds)
                    DeleteCertificateReference(crtId);

                recordsDeleted += trackingRepository.DeleteCertificates(crtIds);
                transactionScope.Complete();
            }

            return recordsDeleted;
        }

        #region Certificates
        /// <summary>
        /// Returns null for null or empty input, and when the repository returns null. Otherwise
        /// the matches are mapped back to DTOs.
        /// </summary>
        public List<ICertificateDto>? GetCertificatesByNumberAndSupplierId(List<ICertificateDto> certificates)
        {
            if (certificates != null && certificates.Any())
            {
                var trackingsPoco = certificates.Select(x => TrackingMapper.ToPoco.CertificateDto(x)).ToList();
                trackingsPoco = this.trackingRepository.GetCertificatesByNumberAndSupplierId(trackingsPoco);
                if (trackingsPoco == null)
                    return null;
                return trackingsPoco.Select(x => TrackingMapper.ToDto.Certificate(x)).ToList<ICertificateDto>();
            }
            return null;
        }
        
        /// <summary>
        /// Passes the ids straight to the repository and returns its POCOs without mapping.
        /// </summary>
        public List<ICertificate> GetCertificateWithNbTrackingsPOCO(HashSet<int> crtIds)
        {
            return this.trackingRepository.GetCertificateWithNbTrackings(crtIds);
        }
        #endregion
    }
}
