/*
 * Converts price enquiries, their detail lines, supplier links and price responses between DTO
 * interfaces and business objects, in both directions, through static extension methods. Each
 * single-item method builds a new concrete object with an object initializer and returns null when
 * given null. Most copy properties one to one, but a few add nested objects or derived values.
 * Each list method returns null for a null list and an empty list for an empty one; otherwise it
 * calls the matching single-item overload for each element in order. The class holds no state, so
 * the methods can be called in any order and from any caller in the assembly.
 */
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Stock;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.ProjectManager;

namespace Jalvavel.Logic.Mappers.Stock
{
    /// <summary>
    /// Classe de convertion PriceEnquiryXxx <=> xxxPoco <=> xxxDto
    /// </summary>
    internal static class PriceEnquiryMapper
    {
        #region Interface ==> POCO

        /// <summary>
        /// Conversion Interface ==> POCO
        /// </summary>
        /// <param name="priceEnquiryDto"></param>
        /// <returns>Renvoi l'objet métier</returns>
        internal static IPriceEnquiry ToPoco(this IPriceEnquiryDto priceEnquiryDto)
        {
            // Starts as null so that a null input skips the if block and null is returned; every
            // caller of this mapper must be ready for a null result.
            IPriceEnquiry priceEnquiry = null;

            // Being an extension method, priceEnquiryDto.ToPoco() can be called on a null
            // reference without throwing, and this check is what turns such a call into a null
            // result.
            if (priceEnquiryDto != null)
            {
                // Only the twelve editable fields are read from the DTO. The audit values, the
                // HasDetails and HasPriceResponse indicators and the project and contract names
                // that ToDto writes are not carried back in this direction.
                priceEnquiry = new PriceEnquiry
                {
                    Id = priceEnquiryDto.Id,
                    CompanyId = priceEnquiryDto.CompanyId,
                    ProjectId = priceEnquiryDto.ProjectId,
                    ContractId = priceEnquiryDto.ContractId,
                    Number = priceEnquiryDto.Number,
                    ResponseDeadline = priceEnquiryDto.ResponseDeadline,
                    DeliveryDate = priceEnquiryDto.DeliveryDate,
                    Comment1 = priceEnquiryDto.Comment1,
                    Comment2 = priceEnquiryDto.Comment2,
                    Comment3 = priceEnquiryDto.Comment3,
                    Status = priceEnquiryDto.Status,
                    ProductionChange = priceEnquiryDto.ProductionChange
                };
            }
            return priceEnquiry;
            
        }

        /// <summary>
        /// Conversion de liste Interface ==> POCO
        /// </summary>
        /// <param name="priceEnquiryListDto"></param>
        /// <returns>Renvoi la liste d'objets métier</returns>
        internal static List<IPriceEnquiry> ToPoco(this IEnumerable<IPriceEnquiryDto> priceEnquiryListDto)
        {
            // A null sequence maps to null rather than to an empty list, so callers can tell "no
            // input" from "no items".
            List<IPriceEnquiry> priceEnquiryList = null;

            if (priceEnquiryListDto != null)
            {
                // From here on the result is non-null: an empty input sequence yields an empty
                // list.
                priceEnquiryList = new List<IPriceEnquiry>();

                // Count() on an IEnumerable walks the sequence, and the foreach below walks it
                // again.
                if (priceEnquiryListDto.Count() > 0)
                {
                    foreach (var priceEnquiryDto in priceEnquiryListDto)
                    {
                        // The element's static type selects the single-item overload. A null
                        // element adds a null entry, so the output keeps the input's count and
                        // order: for example [dto, null, dto] becomes [poco, null, poco].
                        priceEnquiryList.Add(priceEnquiryDto.ToPoco());
                    }
                }
            }
            
            
            return priceEnquiryList;
        }

