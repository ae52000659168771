/*
 * Shortens a cam part by moving its features and then reducing the shape length. Shorten rejects
 * some profile categories, passes each feature list through a private PartShortener, subtracts the
 * length, and then regenerates the contour and the bloc inputs. Every moved feature is shifted
 * toward lower X by half the shortening, whatever its position.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.Cam
{
    public static class ShortenHelper
    {
        /// <summary>
        /// Returns false and leaves the cam unchanged for custom, Sms and Mex profiles, and true
        /// once it has shortened the part. The constructor throws if the current length or
        /// shortenLength is zero or negative.
        /// </summary>
        public static bool Shorten(CCam cam, double shortenLength)
        {
            if (cam.Shape.Category == Base.Enums.Profile_Category.Prb_Custom)
            {
                return false;
            }

            if (cam.Shape.Category == Base.Enums.Profile_Category.Prb_Sms || cam.Shape.Category == Base.Enums.Profile_Category.Prb_Mex)
            {
                return false;
            }

            // The shortener takes the length before it is reduced, so the features are moved
            // before the subtraction below.
            var p = new PartShortener(cam.Shape.Length, shortenLength);
            p.Move(cam.Hole);
            p.Move(cam.Mark);
            p.Move(cam.Path);
            p.Move(cam.Scribing);
            p.Move(cam.Milling);
            p.Move(cam.Fold);
            p.Move(cam.Macro);
            cam.Shape.Length -= shortenLength;
            // The contour and the hole, leadcut, marking and scribing inputs are rebuilt only
            // after the length and the feature positions have been updated.
            cam.GenereContour(true);
            cam.RebuildHoleBlocInput();
            cam.RebuildLeadcutBlocInput();
            cam.RebuildMarkingBlocInput();
            cam.RebuildScribingBlocInput(null, ScribingType.Undefined, true);
            return true;
        }




        private class PartShortener
        {
            private double _partLength;
            private double _shortenLength;

            public PartShortener(double partLength, double shortenLength)
            {
                if (partLength <= 0) throw new ArgumentOutOfRangeException("partLength");
                if (shortenLength <= 0) throw new ArgumentOutOfRangeException("shortenLength");
                _partLength = partLength;
                _shortenLength = shortenLength;
            }

            /// <summary>
            /// The same shift applies to every X. For example, with shortenLength 100, X = 500
            /// becomes 450 and X = 20 becomes -30.
            /// </summary>
            public double GetNewX(double x)
            {
                return x - _shortenLength / 2;
            }

            public void Move(IList<CamMark> list)
            {
                foreach (var item in list)
                {
                    // Marks with the status AutoWithoutLocation are skipped. Marks with X at or
                    // below zero also keep their position.
                    if (item.Status != MarkStatus.AutoWithoutLocation)
                    {
                        if (item.X > 0)
                        {
                            item.X = GetNewX(item.X);
                        }
                    }
                }
            }

            public void Move(IList<CamHole> list)
            {
                foreach (var item in list)
                {
                    item.X = GetNewX(item.X);
                }
            }

            public void Move(IList<CamPath> pathList)
            {
                foreach (var pathEntity in CamPathEntity.GetPathEntity(pathList, null, false))
                {
                    Move(pathEntity);
                }
            }

            /// <summary>
            /// The whole entity moves by one offset, taken from its bounding-box center, so its
            /// shape and size stay the same.
            /// </summary>
            public void Move(CamPathEntity pathEntity)
            {
                var center = pathEntity.GetBoundingBox().GetCenter().X;

                var offset = GetNewX(center) - center;

                if (offset != 0)
                {
                    foreach (var pt in pathEntity.Path)
                    {
                        pt.X += offset;
                    }
                }
            }

            public void Move(IList<CamMacro> list)
            {
                foreach (var item in list)
                {
                    // Only macros in Group3 have their a value shifted. All other macros are left
                    // as they are.
                    if (PartMacro.GetGroup(item.nom) == PartMacroGroup.Group3)
                    {
                        item.a = GetNewX(item.a);
                    }
                }
            }

            public void Move(IList<CamFold> list)
            {
                foreach (var item in list)
                {
                    item.StartX = GetNewX(item.StartX);
                    item.EndX = GetNewX(item.EndX);
                }
            }
        }






    }
}
