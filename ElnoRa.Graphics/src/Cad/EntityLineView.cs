/*
 * Wraps an Eyeshot Line so that the X, Y and Z of its start and end points can each be edited
 * separately, grouped and labelled by Category and DisplayName. Getters cast the inherited entity
 * to Line and round to three decimals. Setters change one coordinate of one point and raise
 * PropertyChanged, with the caller's property name, only when the value actually differs.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ElnoRa.Graphics.Cad
{
    /// <summary>
    /// Relies on the entity passed to the constructor remaining a Line, because every property
    /// casts it.
    /// </summary>
    public class EntityLineView : EntityView
    {
        public EntityLineView(Line entity, Dictionary<string, Color> layerColors, Tuple<string, BlockReference> block) : base(entity, layerColors, block)
        {
        }

        [Category("Geometrie")]
        [DisplayName("Point de debut X")]
        public double StartPointX
        {
            get
            {
                return Math.Round(((Line)entity).StartPoint.X, 3);
            }
            set
            {

                // Compares with the stored, unrounded coordinate, so writing back a displayed 2.5
                // over a stored 2.5004 still updates the start point.
                if (((Line)entity).StartPoint.X != value)
                {
                    ((Line)entity).StartPoint.X = value;
                    OnPropertyChanged();
                }

            }
        }


        [Category("Geometrie")]
        [DisplayName("Point de debut Y")]
        public double StartPointY
        {
            get
            {
                // Rounding uses Math.Round's default midpoint-to-even mode, so a displayed value
                // can differ from the stored one in the fourth decimal.
                return Math.Round((((Line)entity).StartPoint.Y), 3);
            }
            set
            {
                if (((Line)entity).StartPoint.Y != value)
                {
                    ((Line)entity).StartPoint.Y = value;
                    OnPropertyChanged();
                }
            }
        }

        [Category("Geometrie")]
        [DisplayName("Point de debut Z")]
        public double StartPointZ
        {
            get
            {
                return Math.Round(((Line)entity).StartPoint.Z, 3);
            }
            set
            {
                if (((Line)entity).StartPoint.Z != value)
                {
                    ((Line)entity).StartPoint.Z = value;
                    OnPropertyChanged();
                }
            }
        }

        [Category("Geometrie")]
        [DisplayName("Point de fin X")]
        public double EndPointX
        {
            get
            {
                return Math.Round(((Line)entity).EndPoint.X, 3);
            }
            set
            {
                // End-point setters follow the same pattern, changing only the named coordinate of
                // EndPoint.
                if (((Line)entity).EndPoint.X != value)
                {
                    ((Line)entity).EndPoint.X = value;
                    OnPropertyChanged();
                }
            }
        }

        [Category("Geometrie")]
        [DisplayName("Point de fin Y")]
        public double EndPointY
        {
            get
            {
                return Math.Round(((Line)entity).EndPoint.Y, 3);
            }
            set
            {
                if (((Line)entity).EndPoint.Y != value)
                {
                    ((Line)entity).EndPoint.Y = value;
                    OnPropertyChanged();
                }
            }
        }

        [Category("Geometrie")]
        [DisplayName("Point de fin Z")]
        public double EndPointZ
        {
            get
            {
                return Math.Round(((Line)entity).EndPoint.Z, 3);
            }
            set
            {
                // Setting the same value again is a no-op and raises no event.
                if (((Line)entity).EndPoint.Z != value)
                {
                    ((Line)entity).EndPoint.Z = value;
                    OnPropertyChanged();
                }
            }
        }
    }
}
