/*
 * These methods turn a part's CAD cross-section into an XML section-profile object on an export
 * accessory item. Each one checks six arguments, reads the part's profile and builds one fixed
 * kind of XML section object. It fills in dimensions only when both the profile's Type value and
 * its runtime class match, then sets PartProfile and Description. When the part has no profile,
 * the accessory item is not changed. When the type does not match, an XML section object with no
 * values set is still assigned. Of the arguments, only the accessory item is written to.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Jalvavel.Processes.Base.Link;
namespace Jalvavel.Interfaces.Plm.Tallalor
{
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Maps an M-type profile onto a rectangular hollow section. The profile's single corner
        /// radius R is written to both the external and the internal fillet radius.
        /// </summary>
        private void SetRectangleHollowProfile(TAccessoryItem accessoryItem, TAssemblyItem xmlAssemblyItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
        {
            // All six arguments must be non-null, although this method reads only accessoryItem
            // and part after the checks.
            if (accessoryItem == null) throw new ArgumentNullException(nameof(accessoryItem));
            if (xmlAssemblyItem == null) throw new ArgumentNullException(nameof(xmlAssemblyItem));
            if (assembly == null) throw new ArgumentNullException(nameof(assembly));
            if (assemblyItem == null) throw new ArgumentNullException(nameof(assemblyItem));
            if (part == null) throw new ArgumentNullException(nameof(part));
            if (partItem == null) throw new ArgumentNullException(nameof(partItem));
            // A null profile skips all output, so PartProfile and Description keep whatever values
            // they had.
            Profile profile = part.GetProfile();
            part.GetProfileItem();
            if (profile != null)
            {
                // The section object is created before the type test. A profile that is not M-type
                // therefore still gets a hollow section assigned, with its fields left at their
                // defaults.
                TSection_Profile_Rectangle_Hollow tsection_Profile_Rectangle_Hollow = new TSection_Profile_Rectangle_Hollow();
                if (profile.Type == SectionType.M)
                {
                    M_Profile m_Profile = profile as M_Profile;
                    // The as-cast gives null when the runtime class is not M_Profile even though
                    // Type says M. In that case no dimension is copied.
                    if (!(m_Profile == null))
                    {
                        // Depth comes from H, width from B and wall thickness from A.
                        tsection_Profile_Rectangle_Hollow.OverallDepth = m_Profile.H;
                        tsection_Profile_Rectangle_Hollow.ExternalFilletRadius = m_Profile.R;
                        tsection_Profile_Rectangle_Hollow.InternalFilletRadius = m_Profile.R;
                        tsection_Profile_Rectangle_Hollow.OverallWidth = m_Profile.B;
                        tsection_Profile_Rectangle_Hollow.WallThickness = m_Profile.A;
                    }
                }
                // This assignment runs whether or not any dimension was filled.
                accessoryItem.PartProfile = tsection_Profile_Rectangle_Hollow;
                accessoryItem.Description = DescriptionEnum.SECTION_PROFILE_RECTANGLE_HOLLOW;
            }
        }

        private void SetITypeProfile(TAccessoryItem accessoryItem, TAssemblyItem xmlAssemblyItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
        {
            if (accessoryItem == null) throw new ArgumentNullException(nameof(accessoryItem));
            if (xmlAssemblyItem == null) throw new ArgumentNullException(nameof(xmlAssemblyItem));
            if (assembly == null) throw new ArgumentNullException(nameof(assembly));
            if (assemblyItem == null) throw new ArgumentNullException(nameof(assemblyItem));
            if (part == null) throw new ArgumentNullException(nameof(part));
            if (partItem == null) throw new ArgumentNullException(nameof(partItem));
            Profile profile = part.GetProfile();
            part.GetProfileItem();
            if (profile != null)
            {
                TSection_Profile_I_Type tsection_Profile_I_Type = new TSection_Profile_I_Type();
                if (profile.Type == SectionType.I)
                {
                    I_Profile i_Profile = profile as I_Profile;
                    if (!(i_Profile == null))
                    {
                        tsection_Profile_I_Type.OverallDepth = i_Profile.H;
                        tsection_Profile_I_Type.WebThickness = i_Profile.A;
                        // The clear depth between the flanges is H minus two flange thicknesses,
                        // using the value from GetFlangeThickness(false). For example, H = 200
                        // with a flange thickness of 10 gives 180 before the root radii are taken
                        // off.
                        tsection_Profile_I_Type.InternalDepth = i_Profile.H - profile.GetFlangeThickness(false) * 2.0;
                        tsection_Profile_I_Type.FlangeThickness = i_Profile.E;
                        tsection_Profile_I_Type.OverallWidth = i_Profile.B;
                        // The subtype picks which extra values exist. I1 has only a root radius,
                        // so slope and edge radius are written as 0. I2 also supplies the slope
                        // PRC and the edge radius R1.
                        if (profile.SubType == SectionSubType.I1)
                        {
                            I1_Profile i1_Profile = i_Profile as I1_Profile;
                            tsection_Profile_I_Type.RootRadius = i1_Profile.R;
                            // The root radius is subtracted once per flange, matching the doubled
                            // flange thickness above. Continuing the example with R = 12: 180 − 24
                            // = 156.
                            tsection_Profile_I_Type.InternalDepth -= 2.0 * i1_Profile.R;
                            tsection_Profile_I_Type.FlangeSlope = 0.0;
                            tsection_Profile_I_Type.EdgeRadius = 0.0;
                        }
                        else if (profile.SubType == SectionSubType.I2)
                        {
                            I2_Profile i2_Profile = i_Profile as I2_Profile;
                            tsection_Profile_I_Type.RootRadius = i2_Profile.R;
                            // Same double subtraction of R as the I1 case.
                            tsection_Profile_I_Type.InternalDepth -= 2.0 * i2_Profile.R;
                            tsection_Profile_I_Type.FlangeSlope = i2_Profile.PRC;
                            tsection_Profile_I_Type.EdgeRadius = i2_Profile.R1;
                        }
                    }
                }
                else if (profile.Type == SectionType.T)
                {
                    T_Profile t_Profile = profile as T_Profile;
                    if (!(t_Profile == null))
                    {
                        tsection_Profile_I_Type.OverallDepth = t_Profile.H;
                        tsection_Profile_I_Type.WebThickness = t_Profile.A;
                        tsection_Profile_I_Type.InternalDepth = t_Profile.H - profile.GetFlangeThickness(false);
                        tsection_Profile_I_Type.FlangeThickness = t_Profile.E;
                        tsection_Profile_I_Type.OverallWidth = t_Profile.B;
                        if (profile.SubType == SectionSubType.T1)
                        {
                            T1_Profile t1_Profile = t_Profile as T1_Profile;
                            tsection_Profile_I_Type.RootRadius = t1_Profile.R;
                            tsection_Profile_I_Type.InternalDepth -= t1_Profile.R;
                            tsection_Profile_I_Type.FlangeSlope = 0.0;
                            tsection_Profile_I_Type.EdgeRadius = 0.0;
                        }
                        else if (profile.SubType == SectionSubType.T2)
                        {
                            T2_Profile t2_Profile = t_Profile as T2_Profile;
                            tsection_Profile_I_Type.RootRadius = t2_Profile.R;
                            tsection_Profile_I_Type.InternalDepth -= t2_Profile.R;
                            tsection_Profile_I_Type.FlangeSlope = t2_Profile.PRC;
                            tsection_Profile_I_Type.EdgeRadius = t2_Profile.R1;
                        }
                    }
                }
                accessoryItem.PartProfile = tsection_Profile_I_Type;
                accessoryItem.Description = DescriptionEnum.SECTION_PROFILE_I_TYPE;
            }
        }

        /// <summary>
        /// Maps a UPN profile onto a channel section. Overall depth, web thickness, flange width
        /// and flange thickness are common to both subtypes. Subtypes other than U1 and U2 leave
        /// slope and radii at their defaults.
        /// </summary>
        private void SetChannelProfile(TAccessoryItem accessoryItem, TAssemblyItem xmlAssemblyItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
        {
            if (accessoryItem == null) throw new ArgumentNullException(nameof(accessoryItem));
            if (xmlAssemblyItem == null) throw new ArgumentNullException(nameof(xmlAssemblyItem));
            if (assembly == null) throw new ArgumentNullException(nameof(assembly));
            if (assemblyItem == null) throw new ArgumentNullException(nameof(assemblyItem));
            if (part == null) throw new ArgumentNullException(nameof(part));
            if (partItem == null) throw new ArgumentNullException(nameof(partItem));
            Profile profile = part.GetProfile();
            part.GetProfileItem();
            if (profile != null)
            {
                TSection_Profile_Channel tsection_Profile_Channel = new TSection_Profile_Channel();
                if (profile.Type == SectionType.UPN)
                {
                    U_Profile u_Profile = profile as U_Profile;
                    if (!(u_Profile == null))
                    {
                        tsection_Profile_Channel.OverallDepth = u_Profile.H;
                        tsection_Profile_Channel.WebThickness = u_Profile.A;
                        tsection_Profile_Channel.FlangeWidth = u_Profile.B;
                        tsection_Profile_Channel.FlangeThickness = u_Profile.E;
                        // U1 has only a root radius, so slope and fillet radius are written as 0.
                        // U2 provides the slope PRC, the root radius R and the fillet radius R1.
                        if (profile.SubType == SectionSubType.U1)
                        {
                            U1_Profile u1_Profile = profile as U1_Profile;
                            tsection_Profile_Channel.FlangeSlope = 0.0;
                            tsection_Profile_Channel.RootRadius = u1_Profile.R;
                            tsection_Profile_Channel.FilletRadius = 0.0;
                        }
                        else if (profile.SubType == SectionSubType.U2)
                        {
                            U2_Profile u2_Profile = profile as U2_Profile;
                            tsection_Profile_Channel.FlangeSlope = u2_Profile.PRC;
                            tsection_Profile_Channel.RootRadius = u2_Profile.R;
                            tsection_Profile_Channel.FilletRadius = u2_Profile.R1;
                        }
                    }
                }
                // As in the other methods, this assignment runs even when the profile is not of
                // type UPN.
                accessoryItem.PartProfile = tsection_Profile_Channel;
                accessoryItem.Description = DescriptionEnum.SECTION_PROFILE_U;
            }
        }

        /// <summary>
        /// Maps an L profile onto an angle section. The result depends on whether the part is the
        /// main part of the assembly, checked against the assembly's name.
        /// </summary>
        private void SetAngleProfile(TAccessoryItem accessoryItem, TAssemblyItem xmlAssemblyItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
        {
            if (accessoryItem == null) throw new ArgumentNullException(nameof(accessoryItem));
            if (xmlAssemblyItem == null) throw new ArgumentNullException(nameof(xmlAssemblyItem));
            if (assembly == null) throw new ArgumentNullException(nameof(assembly));
            if (assemblyItem == null) throw new ArgumentNullException(nameof(assemblyItem));
            if (part == null) throw new ArgumentNullException(nameof(part));
            if (partItem == null) throw new ArgumentNullException(nameof(partItem));
            Profile profile = part.GetProfile();
            part.GetProfileItem();
            if (profile != null)
            {
                // When the part is the main part, the else branch assigns a base section object
                // with no dimensions. The description is still the angle one.
                if (!part.IsMainPart(assembly.Name))
                {
                    TSection_Profile_Angle tsection_Profile_Angle = new TSection_Profile_Angle();
                    if (profile.Type == SectionType.L)
                    {
                        L_Profile l_Profile = profile as L_Profile;
                        if (!(l_Profile == null))
                        {
                            // Depth, width and thickness are copied for every L subtype.
                            tsection_Profile_Angle.Depth = l_Profile.H;
                            tsection_Profile_Angle.Width = l_Profile.B;
                            tsection_Profile_Angle.Thickness = l_Profile.A;
                            // L1 has an internal fillet R and an edge fillet of 0. L2 uses its R
                            // for both radii. Any other subtype leaves both radii unset.
                            if (profile.SubType != SectionSubType.L1)
                            {
                                if (profile.SubType == SectionSubType.L2)
                                {
                                    L2_Profile l2_Profile = l_Profile as L2_Profile;
                                    tsection_Profile_Angle.InternalFilletRadius = l2_Profile.R;
                                    tsection_Profile_Angle.EdgeFilletRadius = l2_Profile.R;
                                }
                            }
                            else
                            {
                                L1_Profile l1_Profile = l_Profile as L1_Profile;
                                tsection_Profile_Angle.InternalFilletRadius = l1_Profile.R;
                                tsection_Profile_Angle.EdgeFilletRadius = 0.0;
                            }
                        }
                    }
                    // This is reached for every profile of a part that is not the main part,
                    // including profiles that are not L-type. In that case the angle section is
                    // empty.
                    accessoryItem.PartProfile = tsection_Profile_Angle;
                    accessoryItem.Description = DescriptionEnum.SECTION_PROFILE_ANGLE;
                }
                else
                {
                    // The base section type carries no dimensions here; only the description marks
                    // the part as an angle.
                    TSection_Profile tsection_Profile = new TSection_Profile();
                    accessoryItem.PartProfile = tsection_Profile;
                    accessoryItem.Description = DescriptionEnum.SECTION_PROFILE_ANGLE;
                }
            }
        }

        /// <summary>
        /// RO and RU profiles get no cross-section dimensions. Only the part length is copied from
        /// the profile item, and a base section object is always assigned.
        /// </summary>
        private void SetRoProfile(TAccessoryItem accessoryItem, TAssemblyItem xmlAssemblyItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
        {
            if (accessoryItem == null) throw new ArgumentNullException(nameof(accessoryItem));
            if (xmlAssemblyItem == null) throw new ArgumentNullException(nameof(xmlAssemblyItem));
            if (assembly == null) throw new ArgumentNullException(nameof(assembly));
            if (assemblyItem == null) throw new ArgumentNullException(nameof(assemblyItem));
            if (part == null) throw new ArgumentNullException(nameof(part));
            if (partItem == null) throw new ArgumentNullException(nameof(partItem));
            Profile profile = part.GetProfile();
            // The profile item is kept here because its Length becomes the accessory item's
            // PartLength.
            ProfileItem profileItem = part.GetProfileItem();
            if (profile != null)
            {
                TSection_Profile tsection_Profile = new TSection_Profile();
                // The length is copied only when the Type value and the runtime class agree. For
                // other types PartLength is not written.
                if (profile.Type == SectionType.RO)
                {
                    if (!(profile as RO_Profile == null))
                    {
                        accessoryItem.PartLength = profileItem.Length;
                    }
                }
                else if (profile.Type == SectionType.RU && !(profile as RU_Profile == null))
                {
                    accessoryItem.PartLength = profileItem.Length;
                }
                // RO and RU profiles both receive the RO description.
                accessoryItem.PartProfile = tsection_Profile;
                accessoryItem.Description = DescriptionEnum.SECTION_PROFILE_RO;
            }
        }
    }
}
