/*
 * Converts link web data between its domain form and its DTO form, either one object or a whole
 * list at a time. Each single-object method builds a new target by assigning the same fifteen
 * properties by name. Each list method loops over its input and calls the matching single-object
 * method for every element. A null input gives a null result at both levels, so callers must check
 * results.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class LinkWebDataMapper
    {
        #region To Dto

        /// <summary>
        /// A null input maps to null, not to an empty DTO.
        /// </summary>
        internal static LinkWebDataDto LinkWebDataToLinkWebDataDto(ILinkWebData dataInp)
        {
            LinkWebDataDto dataOut = null;
            if (dataInp != null)
            {
                // This property set must mirror the one in LinkWebDataDtoToLinkWebData, or any
                // property missing here is lost on a round trip.
                dataOut = new LinkWebDataDto
                {
                    Status = dataInp.Status,
                    ActionDate = dataInp.ActionDate,
                    DateSend = dataInp.DateSend,
                    UrlData = dataInp.UrlData,
                    ResponseStatus = dataInp.ResponseStatus,
                    Response = dataInp.Response,
                    UsrIdSend = dataInp.UsrIdSend,
                    Id = dataInp.Id,
                    Action = dataInp.Action,
                    Send = dataInp.Send,
                    ActionId = dataInp.ActionId,
                    Type = dataInp.Type,
                    ReadOnly = dataInp.ReadOnly,
                    UsrId = dataInp.UsrId,
                    LnkId = dataInp.LnkId
                };
            }
            return dataOut;
        }
        /// <summary>
        /// An empty list gives an empty list, not null. A null element gives a null entry, so the
        /// output keeps the input's count and order.
        /// </summary>
        internal static List<ILinkWebDataDto> LinkWebDataListToLinkWebDataDtoList(List<LinkWebData> dataInp)
        {
            List<ILinkWebDataDto> dataOut = null;
            if (dataInp != null)
            {
                dataOut = new List<ILinkWebDataDto>();
                foreach (ILinkWebData data in dataInp)
                {
                    dataOut.Add(LinkWebDataToLinkWebDataDto(data));
                }
            }
            return dataOut;
        }

        #endregion  
        #region To Poco

        /// <summary>
        /// Reverse of LinkWebDataToLinkWebDataDto, with the same rule that null maps to null.
        /// </summary>
        internal static LinkWebData LinkWebDataDtoToLinkWebData(ILinkWebDataDto dataInp)
        {
            LinkWebData dataOut = null;
            if (dataInp != null)
            {
                dataOut = new LinkWebData
                {
                    ResponseStatus = dataInp.ResponseStatus,
                    LnkId = dataInp.LnkId,
                    Action = dataInp.Action,
                    ActionId = dataInp.ActionId,
                    DateSend = dataInp.DateSend,
                    Status = dataInp.Status,
                    UsrId = dataInp.UsrId,
                    Type = dataInp.Type,
                    Id = dataInp.Id,
                    Response = dataInp.Response,
                    UrlData = dataInp.UrlData,
                    UsrIdSend = dataInp.UsrIdSend,
                    ActionDate = dataInp.ActionDate,
                    Send = dataInp.Send ,
                    ReadOnly = dataInp.ReadOnly
                };
            }
            return dataOut;
        }
        /// <summary>
        /// Same shape as the forward list method: three DTOs give three entries in the same order,
        /// and null elements stay null.
        /// </summary>
        internal static List<ILinkWebData> LinkWebDataDtoListToLinkWebDataList(List<LinkWebDataDto> dataInp)
        {
            List<ILinkWebData> dataOut = null;
            if (dataInp != null)
            {
                dataOut = new List<ILinkWebData>();
                foreach (ILinkWebDataDto data in dataInp)
                {
                    dataOut.Add(LinkWebDataDtoToLinkWebData(data));
                }
            }
            return dataOut;
        }

        #endregion  
    }
}