        /// <summary>
        /// Conversion Interface ==> POCO
        /// </summary>
        /// <param name="priceEnquirySaveDto"></param>
        /// <returns>Renvoi l'objet métier</returns>
        internal static IPriceEnquirySave ToSavePoco(this IPriceEnquirySaveDto priceEnquirySaveDto)
        {
            // Null in gives null out, as in the other single-item conversions.
            IPriceEnquirySave priceEnquirySave = null;

            if (priceEnquirySaveDto != null)
            {
                // Copies the same twelve fields that ToPoco copies for an enquiry, but into a
                // PriceEnquirySave.
                priceEnquirySave = new PriceEnquirySave
                {
                    Id = priceEnquirySaveDto.Id,
                    CompanyId = priceEnquirySaveDto.CompanyId,
                    ProjectId = priceEnquirySaveDto.ProjectId,
                    ContractId = priceEnquirySaveDto.ContractId,
                    Number = priceEnquirySaveDto.Number,
                    ResponseDeadline = priceEnquirySaveDto.ResponseDeadline,
                    DeliveryDate = priceEnquirySaveDto.DeliveryDate,
                    Comment1 = priceEnquirySaveDto.Comment1,
                    Comment2 = priceEnquirySaveDto.Comment2,
                    Comment3 = priceEnquirySaveDto.Comment3,
                    Status = priceEnquirySaveDto.Status,
                    ProductionChange = priceEnquirySaveDto.ProductionChange
                };
            }
            return priceEnquirySave;
        }

        /// <summary>
        /// Conversion Interface ==> POCO
        /// </summary>
        /// <param name="priceEnquiryDto"></param>
        /// <returns>Renvoi l'objet métier </returns>
        internal static IPriceEnquirySave ToSavePoco(this IPriceEnquiryDto priceEnquiryDto)
        {
            // The static type of the argument picks this overload over the one taking
            // IPriceEnquirySaveDto. A value typed as IPriceEnquiryDto lands here and becomes a
            // save object without first becoming a PriceEnquiry.
            IPriceEnquirySave priceEnquiry = null;

            if (priceEnquiryDto != null)
            {
                // Same twelve-field copy as the overload above, read from the read DTO's
                // properties.
                priceEnquiry = new PriceEnquirySave
                {
                    Id = priceEnquiryDto.Id,
                    CompanyId = priceEnquiryDto.CompanyId,
                    ProjectId = priceEnquiryDto.ProjectId,
                    ContractId = priceEnquiryDto.ContractId,
                    Number = priceEnquiryDto.Number,
                    ResponseDeadline = priceEnquiryDto.ResponseDeadline,
                    DeliveryDate = priceEnquiryDto.DeliveryDate,
                    Comment1 = priceEnquiryDto.Comment1,
                    Comment2 = priceEnquiryDto.Comment2,
                    Comment3 = priceEnquiryDto.Comment3,
                    Status = priceEnquiryDto.Status,
                    ProductionChange = priceEnquiryDto.ProductionChange
                };
            }
            return priceEnquiry;

        }


        /// <summary>
        /// Conversion Interface ==> POCO
        /// </summary>
        /// <param name="priceEnquiryDetailDto"></param>
        /// <returns>Renvoi l'objet métier </returns>
        internal static IPriceEnquiryDetail ToPoco(this IPriceEnquiryDetailDto priceEnquiryDetailDto)
        {
            // Null in gives null out.
            IPriceEnquiryDetail priceEnquiry = null;

            if (priceEnquiryDetailDto != null)
            {
                // Copies the detail's own identifiers and measures, including Status and
                // ProductionChange. Only StockArticleId is taken from the article side, so no
                // nested article data reaches the business object.
                priceEnquiry = new PriceEnquiryDetail
                {
                    Id = priceEnquiryDetailDto.Id,
                    PriceEnquiryId = priceEnquiryDetailDto.PriceEnquiryId,
                    Index = priceEnquiryDetailDto.Index,
                    StockArticleId = priceEnquiryDetailDto.StockArticleId,
                    PurchaseRequestDetailId = priceEnquiryDetailDto.PurchaseRequestDetailId,
                    Quantity = priceEnquiryDetailDto.Quantity,
                    Length = priceEnquiryDetailDto.Length,
                    Width = priceEnquiryDetailDto.Width,
                    Weight = priceEnquiryDetailDto.Weight,
                    Comment = priceEnquiryDetailDto.Comment,
                    Status = priceEnquiryDetailDto.Status,
                    ProductionChange = priceEnquiryDetailDto.ProductionChange
                };
            }
            return priceEnquiry;

        }

