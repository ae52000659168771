/*
 * Maps drawing objects to DTOs, copying id, name, status, delivery date and project id, either one
 * at a time or across a list.
 */
using System.Collections.Generic;
using System.Linq;
using ZalneBex.ProjectManager;

namespace Jalvavel.Logic.Mappers.ProjectManager
{
    internal static class DrawingMapper
    {
        /// <summary>
        /// The parameter type is written with its namespace so that it names
        /// Jalvavel.Logic.Objects.ProjectManager.IDrawing; a null drawing yields a null DTO.
        /// </summary>
        internal static IDrawingDto ToDto(this Objects.ProjectManager.IDrawing drawing)
        {
            IDrawingDto dto = null;

            if (drawing != null)
            {
                dto = new DrawingDto
                {
                    Id = drawing.Id,
                    Name = drawing.Name,
                    Status = drawing.Status,
                    DeliveryDate = drawing.DeliveryDate,
                    ProjectId = drawing.ProjectId
                };
            }

            return dto;
        }

        internal static List<IDrawingDto> ToDto(this List<Objects.ProjectManager.IDrawing> drawingList)
        {
            List<IDrawingDto> dtoList = null;

            if (drawingList != null)
            {
                // A null or empty list returns null; each element goes through the single-item
                // overload, which keeps order and turns null elements into null entries.
                if (drawingList.Any())
                {
                    dtoList = new List<IDrawingDto>();

                    foreach (var drawing in drawingList)
                    {
                        dtoList.Add(drawing.ToDto());
                    }
                }
            }

            return dtoList;
        }
    }

   
}
