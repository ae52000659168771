/*
 * Builds bench records from handled pieces in two stateless steps: ToDto turns a piece into a
 * transfer object, and ToPoco turns that transfer object into a bench data model, so a piece
 * reaches the model as piece.ToDto(benchId).ToPoco(). Each call creates a new object and keeps no
 * state between calls. Several piece fields change name along the way (Profile, Project, Drawing,
 * Assembly and Part become ProfileName, ProjectName, DrawingName, AssemblyName and PartName).
 * Neither method checks its input for null, unlike the bench mapper below.
 */
using System;
using static Jalvavel.Logic.Services.Melbevan.MelbevanApi;
using Jalvavel.Logic.Objects.Workstation;
using ZalneBex.Workstation;

namespace Jalvavel.Logic.Mappers.Workstation
{
    /// <summary>
    /// Converts handled pieces into bench data transfer objects and those objects into bench data
    /// models.
    /// </summary>
    internal static class BenchDataMapper
    {
        /// <summary>
        /// The bench id is not read from the piece; the caller supplies it. Numeric piece fields
        /// are cast to int or double, so each value must fit the target type.
        /// </summary>
        public static IBenchDataDto ToDto(this HandlingElement piece, int benchId)
        {
            // ProgarlaVel is stored as its ToString text, and every numeric field goes through an
            // explicit cast, so a change to a piece field's type has to be matched here. Name and
            // Lot are assigned directly with no conversion.
            return new BenchDataDto()
            {
                BenchID = benchId,
                Status = (int)piece.Status,
                Type = (int)piece.Type,
                ProgarlaVel = piece.ProgarlaVel.ToString(),
                Length = (double)piece.Length ,
                Width = (double)piece.Width ,
                Height = (double)piece.Height ,
                PosLongitudinal = (double)piece.PosLongitudinal ,
                PosTransversal = (double)piece.PosTransversal ,
                Name = piece.Name,
                Alignment = (int)piece.Alignment,
                Package = (int)piece.Package,
                StartAngle = (double)piece.StartAngle,
                EndAngle = (double)piece.EndAngle,
                ProfileName = piece.Profile,
                Cnw = (int)piece.Cnw,
                ProjectName = piece.Project,
                DrawingName = piece.Drawing,
                AssemblyName = piece.Assembly,
                PartName = piece.Part,
                Lot = piece.Lot,
                PieceNumber = (int)piece.PieceNumber,
                TotalPieces = (int)piece.TotalPieces,
                Custom1 = (double)piece.Custom1,
                Custom2 = (double)piece.Custom2,
                Custom3 = (double)piece.Custom3,
                Custom4 = (double)piece.Custom4,
                Custom5 = (double)piece.Custom5,
                Custom6 = (int)piece.Custom6
            };
        }

        /// <summary>
        /// Copies every field one to one; a null ProgarlaVel throws on ToString.
        /// </summary>
        public static IBenchData ToPoco(this IBenchDataDto benchDataDto)
        {
            // Property names are the same on both sides, so a field added to the transfer object
            // and the model needs one line here. When the transfer object came from ToDto,
            // ProgarlaVel already holds that text, and ToString hands back the same text.
            return new BenchData()
            {
                BenchID = benchDataDto.BenchID,
                Status = benchDataDto.Status,
                Type = benchDataDto.Type,
                ProgarlaVel = benchDataDto.ProgarlaVel.ToString(),
                Length = benchDataDto.Length,
                Width = benchDataDto.Width,
                Height = benchDataDto.Height,
                PosLongitudinal = benchDataDto.PosLongitudinal,
                PosTransversal = benchDataDto.PosTransversal,
                Name = benchDataDto.Name,
                Alignment = benchDataDto.Alignment,
                Package = benchDataDto.Package,
                StartAngle = benchDataDto.StartAngle,
                EndAngle = benchDataDto.EndAngle,
                ProfileName = benchDataDto.ProfileName,
                Cnw = benchDataDto.Cnw,
                ProjectName = benchDataDto.ProjectName,
                DrawingName = benchDataDto.DrawingName,
                AssemblyName = benchDataDto.AssemblyName,
                PartName = benchDataDto.PartName,
                Lot = benchDataDto.Lot,
                PieceNumber = benchDataDto.PieceNumber,
                TotalPieces = benchDataDto.TotalPieces,
                Custom1 = benchDataDto.Custom1,
                Custom2 = benchDataDto.Custom2,
                Custom3 = benchDataDto.Custom3,
                Custom4 = benchDataDto.Custom4,
                Custom5 = benchDataDto.Custom5,
                Custom6 = benchDataDto.Custom6
            };
        }
    }
}