        /// <summary>
        /// Conversion de liste Interface ==> POCO
        /// </summary>
        /// <param name="priceEnquiryDetailListDto"></param>
        /// <returns>Renvoi la liste d'objets métier</returns>
        internal static List<IPriceEnquiryDetail> ToPoco(this IEnumerable<IPriceEnquiryDetailSaveDto> priceEnquiryDetailListDto)
        {
            // Takes save DTOs but returns read-side IPriceEnquiryDetail objects, unlike
            // ToSavePoco, which keeps the save shape.
            List<IPriceEnquiryDetail> priceEnquiryDetailList = null;

            if (priceEnquiryDetailListDto != null)
            {
                // An empty input yields an empty, non-null list.
                priceEnquiryDetailList = new List<IPriceEnquiryDetail>();

                if (priceEnquiryDetailListDto.Count() > 0)
                {
                    // The declared loop type makes the compiler cast each element to
                    // IPriceEnquiryDetailDto. That cast is what routes the call to the
                    // single-detail ToPoco overload. An element that does not implement that
                    // interface throws InvalidCastException here.
                    foreach (IPriceEnquiryDetailDto priceEnquiryDetailDto in priceEnquiryDetailListDto)
                    {
                        // A null element passes the cast and is added as a null entry.
                        priceEnquiryDetailList.Add(priceEnquiryDetailDto.ToPoco());
                    }
                }
            }


            return priceEnquiryDetailList;
        }


        /// <summary>
        /// Conversion Interface ==> POCO
        /// </summary>
        /// <param name="priceEnquiryDetailDto"></param>
        /// <returns>Renvoi l'objet métier </returns>
        internal static IPriceEnquiryDetailSave ToSavePoco(this IPriceEnquiryDetailSaveDto priceEnquiryDetailDto)
        {
            // Null in gives null out.
            IPriceEnquiryDetailSave priceEnquiry = null;

            if (priceEnquiryDetailDto != null)
            {
                // StockArticleId is read through an explicit cast to IStockArticleToCreateDto, so
                // the value comes from that interface's member. If the object does not implement
                // it, the cast throws InvalidCastException. Status is not copied into the save
                // object, unlike the read-side detail mappings.
                priceEnquiry = new PriceEnquiryDetailSave
                {
                    Id = priceEnquiryDetailDto.Id,
                    PriceEnquiryId = priceEnquiryDetailDto.PriceEnquiryId,
                    Index = priceEnquiryDetailDto.Index,
                    StockArticleId = ((IStockArticleToCreateDto)priceEnquiryDetailDto).StockArticleId,
                    PurchaseRequestDetailId = priceEnquiryDetailDto.PurchaseRequestDetailId,
                    Quantity = priceEnquiryDetailDto.Quantity,
                    Length = priceEnquiryDetailDto.Length,
                    Width = priceEnquiryDetailDto.Width,
                    Weight = priceEnquiryDetailDto.Weight,
                    Comment = priceEnquiryDetailDto.Comment,
                    ProductionChange = priceEnquiryDetailDto.ProductionChange
                };
            }
            return priceEnquiry;

        }

        /// <summary>
        /// Conversion Interface ==> POCO
        /// </summary>
        /// <param name="priceResponseDto"></param>
        /// <returns>Renvoi l'objet métier </returns>
        internal static IPriceResponse ToPoco(this IPriceResponseDto priceResponseDto)
        {
            // Null in gives null out.
            IPriceResponse priceResponse = null;

            if (priceResponseDto != null)
            {
                // All twelve values, Price and Amount included, are copied as given; Amount is not
                // recomputed from Price and Quantity here.
                priceResponse = new PriceResponse
                {
                    Id = priceResponseDto.Id,
                    PriceEnquiryDetailId = priceResponseDto.PriceEnquiryDetailId,
                    SupplierId = priceResponseDto.SupplierId,
                    Quantity = priceResponseDto.Quantity,
                    Length = priceResponseDto.Length,
                    Width = priceResponseDto.Width,
                    Weight = priceResponseDto.Weight,
                    Comment = priceResponseDto.Comment,
                    ValuationUnitId = priceResponseDto.ValuationUnitId,
                    Price = priceResponseDto.Price,
                    Amount = priceResponseDto.Amount,
                    IsSelected = priceResponseDto.IsSelected
                };
            }
            return priceResponse;

        }

