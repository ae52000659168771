/*
 * Turns one model part's profile into a CAM3D profile and registers it in the CAM3D base data.
 * GetProfile drives the flow: ConvertPartProfile looks up the part's profile string in the library
 * catalog, then in the parametric catalog, gathers report properties through
 * GetPartProfileParameters and calls the export converter. ProcessProfile then turns flats into
 * plates and sets the unit. The result is reused by name if the target Cam3D already holds it, and
 * otherwise is added, or taken from ExportCAM3D.Profiles. A failed conversion logs a message and
 * marks the part row as Error.
 */
namespace QuavoRio.ExportCAM3D.Export.BaseData
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using ValvoNia.Base;
    using ValvoNia.Cad.Cam3D;
    using QuavoRio.ExportCAM3D.Export.ProjectStructure;

    /// <summary>
    /// Profile class ExportCAM3D.
    /// </summary>
    public class Profile : ExportCAM3DBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Profile"/> class.
        /// </summary>
        /// <param name="exportCAM3D">
        /// ExportCAM3D value.
        /// </param>
        /// <param name="part">
        /// Part value.
        /// </param>
        internal Profile(ExportCAM3D exportCAM3D, Part part)
            : this(exportCAM3D)
        {
            // The part is set only here; with the single-argument constructor it stays null, so
            // GetProfile would throw when it reads this.part.IPart.
            this.part = part;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Profile"/> class.
        /// </summary>
        /// <param name="exportCAM3D">
        /// ExportCAM3D value.
        /// </param>
        internal Profile(ExportCAM3D exportCAM3D)
            : base(exportCAM3D)
        {
        }

        #region Fields
        private Part part;
        /// <summary>
        /// Holds the profile instance stored in the Cam3D base data once GetProfile succeeds; it
        /// stays null when conversion returned nothing.
        /// </summary>
        private ValvoNia.Cad.Cam3D.BaseData.Profile cam3DProfile;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the Cam3DProfile.
        /// </summary>
        public ValvoNia.Cad.Cam3D.BaseData.Profile Cam3DProfile
        {
            get { return this.cam3DProfile; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Processs the Profile.
        /// </summary>
        /// <param name="profile">
        /// Profile value.
        /// </param>
        public void ProcessProfile(ref ValvoNia.Cad.Cam3D.BaseData.Profile profile)
        {
            // The ref parameter lets a flat be swapped for a new plate object in the caller's
            // variable. The unit is set afterwards so it lands on whichever object is returned; a
            // null profile would throw here, and GetProfile only passes non-null ones.
            profile = this.ConvertFlatToPlates(profile);
            profile.Unit = this.ExportCAM3D.ProfileUnit;
            
        }

        /// <summary>
        /// Gets the Profile.
        /// </summary>
        /// <param name="cam3D">
        /// Cam3D value.
        /// </param>
        public void GetProfile(ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            ValvoNia.Cad.Cam3D.BaseData.Profile cam3DProfile = this.ConvertPartProfile(this.part.IPart, this.part.Width, this.part.Guid);
            if (cam3DProfile != null)
            {
                this.ProcessProfile(ref cam3DProfile);
                // The name is read after ProcessProfile, so a flat renamed to a plate puts the
                // plate name on the part row.
                this.part.PartRow.PartProfile = cam3DProfile.Name;
                // When the target Cam3D already has a profile of this name, that existing instance
                // is kept and the newly converted one is dropped.
                this.cam3DProfile = cam3D.BaseData.Profiles.FindByName(cam3DProfile.Name);
                if (this.cam3DProfile == null)
                {
                    // A name unknown to ExportCAM3D.Profiles adds the fresh conversion. A known
                    // name adds the dictionary's instance instead, and a null entry there raises
                    // ExportCAM3DException.
                    if (!this.ExportCAM3D.Profiles.ContainsKey(cam3DProfile.Name))
                    {
                        cam3D.BaseData.Profiles.Add(cam3DProfile);
                    }
                    else
                    {
                        cam3DProfile = this.ExportCAM3D.Profiles[cam3DProfile.Name];
                        if (cam3DProfile != null)
                        {
                            cam3D.BaseData.Profiles.Add(cam3DProfile);
                        }
                        else
                        {
                            throw new ExportCAM3DException("Export.BaseData.Profile.GetProfile");
                        }
                    }

                    // After this, Cam3DProfile points at the exact object added to the base data.
                    this.cam3DProfile = cam3DProfile;
                }
            }
            else
            {
                string logMessage = Traduction.TradWord("Export.PartExportStatus.Profile") + "See DSTV Tekla Model for " + this.part.Name + " part" + Traduction.TradWord("Undocumented DSTV profile");
                // The same text for the same part is logged and stored only once, because the
                // ErrorsLog check compares whole messages.
                if (!this.ExportCAM3D.ErrorsLog.Contains(logMessage))
                {
                    this.ExportCAM3D.BgwfApplication.AddLogMessage(logMessage);

                    this.ExportCAM3D.ErrorsLog.Add(logMessage);
                }

                // The Error status is set on every failed call, even when the message was already
                // logged earlier.
                this.part.PartRow.Status = PartExportStatus.Error;
            }
        }

        /// <summary>
        /// Converts the FlatToPlates.
        /// </summary>
        /// <param name="cam3DProfile">
        /// Cam3DProfile value.
        /// </param>
        /// <returns>
        /// ValvoNia.Cad.Cam3D.BaseData.Profile value.
        /// </returns>
        private ValvoNia.Cad.Cam3D.BaseData.Profile ConvertFlatToPlates(ValvoNia.Cad.Cam3D.BaseData.Profile cam3DProfile)
        {
            /* Conversion des flats en plats */
            if (cam3DProfile != null && cam3DProfile.Type == ValvoNia.Cad.Cam3D.SectionType.Flat)
            {
                // The cast assumes every Flat section is a B_Profile; any other type throws
                // InvalidCastException. The plate's A dimension becomes the size used in its name.
                ValvoNia.Cad.Cam3D.BaseData.Plate_Profile cam3dprofilePlate = ((ValvoNia.Cad.Cam3D.BaseData.B_Profile)cam3DProfile).ConvertToPlate();
                double size = cam3dprofilePlate.A;
                if (!string.IsNullOrEmpty(this.ExportCAM3D.PlateName))
                {
                    // For example, PlateName "PL" and A = 10 give "PL10". The number is formatted
                    // with the current culture, and an empty PlateName leaves the name from
                    // ConvertToPlate unchanged.
                    cam3dprofilePlate.Name = this.ExportCAM3D.PlateName + size.ToString();
                }

                return cam3dprofilePlate;
            }
            else
            {
                // Null profiles and all non-flat sections pass through untouched.
                return cam3DProfile;
            }
        }

        /// <summary>
        /// Converts the PartProfile.
        /// </summary>
        /// <param name="part">
        /// Part value.
        /// </param>
        /// <param name="width">
        /// Width value.
        /// </param>
        /// <param name="profileGuid">
        /// ProfileGuid value.
        /// </param>
        /// <returns>
        /// ValvoNia.Cad.Cam3D.BaseData.Profile value.
        /// </returns>
        private ValvoNia.Cad.Cam3D.BaseData.Profile ConvertPartProfile(Api.Model.IPart part, double width, string profileGuid)
        {
            if (part != null)
            {
                if (part.Profile != null && !string.IsNullOrEmpty(part.Profile.ProfileString))
                {
                    Api.Catalogs.IProfileItem profileItem = null;

                    // The library catalog is tried first and the parametric catalog only when its
                    // Select rejects the string. When neither accepts it, the method returns null
                    // and GetProfile takes its error path.
                    profileItem = (Api.Catalogs.IProfileItem)this.ExportCAM3D.Api.CreateNewInstance(typeof(Api.Catalogs.ILibraryProfileItem));
                    if (!((Api.Catalogs.ILibraryProfileItem)profileItem).Select(part.Profile.ProfileString))
                    {
                        profileItem = (Api.Catalogs.IParametricProfileItem)this.ExportCAM3D.Api.CreateNewInstance(typeof(Api.Catalogs.IParametricProfileItem));
                        if (!((Api.Catalogs.IParametricProfileItem)profileItem).Select(part.Profile.ProfileString))
                        {
                            return null;
                        }
                    }

                    if (profileItem != null)
                    {
                        Dictionary<string, object> profileParameters = GetPartProfileParameters(part);
                        // Without any report parameters the converter is never called and the
                        // method returns null below.
                        if (profileParameters != null && profileParameters.Count > 0)
                        {
                            // H strings with the first dimension smaller are reordered so the
                            // larger value comes first. For example, "H200*300*10" becomes
                            // "H300*200*10", while "H300*200" or non-integer parts stay as they
                            // are. The catalog item was selected with the raw string, not this
                            // one.
                            string profileString = ValvoNia.Base.Tools.Encoding.ToUnicode(part.Profile.ProfileString);
                            if (profileString.StartsWith("H"))
                            {
                                string[] parts = profileString.Substring(1).Split('*');

                                if (parts.Length >= 2)
                                {
                                    int firstValue, secondValue;
                                    if (int.TryParse(parts[0], out firstValue) &&
                                        int.TryParse(parts[1], out secondValue))
                                    {
                                        if (firstValue < secondValue)
                                        {
                                            profileString = string.Format("H{0}*{1}{2}", secondValue, firstValue, parts.Length > 2 ? "*" + string.Join("*", parts, 2, parts.Length - 2) : string.Empty);
                                        }
                                    }
                                }
                            }

                            ValvoNia.Cad.Cam3D.BaseData.Profile cam3dprofile = this.ExportCAM3D.Converter.ConvertProfile(profileItem, profileString, part, width, profileParameters);
                            ValvoNia.Cad.Cam3D.BaseData.C_Profile cam3dprofileC = cam3dprofile as ValvoNia.Cad.Cam3D.BaseData.C_Profile;
                            // A converted C profile of the non-symmetrical subtype whose B is
                            // below 0.000001 in magnitude is recorded in ErrorParts, keyed by the
                            // part with its GUID, but only when the ExportDSTVParts option is 1.
                            // The profile is still returned either way.
                            if (cam3dprofileC != null && profileItem.ProfileItemSubType == Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum.PROFILE_CC_NOT_SYMMETRICAL && Math.Abs(cam3dprofileC.B) < 0.000001)
                            {
                                if (this.ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)
                                {
                                    this.ExportCAM3D.ErrorParts[part] = profileGuid;
                                }
                            }

                            return cam3dprofile;
                        }
                    }

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the part's profile report properties in three typed queries (doubles, strings,
        /// one integer) into one dictionary. It returns null for a null part or when no property
        /// comes back.
        /// </summary>
        private Dictionary<string, object> GetPartProfileParameters(Api.Model.IPart part)
        {
            if (part != null)
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                ArrayList propertyNames = new ArrayList();
                Hashtable profileParameters = new Hashtable();

                propertyNames.Clear();
                profileParameters.Clear();
                propertyNames.Add("PROFILE_DEPTH");
                propertyNames.Add("PROFILE_HEIGHT");
                propertyNames.Add("PROFILE_FLANGE_THICKNESS");
                propertyNames.Add("PROFILE_WIDTH");
                propertyNames.Add("PROFILE_WEB_THICKNESS");
                propertyNames.Add("PROFILE_CRANK");
                propertyNames.Add("PROFILE_FLANGE_THICKNESS_TO");
                propertyNames.Add("PROFILE_WIDTH_TO");
                propertyNames.Add("PROFILE_HEIGHT_TO");
                propertyNames.Add("PROFILE_RADIUS");
                propertyNames.Add("PROFILE_WEB_THICKNESS_TO");
                propertyNames.Add("PROFILE_DENSITY_KGPM");
                // Only non-null double values are kept, rounded to two decimals, so 9.876 is
                // stored as 9.88.
                part.GetDoubleReportProperties(propertyNames, ref profileParameters);

                if (profileParameters.Count > 0)
                {
                    foreach (string key in profileParameters.Keys)
                    {
                        if (profileParameters[key] != null)
                        {
                            values.Add(key, Math.Round(Convert.ToDouble(profileParameters[key]), 2));
                        }
                    }
                }

                // Clearing both collections before each query means only the new names are
                // requested and only that query's results are copied.
                propertyNames.Clear();
                profileParameters.Clear();
                propertyNames.Add("PROFILE_SIZE_SPECIFICATION");
                propertyNames.Add("PROFILE_TYPE_NAME");
                propertyNames.Add("PROFILE_TYPE");
                part.GetStringReportProperties(propertyNames, ref profileParameters);

                if (profileParameters.Count > 0)
                {
                    foreach (string key in profileParameters.Keys)
                    {
                        // String and integer results are copied as returned, null values included.
                        values.Add(key, profileParameters[key]);
                    }
                }

                propertyNames.Clear();
                profileParameters.Clear();
                propertyNames.Add("PROFILE_INDEX");
                part.GetIntegerReportProperties(propertyNames, ref profileParameters);

                if (profileParameters.Count > 0)
                {
                    foreach (string key in profileParameters.Keys)
                    {
                        values.Add(key, profileParameters[key]);
                    }
                }

                // PROFILE_STRING holds the raw profile string and is added only when some property
                // was found, so it alone never makes the result non-empty.
                if (values.Count > 0)
                {
                    values.Add("PROFILE_STRING", part.Profile.ProfileString);

                    return values;
                }

                return null;
            }

            return null;
        }
        #endregion
    }
}
