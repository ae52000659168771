using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock.IO;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;
using static Jalvavel.Logic.Services.Stock.IO.PriceEnquiryExportImport;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        #region Proc

        /// <summary>
        /// Saves an enquiry and returns it as reloaded after the save, so values set by the save
        /// (such as a new Id) are in the result rather than in the object passed in.
        /// </summary>
        public IPriceEnquiryDto Save(IPriceEnquiryDto priceEnquiry)
        {
            return ServiceExceptionTry(() =>
            {
                IPriceEnquiryDto result = default;

                // The project base is set from the enquiry's own project before any manager is
                // created.
                SetProjectBase(priceEnquiry.Project, false, false);

                // The manager shares the service's transaction through the ref argument, so its
                // writes are part of the unit that Commit ends below.
                IPriceEnquiryManager priceEnquiryManager = PriceEnquiryManager2.CreateInstance(ref transaction);
                priceEnquiryManager.Set(priceEnquiry as PriceEnquiryDto);
                // The parameter is overwritten with the reloaded enquiry; everything after this
                // line, including the cache and the article list, works on the saved version.
                priceEnquiry = GetPriceEnquiry(priceEnquiryManager.Save());

                // Si l'objet n'est pas dans l'array on l'ajoute.
                var priceEnquiryFound = cache.PriceEnquiries.FirstOrDefault(pend => pend.Id == priceEnquiry.Id);
                // With no cached entry for this Id, the reloaded enquiry is appended and
                // LastChanged is stamped, which the project read below compares against DateSys.
                if (priceEnquiryFound == null)
                {
                    cache.PriceEnquiries.Add(priceEnquiry);
                    cache.LastChanged = DateTime.Now;
                }
                else
                {
                    // An entry with the same Id is replaced by removal and append rather than
                    // updated in place, so the cache holds the freshly loaded object and its
                    // details.
                    var currentClone = cache.PriceEnquiries.FirstOrDefault(sup => sup.Id == priceEnquiry.Id);
                    if (currentClone != null)
                    {
                        cache.PriceEnquiries.Remove(currentClone);
                        cache.PriceEnquiries.Add(priceEnquiry);
                        cache.LastChanged = DateTime.Now;
                    }
                }

                // The article Ids come from the saved details, so every article still on the
                // enquiry after the save is passed to the outdated update.
                var stockArticleIds = priceEnquiry.Details.Select(b => b.StockArticle.Id).ToList();
                // Mise hors calculs les devis liés au changement de prix fournisseurs.
                UpdatePriceEnquiryIsOutdated(stockArticleIds);

                result = priceEnquiry;

                // Commit comes after the cache and outdated updates, so all database work from
                // this call is committed together.
                Commit();
                return result;
            }, true);
        }

        /// <summary>
        /// Creates a new enquiry for the given project, amendment, nesting and nest type, saves it
        /// and adds the reloaded result to the cache.
        /// </summary>
        public IPriceEnquiryDto Create(int projectId, int amendmentId, int nestingId, int nesttypeId, bool isImportProcess)
        {
            return ServiceExceptionTry(() =>
            {
                IPriceEnquiryDto result = default;

                // The project is loaded by key because SetProjectBase needs the project object,
                // not just its Id.
                IProject project = ProjectRepository.Instance.GetByKey(projectId);
                SetProjectBase(project, false, false);

                IPriceEnquiryManager priceEnquiryManager = PriceEnquiryManager2.CreateInstance(ref transaction);

                priceEnquiryManager.SetCreate(projectId, amendmentId, nestingId, nesttypeId, isImportProcess);
                // The result is reloaded through GetPriceEnquiry from what Save returns, as in
                // Save above.
                IPriceEnquiryDto priceEnquiryCreated = GetPriceEnquiry(priceEnquiryManager.Save());

                // No duplicate check is made here: the enquiry was just created, so its Id is
                // appended without searching the cache first.
                cache.PriceEnquiries.Add(priceEnquiryCreated);
                cache.LastChanged = DateTime.Now;

                result = priceEnquiryCreated;
                Commit();
                return result;
            }, true);
        }

        /// <summary>
        /// Sets the sent flag of one enquiry, saves it and returns the enquiry as read back through
        /// GetPriceEnquiry.
        /// </summary>
        public IPriceEnquiryDto SaveIsSent(int priceEnquiryId, bool isSent)
        {
            return ServiceExceptionTry(() =>
            {
                IPriceEnquiryDto result = default;

                IPriceEnquiryManager priceEnquiryManager = PriceEnquiryManager2.CreateInstance(ref transaction);
                priceEnquiryManager.SetIsSend(priceEnquiryId, isSent);
                // Unlike Save, the raw saved object is kept here, and it is cast to
                // PriceEnquiryDto when it goes into the cache below.
                IPriceEnquiry priceEnquiryIsSent = priceEnquiryManager.Save();
                // Si l'objet n'est pas dans l'array on l'ajoute.

                var priceEnquirySaveList = this.cache.PriceEnquiries.Where(pen => pen.Id == priceEnquiryIsSent.Id).ToList();

                // The filtered list holds only cache entries with the saved Id, so this block runs
                // only when the cache already holds that enquiry.
                if (priceEnquirySaveList != null && priceEnquirySaveList.Any())
                {
                    var priceEnquirySave = priceEnquirySaveList.FirstOrDefault(pen => pen.Id == priceEnquiryIsSent.Id);
                    if (priceEnquirySave == null)
                    {
                        this.cache.PriceEnquiries.Add((PriceEnquiryDto)priceEnquiryIsSent);
                        this.cache.LastChanged = DateTime.Now;
                    }
                    else
                    {
                        // The cached entry with this Id is removed and the saved object appended
                        // in its place, and LastChanged is stamped.
                        var currentClone = this.cache.PriceEnquiries.FirstOrDefault(pen => pen.Id == priceEnquiryIsSent.Id);
                        if (currentClone != null)
                        {
                            this.cache.PriceEnquiries.Remove(currentClone);
                            this.cache.PriceEnquiries.Add((PriceEnquiryDto)priceEnquiryIsSent);
                            this.cache.LastChanged = DateTime.Now;
                        }
                    }
                }

                // The returned value is read through GetPriceEnquiry by Id, not taken from the
                // saved object.
                result = this.GetPriceEnquiry(priceEnquiryIsSent.Id);

                Commit();
                return result;
            }, true);
        }

        /// <summary>
        /// Deletes an enquiry, drops it from the cache and marks as outdated the quotes linked to
        /// the prices of its articles.
        /// </summary>
        public void Delete(int id)
        {
            ServiceExceptionTry(() =>
            {
                IPriceEnquiryManager priceEnquiryManager = PriceEnquiryManager2.CreateInstance(ref transaction);
                priceEnquiryManager.SetDelete(id);
                // The article Ids are read from the manager before Delete, so the outdated update
                // further down still knows which articles the deleted details used.
                var stockArticleIds = priceEnquiryManager.Get().Details.Select(b => b.StockArticle.Id).ToList();
                priceEnquiryManager.Delete();

                // Si l'objet est dans l'array on le supprime.
                var priceEnquiryFound = cache.PriceEnquiries.FirstOrDefault(pend => pend.Id == id) as PriceEnquiryDto;
                // The cache entry is removed only when one with this Id is found as a
                // PriceEnquiryDto; LastChanged is stamped only in that case.
                if (priceEnquiryFound != null) { cache.PriceEnquiries.Remove(priceEnquiryFound); cache.LastChanged = DateTime.Now; }

                // Mise hors calculs les devis liés au changement de prix fournisseurs.
                UpdatePriceEnquiryIsOutdated(stockArticleIds);

                Commit();
            });
        }

        /// <summary>
        /// Passes the estimate Id to the repository's lost update and commits; the cache is not
        /// touched here.
        /// </summary>
        public void UpdatePriceEnquiryLosts(int estimateId)
        {
            ServiceExceptionTry(() =>
            {
                IPriceEnquiryRepository repository = PriceEnquiryRepository.Instance;
                repository.UpdatePriceEnquiryLosts(estimateId);
                Commit();
            });
        }
        /// <summary>
        /// Applies the lost reason and its optional parent to every listed enquiry Id in one
        /// repository call, then commits.
        /// </summary>
        public void UpdatePriceEnquiryLostReasons(int lostEstimateReasonId, int? lostEstimateReasonParentId, List<int> priceEnquiryIds)
        {
            ServiceExceptionTry(() =>
            {
                var repository = PriceEnquiryRepository.Instance;
                repository.UpdatePriceEnquiryLostReasons(lostEstimateReasonId, lostEstimateReasonParentId, priceEnquiryIds);
                Commit();
            });
        }

        /// <summary>
        /// Passes the estimate Id to the repository's win update and commits, without changing the
        /// cache.
        /// </summary>
        public void UpdatePriceEnquiryWins(int estimateId)
        {
            ServiceExceptionTry(() =>
            {
                IPriceEnquiryRepository repository = PriceEnquiryRepository.Instance;
                repository.UpdatePriceEnquiryWins(estimateId);
                Commit();
            });
        }
        /// <summary>
        /// Hands the whole criteria object to the repository's win update for price requests, then
        /// commits.
        /// </summary>
        public void UpdatePriceRequestsWins(PriceRequestInfos priceRequestInfos)
        {
            ServiceExceptionTry(() =>
            {
                IPriceEnquiryRepository repository = PriceEnquiryRepository.Instance;
                repository.UpdatePriceRequestsWins(priceRequestInfos);
                Commit();
            });
        }
        #endregion

        #region PriceEnquiry

        /// <summary>
        /// Builds, or loads if it already exists, the supplier file for one request.
        /// </summary>
        public (FileDto file, ImportHeader header) CreateExcel(int priceEnquiryId, bool isAdminCateg)
        {
            // The helper returns the file and its header through out parameters, which are packed
            // into the tuple.
            return ServiceExceptionTry(() =>
            {
                PriceEnquiryExportImport.CreateOrLoadSupplierFileInfos(this, priceEnquiryId, isAdminCateg, out FileDto file, out ImportHeader header);

                return (file, header);
            });
        }

        /// <summary>
        /// Imports a response given as rows plus a header-to-field map, writing it straight to the
        /// database through ImportToDirectDatabase, and returns only the errors.
        /// </summary>
        public IList<IPriceResponseImportResultDto> ImportPriceEnquiryResponseApi(int priceEnquiryId, int supplierId, PriceEnquiryResponseDto priceEnquiryResponseDto)
        {
            return ServiceExceptionTry(() =>
            {
                var result = default(IList<IPriceResponseImportResultDto>);

                // Création des lignes.
                var rows = priceEnquiryResponseDto.Rows.ToList();
                // The response rows are turned into object arrays, from the first row over all
                // rows, so they can go through the same row parser as sheet data.
                List<object[]> values = OleDbGeneric.ListStatic.CreateLineEnumerable(rows, 0, rows.Count);

                // Création des entêtes avec préparation du mapping.
                var header = new ImportHeader();
                // Set mapping for headers
                foreach (var kvp in priceEnquiryResponseDto.HeaderToFieldName)
                {
                    // Only map entries whose value names a public property of PriceResponseRow are
                    // kept; any other entry is skipped without an error.
                    if (!typeof(PriceResponseRow).GetProperties().Any(p => p.Name == kvp.Value.ToString())) continue;

                    var property = typeof(PriceResponseRow).GetProperties().FirstOrDefault(p => p.Name == kvp.Value.ToString());
                    if (property == null) continue;

                    // Each kept entry maps the source column named by the key to that property,
                    // recording the property's full type name. For example, an entry with key
                    // "Qty" and value "Quantity" gives Source "Qty" mapped to PropName "Quantity".
                    var mapping = new TypeMapping() { PropName = kvp.Value.ToString(), Type = property.PropertyType.FullName };
                    var toAdd = new ImportHeaderValue() { Source = kvp.Key.ToString(), Mapping = mapping };
                    header.Items.Add(toAdd);
                }

                // The header built above drives how each object array is read into a
                // PriceResponseRow.
                List<PriceResponseRow> rowsToSave = PriceEnquiryExportImport.GetPriceEnquiryResponseRows(header, values);

                // Only the error list of the import result is returned to the caller.
                PriceResponseImportResult importResult = ImportToDirectDatabase(priceEnquiryId, supplierId, rowsToSave);
                result = importResult.Errors;

                return result;
            });
        }

        public (FileDto file, ImportHeader header) ExportAdHoc(List<string> columns)
        {
            return ServiceExceptionTry(() =>
            {
                // Exports the requested columns as an ad hoc file; the header is read from the
                // exporter after the export call, so it is the one that export used.
                var priceEnquiryExportImport = new PriceEnquiryExportImport(this, 1, false, MainInfo.General.ConnectionString, 2);
                var file = priceEnquiryExportImport.AdHocExport(columns);
                return (file, priceEnquiryExportImport.Header);
            });
        }

        /// <summary>
        /// Same flow as ExportAdHoc, but the export is built by AdHocExportWithComments.
        /// </summary>
        public (FileDto file, ImportHeader header) ExportAdHocWithComments(List<string> columns)
        {
            return ServiceExceptionTry(() =>
            {
                var priceEnquiryExportImport = new PriceEnquiryExportImport(this, 1, false, MainInfo.General.ConnectionString, 2);
                var file = priceEnquiryExportImport.AdHocExportWithComments(columns);
                return (file, priceEnquiryExportImport.Header);
            });
        }

        /// <summary>
        /// Delegates to a response importer built on this service to map each supplier name to a
        /// supplier value.
        /// </summary>
        public Dictionary<string, string> DetermineSuppliersBySupplierName(List<string> supplierNames)
        {
            return ServiceExceptionTry(() =>
            {
                var priceResponseExportImport = new PriceResponseExportImport(this);
                return priceResponseExportImport.DetermineSuppliersBySupplierName(supplierNames);
            });
        }

        /// <summary>
        /// Returns an export file of the enquiries matching the criteria together with their Ids.
        /// </summary>
        public (FileDto file, List<int> priceEnquiriesIds) GetPriceEnquiriesByCriterias(PriceRequestInfos priceRequestInfos, List<string> columns)
        {
            return ServiceExceptionTry(() =>
            {
                var priceEnquiryExportImport = new PriceEnquiryExportImport(this, 1, false, MainInfo.General.ConnectionString, 2);
                FileDto file = priceEnquiryExportImport.ExportPriceEnquiries(priceRequestInfos, columns);
                IPriceEnquiryRepository repository = PriceEnquiryRepository.Instance;
                // The Ids come from a second repository query with the same criteria, separate
                // from the one the export makes.
                IList<IPriceEnquiryDto> priceEnquiries = repository.GetPriceEnquiriesByCriterias(priceRequestInfos, repository);
                return (file, priceEnquiriesIds: priceEnquiries.Select(i => i.Id).ToList());
            });

        }

        /// <summary>
        /// Reads the enquiries straight from the repository; the cache is neither read nor changed.
        /// </summary>
        public List<IPriceEnquiryDto> GetPriceEnquiriesByIds(List<int> ids)
        {
            return ServiceExceptionTry(() =>
            {
                var repository = PriceEnquiryRepository.Instance;
                return repository.GetPriceEnquiriesByIds(ids);
            });

        }
        /// <summary>
        /// Exports the enquiries with the given Ids in the given columns and returns the exporter's
        /// header with the file.
        /// </summary>
        public (FileDto file, ImportHeader header) ExportPriceEnquiriesByIds(List<int> ids, List<string> columns)
        {
            return ServiceExceptionTry(() =>
            {
                var priceEnquiryExportImport = new PriceEnquiryExportImport(this, 1, false, MainInfo.General.ConnectionString, 2);
                FileDto file = priceEnquiryExportImport.ExportPriceEnquiriesByIds(ids, columns);
                return (file, priceEnquiryExportImport.Header);
            });
        }

        /// <summary>
        /// Imports one supplier's response from spreadsheet content, then rebuilds the stock
        /// articles used by the imported rows and reloads the supplier file; the result is the
        /// import's error list.
        /// </summary>
        public IList<IPriceResponseImportResultDto> ImportPriceEnquiryResponse(int priceEnquiryId, int supplierId, byte[] content)
        {
            return ServiceExceptionTry(() =>
            {
                var result = default(IList<IPriceResponseImportResultDto>);
                bool isImportProcess = true;

                // The suppliers received by the price request file have to match their supplier number in SP.
                var priceEnquiryResponseExportImport = new PriceResponseExportImport(this);
                // The importer needs the enquiry Id before it reads rows, so it is set before any
                // other call on it.
                priceEnquiryResponseExportImport.PriceEnquiryId = priceEnquiryId;
                IPriceEnquiryManager priceEnquiryManager = PriceEnquiryManager2.CreateInstance(ref transaction);
                if (isImportProcess)
                {
                    var closeCacheAction = new Action(() => { });
                    // CloseCacheInsertCreate hands back an action through its out parameter, which
                    // replaces the empty one and is given to the importer to run.
                    CloseCacheInsertCreate(out closeCacheAction);

                    priceEnquiryResponseExportImport.SetCloseCacheAction(closeCacheAction);
                }
                if (isImportProcess)
                {
                    // The articles are preloaded from the spreadsheet content, and the enquiry is
                    // then read through the same manager without going through the cache.
                    priceEnquiryManager.PreLoadStockArticlesWCFromExcel(priceEnquiryId, content);
                    var priceEnquiryDto = priceEnquiryManager.GetById(priceEnquiryId, false);

                    // Generate the stock article needed.
                    if (priceEnquiryDto.Details != null && priceEnquiryDto.Details.Count > 0)
                    {
                        // Articles are matched to the cache by ArticleKey, not by Id, so this
                        // works for articles that have no Id yet.
                        var keys = priceEnquiryDto.Details.Select(d => d.StockArticle.ArticleKey).ToList();
                        var existings = this.cache.StockArticles.Where(a => keys.Contains(a.ArticleKey)).Select(a => a.ArticleKey).ToList();

                        // Only details whose key is not in the article cache are generated. For
                        // example, with detail keys A, B and C and only B cached, articles are
                        // generated for A and C.
                        var toGenerate = priceEnquiryDto.Details.Where(d => !existings.Contains(d.StockArticle.ArticleKey)).ToList();
                        if (toGenerate.Count > 0)
                        {
                            foreach (var item in toGenerate)
                            {
                                // Each article is generated from a clone, so the generated object
                                // is not the one held by the enquiry detail.
                                this.GenerateStockArticle(((StockArticle)item.StockArticle).Clone());
                            }
                            // The transaction is saved only when at least one article was
                            // generated.
                            transaction.Save();
                        }
                    }
                }
                else
                {
                    priceEnquiryResponseExportImport.PreLoadStockArticleWCFromFile(ref priceEnquiryManager, priceEnquiryId);
                }


                // The whole content is wrapped in a memory stream, which is the input the row
                // reader takes.
                MemoryStream ms = new MemoryStream(content);

                List<PriceResponseRow> rows = priceEnquiryResponseExportImport.GetPriceEnquiryResponseRows(priceEnquiryId, ms);

                // The parsed rows are written for the single supplier; its error list becomes the
                // result.
                PriceResponseImportResult importResult = ImportToDatabase(priceEnquiryId, supplierId, rows);
                result = importResult.Errors;

                // Generate for the stock article needed
                if (isImportProcess && this.cache.StockArticles != null)
                {
                    var newlyGeneratedsaIds = new List<int>();
                    var newlyGeneratedKeys = new List<object>();
                    // The importer's Rows are used here, not the local rows, and rows with an
                    // error or without an item are skipped.
                    foreach (var row in priceEnquiryResponseExportImport.Rows)
                    {
                        if (row.HasError || row.Item == null) continue;

                        var stockArticle = row.Item.StockArticle;
                        if (stockArticle == null) continue;

                        // A cached article with the same key is removed before generation so the
                        // cache does not keep a stale copy.
                        var stockArticleInCache = this.cache.StockArticles.FirstOrDefault(sa => sa.ArticleKey == stockArticle.ArticleKey);
                        if (stockArticleInCache != null)
                        {
                            this.cache.StockArticles.Remove(stockArticleInCache);
                        }

                        // Rows that share an article are generated only once. Articles that have
                        // Id 0 are told apart by their ArticleKey.
                        if (stockArticle.Id != 0 ? !newlyGeneratedsaIds.Contains(stockArticle.Id) : !newlyGeneratedKeys.Contains(stockArticle.ArticleKey))
                        {
                            this.GenerateStockArticle(stockArticle, out var es);
                            newlyGeneratedsaIds.Add(stockArticle.Id);
                            newlyGeneratedKeys.Add(stockArticle.ArticleKey);
                        }

                    }
                }


                // The supplier file of the enquiry is created or loaded again after the import.
                PriceEnquiryExportImport.CreateOrLoadSupplierFileInfos(this, priceEnquiryId);
                return result;
            });
        }

        /// <summary>
        /// Links an enquiry to a supplier contact, creating the contact when needed, then saves the
        /// enquiry and returns it.
        /// </summary>
        public IPriceEnquiryDto UpdatePriceEnquirySupplierContact(int priceEnquiryId, int supplierId, string supplierReference)
        {
            return ServiceExceptionTry(() =>
            {
                var result = default(IPriceEnquiryDto);

                ISupplierContactManager supplierContactManager = SupplierContactManager2.CreateInstance(ref transaction);
                // The manager creates the contact for this supplier and reference, or gets it if
                // it exists; its Supplier Contact is then read for the Id.
                supplierContactManager.SetCreateAndGetOrDefault(supplierId, supplierReference);

                IPriceEnquiryDto priceEnquiry = GetPriceEnquiry(priceEnquiryId);
                // Only the contact Id changes on the loaded enquiry before it is saved.
                priceEnquiry.SupplierContactId = supplierContactManager.SupplierContact.Id;

                // The public Save is used, so the cache replacement, outdated update and Commit of
                // that method all run here.
                result = Save(priceEnquiry);

                var supplierContactHelper = new SupplierContactHelper();
                // The helper's return value replaces the saved result as the value returned.
                result = supplierContactHelper.GenerateSupplierContactOnPriceEnquirySave(result);  

                return result;
            });
        }

        /// <summary>
        /// Multi-supplier form of the spreadsheet import: the content is parsed once and the same
        /// rows are imported once for each supplier Id.
        /// </summary>
        public IList<IPriceResponseImportResultDto> ImportPriceEnquiryResponse(int priceEnquiryId, List<int> supplierIds, byte[] content)
        {
            return ServiceExceptionTry(() =>
            {
                // The result starts empty and gathers the errors of every supplier in turn, so
                // with no supplier Ids it stays empty.
                var result = new List<IPriceResponseImportResultDto>();
                bool isImportProcess = true;

                var priceEnquiryResponseExportImport = new PriceResponseExportImport(this);
                priceEnquiryResponseExportImport.PriceEnquiryId = priceEnquiryId;
                IPriceEnquiryManager priceEnquiryManager = PriceEnquiryManager2.CreateInstance(ref transaction);
                if (isImportProcess)
                {
                    var closeCacheAction = new Action(() => { });
                    CloseCacheInsertCreate(out closeCacheAction);

                    priceEnquiryResponseExportImport.SetCloseCacheAction(closeCacheAction);
                }
                if (isImportProcess)
                {
                    priceEnquiryManager.PreLoadStockArticlesWCFromExcel(priceEnquiryId, content);
                    var priceEnquiryDto = priceEnquiryManager.GetById(priceEnquiryId, false);

                    // Generate the stock article needed.
                    if (priceEnquiryDto.Details != null && priceEnquiryDto.Details.Count > 0)
                    {
                        var keys = priceEnquiryDto.Details.Select(d => d.StockArticle.ArticleKey).ToList();
                        var existings = this.cache.StockArticles.Where(a => keys.Contains(a.ArticleKey)).Select(a => a.ArticleKey).ToList();

                        var toGenerate = priceEnquiryDto.Details.Where(d => !existings.Contains(d.StockArticle.ArticleKey)).ToList();
                        if (toGenerate.Count > 0)
                        {
                            foreach (var item in toGenerate)
                            {
                                this.GenerateStockArticle(((StockArticle)item.StockArticle).Clone());
                            }
                            transaction.Save();
                        }
                    }
                }
                else
                {
                    priceEnquiryResponseExportImport.PreLoadStockArticleWCFromFile(ref priceEnquiryManager, priceEnquiryId);
                }

                MemoryStream ms = new MemoryStream(content);

                // Rows are parsed once before the supplier loop and reused for every supplier.
                List<PriceResponseRow> rows = priceEnquiryResponseExportImport.GetPriceEnquiryResponseRows(priceEnquiryId, ms);

                // Errors are appended in supplier order, so those of the first supplier come first
                // in the result.
                foreach (var supplierId in supplierIds)
                {
                    PriceResponseImportResult importResult = this.ImportToDatabase(priceEnquiryId, supplierId, rows);
                    result.AddRange(importResult.Errors);
                }

                // Generate for the stock article needed
                if (isImportProcess && this.cache.StockArticles != null)
                {
                    var newlyGeneratedsaIds = new List<int>();
                    var newlyGeneratedKeys = new List<object>();

                    // Clear all the stockarticle from the cachë.
                    foreach (var row in priceEnquiryResponseExportImport.Rows)
                    {
                        if (row.HasError || row.Item == null) continue;

                        var stockArticle = row.Item.StockArticle;
                        if (stockArticle == null) continue;

                        // This first pass only removes cached articles; all removals happen before
                        // any generation in the second pass.
                        var stockArticleInCache = this.cache.StockArticles.FirstOrDefault(sa => sa.ArticleKey == stockArticle.ArticleKey);
                        if (stockArticleInCache != null)
                        {
                            this.cache.StockArticles.Remove(stockArticleInCache);
                        }
                    }

                    // Generate
                    foreach (var row in priceEnquiryResponseExportImport.Rows)
                    {
                        // The second pass skips the same rows as the first: those with an error,
                        // no item or no article.
                        if (row.HasError || row.Item == null) continue;

                        var stockArticle = row.Item.StockArticle;
                        if (stockArticle == null) continue;

                        // For example, rows with article Ids 7, 7 and 0 with key K, 0 with key K
                        // generate only for the first Id 7 row and the first key K row.
                        if (stockArticle.Id != 0 ? !newlyGeneratedsaIds.Contains(stockArticle.Id) : !newlyGeneratedKeys.Contains(stockArticle.ArticleKey))
                        {
                            this.GenerateStockArticle(stockArticle, out var es);
                            newlyGeneratedsaIds.Add(stockArticle.Id);
                            newlyGeneratedKeys.Add(stockArticle.ArticleKey);
                        }

                    }
                }
                // As in the single-supplier import, the supplier file is created or loaded again
                // at the end.
                PriceEnquiryExportImport.CreateOrLoadSupplierFileInfos(this, priceEnquiryId);
                return result;
            });
        }


        /// <summary>
        /// Generate or update the necessary objects into database, directly.
        /// <para>Only for Import COST</para>
        /// </summary>
        public IList<IPriceResponseImportResultDto> ImportPriceEnquiryResponseCost(int priceEnquiryId, int supplierId, PriceEnquiryResponseDto priceEnquiryResponseDto)
        {
            // Same row building and header mapping as the API import above, followed by a direct
            // database write for one supplier.
            return ServiceExceptionTry(() =>
            {
                var result = default(IList<IPriceResponseImportResultDto>);

                // Création des lignes.
                var rows = priceEnquiryResponseDto.Rows.ToList();
                List<object[]> values = OleDbGeneric.ListStatic.CreateLineEnumerable(rows, 0, rows.Count);

                // Création des entêtes avec préparation du mapping.
                var header = new ImportHeader();
                // Set mapping for headers
                foreach (var kvp in priceEnquiryResponseDto.HeaderToFieldName)
                {
                    // Map entries whose value is not a PriceResponseRow property name are skipped,
                    // as in the API import.
                    if (!typeof(PriceResponseRow).GetProperties().Any(p => p.Name == kvp.Value.ToString())) continue;

                    var property = typeof(PriceResponseRow).GetProperties().FirstOrDefault(p => p.Name == kvp.Value.ToString());
                    if (property == null) continue;

                    var mapping = new TypeMapping() { PropName = kvp.Value.ToString(), Type = property.PropertyType.FullName };
                    var toAdd = new ImportHeaderValue() { Source = kvp.Key.ToString(), Mapping = mapping };
                    header.Items.Add(toAdd);
                }

                // The built header decides which column of each object array fills which property.
                List<PriceResponseRow> rowsToSave = PriceEnquiryExportImport.GetPriceEnquiryResponseRows(header, values);

                PriceResponseImportResult importResult = ImportToDirectDatabase(priceEnquiryId, supplierId, rowsToSave);
                result = importResult.Errors;

                return result;
            });
        }

        /// <summary>
        /// Generate or update the necessary objects into database, directly.
        /// <para> Only for cost detections on processes.</para>
        /// </summary>
        public IList<IPriceResponseImportResultDto> ImportPriceEnquiryResponseCCCost(int priceEnquiryId, int supplierId, List<PriceResponseRow> rowsToSave)
        {
            // Takes rows already built by the caller, so no header mapping is done here.
            return ServiceExceptionTry(() =>
            {
                var result = default(IList<IPriceResponseImportResultDto>);

                // A log line naming this service and method is written through the transaction
                // before the import.
                ZalrofenTransactionLogHelpers.Log(ref transaction,$"{this}, Method : ImportPriceEnquiryResponseCCCost");

                // The given rows go to ImportToDirectDatabase unchanged for the one supplier.
                PriceResponseImportResult importResult = ImportToDirectDatabase(priceEnquiryId, supplierId, rowsToSave);
                result = importResult.Errors;

                return result;
            });
        }


        /// <summary>
        /// Generate or update the necessary objects into database, directly.
        /// <para>Only for Import COST</para>
        /// </summary>
        public IList<IPriceResponseImportResultDto> ImportPriceEnquiryResponseCost(int priceEnquiryId, List<int> supplierIds, PriceEnquiryResponseDto priceEnquiryResponseDto)
        {
            // Multi-supplier form of the cost import: the rows are built once and written for each
            // supplier Id.
            return ServiceExceptionTry(() =>
            {
                var result = new List<IPriceResponseImportResultDto>();

                // Création des lignes.
                var rows = priceEnquiryResponseDto.Rows.ToList();
                List<object[]> values = OleDbGeneric.ListStatic.CreateLineEnumerable(rows, 0, rows.Count);

                // Création des entêtes avec préparation du mapping.
                var header = new ImportHeader();
                // Set mapping for headers
                foreach (var kvp in priceEnquiryResponseDto.HeaderToFieldName)
                {
                    if (!typeof(PriceResponseRow).GetProperties().Any(p => p.Name == kvp.Value.ToString())) continue;

                    var property = typeof(PriceResponseRow).GetProperties().FirstOrDefault(p => p.Name == kvp.Value.ToString());
                    if (property == null) continue;

                    var mapping = new TypeMapping() { PropName = kvp.Value.ToString(), Type = property.PropertyType.FullName };
                    var toAdd = new ImportHeaderValue() { Source = kvp.Key.ToString(), Mapping = mapping };
                    header.Items.Add(toAdd);
                }

                List<PriceResponseRow> rowsToSave = PriceEnquiryExportImport.GetPriceEnquiryResponseRows(header, values);

                // Each supplier gets its own direct write of the same rows; every error is added
                // to the one result list.
                foreach (var supplierId in supplierIds)
                {
                    PriceResponseImportResult importResult = ImportToDirectDatabase(priceEnquiryId, supplierId, rowsToSave);
                    result.AddRange(importResult.Errors);
                }

                return result;
            });
        }

        /// <summary>
        /// Import response to the given <see cref="IPriceEnquiryDto"/>.
        /// </summary>
        /// <param name="supplierId">The current supplier.</param>
        /// <param name="importResult">The current import result, holding the imported rows and the errors.</param>
        /// <param name="priceEnquiry">The price enquiry to update with the import.</param>
        /// <param name="displayUnitSystem">The unit system used to display the dimensions.</param>
        /// <param name="responseToSaveList">The responses to save.</param>
        private void ImportRows(int supplierId, PriceResponseImportResult importResult, IPriceEnquiryDto priceEnquiry, Unite displayUnitSystem, List<IPriceResponseDto> responseToSaveList)
        {
            // Runs only when the import result has at least one imported row; a null result or
            // null row list does nothing.
            if (importResult?.ImportedRows?.Any() == true)
            {
                // Active units are read once and used for the valuation unit match of every row.
                var units = this.baseInfoService.Value.GetActiveUnits();
                foreach (var row in importResult.ImportedRows)
                {
                    bool hasError = false;
                    int i = row.RowIdx + 1;
                    // The detail is found by comparing its Index with the row's detail index
                    // converted to an int; with no match the row gets an index error and is
                    // skipped.
                    var detail = priceEnquiry.Details.FirstOrDefault(pend => pend.Index == ObjectExtensions.ToInt32(row.PriceEnquiryDetailIndex));

                    if (detail == null)
                    {
                        importResult.Errors.Add(new PriceResponseImportResultDto()
                        {
                            LineNumber = i,
                            KeyTrad = "MessageImportPriceResponseImportResultDetailIndexError",
                            KeyTradEN = "MessageImportPriceResponseImportResultDetailIndexError",
                            Details = row.PriceEnquiryDetailIndex?.ToString()
                        });
                        hasError = true;
                    }
                    if (hasError) continue;

                    // Index, name and dimensions are gathered once here and copied into every
                    // error this row raises below.
                    var index = detail.Index;
                    var name = detail.StockArticle.Name;
                    string dimensions = null;
                    if (detail.StockArticle.Profile != null)
                    {
                        dimensions = detail.Length.ToString();
                        // Dimensions are the length, plus " x " and the width when the profile is
                        // a plate. For example, length 6000 and width 1500 on a plate give "6000 x
                        // 1500".
                        if (detail.StockArticle.Profile.IsPlate) dimensions += " x " + detail.Width.ToString();

                        // For inch display the text is rebuilt in feet and inches with
                        // SetPiedPouce, so the metric text above is replaced.
                        if (displayUnitSystem == Unite.Inch)
                        {
                            dimensions = ConversionFunctions.SetPiedPouce(detail.Length) ?? "";
                            if (detail.StockArticle.Profile.IsPlate) dimensions += " x " + ConversionFunctions.SetPiedPouce(detail.Width);
                        }
                    }

                    // Validation de la quantité.
                    bool hasQuantity = row.Quantity is double;
                    // The quantity counts only when the row value is a boxed double; any other
                    // type leaves hasQuantity false.
                    double quantity = hasQuantity ? row.Quantity.ToDoubleEx(0) : 0;
                    // A null quantity or a double of zero raises a quantity error and the row is
                    // skipped.
                    if (row.Quantity == null || (hasQuantity && quantity == 0))
                    {
                        importResult.Errors.Add(new PriceResponseImportResultDto()
                        {
                            LineNumber = i,
                            Index = index,
                            StockArticleName = name,
                            Dimensions = dimensions,
                            KeyTrad = "MessageImportPriceResponseImportResultQuantityError",
                            KeyTradEN = "MessageImportPriceResponseImportResultQuantityError",
                        });
                        continue;
                    }
                    // Only a positive double quantity reaches the checks below; any other
                    // quantity, such as the text "5" or -2.0, ends in the type error at the end of
                    // the loop.
                    if (hasQuantity && quantity > 0)
                    {
                        // A quantity that differs from the detail adds an error but does not set
                        // hasError, so the response is still saved with the row's quantity.
                        if (quantity != detail.Quantity)
                            importResult.Errors.Add(new PriceResponseImportResultDto()
                            {
                                LineNumber = i,
                                Index = index,
                                StockArticleName = name,
                                Dimensions = dimensions,
                                KeyTrad = "MessageImportPriceResponseImportResultQuantityDifferent",
                                KeyTradEN = "MessageImportPriceResponseImportResultQuantityDifferent",
                                Details = string.Format("{0} != {1}", quantity, detail.Quantity)
                            });

                        // The existing response of this supplier on the detail, if any, gives the
                        // Id the new response keeps, so a re-import updates it instead of adding
                        // one.
                        var response = detail.Responses?.FirstOrDefault(prr => prr.SupplierId == supplierId);

                        // The valuation unit matches an active unit by symbol or by name, compared
                        // as text.
                        var unit = units.FirstOrDefault(uni => uni.Symbol == row.ValuationUnit?.ToString() || uni.Name == row.ValuationUnit?.ToString());

                        // A detail in Lost status rejects the row; hasError stops the save while
                        // the checks below still run and add their own errors.
                        if (detail.Status == PriceEnquiryDetailStatus.Lost)
                        {
                            importResult.Errors.Add(new PriceResponseImportResultDto()
                            {
                                LineNumber = i,
                                Index = index,
                                StockArticleName = name,
                                Dimensions = dimensions,
                                KeyTrad = "MessageImportPriceResponseImportResultDetailLostError",
                                KeyTradEN = "MessageImportPriceResponseImportResultDetailLostError",
                            });
                            hasError = true;
                        }

                        // Validation du nom.
                        if (row.StockArticleName?.ToString() != detail.StockArticle.Name)
                        {
                            importResult.Errors.Add(new PriceResponseImportResultDto()
                            {
                                LineNumber = i,
                                Index = index,
                                StockArticleName = name,
                                Dimensions = dimensions,
                                KeyTrad = "MessageImportPriceResponseImportResultStockArticleSupplierNameError",
                                KeyTradEN = "MessageImportPriceResponseImportResultStockArticleSupplierNameError",
                                Details = row.StockArticleName?.ToString()
                            });
                            hasError = true;
                        }

                        // Validation de l'unité.
                        if (unit == null)
                        {
                            importResult.Errors.Add(new PriceResponseImportResultDto()
                            {
                                LineNumber = i,
                                Index = index,
                                StockArticleName = name,
                                Dimensions = dimensions,
                                KeyTrad = "MessageImportPriceResponseImportResultValuationUnitError",
                                KeyTradEN = "MessageImportPriceResponseImportResultValuationUnitError",
                                Details = row.ValuationUnit?.ToString()
                            });
                            hasError = true;
                        }
                        // Validation de la longeur.
                        double length = 0;
                        // A missing length leaves length at 0, and the price and weight below then
                        // use the detail's length.
                        if (row.Length != null)
                        {
                            length = row.Length.ToDoubleEx();
                            string vLength = row.Length?.ToString();
                            // A value that does not read as a positive number is tried as a
                            // feet-and-inches text through CanBePiedPouce and GetPiedPouce.
                            if (length <= 0)
                            {
                                if (!string.IsNullOrEmpty(vLength) && ConversionFunctions.CanBePiedPouce(vLength))
                                {
                                    length = ConversionFunctions.GetPiedPouce(vLength);
                                }
                            }

                            // A length given for an article with no profile, or still not positive
                            // after the conversion, is an error and is reset to 0.
                            if (detail.StockArticle.Profile == null || length <= 0)
                            {
                                importResult.Errors.Add(new PriceResponseImportResultDto
                                {
                                    LineNumber = i,
                                    Index = index,
                                    StockArticleName = name,
                                    Dimensions = dimensions,
                                    KeyTrad = "MessageImportPriceResponseImportResultLengthError",
                                    KeyTradEN = "MessageImportPriceResponseImportResultLengthError",
                                    Details = vLength
                                });
                                length = 0;
                                hasError = true;
                            }
                            else if (length != detail.Length)
                            {
                                string details = string.Format("{0} != {1}", length, detail.Length);
                                if (displayUnitSystem == Unite.Inch)
                                {
                                    details = ConversionFunctions.SetPiedPouce(length) + " != " + ConversionFunctions.SetPiedPouce(detail.Length);
                                }

                                // A positive length that differs from the detail only adds a
                                // warning; the row's length is kept and saved.
                                importResult.Errors.Add(new PriceResponseImportResultDto
                                {
                                    LineNumber = i,
                                    Index = index,
                                    StockArticleName = name,
                                    Dimensions = dimensions,
                                    KeyTrad = "MessageImportPriceResponseImportResultLengthDifference",
                                    KeyTradEN = "MessageImportPriceResponseImportResultLengthDifference",
                                    Details = details
                                });
                            }
                        }
                        // Validation de la largeur.
                        bool isPlate = detail.StockArticle.Profile?.Category.IsPlate() == true;
                        // Width follows the same steps as length, but a width given for an article
                        // that is not a plate is always an error.
                        double width = 0;
                        if (row.Width != null)
                        {
                            width = row.Width.ToDoubleEx();
                            string vWidth = row.Width?.ToString();
                            if (width <= 0)
                            {
                                if (!string.IsNullOrEmpty(vWidth) && ConversionFunctions.CanBePiedPouce(vWidth))
                                {
                                    width = ConversionFunctions.GetPiedPouce(vWidth);
                                }
                            }
                            if (!isPlate || width <= 0)
                            {
                                importResult.Errors.Add(new PriceResponseImportResultDto
                                {
                                    LineNumber = i,
                                    Index = index,
                                    StockArticleName = name,
                                    Dimensions = dimensions,
                                    KeyTrad = "MessageImportPriceResponseImportResultWidthError",
                                    KeyTradEN = "MessageImportPriceResponseImportResultWidthError",
                                    Details = vWidth
                                });
                                width = 0;
                                hasError = true;
                            }
                            else if (width != detail.Width)
                            {
                                string details = string.Format("{0} != {1}", width, detail.Width);
                                if (displayUnitSystem == Unite.Inch)
                                {
                                    details = ConversionFunctions.SetPiedPouce(width) + " != " + ConversionFunctions.SetPiedPouce(detail.Width);
                                }

                                // As with length, a plate width that differs from the detail adds
                                // a warning without blocking the save.
                                importResult.Errors.Add(new PriceResponseImportResultDto
                                {
                                    LineNumber = i,
                                    Index = index,
                                    StockArticleName = name,
                                    Dimensions = dimensions,
                                    KeyTrad = "MessageImportPriceResponseImportResultWidthDifference",
                                    KeyTradEN = "MessageImportPriceResponseImportResultWidthDifference",
                                    Details = details
                                });
                            }
                        }

                        double price = 0;
                        double amount = 0;
                        // longueur and largeur are the values used to work out weight and price,
                        // kept apart from length and width, which are stored on the response.
                        double longueur = 0;
                        double largeur = 0;
                        double? weight = null;
                        if (!hasError)
                        {
                            // The row's length is used when positive, else the detail's; largeur
                            // stays 0 for articles that are not plates.
                            longueur = length > 0 ? length : detail.Length;
                            if (isPlate)
                            {
                                largeur = width > 0 ? width : detail.Width;
                            }

                            // The weight is the quantity times the article weight for one piece at
                            // these dimensions. For example, 3 pieces of 12.5 give 37.5.
                            weight = quantity * HelperStock.GetStockArticleWeight(detail.StockArticle, longueur, largeur);
                            // When the amount is positive, the price is derived from it with the
                            // unit's category and coefficient; a positive amount is used first,
                            // even when a price is also given.
                            if (row.Amount != null && row.Amount.ToDoubleEx() > 0)
                            {
                                amount = row.Amount.ToDoubleEx();
                                price = HelperStock.GetStockArticlePrice(quantity
                                        , unit.Category, unit.Coefficient, amount
                                        , longueur, largeur
                                , weight);
                            }
                            else if (row.Price != null && row.Price.ToDoubleEx() > 0)
                            {
                                // With no positive amount, a positive price is taken and the
                                // amount is derived from it.
                                price = row.Price.ToDoubleEx();
                                amount = HelperStock.GetStockArticleAmount(quantity
                                        , unit.Category, unit.Coefficient, price
                                        , longueur, largeur
                                        , weight);
                            }
                            else
                            {
                                // With neither a positive amount nor a positive price, the row
                                // gets a price error and no response is built.
                                importResult.Errors.Add(new PriceResponseImportResultDto
                                {
                                    LineNumber = i,
                                    Index = index,
                                    StockArticleName = name,
                                    Dimensions = dimensions,
                                    KeyTrad = "MessageImportPriceResponseImportResultPriceUndefine",
                                    KeyTradEN = "MessageImportPriceResponseImportResultPriceUndefine"
                                });

                                hasError = true;
                            }
                        }

                        if (!hasError)
                        {
                            // The response is built only for rows with no blocking error; Length
                            // and Width hold the row's values, so they are 0 when the row gave
                            // none.
                            var prr = new PriceResponseDto()
                            {
                                Id = response != null ? response.Id : 0,
                                PriceEnquiryDetailId = detail.Id,
                                SupplierId = supplierId,
                                Quantity = quantity,
                                Length = length,
                                Width = width,
                                Weight = weight,
                                Comment = row.Comment?.ToString(),
                                ValuationUnitId = unit.Id,
                                Price = price,
                                Amount = amount
                            };
                            responseToSaveList.Add(prr);
                        }
                    }
                    else
                    {
                        // Reached when the quantity is neither null nor zero nor a positive
                        // double, such as a text or a negative number.
                        importResult.Errors.Add(new PriceResponseImportResultDto
                        {
                            LineNumber = i,
                            Index = index,
                            StockArticleName = name,
                            Dimensions = dimensions,
                            KeyTrad = "HLMessageImportPriceResponseImportResultQuantityTypeError",
                            KeyTradEN = "HLMessageImportPriceResponseImportResultQuantityTypeError",
                            Details = row.Quantity?.ToString()
                        });
                    }
                }
            }

        }

        /// <summary>
        /// Courbe recherchant avec le plus de poin « quarry », « name »
        /// (mettre un point pour chaque match trouvé en supprimant toute caractère non alpha numérique) pour chaque projet.
        /// </summary>
        /// <param name="proName"></param>
        /// <param name="quaName"></param>
        /// <returns></returns>
        public List<IProject> GetCourbe(string proName, string quaName)
        {
            // Scores each cached project with one point for a quarry name match and one for a
            // project name match, and returns the projects with the top score.
            return ServiceExceptionTry(() =>
            {
                // Point quarryName ProjectName.
                var pointPerProject = new Dictionary<int, int>();
                // Optimisation pour la recherche du libellé du projet.
                proName = proName.RemoveAccent().RemoveNonAphaNumeric();
                // The normalised search text is used as a regular expression pattern and matched
                // against each normalised project name.
                var r = new Regex(proName);
                var searchProName = new Func<IProject, bool>(p => r.IsMatch(p.Name.RemoveAccent().RemoveNonAphaNumeric()));

                // Optimisation pour la recherche du libellé du quarry.
                quaName = quaName.RemoveAccent().RemoveNonAphaNumeric();
                var r2 = new Regex(quaName);
                // A project with no quarry, or with no quarry name, is matched against an empty
                // string.
                var searchQuaName = new Func<IProject, bool>(p => r2.IsMatch(p.Quarry?.Name?.RemoveAccent().RemoveNonAphaNumeric() ?? ""));


                // Each project Id must occur once in cache.Projects, since Dictionary.Add throws
                // when a key is repeated.
                foreach (var project in this.cache.Projects)
                {
                    var point = 0;
                    // Match sur le quarry.
                    if (searchQuaName(project)) point++;
                    // Match sur le projectname.
                    if (searchProName(project)) point++;

                    // Projects with no match get no entry, so they can never be returned.
                    if (point > 0) pointPerProject.Add(project.Id, point);
                }

                // Calcul de la courbe.
                if (pointPerProject.Count == 0) return new List<IProject>();
                // For example, if project A matches both names and B only the project name, A has
                // 2 points, B has 1, the maximum is 2 and only A is returned.
                var nbMax = pointPerProject.Max(ke => ke.Value);

                // Every project tied at the top score is kept, so more than one project can be
                // returned.
                var projectIds = pointPerProject.Where(key => key.Value == nbMax).Select(ke => ke.Key).ToList();
                return cache.Projects.Where(p => projectIds.Contains(p.Id)).ToList();
            });
        }

        #endregion

        #region Cache

        /// <summary>
        /// Returns the cached enquiries of a project, reloading them from the repository first when
        /// allowed and needed.
        /// </summary>
        public IList<IPriceEnquiryDto> GetPriceEnquiriesByProject(int id, bool canUpdateFromDb = true)
        {
            return ServiceExceptionTry(() =>
            {
                var result = new List<IPriceEnquiryDto>();
                IPriceEnquiryRepository repository = PriceEnquiryRepository.Instance;

                if (canUpdateFromDb)
                {
                    // Si une modif a eu lieu :
                    var priceEnquiry = cache.PriceEnquiries.FirstOrDefault(pen => pen.ProjectId == id);
                    // Only the first cached enquiry of the project is checked: the project is
                    // reloaded when it has none, or when LastChanged is later than that enquiry's
                    // DateSys.
                    if (priceEnquiry == null || cache.LastChanged > priceEnquiry.DateSys)
                    {
                        // The reloaded list gets supplier contact data filled in before it enters
                        // the cache.
                        var prens = repository.GetPriceEnquiriesByProject(id);
                        InsertSupplierContactOnPriceEnquiries(ref prens, repository);

                        // updates cache
                        cache.PriceEnquiries.RemoveAll(pend => pend.ProjectId == id);
                        // The project's entries are removed before the reloaded ones are added, so
                        // a reload does not leave duplicates.
                        cache.PriceEnquiries.AddRange(prens);
                        cache.LastChanged = DateTime.Now;
                    }
                }

                // The result always comes from the cache, whether or not a reload happened.
                var query = cache.PriceEnquiries.Where(pen => pen.ProjectId == id);
                result.AddRange(query);
                return result;
            });
        }

        /// <summary>
        /// Returns a single enquiry through GetPriceEnquiry inside the service's exception wrapper.
        /// </summary>
        public IPriceEnquiryDto Get(int id)
        {
            return ServiceExceptionTry(() =>
            {
                var priceEnquiry = GetPriceEnquiry(id);
                return priceEnquiry;
            });
        }

        /// <summary>
        /// Returns the cached enquiries of an amendment, loading them only when the cache holds
        /// none for it.
        /// </summary>
        public IList<IPriceEnquiryDto> GetPriceEnquiriesByAmendment(int amendmentId)
        {
            return ServiceExceptionTry(() =>
            {
                IPriceEnquiryRepository repository = PriceEnquiryRepository.Instance;

                var result = new List<IPriceEnquiryDto>();
                // updates cache
                if (!cache.PriceEnquiries.Any(prre => prre.AmendmentId == amendmentId))
                {
                    // Once any enquiry of the amendment is cached, later calls do not reload; the
                    // loaded list is appended without removing anything.
                    var prens = repository.GetPriceEnquiriesByAmendment(amendmentId);
                    InsertSupplierContactOnPriceEnquiries(ref prens, repository);
                    cache.PriceEnquiries.AddRange(prens);
                    cache.LastChanged = DateTime.Now;
                }
                // The result is read from the cache after the possible load.
                var query = cache.PriceEnquiries.Where(pen => pen.AmendmentId == amendmentId);

                result.AddRange(query);
                return result;
            });
        }

        /// <summary>
        /// Returns enquiries by project or, when no project is given, by amendment, with an
        /// optional reload and an optional replacement step.
        /// </summary>
        public IList<IPriceEnquiryDto> GetPriceEnquiriesByProjectOrAmendment(IPriceRequestFilter filter, bool canUpdateFromDb = true, bool canReplaceIfExits = false)
        {
            return ServiceExceptionTry(() =>
            {
                IList<IPriceEnquiryDto> result = new List<IPriceEnquiryDto>();
                IPriceEnquiryRepository repository = PriceEnquiryRepository.Instance;

                // A positive project Id takes priority; the amendment Id is used only when the
                // project Id is null or not positive.
                if (filter.ProjectId != null && filter.ProjectId > 0)
                {
                    if (canUpdateFromDb)
                    {
                        // When allowed, the project is always reloaded, without the LastChanged
                        // check of GetPriceEnquiriesByProject, and its cache entries are replaced;
                        // LastChanged is not stamped here.
                        var prens = repository.GetPriceEnquiriesByProject((int)filter.ProjectId);
                        InsertSupplierContactOnPriceEnquiries(ref prens, repository);
                        cache.PriceEnquiries.RemoveAll(ped => ped.ProjectId == filter.ProjectId);
                        cache.PriceEnquiries.AddRange(prens);
                    }
                    // For a project, enquiries flagged IsDescendent are left out of the result.
                    IEnumerable<IPriceEnquiryDto> query = cache.PriceEnquiries.Where(pen => pen.ProjectId == filter.ProjectId && !pen.IsDescendent);
                    result.AddRange(query);
                }
                else if (filter.AmendmentId != null && filter.AmendmentId > 0)
                {
                    // The amendment branch reloads and replaces its entries the same way, but
                    // keeps IsDescendent enquiries.
                    if (canUpdateFromDb)
                    {
                        var prens = repository.GetPriceEnquiriesByAmendment((int)filter.AmendmentId);
                        InsertSupplierContactOnPriceEnquiries(ref prens, repository);
                        cache.PriceEnquiries.RemoveAll(ped => ped.AmendmentId == filter.AmendmentId);
                        cache.PriceEnquiries.AddRange(prens);
                    }
                    // With neither a positive project Id nor a positive amendment Id, no branch
                    // runs and the result stays empty.
                    IEnumerable<IPriceEnquiryDto> query = cache.PriceEnquiries.Where(pen => pen.AmendmentId == filter.AmendmentId);
                    result.AddRange(query);
                }

                // When asked, ReplaceFilterPriceEnquiryById works on the result list through ref
                // before it is returned.
                if (canReplaceIfExits)
                {
                    ReplaceFilterPriceEnquiryById(ref result);
                }

                return result;

            });
        }

        #endregion
    }
}
