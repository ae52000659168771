/*
 * Service layer for link web data records that keeps no state besides the injected
 * ILinkWebDataRepository. Incoming DTOs are mapped to objects with LinkWebDataMapper, list filters
 * go through LinkWebDataGetListParameterMapper, the repository does the work, and results are
 * mapped back to DTOs. DeleteWebData and ActionHasBeenExecuted pass their arguments straight to
 * the repository without any mapping.
 */
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.LinkWebData;
using ZalneBex.Stock;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Base;
using System.Linq;

namespace Jalvavel.Logic.Services.Base
{
    internal class LinkWebDataService : ServiceBase, ILinkWebDataService
    {

        #region fields
        /// <summary>
        /// Set once in the constructor and used by every method. The constructor does not check it
        /// for null.
        /// </summary>
        private ILinkWebDataRepository linkWebDataRepository;
        #endregion


        #region constructors
        public LinkWebDataService(ILinkWebDataRepository linkWebDataRepository)
        {
            this.linkWebDataRepository = linkWebDataRepository;
        }
        #endregion


        #region entities CRUD interface methods
        /// <summary>
        /// Always inserts, whatever the DTO's Id is. SaveWebData is the method that chooses between
        /// insert and update.
        /// </summary>
        public ILinkWebDataDto CreateWebData(ILinkWebDataDto linkWebDataDto)
        {

            // 1. Mapping from DTO to objects
            Objects.Base.ILinkWebData linkWebDataObject = LinkWebDataMapper
                                    .LinkWebDataDtoToLinkWebData(linkWebDataDto);

            // 2. Save in DB
            return LinkWebDataMapper.LinkWebDataToLinkWebDataDto(linkWebDataRepository.CreateWebData(linkWebDataObject));

        }

        public int DeleteWebData(int id)
        {
            return linkWebDataRepository.DeleteWebData(id);
        }

        /// <summary>
        /// paramDto defaults to null and goes to the parameter mapper unchanged, so the mapper and
        /// the repository decide how a missing filter is handled.
        /// </summary>
        public List<ILinkWebDataDto> GetAllWebData(ILinkWebDataGetListParameterDto paramDto = null)
        {
            Objects.Base.ILinkWebDataGetListParameter linkWebDataParam = LinkWebDataGetListParameterMapper
                                    .LinkWebDataDtoToLinkWebData(paramDto);
            return LinkWebDataMapper.LinkWebDataListToLinkWebDataDtoList(linkWebDataRepository.GetAllWebData(linkWebDataParam));
        }

        public ILinkWebDataDto GetWebData(int id)
        {

            return LinkWebDataMapper
                   .LinkWebDataToLinkWebDataDto(linkWebDataRepository.GetWebData(id));
        }

        public bool ActionHasBeenExecuted(LinkWDataAction action, int actionId)
        {
            return linkWebDataRepository.ActionHasBeenExecuted(action, actionId);
        }

        /// <summary>
        /// The DTO's Id picks the repository call. An Id of 0 or below counts as a new record and
        /// goes to CreateWebData, while an Id of 12 goes to UpdateWebData. Mapping happens before
        /// this choice, so both paths get the same object.
        /// </summary>
        public ILinkWebDataDto SaveWebData(ILinkWebDataDto linkWebDataDto)
        {
            Objects.Base.ILinkWebData linkWebDataObject = LinkWebDataMapper
                                   .LinkWebDataDtoToLinkWebData(linkWebDataDto);
            Objects.Base.ILinkWebData saveResult = null;

            if (linkWebDataDto.Id <= 0)
            {
                saveResult = linkWebDataRepository.CreateWebData(linkWebDataObject);
            }
            else
            {
                saveResult = linkWebDataRepository.UpdateWebData(linkWebDataObject);
            }

            return LinkWebDataMapper.LinkWebDataToLinkWebDataDto(saveResult);
        }

        public ILinkWebDataDto UpdateWebData(ILinkWebDataDto linkWebDataDto)
        {
            Objects.Base.ILinkWebData linkWebDataObject = LinkWebDataMapper
                                                .LinkWebDataDtoToLinkWebData(linkWebDataDto);

            return LinkWebDataMapper.LinkWebDataToLinkWebDataDto(linkWebDataRepository.UpdateWebData(linkWebDataObject));
        }

        #endregion
    }
}