        /// <summary>
        /// Conversion de liste Interface ==> POCO
        /// </summary>
        /// <param name="priceResponseListDto"></param>
        /// <returns>Renvoi la liste d'objets métier</returns>
        internal static List<IPriceResponse> ToPoco(this IEnumerable<IPriceResponseDto> priceResponseListDto)
        {
            // A null sequence gives null and an empty one gives an empty list.
            List<IPriceResponse> priceResponseList = null;

            if (priceResponseListDto != null)
            {
                priceResponseList = new List<IPriceResponse>();

                // Count() walks the sequence once before the loop walks it again.
                if (priceResponseListDto.Count() > 0)
                {
                    foreach (var priceResponseDto in priceResponseListDto)
                    {
                        // Each element goes through the single-response ToPoco, and a null element
                        // becomes a null entry.
                        priceResponseList.Add(priceResponseDto.ToPoco());
                    }
                }
            }


            return priceResponseList;
        }

        #endregion

        #region POCO ==> DTO
        
        
        /// <summary>
        /// Conversion POCO ==> DTO
        /// </summary>
        /// <param name="priceEnquiry"></param>
        /// <returns>Renvoi l'objet dto</returns>
        internal static IPriceEnquiryDto ToDto(this IPriceEnquiry priceEnquiry)
        {
            // Null in gives null out.
            IPriceEnquiryDto priceEnquiryDto = null;

            if (priceEnquiry != null)
            {
                // This direction carries more than the reverse one: besides the twelve editable
                // fields it fills the creation and modification audit values and the HasDetails
                // and HasPriceResponse indicators.
                priceEnquiryDto = new PriceEnquiryDto
                {
                    Id = priceEnquiry.Id,
                    CompanyId = priceEnquiry.CompanyId,
                    ProjectId = priceEnquiry.ProjectId,
                    ContractId = priceEnquiry.ContractId,
                    Number = priceEnquiry.Number,
                    ResponseDeadline = priceEnquiry.ResponseDeadline,
                    DeliveryDate = priceEnquiry.DeliveryDate,
                    Comment1 = priceEnquiry.Comment1,
                    Comment2 = priceEnquiry.Comment2,
                    Comment3 = priceEnquiry.Comment3,
                    Status = priceEnquiry.Status,
                    CreationDateTime = priceEnquiry.CreationDateTime,
                    CreationUserName = priceEnquiry.CreationUserName,
                    ModificationDateTime = priceEnquiry.ModificationDateTime,
                    ModificationUserName = priceEnquiry.ModificationUserName,

                    //Indicateurs
                    HasDetails = priceEnquiry.HasDetails,
                    HasPriceResponse = priceEnquiry.HasPriceResponse,
                    ProductionChange = priceEnquiry.ProductionChange
                    
                };

                // A nested project is built only when three things hold: the id is non-null, the
                // id is greater than zero, and ProjectName has text. For example, ProjectId 5 with
                // ProjectName "" gives no Project, and ProjectId 0 gives none whatever the name.
                // When skipped, Project is left as the PriceEnquiryDto initializer left it.
                if (priceEnquiry.ProjectId != null && priceEnquiry.ProjectId > 0)
                {
                    if (!string.IsNullOrEmpty (priceEnquiry.ProjectName)) {
                        // The cast to int runs only after the null and positive checks pass.
                        // Description is filled from ProjectName, so both properties hold the same
                        // text.
                        priceEnquiryDto.Project = new ProjectDto
                        {
                            Id = (int)priceEnquiry.ProjectId,
                            Name = priceEnquiry.ProjectName,
                            Description = priceEnquiry.ProjectName
                        };
                    }
                }

                // Same three conditions as for the project, applied to ContractId and
                // ContractName.
                if (priceEnquiry.ContractId != null && priceEnquiry.ContractId > 0)
                {
                    if (!string.IsNullOrEmpty (priceEnquiry.ContractName)) {
                        // Unlike the project, Description comes from ContractDescription rather
                        // than repeating the name.
                        priceEnquiryDto.Contract = new ContractDto
                        {
                            Id = (int)priceEnquiry.ContractId,
                            Name = priceEnquiry.ContractName,
                            Description = priceEnquiry.ContractDescription
                        };
                    }
                }
            }
            // Returns null when the input was null.
            return priceEnquiryDto;

        }


