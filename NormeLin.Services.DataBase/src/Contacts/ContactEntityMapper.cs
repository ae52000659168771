using AutoMapper;
// The domain types as another version named them (Data.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Data = NormeLin;
// The entities as another version named them (Model.Default.Entities...), joined to this tree's ZalneBex namespaces.
using Model = ZalneBex;

namespace NormeLin.Services.DataBase.Contacts;

public class ContactEntityMapper : Profile
{
	public ContactEntityMapper()
	{
		this.CreateMap<Data.Contacts.Contact, Model.Default.Entities.Common.Contact.ContactEntity>();
		this.CreateMap<Model.Default.Entities.Common.Contact.ContactEntity, Data.Contacts.Contact>();

		// Wraps a loaded entity for change tracking: the action starts as None and the audit
		// fields are copied from the entity, while the contact data is mapped through the
		// configured map.
		this.CreateMap<Model.Default.Entities.Common.Contact.ContactEntity, ContactLink>()
		    .ConvertUsing((source, dest, context) => new ContactLink
		    {
			    Action = DomainAction.None,
			    Id = source.Id,
			    Data = context.Mapper.Map<Data.Contacts.Contact>(source),
			    CreationDate = source.CreationDate,
			    ModificationDate = source.ModificationDate,
			    CreationUserId = source.CreationUserId,
			    ModificationUserId = source.ModificationUserId,
		    });

		// Id and audit fields are ignored so writing a link back never overwrites them on the
		// entity; the remaining members come from Data.
		this.CreateMap<ContactLink, Model.Default.Entities.Common.Contact.ContactEntity>()
		    .ForMember(e => e.Id, opt => opt.Ignore())
		    .ForMember(e => e.CreationDate, opt => opt.Ignore())
		    .ForMember(e => e.ModificationDate, opt => opt.Ignore())
		    .ForMember(e => e.CreationUserId, opt => opt.Ignore())
		    .ForMember(e => e.ModificationUserId, opt => opt.Ignore())
		    .IncludeMembers(r => r.Data);
	}
}
