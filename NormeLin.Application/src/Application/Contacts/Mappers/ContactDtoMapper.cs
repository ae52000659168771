using AutoMapper;
using GarteVia.Core.SqlData;
using GarteVia.Core.SqlData.Dto;
using NormeLin.Contacts;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.Services.DataBase.Contacts;

namespace NormeLin.Application.Contacts.Mappers;

public class ContactDtoMapper : Profile
{
    public ContactDtoMapper()
    {
        // Both directions go through AsEnum, so the property set is converted value for value
        // between the stored enum and the DTO enum.
        CreateMap<ContactLink.AdditionalProperties, ContactAdditionalPropertiesDto>()
            .ConvertUsing((src, ctx) => EnumExtension.AsEnum<ContactAdditionalPropertiesDto>(src));

        CreateMap<ContactAdditionalPropertiesDto, ContactLink.AdditionalProperties>()
            .ConvertUsing((src, ctx) => EnumExtension.AsEnum<ContactLink.AdditionalProperties>(src));

        // AdditionalProperties comes from GetAllAdditionalProperties on the link; every other
        // member is matched by name, on the link and its Data.
        // The contact's own fields are on the link's Data (as the address mapper takes them): mended, the list gave
        // empty contacts.
        CreateMap<Contact, ContactDto>();
        CreateMap<ContactLink, ContactDto>()
            .IncludeMembers(i => i.Data)
            .ForMember(dto => dto.AdditionalProperties, opt => opt.MapFrom(i => i.GetAllAdditionalProperties()));

        // The contacts a supplier save carries (as the address mapper's save maps).
        CreateMap<DataContactDto, Contact>();
        CreateMap<DataContactDto, ContactLink>()
            .ForMember(x => x.Data, opt => opt.MapFrom(x => x));
        CreateMap<SaveIdDto<DataContactDto>, ContactLink>()
            .IncludeMembers(x => x.Data);
    }
}
