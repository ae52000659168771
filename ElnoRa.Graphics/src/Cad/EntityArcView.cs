/*
 * Wraps an Eyeshot Arc so that its centre, radius and start and end angles can be read and edited
 * as plain properties, grouped and labelled by the Category and DisplayName attributes. Each
 * getter casts the inherited entity field to Arc and rounds to three decimals. Each setter writes
 * only when the new value differs from the stored, unrounded one, then raises PropertyChanged with
 * the property's own name.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Utility = ValvoNia.Cad.Geometry.Utility;

namespace ElnoRa.Graphics.Cad
{
    /// <summary>
    /// Every member casts entity to Arc, so the wrapped entity must remain an Arc or each access
    /// throws InvalidCastException.
    /// </summary>
    public class EntityArcView : EntityView
    {
        public EntityArcView(Arc entity, Dictionary<string, Color> layerColors, Tuple<string, BlockReference> block) : base(entity, layerColors, block)
        {
        }

        [Category("Geometrie")]
        [DisplayName("Centre X")]
        public double CenterX
        {
            get
            {
                return Math.Round(((Arc)entity).Center.X, 3);
            }
            set
            {

                // Compares against the unrounded coordinate, so writing back a displayed 1.235 for
                // a stored 1.23456 still moves the centre.
                if (((Arc)entity).Center.X != value)
                {
                    ((Arc)entity).Center.X = value;
                    OnPropertyChanged();
                }

            }
        }

        [Category("Geometrie")]
        [DisplayName("Centre Y")]
        public double CenterY
        {
            get
            {
                return Math.Round(((Arc)entity).Center.Y, 3);
            }
            set
            {

                if (((Arc)entity).Center.Y != value)
                {
                    ((Arc)entity).Center.Y = value;
                    OnPropertyChanged();
                }

            }
        }

        [Category("Geometrie")]
        [DisplayName("Centre Z")]
        public double CenterZ
        {
            get
            {
                return Math.Round(((Arc)entity).Center.Z, 3);
            }
            set
            {

                if (((Arc)entity).Center.Z != value)
                {
                    ((Arc)entity).Center.Z = value;
                    OnPropertyChanged();
                }

            }
        }

        [Category("Geometrie")]
        [DisplayName("Rayon")]
        public double? Radius
        {
            get
            {
                return Math.Round((double)((Arc)entity).Radius, 3);
            }
            set
            {

                // A null value passes this lifted comparison, because a double never equals null,
                // but the inner check then skips it, so the radius stays and no event fires.
                if (((Arc)entity).Radius != value)
                {
                    if (value != null)
                    {
                        ((Arc)entity).Radius = (double)value;
                        OnPropertyChanged();
                    }
                }

            }
        }

        [Category("Geometrie")]
        [DisplayName("Angle debut")]
        public double? StartAngle
        {

            get
            {
                // The start of the arc's Domain is converted from radians by
                // Utility.RadiansToDegrees before rounding.
                return Math.Round(Utility.RadiansToDegrees(((Arc)entity).Domain.t0), 3);

            }
            set
            {
                // A null value makes this cast throw InvalidOperationException before anything
                // changes, and the comparison below is made on the converted radians.
                double t = Utility.DegreesToRadians((double)value);

                if (((Arc)entity).Domain.t0 != t)
                {
                    ((Arc)entity).Domain = new Interval(t, ((Arc)entity).Domain.t1);
                    OnPropertyChanged();
                }


            }
        }

        [Category("Geometrie")]
        [DisplayName("Angle fin")]
        public double? EndAngle
        {
            get
            {
                return Math.Round(Utility.RadiansToDegrees(((Arc)entity).Domain.t1), 3);

            }
            set
            {
                double t = Utility.DegreesToRadians((double)value);

                if (((Arc)entity).Domain.t1 != t)
                {
                    ((Arc)entity).Domain = new Interval(((Arc)entity).Domain.t0, t);
                    OnPropertyChanged();
                }


            }
        }

    }
}
