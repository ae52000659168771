/*
 * Copies workstation entities field by field into WorkstationDto objects, one at a time or over a
 * list, returning null for null input.
 */
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Workstation;
using System.Collections.Generic;
using ZalneBex.Analysis;
using ZalneBex.Workstation;

namespace Jalvavel.Logic.Mappers.Workstation
{
    internal static class WorkstationMapper
    {
        public static IWorkstationDto ToDto(this IWorkstation workstation)
        {
            // Stays null for a null workstation. Only the seven assigned fields are carried over,
            // without conversion.
            IWorkstationDto result = null;
            if (workstation != null)
            {
                result = new  WorkstationDto();
                result.CompanyId = workstation.CompanyId;
                result.Description = workstation.Description;
                result.IpAddress = workstation.IpAddress;
                result.Brand = workstation.Brand;
                result.Id = workstation.Id;
                result.Name = workstation.Name;
                result.CncType = workstation.CncType;
            }
            return result;
        }

        internal static List<IWorkstationDto> ToDto(this List<IWorkstation> workstationList)
        {
            // A null list gives null. A null element maps to a null entry, so the output matches
            // the input in length and order.
            List<IWorkstationDto> result = null;
            if (workstationList != null)
            {
                result = new List<IWorkstationDto>();
                foreach (IWorkstation item in workstationList)
                {
                    result.Add(item.ToDto());
                }
            }

            return result;
        }
    }
}
