/*
 * Reads workstations from the repository and converts them to DTOs through the mapper, either by
 * id, by company, or all at once.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Mappers.Workstation;
using Jalvavel.Logic.Repositories.Workstation;
using ZalneBex.Workstation;

namespace Jalvavel.Logic.Services.Workstation
{
    public class WorkstationService: ServiceBase, IWorkstationService
    {
        /// <summary>
        /// Set once by the constructor, and every query goes through it.
        /// </summary>
        private IWorkstationRepository workstationRepository;

        public WorkstationService(IWorkstationRepository workstationRepository)
        {
            this.workstationRepository = workstationRepository;
        }

        public List<IWorkstationDto> GetByIds(HashSet<int> ids)
        {
            return WorkstationMapper.ToDto(workstationRepository.GetByIds(ids));
        }

        public List<IWorkstationDto> GetByCompanyIds(HashSet<int> companyIds)
        {
            return WorkstationMapper.ToDto(workstationRepository.GetByCompanyIds(companyIds));
        }

        /// <summary>
        /// Any companyId above zero, such as 5, returns that company's workstations. The default of
        /// -1, or zero, or any negative value, returns every workstation.
        /// </summary>
        public List<IWorkstationDto> GetWorkstations(int companyId=-1)
        {
            List<IWorkstationDto> columns = null;
            if (companyId > 0)
            {
                columns =  GetByCompanyIds(new HashSet<int>() { companyId } );
            }
            else
            {
                columns = GetAll();
            }

            return columns;
        }

        public List<IWorkstationDto> GetAll()
        {
            return WorkstationMapper.ToDto(workstationRepository.GetAll());
        }
    }
}
