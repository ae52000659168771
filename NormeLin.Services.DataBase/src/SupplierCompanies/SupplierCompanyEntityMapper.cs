/*
 * AutoMapper profile that converts supplier-company data between the stored entity, the plain
 * domain object and a link wrapper. The link carries the domain object in Data, the audit fields
 * and a nested company link. Mapping a link back to an entity takes its fields from Data and
 * leaves the audit fields untouched. The partial link class adds an expand flag and a Company
 * property keyed by it.
 */
using AutoMapper;

using NormeLin.Services.DataBase.Companies;
using NormeLin.SupplierCompanies;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using System;
using System.Linq.Expressions;

namespace NormeLin.Services.DataBase.SupplierCompanies
{
    public class SupplierCompanyEntityMapper : Profile
    {
        public SupplierCompanyEntityMapper()
        {
            CreateMap<SupplierCompanyEntity, SupplierCompany>();

            CreateMap<SupplierCompany, SupplierCompanyEntity>();

            // Built by hand: Id is taken from CompanyId, Action starts as None, and Data and
            // Company are mapped through context.Mapper. This needs the entity-to-SupplierCompany
            // map above and a registered map for the Company type.
            CreateMap<SupplierCompanyEntity, SupplierCompanyLink>()
                .ConvertUsing((source, dest, context) => new()
                {
                    Action = DomainAction.None,
                    Id = source.CompanyId,
                    Data = context.Mapper.Map<SupplierCompany>(source),
                    CreationDate = source.CreationDate,
                    ModificationDate = source.ModificationDate,
                    CreationUserId = source.CreationUserId,
                    ModificationUserId = source.ModificationUserId,
                    Company = context.Mapper.Map<Services.DataBase.Companies.CompanyLink>(source.Company),                    
                });

            // The four audit fields are ignored, so mapping onto an existing entity keeps its
            // stored values. IncludeMembers fills the remaining members from Data.
            CreateMap<SupplierCompanyLink, SupplierCompanyEntity>()
                .ForMember(x => x.CreationDate, opt => opt.Ignore())
                .ForMember(x => x.ModificationDate, opt => opt.Ignore())
                .ForMember(x => x.CreationUserId, opt => opt.Ignore())
                .ForMember(x => x.ModificationUserId, opt => opt.Ignore())
                .IncludeMembers(x => x.Data);
        }
    }

    public partial class SupplierCompanyLink : DomainLink<SupplierCompany, SupplierCompanyLink.AdditionalProperties, SupplierCompanyLink.ExpandLinks>
    {
        #region ExpandLinks
        [Flags]
        public enum ExpandLinks
        {
            None = 0,
            Company = 1 << 0,
            All = 3,
        }
        #endregion

        #region Links
        /// <summary>
        /// Reads and writes go through the link slot selected by the ExpandLinks.Company flag.
        /// </summary>
        public NormeLin.Services.DataBase.Companies.CompanyLink? Company
        {
            get => GetLink<NormeLin.Services.DataBase.Companies.CompanyLink>(ExpandLinks.Company);
            set => SetLink(ExpandLinks.Company, value);
        }
        #endregion
    }
}
