/*
 * AutoMapper profile mapping DataTreatmentDto to Treatment and, through ReverseMap, Treatment back
 * to DataTreatmentDto.
 */
using AutoMapper;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.Treatments;

namespace NormeLin.HttpServices.Treatments.Mappers;

public class DataTreatmentDtoMapper : Profile {
    public DataTreatmentDtoMapper() {
        CreateMap<DataTreatmentDto, Treatment>().ReverseMap();
    }
}
