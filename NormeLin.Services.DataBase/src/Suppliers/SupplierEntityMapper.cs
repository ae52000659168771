using AutoMapper;
using NormeLin.Suppliers;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;

namespace NormeLin.Services.DataBase.Suppliers
{
	public class SupplierEntityMapper : Profile
	{
		public SupplierEntityMapper()
		{
			this.CreateMap<Supplier, SupplierEntity>();
			this.CreateMap<SupplierEntity, Supplier>();

			// When a destination link is passed in, it is returned unchanged. A new link is built
			// only when none exists, by first mapping the entity to a Supplier, with the entity's key
			// and audit columns.
			this.CreateMap<SupplierEntity, SupplierLink>()
			    .ConvertUsing((src,cpy,ctx) => cpy ?? new SupplierLink(ctx.Mapper.Map<Supplier>(src))
			    {
				    Id = src.Id,
				    CreationDate = src.CreationDate,
				    ModificationDate = src.ModificationDate,
				    CreationUserId = src.CreationUserId,
				    ModificationUserId = src.ModificationUserId,
			    });

			// Writes a link back onto an entity. Other members are taken from Data, while the key,
			// audit fields and related collections keep the entity's current values.
			this.CreateMap<SupplierLink, SupplierEntity>()
			    .ForMember(it=>it.Id,opt=>opt.Ignore())
			    .ForMember(it=>it.CreationDate,opt=>opt.Ignore())
			    .ForMember(it=>it.ModificationDate,opt=>opt.Ignore())
			    .ForMember(it=>it.CreationUserId,opt=>opt.Ignore())
			    .ForMember(it=>it.ModificationUserId,opt=>opt.Ignore())
			    .ForMember(it=>it.SupplierAddresses,opt=>opt.Ignore())
			    .ForMember(it=>it.Contacts,opt=>opt.Ignore())
			    .ForMember(it=>it.SupplierCompanies,opt=>opt.Ignore())
			    .ForMember(it=>it.SupplierToolings,opt=>opt.Ignore())
			    .IncludeMembers(it=>it.Data);
		}
	}
}