        /// <summary>
        /// Conversion de liste POCO ==> DTO
        /// </summary>
        /// <param name="priceEnquiryList"></param>
        /// <returns>Renvoi la liste d'objets dto</returns>
        internal static List<IPriceEnquiryDto> ToDto(this List<IPriceEnquiry> priceEnquiryList)
        {
            // Accepts a List rather than any sequence, so the Count property is used and the input
            // is not walked twice.
            List<IPriceEnquiryDto> priceEnquiryDtoList = null;

            if (priceEnquiryList != null)
            {
                // An empty input list yields an empty, non-null list.
                priceEnquiryDtoList = new List<IPriceEnquiryDto>();

                if (priceEnquiryList.Count > 0)
                {
                    foreach (var priceEnquiry in priceEnquiryList)
                    {
                        // Each element goes through the single-enquiry ToDto, including its
                        // project and contract rules. A null element becomes a null entry.
                        priceEnquiryDtoList.Add(priceEnquiry.ToDto());
                    }
                }
            }
            return priceEnquiryDtoList;
        }


        /// <summary>
        /// Conversion POCO ==> DTO
        /// </summary>
        /// <param name="priceEnquiryDetail"></param>
        /// <returns>Renvoi l'objet dto</returns>
        internal static IPriceEnquiryDetailDto ToDto(this IPriceEnquiryDetail priceEnquiryDetail)
        {
            // Null in gives null out.
            IPriceEnquiryDetailDto priceEnquiryDetailDto = null;

            if (priceEnquiryDetail != null)
            {
                // Only StockArticleId is set, so the nested StockArticle is not populated by this
                // mapping. ToSaveDto falls back to zero ids when StockArticle is null.
                priceEnquiryDetailDto = new PriceEnquiryDetailDto
                {
                    Id = priceEnquiryDetail.Id,
                    PriceEnquiryId = priceEnquiryDetail.PriceEnquiryId,
                    Index = priceEnquiryDetail.Index,
                    StockArticleId = priceEnquiryDetail.StockArticleId,
                    PurchaseRequestDetailId = priceEnquiryDetail.PurchaseRequestDetailId,
                    Quantity = priceEnquiryDetail.Quantity,
                    Length = priceEnquiryDetail.Length,
                    Width = priceEnquiryDetail.Width,
                    Weight = priceEnquiryDetail.Weight,
                    Comment = priceEnquiryDetail.Comment,
                    Status = priceEnquiryDetail.Status,
                    ProductionChange = priceEnquiryDetail.ProductionChange
                };
            }
            return priceEnquiryDetailDto;

        }


        /// <summary>
        /// Conversion POCO ==> DTO
        /// </summary>
        /// <param name="priceEnquiryDetailList"></param>
        /// <returns>Renvoi la liste d'objets dto</returns>
        internal static List<IPriceEnquiryDetailDto> ToDto(this List<IPriceEnquiryDetail> priceEnquiryDetailList)
        {

            // A null list gives null and an empty one gives an empty list.
            List<IPriceEnquiryDetailDto> priceEnquiryDetailDtoList = null;

            if (priceEnquiryDetailList != null)
            {
                priceEnquiryDetailDtoList = new List<IPriceEnquiryDetailDto>();

                if (priceEnquiryDetailList.Count > 0)
                {
                    foreach (var priceEnquiryDetail in priceEnquiryDetailList)
                    {
                        // Each element goes through the single-detail ToDto, and a null element
                        // becomes a null entry.
                        priceEnquiryDetailDtoList.Add(priceEnquiryDetail.ToDto());
                    }
                }
            }
            return priceEnquiryDetailDtoList;
        }

        /// <summary>
        /// Conversion POCO ==> DTO
        /// </summary>
        /// <param name="priceEnquiryDetail"></param>
        /// <returns>Renvoi l'objet dto</returns>
        internal static IPriceEnquiryDetailDto ToDto(this IPriceEnquiryDetailSave priceEnquiryDetail)
        {
            // Maps a save-side detail back into a read DTO. The static type
            // IPriceEnquiryDetailSave selects this overload instead of the IPriceEnquiryDetail
            // one.
            IPriceEnquiryDetailDto priceEnquiryDetailDto = null;

            if (priceEnquiryDetail != null)
            {
                // Copies the same twelve fields as the IPriceEnquiryDetail overload, Status
                // included, and likewise leaves the nested StockArticle unset.
                priceEnquiryDetailDto = new PriceEnquiryDetailDto
                {
                    Id = priceEnquiryDetail.Id,
                    PriceEnquiryId = priceEnquiryDetail.PriceEnquiryId,
                    Index = priceEnquiryDetail.Index,
                    
                    PurchaseRequestDetailId = priceEnquiryDetail.PurchaseRequestDetailId,
                    StockArticleId = priceEnquiryDetail.StockArticleId,
                    Quantity = priceEnquiryDetail.Quantity,
                    Length = priceEnquiryDetail.Length,
                    Width = priceEnquiryDetail.Width,
                    Weight = priceEnquiryDetail.Weight,
                    Comment = priceEnquiryDetail.Comment,
                    Status = priceEnquiryDetail.Status,
                    ProductionChange = priceEnquiryDetail.ProductionChange
                };
            }
            return priceEnquiryDetailDto;
        }

