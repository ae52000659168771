/*
 * Decides whether a part counts as complex for leadcut handling by passing it through a chain of
 * early-exit checks. The part must have toolings with leadcuts, a profile item that is not an arc,
 * and a profile of type HEAHEB or IPEIPN. It then looks for an open-path leadcut on the external
 * plane whose positive group is shared by a leadcut on another plane, and whose start or end point
 * lies at half the profile height in Y. The part is only read, never modified.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Linq;

namespace ValvoNia.Services.Cad.Leadcuts
{
    public static class LeadcutsHelper
    {
        public static bool IsComplexPart(Part part)
        {
            // A null part is reported as not complex rather than rejected with an exception.
            if (part is null) return false;

            // 1) there are toolings
            if (part.GetToolings() is null || part.GetToolings().Count == 0) return false;

            // 2) there are leadcuts
            var partLeadcuts = part.GetToolings().Leadcuts;
            if (partLeadcuts is null || partLeadcuts.Count == 0) return false;

            // 3) profile is IPE and HEA/HEB only
            if (part.GetProfileItem() is null || part.GetProfile() is null) return false;

            // 3.1) if not arc continue
            if (part.GetProfileItem().ProfileType == ProfileType.Arc) return false;

            // 3.2) if not ipe/hea/heb continue
            if (!(part.GetProfile().Type == SectionType.HEAHEB || part.GetProfile().Type == SectionType.IPEIPN)) return false;

            // Stays false unless the group search below finds a qualifying external leadcut, and
            // the first hit ends the search.
            bool complex = false;

            // 4) check all web leadcuts in extWeb that have group > 0 (part plane extWeb and not heel)
            var webLeadcuts = part.GetToolings().Leadcuts;
            if (webLeadcuts.Count > 0)
            {
                var extWebLCs = webLeadcuts.Where(lc => lc.Plane == PartPlane.External).ToList();
                var otherLCs = webLeadcuts.Where(lc => lc.Plane != PartPlane.External).ToList();

                // Together with the next check this requires leadcuts both on the external plane
                // and on at least one other plane, so a part whose leadcuts all lie on one plane
                // is never complex.
                if (extWebLCs != null && extWebLCs.Count > 0 && extWebLCs.Count < webLeadcuts.Count)
                {
                    if (otherLCs != null && otherLCs.Count > 0 && otherLCs.Count < webLeadcuts.Count)
                    {
                        // Only leadcuts with an open path holding at least one curve stay
                        // candidates; closed or empty paths are left out.
                        var extWebLcs_Group = extWebLCs.Where(lc => lc.Path is not null && lc.Path.Curves is not null && lc.Path.Curves.Count > 0 && lc.Path.IsOpened).ToList();
                        var otherWebsLCs_Group = otherLCs.Where(lc => lc.Path is not null && lc.Path.Curves is not null && lc.Path.Curves.Count > 0 && lc.Path.IsOpened).ToList();

                        if (extWebLcs_Group != null && extWebLcs_Group.Count > 0 && otherWebsLCs_Group != null && otherWebsLCs_Group.Count > 0)
                        {
                            foreach (var extWebLeadcut in extWebLcs_Group)
                            {
                                if (extWebLeadcut.Group > 0)
                                {
                                    // Group partners are taken from all non-external leadcuts, so
                                    // a partner need not have an open path itself; only the
                                    // external leadcut's geometry is measured.
                                    var leadCutsInSameGroups = otherLCs.Where(lc => lc.Group == extWebLeadcut.Group).ToList();
                                    if (leadCutsInSameGroups != null && leadCutsInSameGroups.Count > 0)
                                    {
                                        Point3D pStart_Web = null;
                                        Vector3D vDschangStart_Web = null, vDschangEnd_Web = null;
                                        Point3D pEnd_Web = null;
                                        extWebLeadcut.Path.GetExtremumPointsAndDirections(out pStart_Web, out vDschangStart_Web, out pEnd_Web, out vDschangEnd_Web);
                                        // If the path yields no start or end point, this leadcut
                                        // is skipped and the loop moves on.
                                        if (pStart_Web is not null && pEnd_Web is not null)
                                        {
                                            // start or end y must be on external ref plane: height/2 (positive or negative) with tolerance 0.0001
                                            if (Math.Abs(Math.Abs(pStart_Web.Y) - part.GetProfile().GetHeight() / 2) < 0.0001
                                                || Math.Abs(Math.Abs(pEnd_Web.Y) - part.GetProfile().GetHeight() / 2) < 0.0001)
                                            {
                                                // Example: for a profile height of 200 the check
                                                // passes when either endpoint has Y within 0.0001 of
                                                // 100 or -100, so Y = -100.00005 qualifies while Y =
                                                // 99.9 does not.
                                                complex = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }

                }
            }
            return complex;
        }
    }

}
