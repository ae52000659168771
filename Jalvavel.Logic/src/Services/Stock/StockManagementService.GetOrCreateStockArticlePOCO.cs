/*
 * Looks up a stock article by its profile, material, treatment, painting, product and part
 * identifiers, and creates it through the repository when no match exists. Retrieval, creation and
 * the DTO entry points all go through GetOrCreateStockArticlePOCO, which returns the article
 * together with a flag telling whether it was just created. CreateStockArticle uses that flag to
 * reject duplicates. The list and dictionary readers pass their filters to the repository and then
 * expand the mapped DTOs according to the requested expand modes.
 */
using Jalvavel.Logic.Mappers.Analysis;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Base;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockManagementService : ServiceBase, IStockManagementService
    {
        /// <summary>
        /// Methode permettant de créer ou recuperer un stock article en POCO.
        /// Cette methode doit être utilisée à chaque recuperation d'un stock article afin d'assurer la création automatique d'un stock article s'il n'existe pas.
        /// </summary>
        public (IStockArticle,bool) GetOrCreateStockArticlePOCO(IStockArticle stockArticlePOCO , bool withValuationUnit = false)
        {
            if (stockArticlePOCO == null)
                throw new ArgumentNullException(Endec.wz("HllCV8uvP1W7ZWSEQvVXw09C0w6Re2OGLketVMWTCO/oNN9fz+99BtKn2zTA/Qro"));

            //on définit l'ID du profil equivalent d'equalite
            if (stockArticlePOCO.ProfileId > 0)
                stockArticlePOCO.ProfileId = baseInfoService.Value.GetEqualityProfileIdForStock(stockArticlePOCO.ProfileId.Value);

            // The lookup runs after the profile has been replaced by its equality profile. The
            // same mutated input object is then passed to creation, so a new article is stored
            // under the equivalent profile rather than the one the caller supplied.
            IStockArticle stockArticlePOCOResult = GetStockArticlePOCO(stockArticlePOCO.ProfileId, stockArticlePOCO.MaterialId, stockArticlePOCO.TreatmentId, stockArticlePOCO.PaintingId, stockArticlePOCO.ProductId, stockArticlePOCO.PceId, withValuationUnit);

            // si le stocArticleAnalysis n'existe pas on le crée
            if (stockArticlePOCOResult == null)
            {
                // Creation is reached only when no article matches all six identifiers; the
                // caller's object itself is saved and returned.
                stockArticlePOCOResult = CreateStockArticlePOCO(stockArticlePOCO);

                // The valuation unit is loaded only when the caller asked for it and the created
                // article has no unit category yet. A null ValuationUnit counts as an empty
                // category, so it triggers the load as well.
                if (withValuationUnit && string.IsNullOrEmpty(stockArticlePOCOResult.ValuationUnit?.Category))
                {
                    if (stockArticlePOCOResult.ValuationUnitId > 0)
                    {
                        // The unit is fetched by a one-element id set, and the value of the first
                        // returned entry is used.
                        var unitDto = baseInfoService.Value.GetUnitByIds(new HashSet<int> { stockArticlePOCOResult.ValuationUnitId.Value })?.First().Value;

                        if (unitDto != null)
                            stockArticlePOCOResult.ValuationUnit = UnitMapper.ToPoco.UnitDto(unitDto);
                    }
                }

                // The true flag marks a fresh creation; callers such as CreateStockArticle rely on
                // it to detect duplicates.
                return (stockArticlePOCOResult, true);
            }

            //on ajoute les seuils au stock article existant
            if (stockArticlePOCO.StorageThresholds?.Any() == true)
            {
                // Thresholds sent with the request are attached to the existing article's id
                // before saving, so they are not lost when no creation happens.
                foreach (var storageThreshold in stockArticlePOCO.StorageThresholds)
                    storageThreshold.StockArticleId = ((ILogicObjectInsert)stockArticlePOCOResult).Id;

                // The company of the first threshold is used for the whole list.
                CreateStorageThresholds(stockArticlePOCO.StorageThresholds.First().CompanyId, ((ILogicObjectInsert)stockArticlePOCOResult).Id, StorageThresholdMapper.ToSaveDtoList(stockArticlePOCO.StorageThresholds));
            }

            // An existing article is returned without loading its valuation unit here, even when
            // withValuationUnit is true.
            return (stockArticlePOCOResult, false);
        }

        public IStockArticleDto CreateStockArticle(IStockArticleDto stockArticle)
        {
            var (stockArticlePoco , created) = GetOrCreateStockArticlePOCO(StockArticleMapper.ToPoco.StockArticleDto(stockArticle));

            // A false flag means an article with the same key already existed, and this entry
            // point treats that as an error.
            if (!created)
            {
                string msg = null;
                // The message describes the conflicting key by priority. A product id above 0
                // wins, then a part id, and otherwise the four profile, material, treatment and
                // painting ids are all included.
                if (stockArticle.ProductId > 0)
                    msg = string.Format(Endec.wz("34727Mdlo1y4VDnM0VtP0hR+Wp5QJ1xFUV6TwBsWgi/2GuUjkfpI4klHPCq9tb/bV"), stockArticle.ProductId);
                else if (stockArticle.PceId > 0)
                    msg = string.Format(Endec.wz("hkQQakRa/y8LwZTG9QAtq/ac62zvVv72Wibn7p71sCWRgnlfgYTHRYgcMhuc9xr2"), stockArticle.PceId);
                else
                    msg = string.Format(Endec.wz("eqkxgTJ8EG2+uCAYv81aS+yIR7Llw0E0+VTq+1XHh6B/daWwsjYdIzg+k7jteFi4bckIqllPAOuPpBweg8Gqdf0xSDWu2j7/mulDitrTEVw="), stockArticle.ProfileId, stockArticle.MaterialId, stockArticle.TreatmentId, stockArticle.PaintingId);

                throw GetBusinessErrorLogicException(ZalneBex.Enums.BusinessErrorMessageEnum.AlreadyExists, Endec.wz("C2a752GL06PoMVWzHdDKvs7oYy+wA4DYy6M/cnJ4p7wp+oDr1g6BSwo7aEd2GLJ4ROBJ8QoL9vsbLF+q0PgMCQ==") + msg);
            }

            return StockArticleMapper.ToDto.StockArticle(stockArticlePoco);
        }

        public IStockArticleDto CreateStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, int? valuationUnitId = null, string extKey = null)
        {
            // The valuation unit is requested only when valuationUnitId is above 0; a null id
            // compares as false and disables it.
            return StockArticleMapper.ToDto.StockArticle(GetOrCreateStockArticlePOCO(profileId, materialId, treatmentId, paintingId,  productId, partId, valuationUnitId, valuationUnitId > 0, extKey));
        }

        public IStockArticle CreateStockArticlePOCO(IStockArticle stockArticle)
        {
            if (stockArticle == null)
                throw new ArgumentNullException(Endec.wz("CivLZG/GhsqODByjsLFymoA6heRtktFJnZqgyhCeUeRZNqX3a+3V6xOWhD53H/fY"));

            //contrôle : au moins un identifiant doit être renseigné
            if (!(stockArticle.ProfileId > 0) && !(stockArticle.MaterialId > 0) && !(stockArticle.TreatmentId > 0) && !(stockArticle.PaintingId > 0) && !(stockArticle.ProductId > 0) && !(stockArticle.PceId > 0))
            {
                // Rejects an article whose six identifiers are all null or not positive, since it
                // would not identify anything.
                throw new LogicException(ZalneBex.Enums.ErrorCode.InvalidData, null, Endec.wz("iXxm8/xOAfeHPUNv3S2ScKJcH+F2zE0AVq7h60RBZFVQEtFfngW3r6q5lneViXtxppeNivcOm6D/FsAkmhtGQ38SOj/WiGymxJlyW9JyIaiLtVSbsnOHV8HWfYH4WFvx"));
            }

            //on prepare les stockArticles afin de faire l'enregistrement groupe
            StockArticleKeyList stockArticleListToCreate = new StockArticleKeyList();
            stockArticleListToCreate.Add(stockArticle);
            // The single article is wrapped in a key list so the grouped preparation step can run
            // on it before it is saved.
            PrepareStockArticles(stockArticleListToCreate);

            //on сrée
            IStockArticleManager stockArticleManager = new StockArticleManager();


            stockArticleManager.ToCreateList.Add(stockArticle);
            // Stays null when there are no thresholds, and the repository call below receives it
            // that way.
            IStorageThresholdManager storageThresholdsManager = null;

            if (stockArticle.StorageThresholds != null)
            {
                var stockArticleId = ((ILogicObjectInsert)stockArticle).Id;
                // The company comes from the first threshold and falls back to 0 when the list is
                // empty but not null.
                var companyId = stockArticle.StorageThresholds.FirstOrDefault()?.CompanyId ?? 0;
                storageThresholdsManager = new StorageThresholdManager();

                PrepareStorageThresholds(companyId, stockArticleId, storageThresholdsManager, StorageThresholdMapper.ToSaveDtoList(stockArticle.StorageThresholds));
            }

            // Articles and thresholds are saved together in one repository call.
            stockArticleRepository.ManageStockArticles(stockArticleManager, storageThresholdsManager);

            //ajout des seuil issus de la sauvegarde
            if (storageThresholdsManager != null && storageThresholdsManager.ToCreateList?.Any() == true)
                stockArticle.StorageThresholds = StorageThresholdMapper.ToPocoList(storageThresholdsManager.ToCreateList);

            return stockArticle;
        }

        /// <summary>
        /// Retourne les stocks articles en fonction des filtres.
        /// </summary>
        /// <param name="matId">Represente l'id de matiere</param>
        /// <param name="trtId">Represente l'id de traitement</param>
        /// <param name="productId">Represente l'id de produit</param>
        /// <param name="profileCategory">Represente la catégorie du profil.</param>
        public List<IStockArticleDto> GetStockArticles(int prfId, int matId, int trtId, int pntId, int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, string profileCategory, int companyId, ZalneBex.Enums.Stock.StockArticleExpandMode stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode productExpandMode)
        {
            List<IStockArticleDto> result = StockArticleMapper.ToDto.StockArticleList(GetStockArticlesPOCO(prfId, matId, trtId, pntId, productId, withEquivalentProfile, onlyProfiles, onlyProducts, profileCategory , null, companyId));
            // Expansion works on the mapped DTO list in place, after the repository read.
            ExpandStockArticles(result, stockArticleExpandMode, productExpandMode);
            return result;
        }

        /// <summary>
        /// Methode identique à GetStockArticles, mais retourne un dictionary avec la clé en tant qu'ID du stock article
        /// </summary>
        /// <param name="matId">Represente l'id de matiere</param>
        /// <param name="trtId">Represente l'id de traitement</param>
        /// <param name="productId">Represente l'id de produit</param>
        public Dictionary<int, IStockArticleDto> GetStockArticlesAsDictionary(int prfId, int matId, int trtId, int pntId, int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, ValvoNia.Base.Enums.Profile_Category? profileCategory, int? functionalFamilyId, ZalneBex.Enums.Stock.StockArticleExpandMode stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode productExpandMode)
        {
            string profileCategoryStr = null;
            // A null or Undefined category leaves the filter text null. Otherwise the category is
            // turned into its display text, because the repository filters by that string.
            if (profileCategory != null && profileCategory != ValvoNia.Base.Enums.Profile_Category.Undefined)
                profileCategoryStr = Core.Base.TradCombos.ProfileTypeCollection.GetAllWithNullValue().GetByCategory(profileCategory.Value).Text;

            // No company id is passed, so the default of -1 applies.
            List<IStockArticleDto> stockArtDto = StockArticleMapper.ToDto.StockArticleList(GetStockArticlesPOCO(prfId, matId, trtId, pntId, productId, withEquivalentProfile, onlyProfiles, onlyProducts, profileCategoryStr , functionalFamilyId));
            ExpandStockArticles(stockArtDto, stockArticleExpandMode, productExpandMode);

            // ToDictionary throws if two articles share an id; a null list gives a null
            // dictionary.
            return stockArtDto?.ToDictionary(sta => sta.Id);
        }

        public List<IStockArticle> GetStockArticlesPOCO(int prfId, int matId, int trtId, int pntId, int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, string profileCategory, int? functionalFamilyId, int companyId = -1)
        {
            return stockArticleRepository.GetStockArticles(prfId, matId, trtId, pntId, productId, withEquivalentProfile, onlyProfiles, onlyProducts, profileCategory , functionalFamilyId , companyId);
        }

        public List<IStockArticleDto> GetStockArticlesByIds(HashSet<int> stockArticleIds, ZalneBex.Enums.Stock.StockArticleExpandMode stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode productExpandMode)
        {
            // The WithEqualityProfile expand flag is also what tells the repository to include
            // equality profiles in the read.
            List<IStockArticleDto> result = StockArticleMapper.ToDto.StockArticleList(GetStockArticlesByIdsPOCO(stockArticleIds, stockArticleExpandMode.HasFlag(ZalneBex.Enums.Stock.StockArticleExpandMode.WithEqualityProfile)));          
            ExpandStockArticles(result, stockArticleExpandMode, productExpandMode);
            return result;
        }

        public Dictionary<int, IStockArticleDto> GetStockArticlesByIdsAsDictionary(HashSet<int> stockArticleIds, ZalneBex.Enums.Stock.StockArticleExpandMode stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode productExpandMode)
        {
            List<IStockArticleDto> stockArtDto = StockArticleMapper.ToDto.StockArticleList(GetStockArticlesByIdsPOCO(stockArticleIds, stockArticleExpandMode.HasFlag(ZalneBex.Enums.Stock.StockArticleExpandMode.WithEqualityProfile)));
            ExpandStockArticles(stockArtDto, stockArticleExpandMode, productExpandMode);

            // As with the filtered variant, duplicate ids would make ToDictionary throw.
            return stockArtDto?.ToDictionary(sta => sta.Id);
        }

        public List<IStockArticle> GetStockArticlesByIdsPOCO(HashSet<int> stockArticleIds, bool withEqualityProfile)
        {
            return stockArticleRepository.GetStockArticles(stockArticleIds, withEqualityProfile);
        }
    }
}
