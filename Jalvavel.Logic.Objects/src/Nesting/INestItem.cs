/*
 * Describes one item placed on a nesting bar by bar identifier, order and position, with optional
 * part, sub-assembly and sub-bar references, notch distances and revisions, and it can be cloned
 * through ICloneable.
 */
using System;

namespace Jalvavel.Logic.Objects.Nesting
{
    public interface INestItem : ILogicObject, ICloneable
    {
        #region SQL PROPERTIES

        int BarId { get; set; }
        int Order { get; set; }

        int Position { get; set; }

        int? NestDetId { get; set; }

        int? KeyDiGUID { get; set; }

        int? KeyRiGUID { get; set; }

        int? PartRevision { get; set; }

        int? SubAssemblyId { get; set; }

        int? SubBarId { get; set; }

        string PositionType { get; set; }

        int? Quantity { get; set; }

        /// <summary>
        /// RightNotchDistance and RightNotchDistanceAuto are separate nullable values, so each can
        /// be set or left unset on its own.
        /// </summary>
        double? RightNotchDistance { get; set; }
        double? RightNotchDistanceAuto { get; set; }
        int Revision { get; set; }
        int SpaceCommonCut { get; set; }
        int Id { get; set; }
        #endregion
    }
}
