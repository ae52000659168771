using devDept.Eyeshot.Control;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;


namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        #region Private Methods 

        /// <summary>
        /// Does nothing unless a current Cam3D, a first stock and a stock profile all exist; only
        /// the first stock is used as the reference for every part.
        /// </summary>
        private void Correction()
        {

            if (this.currentCam3D != null)
            {
                var nestingStock = this.currentCam3D.Optimizing.Stocks.GetFirst();
                if (nestingStock != null)
                {
                    var stockprofile = nestingStock.GetProfile();
                    if (stockprofile != null)
                    {
                        foreach (ValvoNia.Cad.Cam3D.Optimizing.NestingPart part in this.currentCam3D.Optimizing.Parts)
                        {
                            var cam3dpart = part.GetPart();
                            if (cam3dpart != null)
                            {
                                var cam3dpartprofile = cam3dpart.GetProfile();

                                // A part that already carries the stock's profile needs no
                                // correction.
                                if (stockprofile != cam3dpartprofile)
                                {
                                    if (stockprofile.Type == cam3dpartprofile.Type)
                                    {
                                        // Profiles that are equal within 0.0001 are kept as they
                                        // are, so contours are rebuilt only when a real difference
                                        // exists.
                                        if (!stockprofile.IsEqual(cam3dpartprofile, 0.0001))
                                        {
                                            cam3dpart.GetPartProfileItem().ProfileId = stockprofile.Id;
                                            cam3dpart.CreateContours();
                                        }
                                    }
                                    else if (stockprofile.Type == SectionType.I && cam3dpartprofile.Type == SectionType.T)
                                    {
                                        var I_Profile = stockprofile as I_Profile;
                                        var T_Profile = cam3dpartprofile as T_Profile;
                                        if (!I_Profile.IsEqualToProfileT(T_Profile, 0.0001))
                                        {
                                            var newT_Profile = I_Profile.GetEquivalentTProfile();
                                            // The equivalent T profile's dimensions, with the
                                            // part's own height, are rounded to two decimals, e.g.
                                            // 12.3456 becomes 12.35.
                                            newT_Profile.E = Math.Round(newT_Profile.E, 2);
                                            newT_Profile.H = Math.Round(T_Profile.H, 2);
                                            newT_Profile.A = Math.Round(newT_Profile.A, 2);
                                            newT_Profile.B = Math.Round(newT_Profile.B, 2);
                                            // The new profile is registered before its Id is
                                            // assigned, so the part's id points to a profile held
                                            // in base data; every corrected part adds its own new
                                            // profile, even when several parts yield the same
                                            // dimensions.
                                            this.currentCam3D.BaseData.Profiles.Add(newT_Profile);
                                            cam3dpart.GetPartProfileItem().ProfileId = newT_Profile.Id;
                                            cam3dpart.CreateContours();
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }


        }
        private void ClearCamEntities()
        {
            // Clears the viewport's content through the viewport's own ClearViewport call.
            viewport.ClearViewport(false);
        }

        #endregion Private Methods 
    }
}
