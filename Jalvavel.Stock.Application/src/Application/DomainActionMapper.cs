/*
 * Registers an AutoMapper conversion that turns a SaveIdActionDto into DomainAction through
 * AsEnum.
 */
using AutoMapper;
using GarteVia.Core.SqlData.Dto;

namespace Jalvavel.Stock.Application;

public class DomainActionMapper : Profile
{
    public DomainActionMapper()
    {
        CreateMap<SaveIdActionDto, DomainAction>()
            .ConvertUsing((src, ctx) => src.AsEnum<DomainAction>());
    }
}
