/*
 * Handles stock certificates, trackings and heats by delegating almost every call unchanged to the
 * tracking provider. Supplier lookups go to the supplier provider and heat management goes to a
 * lazily created manager provider. CreateCertificate carries the real logic: it saves a
 * certificate, creates new per-tracking certificates and heats in provider batches opened and
 * closed by Begin and End calls, saves the trackings, then relinks the returned trackings to their
 * certificates and heats. GetCertificatesByNumberAndSupplierId builds a deduplicated number and
 * supplier filter before querying.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Mappers.Stock;
using System.Linq;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    /// <summary>
    /// Repository de tracking
    /// </summary>
    internal class TrackingRepository : RepositoryBase, ITrackingRepository
    {
        #region Attributs

        #region Caches

        #endregion

        #region Autres attributs

        /// <summary>
        /// StockArticle provider
        /// </summary>
        private IStockArticleProvider stockArticleProvider;

        /// <summary>
        /// Provider Tracking
        /// </summary>
        private ITrackingProvider trackingProvider;

        /// <summary>
        /// Implémentation du Supplier provider
        /// </summary>
        private ISupplierProvider supplierProvider;

        /// <summary>
        /// Fournisseur de Manager provider
        /// </summary>
        private Lazy<IManagerProvider> managerProvider;

        #endregion
        #endregion Attributs

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="trackingProvider">Tracking provider</param>
        /// <param name="stockArticleProvider">StockArticle provider</param>
        /// <param name="supplierProvider">Supplier provider</param>
        /// <param name="managerProvider">Manager provider</param>
        public TrackingRepository(ITrackingProvider trackingProvider, IStockArticleProvider stockArticleProvider, ISupplierProvider supplierProvider, Lazy<IManagerProvider> managerProvider)
        {
            // Providers are stored as given with no null checks; a null one fails only when a
            // method that uses it is called.
            this.trackingProvider = trackingProvider;
            this.stockArticleProvider = stockArticleProvider;
            // Wrapped in Lazy, so the manager provider is only built when ManageHeats first reads
            // Value; no other method touches it.
            this.managerProvider = managerProvider;
            // The supplier provider serves only GetOrderSupplierFromTrackingId; all other calls go
            // through the tracking provider.
            this.supplierProvider = supplierProvider;
        }

        #endregion

        #region Méthodes

        #region Méthodes publiques

        #region Certificate

        /// <summary>
        /// Récupère les certificats
        /// </summary>
        /// <param name="cpyId">L'identifiant de la société</param>
        /// <param name="ordId">L'identifiant de la commande</param>
        /// <param name="supId">L'identifiant du fournisseur</param>
        /// <param name="crtId">L'identifiant du certificat</param>
        /// <param name="trkId">L'identifiant du tracking</param>
        /// <param name="staId">L'identifiant de l'article de stock</param>
        /// <returns>Liste contenant les certificats</returns>
        public List<ICertificate> GetCertificates(int cpyId = -1, int ordId = -1, int supId = -1, int crtId = -1, int trkId = -1, int staId = -1)
        {
            // Every filter defaults to -1 and is passed to the provider unchanged, so which values
            // count as unset is decided there.
            return this.trackingProvider.GetCertificates(cpyId, ordId, supId, crtId, trkId, staId);
        }

        /// <summary>
        /// Création d'un certificat
        /// </summary>
        /// <param name="certificateId">Identifiant du certificat</param>
        /// <param name="certificateExpandMode">Mode de chargement du certificat</param>
        /// <returns>Certificat</returns>
        public Objects.Stock.ICertificate GetCertificate(int certificateId, CertificateExpandMode certificateExpandMode)
        {
            // The expand mode is forwarded with the id and not examined here.
            return this.trackingProvider.GetCertificate(certificateId, certificateExpandMode);
        }

        /// <inheritdoc cref="ITrackingRepository.CreateCertificate(ICertificate)"/>
        public ICertificate CreateCertificate(ICertificate certificate)
        {
            // Holds the input tracking matched to each returned tracking during relinking. The
            // parent certificate is created before the null check below, so the provider receives
            // the argument even when it is null, and its result is what the method returns.
            ITracking existTracking;
            //créer le certificat en Base
            ICertificate certificateCreated = this.trackingProvider.CreateCertificate(certificate);

            // Per-tracking work runs only when the certificate has at least one tracking;
            // otherwise the created certificate is returned with no tracking or heat handling and
            // no mapper call.
            if (certificate != null && certificate.Trackings?.Count > 0)
            {
                // This flag records whether BeginCreateCertificates has been called, so that batch
                // is opened at most once and EndCreateCertificates is called only if it was
                // opened.
                bool areHeatsCreated = false;
                // Certificates created in this call, used to reuse one certificate for trackings
                // sharing a number and later to relink returned trackings by CertificateId.
                List<ICertificate> certificates = new List<ICertificate>();
                foreach (var newTracking in certificate.Trackings)
                {
                    // Only a tracking carrying a certificate object but no stored certificate id
                    // (null or 0) gets a certificate created; trackings already pointing at a
                    // certificate skip this block but still reach the heat step.
                    if (newTracking.Certificate != null && newTracking.CertificateId.GetValueOrDefault() == 0)
                    {
                        if (!areHeatsCreated)
                        {
                            this.trackingProvider.BeginCreateCertificates();
                            areHeatsCreated = true;
                        }

                        //Vérifier si le certificat que l'on doit créer a déjà été créé dans une précédente passe de la boucle.
                        var certificateAlreadyCreated = certificates.FirstOrDefault(cert => cert.Number == newTracking.Certificate.Number);
                        // Matching is by Number alone. Example: two trackings whose certificates
                        // are both numbered A lead to one CreateCertificate call; the second
                        // tracking receives the first one's Id and its own certificate object is
                        // not sent to the provider.
                        if (certificateAlreadyCreated != null)
                        {
                            //Si oui, associé ce certificat au tracking qu'on doit créer
                            newTracking.CertificateId = certificateAlreadyCreated.Id;
                        }
                        else
                        {
                            //Initialiser les valeurs du certificat avec les valeurs globales, si ces valeurs sont nulle dans le certificat.
                            if (newTracking.Certificate.Supplier == null)
                            {
                                newTracking.Certificate.Supplier = certificate.Supplier;
                            }

                            if (newTracking.Certificate.ControlDateTime == null)
                            {
                                newTracking.Certificate.ControlDateTime = certificate.ControlDateTime;
                            }
                            
                            if (newTracking.Certificate.ShippingDateTime == null)
                            {
                                newTracking.Certificate.ShippingDateTime = certificate.ShippingDateTime;
                            }

                            if (newTracking.Certificate.CertificateType == null)
                            {
                                newTracking.Certificate.CertificateType = certificate.CertificateType;
                            }

                            if (newTracking.Certificate.CountryId == null)
                            {
                                newTracking.Certificate.CountryId = certificate.CountryId;
                            }

                            //Créer le certificat du tracking
                            ICertificate trackingCertificate = this.trackingProvider.CreateCertificate(newTracking.Certificate);
                            // A null result leaves the tracking's CertificateId unset and keeps
                            // the certificate out of the reuse list, so a later tracking with the
                            // same number tries to create it again.
                            if (trackingCertificate != null)
                            {
                                newTracking.CertificateId = trackingCertificate.Id;
                                TrackingMapper.UpdateCertificateProperties(newTracking.Certificate, trackingCertificate);

                                // Only certificates the provider returned are registered, and the
                                // registered object is the provider's result, not the tracking's
                                // own certificate.
                                certificates.Add(trackingCertificate);
                            }
                        }
                    }

                    //Créer les coulées associées aux tracking
                    if (newTracking.Heats?.Any(h => h.Id <= 0) == true)
                    {
                        // Runs only when the tracking has at least one heat with Id 0 or less;
                        // each such tracking opens and closes its own heat batch, so N trackings
                        // with new heats produce N Begin and End pairs.
                        this.trackingProvider.BeginCreateHeats();
                        foreach (var heat in newTracking.Heats)
                        {
                            if (heat.Id <= 0)
                            {
                                // A heat without a tracking id takes the tracking's current Id,
                                // read before UpdateTrackings below has saved the trackings.
                                if (heat.TrackingId <= 0)
                                {
                                    heat.TrackingId = newTracking.Id;
                                }

                                var heatCreated = this.trackingProvider.CreateHeat(heat);
                                if (heatCreated != null)
                                {
                                    // The new Id is copied onto the caller's heat, so a later pass
                                    // skips this heat whenever that Id is above 0; a null result
                                    // leaves the heat's Id unchanged.
                                    heat.Id = heatCreated.Id;
                                }
                            }
                        }
                        // Closed after every heat of this tracking, whether or not each CreateHeat
                        // call returned a result.
                        this.trackingProvider.EndCreateHeats();
                    }
                }

                //Créer des tracking en db
                List<ITracking> newTrackings = this.trackingProvider.UpdateTrackings(certificate.Trackings.ToList());

                // All input trackings were sent to UpdateTrackings as a new list, including those
                // that needed no certificate or heat; the returned list is relinked only when it
                // is non-null and non-empty.
                if (newTrackings != null && newTrackings.Count > 0)
                {
                    foreach (var newTracking in newTrackings)
                    {
                        //Mettre à jour le certificat des tracking sur l'objet métier
                        existTracking = certificate.Trackings.FirstOrDefault(trk => trk.Id == newTracking.Id);

                        // A tracking whose input certificate already has an Id above 0 keeps that
                        // object; otherwise its certificate is looked up among those created in
                        // this call by CertificateId, and stays null if none matches.
                        if (existTracking?.Certificate?.Id > 0)
                        {
                            newTracking.Certificate = existTracking.Certificate;
                        }
                        else
                        {
                            newTracking.Certificate = certificates.FirstOrDefault(cert => cert.Id == newTracking.CertificateId);
                        }
                        // Input trackings are matched to returned ones by Id; a returned tracking
                        // with no matching input tracking gets no heats copied over.
                        if (existTracking != null)
                        {
                            newTracking.Heats = existTracking.Heats;
                        }
                    }
                }

                // OfType keeps only returned items of the concrete Tracking type, and a null list
                // from the provider is passed on as null.
                TrackingMapper.UpdateCertificateProperties(certificate, certificateCreated, newTrackings != null ? newTrackings.OfType<Tracking>() : null);

                if (areHeatsCreated)
                {
                    // The certificate batch is closed only after all trackings are saved and
                    // relinked, so every per-tracking certificate creation falls inside it.
                    this.trackingProvider.EndCreateCertificates();
                }
            }
            // The provider's result is returned, not the input certificate, even though the
            // input's trackings and heats are updated along the way.
            return certificateCreated;
        }

        /// <inheritdoc cref="ITrackingRepository.UpdateCertificate(ICertificate)"/>
        public ICertificate UpdateCertificate(ICertificate certificate)
        {
            ICertificate certificateUpdated = this.trackingProvider.UpdateCertificate(certificate);
            // The mapper receives the input certificate, the updated one and the input's own
            // trackings; the provider's result is what is returned.
            TrackingMapper.UpdateCertificateProperties(certificate, certificateUpdated, certificate.Trackings);
            return certificateUpdated;
        }

        /// <summary>
        /// Delete a certificate
        /// </summary>
        /// <param name="crtIds">The certificate id list</param>
        public int DeleteCertificates(HashSet<int> crtIds)
        {
            // Returns the provider's count; the set ensures each id is sent once.
            return this.trackingProvider.DeleteCertificates(crtIds);
        }

        /// <summary>
        /// Get the certificate id company
        /// </summary>
        /// <param name="crtId">Certificate id</param>
        /// <returns>The certificate id  company</returns>
        public int GetCertificateCompanyId(int crtId)
        {
            return this.trackingProvider.GetCertificateCompanyId(crtId);
        }

        /// <summary>
        /// Récupère les certificats par leur numéro et leur fournisseur
        /// </summary>
        /// <param name="certificates">Liste des certificats à tester</param>
        /// <returns>Liste des certificats déjà existants</returns>
        public List<ICertificate> GetCertificatesByNumberAndSupplierId(List<ICertificate> certificates)
        {
            // A null or empty list returns null without calling the provider, so callers must
            // handle null rather than an empty list.
            if(certificates != null && certificates.Any())
            {
                HashSet<(string numero, int supplierId)> existingCertificatesFilter = new HashSet<(string numero, int supplierId)>();

                foreach(var certificate in certificates)
                {
                    // Certificates with a null or empty number, or with no supplier or supplier
                    // Id, are left out of the filter. Example: (C1, supplier 5), (C1, supplier 5),
                    // (C1, no supplier) and (empty number, supplier 7) give the single pair (C1,
                    // 5).
                    if(!string.IsNullOrEmpty(certificate.Number))
                    {
                        int? supplierId = certificate?.Supplier?.Id;
                        if (supplierId !=  null)
                        {
                            int idFix = supplierId.GetValueOrDefault();
                            // A pair already in the set is not added again, so each number and
                            // supplier combination is queried once.
                            if ((!existingCertificatesFilter.Any((x) => x.numero == certificate.Number && x.supplierId == idFix)))
                            {
                                existingCertificatesFilter.Add((certificate.Number, idFix));
                            }
                        }
                    }
                }

                // If every certificate was left out, the provider still receives an empty filter
                // rather than the method returning null.
                return this.trackingProvider.GetCertificatesByNumberAndSupplierId(existingCertificatesFilter);
            }
            return null;
        }

        /// <summary>
        /// Recherche des certificats avec le nombre de tracking liés à ceux-ci
        /// </summary>
        /// <param name="crtIds">Ensemble des id des certificats à vérifier</param>
        /// <returns>la liste des certificats trouvés</returns>
        public List<ICertificate> GetCertificateWithNbTrackings(HashSet<int> crtIds)
        {
            return this.trackingProvider.GetCertificateWithNbTrackings(crtIds);
        }

        /// <summary>
        /// Recherche des certificats via leur id
        /// </summary>
        /// <param name="crtIds">Ensemble des id des certificats à récupérer</param>
        /// <returns>la liste des certificats trouvés</returns>
        public List<ICertificate> GetCertificatesByIds(HashSet<int> crtIds)
        {
            return this.trackingProvider.GetCertificatesByIds(crtIds);
        }

        #endregion

        #region Tracking

        /// <inheritdoc cref="ITrackingProvider.GetNotCertifiedTrackings(int)"/>
        public List<ITracking> GetNotCertifiedTrackings(int ordId)
        {
            return this.trackingProvider.GetNotCertifiedTrackings(ordId);
        }

        /// <inheritdoc cref="ITrackingRepository.GetTrackings(ITrackingListFilter)"/>
        public List<ITracking> GetTrackings(ITrackingListFilter trackingListFilter)
        {
            return this.trackingProvider.GetTrackings(trackingListFilter);
        }

        /// <inheritdoc cref="ITrackingRepository.GetTrackingsByIds(HashSet{int})"/>
        public List<ITracking> GetTrackingsByIds(HashSet<int> trackingIdList)
        {
            return this.trackingProvider.GetTrackingsByIds(trackingIdList);
        }

        /// <inheritdoc cref="ITrackingRepository.GetTrackingsWithLocation(HashSet{int})"/>
        public List<ITracking> GetTrackingsWithLocation(HashSet<int> trackingIdList)
        {
            return this.trackingProvider.GetTrackingsWithLocation(trackingIdList);
        }

        /// <inheritdoc cref="ITrackingRepository.GetTrackingsWithLocationAndMovement(HashSet{int})"/>
        public List<ITracking> GetTrackingsWithLocationAndMovement(HashSet<int> trackingIdList)
        {
            return this.trackingProvider.GetTrackingsWithLocationAndMovement(trackingIdList);
        }

        /// <inheritdoc cref="ITrackingRepository.GetTrackingsByNumbers(int, HashSet{string})"/>
        public List<ITracking> GetTrackingsByNumbers(int cpyId, HashSet<string> trackingNameList)
        {
            return this.trackingProvider.GetTrackingsByNumbers(cpyId, trackingNameList);
        }

        /// <inheritdoc cref="ITrackingRepository.GetTrackingByName(int, string)"/>
        public ITracking GetTrackingByName(int cpyId, string name)
        {
            return this.trackingProvider.GetTrackingByName(cpyId, name);
        }

        /// <inheritdoc cref="ITrackingRepository.GetAvailableTrackings(ITrackingListFilter)"/>
        public List<ITracking> GetAvailableTrackings(ITrackingListFilter trackingListFilter)
        {
            return this.trackingProvider.GetAvailableTrackings(trackingListFilter);
        }

        /// <inheritdoc cref="ITrackingRepository.GetAvailableTrackingsForManualBar(ITrackingListFilter)"/>
        public List<ITracking> GetAvailableTrackingsForManualBar(ITrackingListFilter trackingListFilter)
        {
            return this.trackingProvider.GetAvailableTrackingsForManualBar(trackingListFilter);
        }

        /// <inheritdoc cref="ITrackingRepository.GetOrderSupplierFromTrackingId(int)"/>
        public ISupplier GetOrderSupplierFromTrackingId(int trackingId)
        {
            // The only call routed to the supplier provider rather than the tracking provider.
            return this.supplierProvider.GetOrderSupplierFromTrackingId(trackingId);
        }

        /// <summary>
        /// Créer des tracking
        /// </summary>
        /// <param name="trackings">Liste des tracking à créer</param>
        public void CreateTrackings(List<ITracking> trackings)
        {
            // Unlike UpdateTrackings, this returns nothing; the provider's work is not reported
            // back here.
            this.trackingProvider.CreateTrackings(trackings);
        }

        /// <summary>
        /// Mettre à jour des tracking
        /// </summary>
        /// <param name="trackings">Liste des tracking à mettre à jour</param>
        public List<ITracking> UpdateTrackings(List<ITracking> trackings)
        {
            // CreateCertificate also calls this provider method to save the trackings of a new
            // certificate.
            return this.trackingProvider.UpdateTrackings(trackings);
        }

        /// <summary>
        /// Delete trackings
        /// </summary>
        /// <param name="trkIds">The tracking id list</param>
        public int DeleteTrackings(HashSet<int> trkIds)
        {
            return this.trackingProvider.DeleteTrackings(trkIds);
        }

        /// <inheritdoc cref="ITrackingProvider.GetTrackingsByDeliveryDetailIds(HashSet{int})"/>
        public List<ITracking> GetTrackingsByDeliveryDetailIds(HashSet<int> dldIds)
        {
            return this.trackingProvider.GetTrackingsByDeliveryDetailIds(dldIds);
        }
        
        /// <summary>
        /// Delete a certificate reference
        /// </summary>
        /// <param name="crtId">Certificate id</param>
        public void DeleteCertificateReference(int crtId)
        {
            this.trackingProvider.DeleteCertificateReference(crtId);
        }

        /// <inheritdoc cref="ITrackingRepository.GetIsLinkedToNST(HashSet{int})"/>
        public List<ITracking> GetIsLinkedToNST(HashSet<int> trkIds)
        {
            return this.trackingProvider.GetIsLinkedToNST(trkIds);
        }

        /// <inheritdoc cref="ITrackingRepository.GetTrackingByOrderIds(HashSet{int})" />
        public List<ITracking> GetTrackingByOrderIds(HashSet<int> ordIds)
        {
            return this.trackingProvider.GetTrackingByOrderIds(ordIds);
        }

        /// <inheritdoc cref="ITrackingRepository.GetTrackingsByCertificateIds(HashSet{int})" />
        public List<ITracking> GetTrackingsByCertificateIds(HashSet<int> crtIds)
        {
            return this.trackingProvider.GetTrackingsByCertificateIds(crtIds);
        }

        /// <inheritdoc cref="ITrackingRepository.GetNextTrackingNumber(int,  int?, int?)"/>
        public int GetNextTrackingNumber(int cpyId, int? year, int? month)
        {
            // Year and month are optional and forwarded as null when absent; the numbering itself
            // is computed by the provider.
            return this.trackingProvider.GetNextTrackingNumber(cpyId, year, month);
        }

        /// <inheritdoc cref="ITrackingRepository.GetLastTrackingIndexForScrapReintegration(int, HashSet{string})"/>
        public Dictionary<string, int?> GetLastTrackingIndexForScrapReintegration(int companyId, HashSet<string> originTrackingNumberList)
        {
            // Each origin tracking number maps to a nullable index, returned from the provider
            // unchanged.
            return this.trackingProvider.GetLastTrackingIndexForScrapReintegration(companyId, originTrackingNumberList);
        }

        /// <inheritdoc cref="ITrackingRepository.CreateTrackingOrigin(ITrackingOrigin)"/>
        public ITrackingOrigin CreateTrackingOrigin(ITrackingOrigin trackingOrigin)
        {
            return this.trackingProvider.CreateTrackingOrigin(trackingOrigin);
        }

        /// <inheritdoc cref="ITrackingRepository.DeleteTrackingOriginByTrackingIds(HashSet{int})"/>
        public int DeleteTrackingOriginByTrackingIds(HashSet<int> trkIds)
        {
            return this.trackingProvider.DeleteTrackingOriginByTrackingIds(trkIds);
        }
        #endregion

        #region Heat

        /// <summary>
        /// <inheritdoc cref="Repositories.Stock.ITrackingRepository.CreateHeat(IHeat)"/>
        /// </summary>
        public IHeat CreateHeat(IHeat heat)
        {
            // This method and the heat loop in CreateCertificate both call the provider's
            // CreateHeat; only the loop wraps its calls in BeginCreateHeats and EndCreateHeats.
            return this.trackingProvider.CreateHeat(heat);
        }

        /// <summary>
        /// Manage heats
        /// </summary>
        /// <param name="heatManager">The heat manager</param>
        public void ManageHeats(IHeatManager heatManager)
        {
            // Reading Value builds the manager provider on first use; later calls reuse the same
            // instance.
            this.managerProvider.Value.ManageHeats(heatManager);
        }

        /// <summary>
        /// <inheritdoc cref="Repositories.Stock.ITrackingRepository.DeleteHeatByTrackingIds(HashSet{int})"/>
        /// </summary>
        public int DeleteHeatByTrackingIds(HashSet<int> trkIds)
        {
            return this.trackingProvider.DeleteHeatByTrackingIds(trkIds);
        }

        /// <summary>
        /// Delete a heat
        /// </summary>
        /// <param name="crtIds">The certificate id list</param>
        public int DeleteHeatsByCertificateIds(HashSet<int> crtIds)
        {
            return this.trackingProvider.DeleteHeatsByCertificateIds(crtIds);
        }

        /// <inheritdoc cref="Repositories.Stock.ITrackingRepository.GetHeatByTrkIds(HashSet{int})"/>
        public List<IHeat> GetHeatByTrkIds(HashSet<int> trkIds)
        {
            return this.trackingProvider.GetHeatByTrkIds(trkIds);
        }
        #endregion

        #endregion Méthodes publiques

        #region Méthodes privées

        #region Divers

        #endregion

        #region IDisposable Support
        /// <summary>
        /// Checked and set only by Dispose(bool), so a second Dispose call finds it true and does
        /// nothing more.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Apart from the flag nothing is released; the injected providers stay referenced and the
        /// disposing argument is not read.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime not to finalize this instance after Dispose.
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion Méthodes privées

        #endregion Méthodes
    }
}