        /// <summary>
        /// Conversion POCO ==> DTO
        /// </summary>
        /// <param name="priceEnquiryDetailDto"></param>
        /// <returns>Renvoi l'objet dto</returns>
        internal static IPriceEnquiryDetailSaveDto ToSaveDto(this IPriceEnquiryDetailDto priceEnquiryDetailDto)
        {
            // Null in gives null out.
            IPriceEnquiryDetailSaveDto priceEnquiryDetailSaveDto = null;

            if (priceEnquiryDetailDto != null)
            {
                // The four article-side ids are read through StockArticle with ?. and ?? 0. If
                // StockArticle is null, ProfileId, MaterialId, TreatmentId and ProductId are all
                // 0. If StockArticle has ProfileId 7, that 7 is carried over. The new-article
                // valuation unit is fixed at 0 and the external key at null whatever the input
                // holds. Status is not copied.
                priceEnquiryDetailSaveDto = new PriceEnquiryDetailSaveDto
                {
                    Id = priceEnquiryDetailDto.Id,
                    PriceEnquiryId = priceEnquiryDetailDto.PriceEnquiryId,
                    Index = priceEnquiryDetailDto.Index,
                    
                    StockArticleId = priceEnquiryDetailDto.StockArticleId,
                    ProfileId = priceEnquiryDetailDto.StockArticle?.ProfileId ?? 0,
                    MaterialId = priceEnquiryDetailDto.StockArticle?.MaterialId ?? 0,
                    TreatmentId = priceEnquiryDetailDto.StockArticle?.TreatmentId ?? 0,
                    ProductId = priceEnquiryDetailDto.StockArticle?.ProductId ?? 0,
                    NewStockArticleValuationUnitId = 0,
                    NewStockArticleExternalKey = null,
                    
                    PurchaseRequestDetailId = priceEnquiryDetailDto.PurchaseRequestDetailId,
                    Quantity = priceEnquiryDetailDto.Quantity,
                    Length = priceEnquiryDetailDto.Length,
                    Width = priceEnquiryDetailDto.Width,
                    Weight = priceEnquiryDetailDto.Weight,
                    Comment = priceEnquiryDetailDto.Comment,
                    ProductionChange = priceEnquiryDetailDto.ProductionChange
                };
            }
            return priceEnquiryDetailSaveDto;
        }

        /// <summary>
        /// Conversion List POCO ==> DTO
        /// </summary>
        /// <param name="priceEnquiryDetailDtoList"></param>
        /// <returns>Renvoi Liste dto</returns>
        internal static List<IPriceEnquiryDetailSaveDto> ToSaveDtoList(this List<IPriceEnquiryDetailDto> priceEnquiryDetailDtoList)
        {

            // A null list gives null and an empty one gives an empty list.
            List<IPriceEnquiryDetailSaveDto> priceEnquiryDetailDtoListSave = null;

            if (priceEnquiryDetailDtoList != null)
            {
                priceEnquiryDetailDtoListSave = new List<IPriceEnquiryDetailSaveDto>();

                // The Count property of List is used, so no extra walk of the input takes place.
                if (priceEnquiryDetailDtoList.Count > 0)
                {
                    foreach (var priceEnquiryDetailDto in priceEnquiryDetailDtoList)
                    {
                        // Each element goes through ToSaveDto, with its zero fallback for a
                        // missing StockArticle; a null element becomes a null entry.
                        priceEnquiryDetailDtoListSave.Add(priceEnquiryDetailDto.ToSaveDto());
                    }
                }
            }
            return priceEnquiryDetailDtoListSave;
        }


