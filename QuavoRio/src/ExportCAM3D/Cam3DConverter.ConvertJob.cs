/*
 * Builds lotting jobs and plate profiles for CAM 3D export from model parts. ConvertJob turns a
 * lot number and name into a job. GetSurfaceTreatments reads the first surface treatment of a
 * part. It picks a one- or two-dimension plate profile from that treatment's thickness and report
 * properties, combined with the thickness taken from the catalog profile.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using QuavoRio.Api.Catalogs;
using QuavoRio.Api.Utilities;
using TSM = QuavoRio.Api.Model;
using TSMU = QuavoRio.Api.Utilities;
using QuavoRio.Api;

namespace QuavoRio.ExportCAM3D
{
    internal partial class Cam3DConverter
    {
        #region Main
        /// <summary>
        /// Returns null for any negative lot number, so callers must null-check. Otherwise the job
        /// is named after the number, for example lot 7 gives "7", with no phase, zero maximum
        /// weight and the minimum date as its delivery date.
        /// </summary>
        internal ValvoNia.Cad.Cam3D.Lotting.Job ConvertJob(int lotNumber, string lotName)
        {
            ValvoNia.Cad.Cam3D.Lotting.Job job = null;
            if (lotNumber > -1)
            {
                job = new ValvoNia.Cad.Cam3D.Lotting.Job();
                job.PhaseId = -1;
                job.MaxWeight = 0;
                job.Name = lotNumber.ToString();
                job.Commentary = TSMU.Messages.GetString(47349);
                job.Description = ValvoNia.Base.Tools.Encoding.ToUnicode(lotName, null);
                job.DeliveryDate = DateTime.MinValue;
            }
            return job;
        }

        /// <summary>
        /// Returns true whenever the part has at least one surface treatment, even if no profile
        /// could be chosen, in which case profile stays null. Only the first treatment in the
        /// enumeration is examined.
        /// </summary>
        private bool GetSurfaceTreatments(TSM.IPart part, TProfileItem.ProfileItemTypeEnum profType, TProfileItem.ProfileItemSubTypeEnum profSubType,
            IProfileItem profCatalog, out ValvoNia.Cad.Cam3D.BaseData.Profile profile)
        {
            double w1 = 0, w2 = 0, w4 = 0, w5 = 0;
            ValvoNia.Cad.Cam3D.BaseData.B_Profile catalogProfile;
            System.Collections.Hashtable ht;
            ValvoNia.Cad.Cam3D.BaseData.Plate1_Profile prof;
            profile = null;

            if (part == null)
                return false;
            TSM.IModelObjectEnumerator i = part.GetSurfaceTreatments();
            if (i == null)
                return false;

            // The catalog value A becomes the base thickness E of whichever plate profile is built
            // below.
            catalogProfile = ConvertProfilePL(profType, profSubType, profCatalog);
            if (i.MoveNext())
            {
                TSM.ISurfaceTreatment surface = (TSM.ISurfaceTreatment)ts.Api.CreateInstanceFrom(i.Current);

                String name = surface.Name;
                TSM.TSurfaceTreatment.SurfaceTypeEnum type = surface.Type;

                // A treatment counts only if it has a name, a thickness above 0.001 and the tile
                // surface type; otherwise profile stays null, but the method still returns true.
                if (!String.IsNullOrEmpty(name) &&
                    surface.Thickness > 0.001 &&
                    type == TSM.TSurfaceTreatment.SurfaceTypeEnum.TILE_SURFACE)
                {
                    double w3 = 0;
                    surface.GetReportProperty(TSMU.Messages.GetString(47380), ref w3);
                    surface.GetReportProperty(TSMU.Messages.GetString(47398), ref w4);
                    surface.GetReportProperty(TSMU.Messages.GetString(47364), ref w1);
                    surface.GetReportProperty(TSMU.Messages.GetString(47407), ref w5);
                    surface.GetReportProperty(TSMU.Messages.GetString(47372), ref w2);

                    ht = new System.Collections.Hashtable();
                    surface.GetAllUserProperties(ref ht);

                    // Values under 0.0001 are treated as absent. For example, w3=200 and w4=100
                    // with all others 0 gives a Plate1 profile; with catalog A=10 and thickness 2,
                    // E=10 and A=12.
                    if (w3 > 0.0001 && w4 > 0.0001 && w1 < 0.0001 && w5 < 0.0001 && w2 < 0.0001)
                    {
                        prof = new ValvoNia.Cad.Cam3D.BaseData.Plate1_Profile();
                        prof.E = catalogProfile.A;
                        prof.A = prof.E + surface.Thickness;
                        profile = prof;
                    }

                    // This is the complement of the case above: w3 and w4 are set and at least one
                    // of w1, w5 or w2 is set. With w1=5, the same numbers give a Plate2 profile
                    // with B=200 and H=100. The two branches never both apply.
                    if (w3 > 0.0001 && w4 > 0.0001)
                    {
                        if (w1 > 0.0001 || w5 > 0.0001 || w2 > 0.0001)
                        {
                            ValvoNia.Cad.Cam3D.BaseData.Plate2_Profile prof2 = new ValvoNia.Cad.Cam3D.BaseData.Plate2_Profile();
                            prof2.E = catalogProfile.A;
                            prof2.A = prof2.E + surface.Thickness;
                            prof2.B = w3;
                            prof2.H = w4;
                            profile = prof2;
                        }
                    }
                }
                return true;
            }
            return false;
        }
        #endregion
    }
}
