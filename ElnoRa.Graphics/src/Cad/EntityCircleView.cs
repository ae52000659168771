/*
 * Wraps an Eyeshot Circle so that its centre coordinates and radius appear as editable properties,
 * grouped and labelled by Category and DisplayName. Getters cast the inherited entity to Circle
 * and round to three decimals. Setters write only on a real change and then notify through
 * EntityView.OnPropertyChanged.
 */
using devDept.Eyeshot.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ElnoRa.Graphics.Cad
{
    /// <summary>
    /// The wrapped entity must stay a Circle, since every property casts it.
    /// </summary>
    public class EntityCircleView : EntityView
    {
        public EntityCircleView(Circle entity, Dictionary<string, Color> layerColors, Tuple<string, BlockReference> block) : base(entity, layerColors, block)
        {
        }

        [Category("Geometrie")]
        [DisplayName("Centre X")]
        public double CenterX
        {
            get
            {
                return Math.Round(((Circle)entity).Center.X, 3);
            }
            set
            {

                // The test uses the unrounded coordinate, so storing the rounded value that the
                // getter showed can still change the circle.
                if (((Circle)entity).Center.X != value)
                {
                    ((Circle)entity).Center.X = value;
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
                return Math.Round(((Circle)entity).Center.Y, 3);
            }
            set
            {

                if (((Circle)entity).Center.Y != value)
                {
                    ((Circle)entity).Center.Y = value;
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
                return Math.Round(((Circle)entity).Center.Z, 3);
            }
            set
            {

                if (((Circle)entity).Center.Z != value)
                {
                    ((Circle)entity).Center.Z = value;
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
                return Math.Round((double)((Circle)entity).Radius, 3);
            }
            set
            {

                // A null value passes this comparison, but the null check below drops it, leaving
                // the radius unchanged and raising no event.
                if (((Circle)entity).Radius != value)
                {
                    if (value != null)
                    {
                        ((Circle)entity).Radius = (double)value;
                        OnPropertyChanged();
                    }
                }

            }
        }
    }
}
