/*
 * Reads profile data for the analyzer's reference IFC object. Run takes the object's solid at the
 * Cam3D position and reads its box size as length, height and width. It then gets the part's
 * profile and marks it unknown when there is none or its type is the default value. UpdateProfile,
 * called after Run, writes those sizes into the part's profile item according to the item's
 * profile type. The ProfileType, SectionType and SectionSubtype getters use the fetched profile
 * when there is one, and otherwise the Unknown values set in the constructor.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;

using Jalvavel.Graphics;
using Jalvavel.Graphics.Cad;
using Jalvavel.Graphics.Cad.Ifc;

using devDept.Geometry;

using Entity = devDept.Eyeshot.Entities.Entity;
using Solid = devDept.Eyeshot.Entities.Solid;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    public class IfcProfileAnalyzer
    {
        protected IfcAnalyzer ifcAnalyzer;
        protected Solid part;
        /// <summary>
        /// True only when the part exists and its profile is null or has the default SectionType.
        /// </summary>
        protected bool unknownProfile;
        protected bool analyzedProfile;
        protected Profile profile;
        protected ProfileType profileType;
        protected SectionType sectionType;
        protected SectionSubType sectionSubtype;
        /// <summary>
        /// Box extents of the solid: X is the length, Y the height and Z the width. They stay 0
        /// until GetPartDimensions finds a solid.
        /// </summary>
        protected double length;
        protected double width;
        protected double height;

        internal IfcAnalyzer IfcAnalyzer => ifcAnalyzer;
        internal Dictionary<string, List<IfcCad3D>> Geometries
        {
            get
            {
                if (ifcAnalyzer != null)
                {
                    return ifcAnalyzer.Geometries;
                }
                return null;
            }
        }
        /// <summary>
        /// Uses the analyzer's reference object directly instead of looking one up by guid.
        /// </summary>
        internal IfcObject CadObject
        {
            get
            {
                if (ifcAnalyzer != null)
                {
                    return ifcAnalyzer.ReferenceCadObject;
                }
                return null;
            }
        }
        internal bool HasPartSolid => part != null;
        internal bool UnknownProfile => unknownProfile;
        internal Profile Profile => profile;
        /// <summary>
        /// A Plate section gives Plate, any other non-default section type gives Beam, and the
        /// default value gives Unknown. With no profile, the profileType field is returned.
        /// </summary>
        internal ProfileType ProfileType
        {
            get
            {
                if(profile != null)
                {
                    if(profile.Type == SectionType.Plate)
                    {
                        return ProfileType.Plate;
                    }
                    if(profile.Type != default(SectionType))
                    {
                        return ProfileType.Beam;
                    }
                    return ProfileType.Unknown;
                }
                return profileType;
            }
        }
        internal SectionType SectionType
        {
            get
            {
                if(profile != null)
                {
                    return profile.Type;
                }
                return sectionType;
            }
        }
        internal SectionSubType SectionSubtype
        {
            get
            {
                if (profile != null)
                {
                    return profile.SubType;
                }
                return sectionSubtype;
            }
        }
        internal double Length => length;
        internal double Width => width;
        internal double Height => height;
        internal IfcProfileAnalyzer(IfcAnalyzer ifcAnalyzer)
        {
            this.ifcAnalyzer = ifcAnalyzer;
            part = null;
            unknownProfile = false;
            analyzedProfile = false;
            profile = null;
            profileType = ProfileType.Unknown;
            sectionType = SectionType.Unknown;
            sectionSubtype = SectionSubType.Unknown;
            length = default;
            width = default;
            height = default;
        }
        /// <summary>
        /// The order matters. GetPartDimensions needs the solid stored by GetPartSolid, and
        /// AnalyzeProfile reads the unknownProfile flag set by GetPartProfile.
        /// </summary>
        internal void Run()
        {
            if(CadObject != null)
            {
                if(CadObject.Solids != null)
                {
                    if(IfcAnalyzer != null)
                    {
                        GetPartSolid();
                        GetPartDimensions();
                        GetPartProfile();
                        AnalyzeProfile();
                    }
                }
            } 
        }
        internal void UpdateProfile()
        {
            if(GetPart() != null)
            {
                UpdatePartProfile();
                UpdatePartProfileItem();
            }
        }
        protected Part GetPart()
        {
            if(ifcAnalyzer != null)
            {
                return ifcAnalyzer.GetPart();
            }
            return null;
        }
        protected void GetPartSolid()
        {
            // Requests the solid at CadSolidPosition.Cam3DPosition. part is unchanged when no
            // solid comes back.
            CadSolid cadSolid = CadObject.GetPartSolid(CadSolidPosition.Cam3DPosition);

            if (cadSolid != null)
            {
                if (cadSolid.Entity != null)
                {
                    Solid solid = cadSolid.GetEntitySolid();
                    if (solid != null)
                    {
                        part = solid;
                    }
                }
            }
        }
        protected void GetPartProfile()
        {
            Part part = GetPart();
            if(part != null)
            {
                profile = part.GetProfile();
                // A default Type counts as unknown, in the same way the ProfileType getter maps it
                // to Unknown. When GetPart returns null, unknownProfile stays false.
                if (profile == null || profile.Type == default(SectionType))
                {
                    unknownProfile = true;
                }
            }
        }
        protected void GetPartDimensions()
        {
            if(part != null)
            {
                // For example, a box of 6000 × 300 × 150 gives length 6000, height 300 and width
                // 150.
                Vector3D v = part.BoxSize;
                length = v.X;
                height = v.Y;
                width = v.Z;
            }
        }
        protected void AnalyzeProfile()
        {
            if(part != null)
            {
                if(unknownProfile)
                {
                    analyzedProfile = false;
                }
            }
        }
        protected void UpdatePartProfile()
        {
            if (GetPart() != null)
            {
                if (part != null)
                {
                    if (profile != null)
                    {
                        if (analyzedProfile)
                        {
                            
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing unless both the project part and this analyzer's solid exist. The cast
        /// throws InvalidCastException if the returned item is not a PartProfileItem.
        /// </summary>
        protected void UpdatePartProfileItem()
        {
            Part part = GetPart();
            if(part != null)
            {
                if(this.part != null)
                {
                    ProfileItem profileItem = part.GetPartProfileItem();
                    if(profileItem != null)
                    {
                        ProfileType profileType = ((PartProfileItem)profileItem).ProfileType;

                        // The type is read from the profile item, not from this analyzer's
                        // ProfileType getter. Beam sets Length to length and Width to 0. Plate
                        // sets Length to length and Width to height, so a box of 2000 × 500 × 10
                        // gives Length 2000 and Width 500. Any other type leaves the item
                        // unchanged.
                        switch(profileType)
                        {
                            case ProfileType.Beam:
                                ((PartProfileItem)profileItem).Length = length;
                                ((PartProfileItem)profileItem).Width = 0;
                                break;
                            case ProfileType.Plate:
                                ((PartProfileItem)profileItem).Length = length;
                                ((PartProfileItem)profileItem).Width = height;
                                break;
                        }

                    }
                }
            }
        }
    }
}
