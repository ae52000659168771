/*
 * AutoMapper profile mapping TreatmentDto to Treatment in that direction only.
 */
using AutoMapper;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.Treatments;

namespace NormeLin.HttpServices.Treatments.Mappers;

public class TreatmentMapper : Profile {
    public TreatmentMapper() {
        CreateMap<TreatmentDto, Treatment>();
    }
}
