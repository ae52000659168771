/*
 * Holds one nest item's placement data as settable properties and can produce a copy of itself.
 * Clone builds a new NestItem and assigns each of its sixteen properties from the current
 * instance, so the copy starts equal to the source but later property changes on either do not
 * affect the other.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Nesting
{
    /// <summary>
    /// Represent a nest item in db and the application.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, BarId={this.BarId}, Order={this.Order}, Position={this.Position}")]
    public class NestItem : INestItem, ILogicObject, ICloneable
    {
        /// <summary>
        /// BarId, Order and Position are non-nullable and, with Id, make up the debugger display.
        /// </summary>
        public int BarId { get; set; }

        public int Order { get; set; }

        public int Position { get; set; }

        public int? NestDetId { get; set; }

        public int? KeyDiGUID { get; set; }

        public int? KeyRiGUID { get; set; }

        public int? PartRevision { get; set; }

        public int? SubAssemblyId { get; set; }

        public int? SubBarId { get; set; }

        /// <summary>
        /// Clone copies this string by reference, but strings cannot be changed in place, so the
        /// copy and the source cannot affect each other through it.
        /// </summary>
        public string PositionType { get; set; }

        public int? Quantity { get; set; }

        public double? RightNotchDistance { get; set; }

        public double? RightNotchDistanceAuto { get; set; }

        public int Revision { get; set; }

        public int SpaceCommonCut { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Returns object, so callers cast the result to NestItem; any new property must also be
        /// added to the initializer below or clones will leave it at its default.
        /// </summary>
        public object Clone()
        {
            // Id is copied too, so the clone carries the same identity; give it a new Id before
            // storing it as a separate record.
            return new NestItem
            {
                BarId = this.BarId,
                Order = this.Order,
                Position = this.Position,
                NestDetId = this.NestDetId,
                KeyDiGUID = this.KeyDiGUID,
                KeyRiGUID = this.KeyRiGUID,
                PartRevision = this.PartRevision,
                SubAssemblyId = this.SubAssemblyId,
                SubBarId = this.SubBarId,
                PositionType = this.PositionType,
                Quantity = this.Quantity,
                RightNotchDistance = this.RightNotchDistance,
                RightNotchDistanceAuto = this.RightNotchDistanceAuto,
                Revision = this.Revision,
                SpaceCommonCut = this.SpaceCommonCut,
                Id = this.Id,
            };
        }
    }
}
