/*
 * Converts a CCam description into the first part of a Cam3D project, creating that part when the
 * project has none. The part receives a new profile item whose type, plate or beam, comes from the
 * shape category and the profileCat value. The head and shape of the CCam are then converted one
 * after the other, and each outcome is stored in the part cam's Blocks under "HEAD" and "Part",
 * with exception messages appended to ErrorDetails. The part is returned even when a block fails.
 */
using devDept.Geometry;
using Newtonsoft.Json.Linq;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        static Part GetElementDependOnProfile(Cam3D.Cam3D cam, CCam ccam)
        {
            Part p = null;

            // Only one part is handled: an empty project gets a fresh part, otherwise the existing
            // first part is reused.
            if (cam.ProjectStructure.Parts.Count == 0)
            {
                p = new Part();
                cam.ProjectStructure.Parts.Add(p);
            }
            else p = cam.ProjectStructure.Parts.GetFirst();
            // p can be null here only when GetFirst yields nothing for a non-empty collection, and
            // then the method returns null.
            if (p != null)
            {
                // A part that already has a profile item is returned unchanged, so running the
                // conversion again on the same project adds no second item or cam.
                if (p.GetProfileItem() == null)
                {
                    // val starts empty and is filled through the ref call before SetCam receives
                    // it. No blocks are recorded when SetCam returns null.
                    string val = string.Empty;
                    ccam.Ecrire(ref val);
                    PartCam partCam = p.SetCam(val);
                    if (partCam != null)
                    {
                        PartProfileItem ppi;
                        // For Beams, profileCat decides the type. It is compared with the integer
                        // enum values written as strings, so a profileCat equal to the text of
                        // (int)Profile_Category.RND gives a Plate item. Any other profileCat gives
                        // a Beam item.
                        if (ccam.Shape.Category == ValvoNia.Base.Enums.Profile_Category.Beams)
                        {
                            if (profileCat == ((int)ValvoNia.Base.Enums.Profile_Category.Beams).ToString()
                                || profileCat == ((int)ValvoNia.Base.Enums.Profile_Category.CTUBE).ToString()
                                || profileCat == ((int)ValvoNia.Base.Enums.Profile_Category.RND).ToString())
                            {
                                ppi = new PartProfileItem()
                                {
                                    ProfileType = ProfileType.Plate
                                };
                                cam.ProfileItems.PartProfileItems.Add(ppi);
                                p.ProfileItemId = ppi.Id;
                            }
                            else
                            {
                                ppi = new PartProfileItem()
                                {
                                    ProfileType = ProfileType.Beam
                                };
                                cam.ProfileItems.PartProfileItems.Add(ppi);
                                p.ProfileItemId = ppi.Id;
                            }

                        }
                        else if (ccam.Shape.Category == ValvoNia.Base.Enums.Profile_Category.Plates
                            || ccam.Shape.Category == ValvoNia.Base.Enums.Profile_Category.Tube
                            || ccam.Shape.Category == ValvoNia.Base.Enums.Profile_Category.Curved)
                        {
                            ppi = new PartProfileItem()
                            {
                                ProfileType = ProfileType.Plate
                            };
                            cam.ProfileItems.PartProfileItems.Add(ppi);
                            p.ProfileItemId = ppi.Id;
                        }
                        else
                        {
                            ppi = new PartProfileItem()
                            {
                                ProfileType = ProfileType.Beam
                            };
                            cam.ProfileItems.PartProfileItems.Add(ppi);
                            p.ProfileItemId = ppi.Id;
                        }
                        // HEAD stays Empty when the head is null or has no entries. It only
                        // becomes InError if ConvertCCam throws, and the message is then appended
                        // to ErrorDetails.
                        partCam.Blocks.Add("HEAD", CamConversionStatus.Empty);
                        if (ccam.Head != null && ccam.Head.Count > 0)
                        {
                            try
                            {
                                ConvertCCam(ref cam, ccam);
                                partCam.Blocks["HEAD"] = CamConversionStatus.Converted;
                            }
                            catch (Exception ex)
                            {
                                partCam.Blocks["HEAD"] = CamConversionStatus.InError;
                                partCam.ErrorDetails += ex.Message + Environment.NewLine;
                            }
                        }
                        // The Part block stays Empty when Shape is null, and an empty shape is
                        // marked InError.
                        partCam.Blocks.Add("Part", CamConversionStatus.Empty);
                        if (ccam.Shape != null)
                        {
                            try
                            {
                                if (!ccam.Shape.isEmpty())
                                {
                                    //Profile
                                    CamShape(ref cam, ccam.Shape, profileName);
                                    // The profile is first looked up by profileName. When
                                    // profileName is null or empty, that result is replaced by the
                                    // first profile in the base data.
                                    Profile profile = cam.BaseData.Profiles.GetItemByKey(profileName);
                                    if (string.IsNullOrEmpty(profileName))
                                    {
                                        profile = cam.BaseData.Profiles.GetFirst();
                                    }
                                    // When no profile is found, ppi keeps no ProfileId and the
                                    // block is marked NotManagedForConversion instead of an error.
                                    if (profile != null)
                                    {
                                        // This updates the profile item added above for this part.
                                        ppi.ProfileId = profile.Id;
                                        //change length and width from Shape unless a coefficient is given in the head
                                        bool hasCoeff = ccam.Head != null && ccam.Head.Count > 0
                                            && !string.IsNullOrEmpty(ccam.ReadHead("Coeff"));
                                        if (!hasCoeff)
                                        {
                                            ppi.Length = ValvoNia.Base.Tools.Math.Round(ccam.Shape.Length, 2, false);
                                            // Width is copied only for Plate items and only when
                                            // the head has no UY value, while Length is copied for
                                            // both types.
                                            if (p.GetProfileItem().ProfileType == ProfileType.Plate)
                                            {
                                                if (string.IsNullOrEmpty(ccam.ReadHead("UY")))
                                                {
                                                    ppi.Width = ValvoNia.Base.Tools.Math.Round(ccam.Shape.Width, 2, false);
                                                }
                                            }
                                        }
                                        // Converted is set only after a profile was linked. An
                                        // exception at any step jumps to the catch and leaves the
                                        // block InError.
                                        partCam.Blocks["Part"] = CamConversionStatus.Converted;
                                    }
                                    else
                                    {
                                        partCam.Blocks["Part"] = CamConversionStatus.NotManagedForConversion;
                                    }
                                }
                                else
                                {
                                    partCam.Blocks["Part"] = CamConversionStatus.InError;
                                }
                            }
                            catch (Exception ex)
                            {
                                partCam.Blocks["Part"] = CamConversionStatus.InError;
                                partCam.ErrorDetails += ex.Message + Environment.NewLine;
                            }
                        }
                    }
                }
                return p;
            }
            else
            {
                return null;
            }
        }
    }
}
