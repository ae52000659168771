/*
 * Records on a PartInfo which kinds of tooling a part carries and on which face. AddCuts reads the
 * part's active breaks and its profile shape directly. AddToolings is a generic filter: callers
 * pass any list of PartTooling, plus delegates that decide which items count, which plane to read
 * and how that plane maps to a face. Both methods report only through PartInfo.AddTooling and keep
 * no state of their own.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.RotationAnalyse;
using ToolingType = Jalvavel.Processes.Plm.RotationAnalyse.ToolingType;

namespace Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction
{
    internal class ProfileCheckingPartActionHelper
    {
        #region internal

        #region static

        /// <summary>
        /// Throws ArgumentNullException when either argument is null; a part without toolings or
        /// breaks still goes through the profile check below.
        /// </summary>
        internal static void AddCuts(Part part, PartInfo partInfo)
        {
            if (part == null)
            {
                throw new ArgumentNullException("part");
            }

            if (partInfo == null)
            {
                throw new ArgumentNullException("partInfo");
            }

            if (part.GetToolings() != null)
            {
                if (part.GetToolings().Breaks != null && part.GetToolings().Breaks.Count > 0)
                {
                    foreach (var br in part.GetToolings().Breaks)
                    {
                        if (br.Status == ToolingStatus.Active)
                        {
                            // Each active break yields at most one cut. A nonzero web angle marks
                            // the web, and the flange counts only when the web angle is zero, so a
                            // break with web angle 5 and flange angle 10 gives one web cut.
                            if (br.WebAngle != 0 || br.FlangeAngle != 0)
                            {
                                if (br.WebAngle != 0)
                                {
                                    partInfo.AddTooling(ToolingType.Cut, ToolingFace.Web);
                                }
                            }

                            if (br.WebAngle == 0 && br.FlangeAngle != 0)
                            {
                                partInfo.AddTooling(ToolingType.Cut, ToolingFace.Flange);
                            }
                        }
                    }
                }
            }            
            
            var profile = part.GetProfile();

            // Stays null for profiles other than L_Profile and M_Profile, and then no HeighestFace
            // entry is added.
            bool? isSquareTube = null;
            if (profile is L_Profile)
            {
                ((L_Profile) profile).IsEqualAngle(out isSquareTube);
            }
            else if (profile is M_Profile)
            {
                ((M_Profile) profile).IsSquareTube(out isSquareTube);
            }

            if (isSquareTube != null)
            {
                // True puts the highest face on the web, false on the flange.
                if (isSquareTube.Value)
                {
                    partInfo.AddTooling(ToolingType.HeighestFace, ToolingFace.Web);
                }
                else
                {
                    partInfo.AddTooling(ToolingType.HeighestFace, ToolingFace.Flange);
                }
            }
        }

        /// <summary>
        /// A null or empty list adds nothing; items that fail the filter, or whose plane maps to a
        /// null face, are skipped.
        /// </summary>
        internal static void AddToolings<T>(ToolingType toolingType, List<T> toolingList, PartInfo partInfo,
            Func<PartPlane, ToolingFace?> getFace, Predicate<T> predicate = null,
            Func<T, PartPlane> getPlane = null)
            where T : PartTooling
        {
            if (partInfo == null)
            {
                throw new ArgumentNullException("partInfo");
            }

            if (getFace == null)
            {
                throw new ArgumentNullException("getFace");
            }

            if (toolingList != null && toolingList.Count > 0)
            {
                foreach (var t in toolingList)
                {
                    // Without a predicate only Active items count; a supplied predicate replaces
                    // that test entirely, so it must check status itself if that matters.
                    if ((predicate != null ? predicate(t) : t.Status == ToolingStatus.Active))
                    {
                        // getPlane lets a caller read a plane other than the tooling's own Plane.
                        var plane = getPlane != null ? getPlane(t) : t.Plane;
                        var face = getFace(plane);

                        if (face != null)
                        {
                            partInfo.AddTooling(toolingType, face.Value);
                        }
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
