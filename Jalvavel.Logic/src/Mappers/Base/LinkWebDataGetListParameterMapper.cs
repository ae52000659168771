/*
 * Translates list-query parameters (start and end dates, a flux type, a flux show setting and a
 * text filter) between LinkWebDataGetListParameter and its DTO, in both directions. Each
 * single-object method builds a new object with those five properties assigned and returns null
 * for null input. Each list method creates a fresh list and passes every element, in order,
 * through the matching single-object method.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class LinkWebDataGetListParameterMapper
    {
        /// <summary>
        /// Works against the interface, so any ILinkWebDataGetListParameter implementation can be
        /// converted; the result is a concrete LinkWebDataGetListParameterDto or null.
        /// </summary>
        internal static LinkWebDataGetListParameterDto LinkWebDataToLinkWebDataDto(ILinkWebDataGetListParameter dataInp)
        {
            LinkWebDataGetListParameterDto paramDto = null;
            if (dataInp != null)
            {
                paramDto = new LinkWebDataGetListParameterDto
                {
                    EndDate = dataInp.EndDate,
                    FluxType = dataInp.FluxType,
                    FluxShow = dataInp.FluxShow,
                    StartDate = dataInp.StartDate,
                    InTextFilter = dataInp.InTextFilter
                };
            }
            return paramDto;
        }

        /// <summary>
        /// Takes a list of the concrete type but returns interface-typed DTOs. Null gives null,
        /// empty gives an empty list, and a null element yields a null entry.
        /// </summary>
        internal static List<ILinkWebDataGetListParameterDto> LinkWebDataListToLinkWebDataDtoList(List<LinkWebDataGetListParameter> dataInp)
        {
            List<ILinkWebDataGetListParameterDto> paramDtoList = null;
            if (dataInp != null)
            {
                paramDtoList = new List<ILinkWebDataGetListParameterDto>();
                foreach (ILinkWebDataGetListParameter param in dataInp)
                {
                    paramDtoList.Add(LinkWebDataToLinkWebDataDto(param));
                }
            }
            return paramDtoList;
        }

        /// <summary>
        /// Mirrors LinkWebDataToLinkWebDataDto with the same five properties in the reverse
        /// direction, so a property added to one method has to be added to the other.
        /// </summary>
        internal static LinkWebDataGetListParameter LinkWebDataDtoToLinkWebData(ILinkWebDataGetListParameterDto dataInp)
        {
            LinkWebDataGetListParameter param = null;
            if (dataInp != null)
            {
                param = new LinkWebDataGetListParameter
                {
                    StartDate = dataInp.StartDate,
                    FluxType = dataInp.FluxType,
                    EndDate = dataInp.EndDate,
                    FluxShow = dataInp.FluxShow,
                    InTextFilter = dataInp.InTextFilter
                };
            }
            return param;
        }

        /// <summary>
        /// A null list gives null; otherwise there is one result per element, in the same order.
        /// </summary>
        internal static List<ILinkWebDataGetListParameter> LinkWebDataDtoListToLinkWebDataList(List<LinkWebDataGetListParameterDto> dataInp)
        {
            List<ILinkWebDataGetListParameter> paramList = null;
            if (dataInp != null)
            {
                paramList = new List<ILinkWebDataGetListParameter>();
                foreach (ILinkWebDataGetListParameterDto paramDto in dataInp)
                {
                    paramList.Add(LinkWebDataDtoToLinkWebData(paramDto));
                }
            }
            return paramList;
        }
    }
}
