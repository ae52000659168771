/*
 * Copies bench entities field by field into new BenchDto objects, one at a time or over a list,
 * with null input giving null output.
 */
using Jalvavel.Logic.Objects.Workstation;
using System;
using System.Collections.Generic;
using ZalneBex.Workstation;

namespace Jalvavel.Logic.Mappers.Workstation
{
    /// <summary>
    /// Bench mapper
    /// </summary>
    internal static class BenchMapper
    {

        /// <summary>
        /// To dto.
        /// </summary>
        /// <param name="bench">The station<see cref="IBench"/></param>
        /// <returns>The <see cref="IBenchDto"/></returns>
        public static IBenchDto ToDto(this IBench bench)
        {
            // Stays null when bench is null, so callers receive null rather than an empty DTO.
            IBenchDto result = null;

            if (bench != null)
            {
                // Every property listed on the DTO is read straight from the bench with no
                // conversion or validation.
                result = new BenchDto();
                result.WorkstationIdOut = bench.WorkstationIdOut;
                result.Width = bench.Width;
                result.Name = bench.Name;
                result.Id = bench.Id;
                result.Code = bench.Code;
                result.WorkstationId = bench.WorkstationId;
                result.Length = bench.Length;
                result.Type = bench.Type; 
                result.MinimumPositionX = bench.MinimumPositionX;
                result.RollsPositions = bench.RollsPositions;
            }

            return result;
        }

        /// <summary>
        /// To dto collection
        /// </summary>
        /// <param name="benchList">The list<see cref="List{IBench}"/></param>
        /// <returns>The <see cref="List{IBenchDto}"/></returns>
        internal static List<IBenchDto> ToDto(this List<IBench> benchList)
        {
            List<IBenchDto> result = null;

            // A null list gives null. Each element, including a null one, produces exactly one
            // entry, so the output keeps the input's length and order.
            if (benchList != null)
            {
                result = new List<IBenchDto>();

                foreach (IBench item in benchList)
                {
                    result.Add(item.ToDto());
                }
            }

            return result;
        }
    }
}