        /// <summary>
        /// Conversion POCO ==> DTO
        /// </summary>
        /// <param name="priceEnquirySupplier"></param>
        /// <returns>Renvoi l'objet dto</returns>
        internal static IPriceEnquirySupplierDto ToDto(this IPriceEnquirySupplier priceEnquirySupplier)
        {
            // Null in gives null out.
            IPriceEnquirySupplierDto priceEnquirySupplierDto = null;

            if (priceEnquirySupplier != null)
            {
                // The link is identified by PriceEnquiryId and SupplierId together, since no Id of
                // its own is copied. The supplier's reference and name are copied as display
                // values.
                priceEnquirySupplierDto = new PriceEnquirySupplierDto
                {
                    PriceEnquiryId = priceEnquirySupplier.PriceEnquiryId,
                    SupplierId = priceEnquirySupplier.SupplierId,
                    SupplierReference = priceEnquirySupplier.SupplierReference,
                    SupplierName = priceEnquirySupplier.SupplierName
                };
            }
            return priceEnquirySupplierDto;

        }


        /// <summary>
        /// Conversion POCO ==> DTO
        /// </summary>
        /// <param name="priceEnquirySupplierList"></param>
        /// <returns>Renvoi la liste d'objets dto</returns>
        internal static List<IPriceEnquirySupplierDto> ToDto(this List<IPriceEnquirySupplier> priceEnquirySupplierList)
        {
            // A null list gives null and an empty one gives an empty list.
            List<IPriceEnquirySupplierDto> priceEnquirySupplierDtoList = null;

            if (priceEnquirySupplierList != null)
            {
                priceEnquirySupplierDtoList = new List<IPriceEnquirySupplierDto>();

                if (priceEnquirySupplierList.Count > 0)
                {
                    foreach (var priceEnquirySupplier in priceEnquirySupplierList)
                    {
                        // Each element goes through the single-supplier ToDto, and a null element
                        // becomes a null entry.
                        priceEnquirySupplierDtoList.Add(priceEnquirySupplier.ToDto());
                    }
                }
            }
            return priceEnquirySupplierDtoList;

        }
        

        /// <summary>
        /// Conversion POCO ==> DTO
        /// </summary>
        /// <param name="priceResponse"></param>
        /// <returns>Renvoi l'objet dto</returns>
        internal static IPriceResponseDto ToDto(this IPriceResponse priceResponse)
        {
            // Null in gives null out.
            IPriceResponseDto priceResponseDto = null;

            if (priceResponse != null)
            {
                // Mirror of the response ToPoco: the same twelve values in the opposite direction,
                // with IsSelected copied unchanged.
                priceResponseDto = new PriceResponseDto
                {
                    Id = priceResponse.Id,
                    PriceEnquiryDetailId = priceResponse.PriceEnquiryDetailId,
                    SupplierId = priceResponse.SupplierId,
                    Quantity = priceResponse.Quantity,
                    Length = priceResponse.Length,
                    Width = priceResponse.Width,
                    Weight = priceResponse.Weight,
                    Comment = priceResponse.Comment,
                    ValuationUnitId = priceResponse.ValuationUnitId,
                    Price = priceResponse.Price,
                    Amount = priceResponse.Amount,
                    IsSelected = priceResponse.IsSelected
                };
            }
            return priceResponseDto;

        }


        /// <summary>
        /// Conversion POCO ==> DTO
        /// </summary>
        /// <param name="priceResponseList"></param>
        /// <returns>Renvoi la liste d'objets dto</returns>
        internal static List<IPriceResponseDto> ToDto(this List<IPriceResponse> priceResponseList)
        {
            // A null list gives null and an empty one gives an empty list.
            List<IPriceResponseDto> priceResponseDtoList = null;

            if (priceResponseList != null)
            {
                priceResponseDtoList = new List<IPriceResponseDto>();

                if (priceResponseList.Count > 0)
                {
                    foreach (var priceResponse in priceResponseList)
                    {
                        // Each element goes through the single-response ToDto, keeping the input's
                        // order, and a null element becomes a null entry.
                        priceResponseDtoList.Add(priceResponse.ToDto());
                    }
                }
            }
            return priceResponseDtoList;

        }


        #endregion

    }
}
