/*
 * Extension methods copying six treatment fields, Id, Name, Description, Scope, ToolingPartType
 * and ToolingStatus, between DTOs and logic-layer objects. There are two DTO-to-object paths:
 * ToSavePoco builds a TreatmentSave from an ITreatmentSaveDto, and ToPoco builds a Treatment from
 * the concrete TreatmentDto. Only the Treatment path has a reverse mapping, ToDto, which the list
 * overload applies per element. Every method returns null for null input.
 */
#region using

using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using System.Collections.Generic;

#endregion using

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class TreatmentMapper
    {
        #region methods
        /// <summary>
        /// The new TreatmentSave holds exactly the DTO's six values; nothing is converted or
        /// checked.
        /// </summary>
        internal static ITreatmentSave ToSavePoco(this ITreatmentSaveDto treatmentDto)
        {
            ITreatmentSave poco = null;

            if (treatmentDto != null)
            {
                poco = new TreatmentSave()
                {
                    Id = treatmentDto.Id,
                    Name = treatmentDto.Name,
                    Description = treatmentDto.Description,
                    Scope = treatmentDto.Scope,
                    ToolingPartType = treatmentDto.ToolingPartType,
                    ToolingStatus = treatmentDto.ToolingStatus

                };
            }

            return poco;
        }

        /// <summary>
        /// Takes the concrete TreatmentDto rather than an interface, so a value held as an
        /// interface type must be cast to TreatmentDto before this extension applies.
        /// </summary>
        internal static ITreatment ToPoco(this TreatmentDto treatmentDto)
        {
            ITreatment poco = null;

            if (treatmentDto != null)
            {
                poco = new Treatment
                {
                    Id = treatmentDto.Id,
                    Name = treatmentDto.Name,
                    Description = treatmentDto.Description,
                    Scope = treatmentDto.Scope,
                    ToolingPartType = treatmentDto.ToolingPartType,
                    ToolingStatus = treatmentDto.ToolingStatus
                };
            }
            return poco;
        }

        internal static TreatmentDto ToDto(this ITreatment treatment)
        {
            TreatmentDto dto = null;

            if (treatment != null)
            {
                dto = new TreatmentDto
                {
                    Id = treatment.Id,
                    Name = treatment.Name,
                    Description = treatment.Description,
                    Scope = treatment.Scope,
                    ToolingPartType = treatment.ToolingPartType,
                    ToolingStatus = treatment.ToolingStatus
                };
            }
            return dto;
        }

        /// <summary>
        /// Null gives null and an empty list gives an empty list; each element maps to the entry at
        /// the same position, with a null element staying null because ToDto returns null for it.
        /// </summary>
        internal static List<ITreatmentDto> ToDto(this List<ITreatment> treatmentList)
        {
            List<ITreatmentDto> dtoList = null;

            if (treatmentList != null)
            {
                dtoList = new List<ITreatmentDto>();

                if (treatmentList.Count > 0)
                {
                    foreach (var treatment in treatmentList)
                    {
                        dtoList.Add(treatment.ToDto());
                    }
                }
            }

            return dtoList;
        }
        #endregion methods
    }
}
