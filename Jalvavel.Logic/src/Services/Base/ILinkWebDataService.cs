/*
 * Declares create, update, save, read, list and delete operations on link web data, plus a check
 * of whether an action of a given type and id has been executed.
 */
using ZalneBex.Base;
using ZalneBex.Enums.LinkWebData;
using System.Collections.Generic;
namespace Jalvavel.Logic.Services.Base
{
    public interface ILinkWebDataService
    {
        ILinkWebDataDto CreateWebData(ILinkWebDataDto linkWebDataDto);
        ILinkWebDataDto UpdateWebData(ILinkWebDataDto linkWebDataDto);
        int DeleteWebData(int id);
        ILinkWebDataDto GetWebData(int id);
        /// <summary>
        /// The list parameter defaults to null, so callers may leave it out.
        /// </summary>
        List<ILinkWebDataDto> GetAllWebData(ILinkWebDataGetListParameterDto paramDto = null);
        /// <summary>
        /// SaveWebData sits beside the separate create and update calls and also returns the
        /// resulting DTO.
        /// </summary>
        ILinkWebDataDto SaveWebData(ILinkWebDataDto linkWebDataDto);
        bool ActionHasBeenExecuted(LinkWDataAction actType, int actionId);                                                                                    
    }
}
