/*
 * Keeps a dashboard gadget's grouping id and a map of filters keyed by integer id, and stores them
 * either as a UTF-16 XML string (Serialize/Deserialize) or in a section of the user configuration
 * file (LoadConfigFileInfo/SaveConfigFileInfo). Every stored filter is written as three strings:
 * its id, its filter type as an integer, and the criteria text that the filter produces itself.
 * Both readers rebuild the map from those strings by choosing a concrete filter class per type.
 * GetDashboardGadgetConfigSection finds, creates or relocates the configuration section that both
 * config methods work on. SetDefaultFilters and the AddFilterValue overloads fill the map in code,
 * either merging list values or replacing single-valued filters.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Configuration;

using NormeLin.Plm;
using NormeLin.Plm.Analysis.Filters;

using ElnoRa.Data.Alridex.Dashboard.Config;
using NormeLin.Plm.Ws;

namespace ElnoRa.Data.Alridex.Dashboard
{
    public class GadgetSetting
    {
        private GadgetSettingFilters filters;
        /// <summary>
        /// Stays -1 until a caller, a reader or SetDefaultFilters assigns it; SetDefaultFilters
        /// uses 1.
        /// </summary>
        int selectedRegroupementId = -1;

        public int SelectedRegroupementId
        {
            get { return selectedRegroupementId; }
            set { selectedRegroupementId = value; }
        }

        public GadgetSettingFilters Filters
        {
            // ClearFilters and both readers replace this object rather than emptying it, so a
            // reference taken from here earlier keeps the old entries and misses later changes.
            get { return filters; }
        }

        public GadgetSetting()
        {
            filters = new GadgetSettingFilters();
        }

        /// <summary>
        /// Copies the grouping id and each filter into a SerializableGadget, then XML-serializes it
        /// into memory and decodes the bytes as UTF-16. Any exception, including a null settings
        /// argument, is printed to the console and turned into a null return, so callers must check
        /// for null.
        /// </summary>
        public static string Serialize(GadgetSetting settings)
        {
            string strRes = null;

            try
            {
                SerializableGadget gadget = new SerializableGadget();

                gadget.SelectedGroupById = settings.SelectedRegroupementId;
                gadget.Filters.Clear();

                foreach(KeyValuePair<int, IGadgetFilterBase> item in settings.Filters)
                {
                    Filter filter = new Filter();
                    filter.GflId = item.Key.ToString();
                    // The enum is written as its integer value; the readers parse it back with
                    // ToEnumType.
                    filter.GflTyp = ((int)item.Value.Type).ToString();
                    filter.CriteriaValue = item.Value.SerializeValue();

                    gadget.Filters.Add(filter);
                }

                XmlSerializer serializer = new XmlSerializer(typeof(SerializableGadget));
                UnicodeEncoding encoding = new UnicodeEncoding();

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using(XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.Unicode))
                    {
                        serializer.Serialize(xmlTextWriter, gadget);
                        // Closing the writer flushes it into the buffer before the bytes are read
                        // (and drops the writer's BaseStream, so the buffer is read through its
                        // own variable). ToArray still works on a closed MemoryStream.
                        xmlTextWriter.Close();
                        // Encoding.Unicode makes the writer emit a byte order mark, which
                        // GetString keeps as a leading U+FEFF character; Deserialize re-encodes
                        // the string with the same UTF-16 encoding, so the mark comes back as
                        // bytes and the XML reader accepts the round trip.
                        strRes = encoding.GetString(memoryStream.ToArray());
                    }

                    memoryStream.Close();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                strRes = null;
            }

            return strRes;
        }

        /// <summary>
        /// A null or empty string is ignored and leaves the current settings as they are. Otherwise
        /// the grouping id and the whole filter map are replaced by what the XML holds, and any
        /// error is reported in a message box instead of being thrown.
        /// </summary>
        public void Deserialize(String xml)
        {
            if (String.IsNullOrEmpty(xml) == false)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SerializableGadget));
                    SerializableGadget gadget = null;

                    using (MemoryStream memoryStream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        gadget = (SerializableGadget)serializer.Deserialize(memoryStream);
                        memoryStream.Close();
                    }

                    // A malformed XML string throws inside the Deserialize call above, before any
                    // field changes, so the old settings survive it; an error inside the loop
                    // below leaves a partly rebuilt map.
                    SelectedRegroupementId = gadget.SelectedGroupById;

                    ClearFilters();

                    foreach (Filter filter in gadget.Filters)
                    {
                        // Text that is not a number becomes -1, and the id > 0 test drops it
                        // together with 0 and negative ids; for a repeated id only the first entry
                        // is kept. For example, ids "3", "x", "3" produce one filter, under 3.
                        int id = filter.GflId.ToInt32(-1);

                        if (id > 0 && filters.ContainsKey(id) == false)
                        {
                            // GadgetFilterType.List is passed as the fallback for a type string
                            // that cannot be read.
                            GadgetFilterType type = (GadgetFilterType)(filter.GflTyp.ToEnumType(typeof(GadgetFilterType), GadgetFilterType.List));
                            IGadgetFilterBase value = null;

                            // Date and DateTime both map to GadgetDateTimeFilter, so a filter
                            // stored under either type is rebuilt as the same class.
                            if (type == GadgetFilterType.Date || type == GadgetFilterType.DateTime)
                            {
                                value = new GadgetDateTimeFilter();
                            }
                            else if (type == GadgetFilterType.List)
                            {
                                value = new GadgetIdListFilter();
                            }
                            else if (type == GadgetFilterType.String)
                            {
                                value = new GadgetStringListFilter();
                            }
                            else if (type == GadgetFilterType.Period)
                            {
                                value = new GadgetPeriodFilter();
                            }

                            // Receives the text that SerializeValue produced in Serialize or
                            // SaveConfigFileInfo, so each filter class has to read back its own
                            // format.
                            value.DeserialiseValue(filter.CriteriaValue);

                            filters.Add(id, value);
                        }
                    }
                }
                catch (Exception _e)
                {
                    System.Windows.Forms.MessageBox.Show(_e.Message, "Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Does nothing once any filter exists or when defaultType is None, so saved or loaded
        /// filters are never overwritten. Otherwise it adds one id filter for each cutting machine
        /// of the current company, a string filter holding the company code and a current-day
        /// period filter with the given comparison. It then selects grouping 1.
        /// </summary>
        public void SetDefaultFilters(GadgetDefaultType defaultType, GadgetComparison comparison)
        {
            if (filters.Count == 0 && defaultType != GadgetDefaultType.None)
            {
                Ws_Table ws = Ws_Factory.GetCuttingMachines(CurrentCompany.ID);

                ClearFilters();

                // --- List : Poste de découpe
                if (ws != null && ws.Count > 0)
                {
                    foreach (Ws_Row row in ws)
                    {
                        // Machines that share a WS_ID add only one value, because the overload
                        // skips values it already holds.
                        AddFilterValue((int)GadgetDefaultFilter.Workstation, row.WS_ID.ToInt32());
                    }
                }

                AddFilterValue((int)GadgetDefaultFilter.ItlId,  CurrentCompany.Code);
                AddFilterValue((int)GadgetDefaultFilter.Period, GadgetPeriodType.CurrentDay, comparison);

                SelectedRegroupementId = 1;
            }
        }

        /// <summary>
        /// Appends to the string list under gflId, creating it on first use; a value already
        /// present is not added twice. The cast expects any filter already stored under that id to
        /// be a GadgetStringListFilter.
        /// </summary>
        public GadgetStringListFilter AddFilterValue(int gflId, String valueString)
        {
            GadgetStringListFilter gadgetFilter = null;

            if (filters.ContainsKey(gflId))
            {
                gadgetFilter = (GadgetStringListFilter)filters[gflId];
            }
            else
            {
                gadgetFilter = new GadgetStringListFilter();
                filters.Add(gflId, gadgetFilter);
            }

            if (gadgetFilter.Contains(valueString) == false)
            {
                gadgetFilter.Add(valueString);
            }

            return gadgetFilter;
        }

        /// <summary>
        /// Same merge as the string overload, for integer ids; a filter already under gflId must be
        /// a GadgetIdListFilter for the cast to work.
        /// </summary>
        public GadgetIdListFilter AddFilterValue(int gflId, int valueId)
        {
            GadgetIdListFilter gadgetFilter = null;

            if (filters.ContainsKey(gflId))
            {
                gadgetFilter = (GadgetIdListFilter)filters[gflId];
            }
            else
            {
                gadgetFilter = new GadgetIdListFilter();
                filters.Add(gflId, gadgetFilter);
            }

            if (gadgetFilter.Contains(valueId) == false)
            {
                gadgetFilter.Add(valueId);
            }

            return gadgetFilter;
        }

        /// <summary>
        /// Unlike the list overloads this does not merge: a new filter replaces whatever was stored
        /// under gflId, whatever its type.
        /// </summary>
        public GadgetDateTimeFilter AddFilterValue(int gflId, DateTime dateValue, GadgetDateTimeFilterType dateType)
        {
            GadgetDateTimeFilter value = new GadgetDateTimeFilter(dateValue, dateType);

            if (filters.ContainsKey(gflId))
            {
                filters[gflId] = value;
            }
            else
            {
                filters.Add(gflId, value);
            }

            return value;
        }

        /// <summary>
        /// Replaces any filter under gflId, like the date overload; the comparison is Equal unless
        /// one is given.
        /// </summary>
        public GadgetPeriodFilter AddFilterValue(int gflId, GadgetPeriodType periodType, GadgetComparison comparison = GadgetComparison.Equal)
        {
            GadgetPeriodFilter value = new GadgetPeriodFilter(periodType, comparison);

            if (filters.ContainsKey(gflId))
            {
                filters[gflId] = value;
            }
            else
            {
                filters.Add(gflId, value);
            }

            return value;
        }

        /// <summary>
        /// Returns null when no filter is stored under gflId.
        /// </summary>
        public IGadgetFilterBase GetFilterValues(int gflId)
        {
            if (filters.ContainsKey(gflId))
            {
                return filters[gflId];
            }

            return null;
        }

        public void ClearFilters()
        {
            filters = new GadgetSettingFilters();
        }

        /// <summary>
        /// Looks up the section without creating it; when none exists the current settings stay as
        /// they are. When it exists, the map is rebuilt under the same id and type rules as
        /// Deserialize, and errors are silently ignored.
        /// </summary>
        public void LoadConfigFileInfo(int dgaId, int cpyId)
        {
            Configuration      configFile = SpConfiguration.UserConfigFile;
            DashboardGadgetSection config = GetDashboardGadgetConfigSection(configFile, dgaId, cpyId, false);

            if (config != null)
            {
                try
                {
                    this.SelectedRegroupementId = config.SelectedGroupById;

                    ClearFilters();

                    foreach (DashboardGadgetFilterElement item in config.Filters)
                    {
                        int id = item.GflId.ToInt32(-1);

                        if (id > 0 && filters.ContainsKey(id) == false)
                        {
                            // This mapping mirrors Deserialize; a new filter type has to be added
                            // in both places, and in the writers' format, to round-trip.
                            GadgetFilterType type = (GadgetFilterType)(item.GflTyp.ToEnumType(typeof(GadgetFilterType), GadgetFilterType.List));
                            IGadgetFilterBase value = null;

                            if (type == GadgetFilterType.Date || type == GadgetFilterType.DateTime)
                            {
                                value = new GadgetDateTimeFilter();
                            }
                            else if (type == GadgetFilterType.List)
                            {
                                value = new GadgetIdListFilter();
                            }
                            else if (type == GadgetFilterType.String)
                            {
                                value = new GadgetStringListFilter();
                            }
                            else if (type == GadgetFilterType.Period)
                            {
                                value = new GadgetPeriodFilter();
                            }

                            value.DeserialiseValue(item.CriteriaValue);

                            filters.Add(id, value);
                        }
                    }
                }
                catch
                {
                }
            }

            // Runs whether or not a section was found, because the catch above swallows errors
            // from the rebuild.
            SpConfiguration.Close(ref configFile);
        }

        /// <summary>
        /// Asks for the section with creation allowed, so a gadget saved for the first time gets
        /// one. It then writes the same id/type/criteria form as Serialize and saves the
        /// configuration.
        /// </summary>
        public void SaveConfigFileInfo(int dgaId, int cpyId)
        {
            Configuration      configFile = SpConfiguration.UserConfigFile;
            DashboardGadgetSection config = GetDashboardGadgetConfigSection(configFile, dgaId, cpyId, true);

            if (config != null)
            {
                config.SelectedGroupById = SelectedRegroupementId;
                // Clearing first means that filters removed from the map also disappear from the
                // stored section.
                config.Filters.Clear();

                foreach (KeyValuePair<int, IGadgetFilterBase> item in filters)
                {
                    DashboardGadgetFilterElement fElem = new DashboardGadgetFilterElement();

                    fElem.GflId    = item.Key.ToString();
                    fElem.GflTyp   = ((int)item.Value.Type).ToString();
                    fElem.CriteriaValue = item.Value.SerializeValue();

                    config.Filters.Add(fElem);
                }
            }

            SpConfiguration.Save();
        }

        public Boolean HasComparisonFilters()
        {
            return filters.HasComparisonFilters();
        }

        /// <summary>
        /// The section is named group_{dgaId} and is looked for in two groups: the shared prefix
        /// group and the per-company group prefix/dga_{cpyId}. For dgaId 5 and cpyId 2 that is
        /// section group_5 in ".../DashboardGadget/dga_2". Without a prefix group the per-company
        /// group is used and created if needed. When reading, the per-company group is used if it
        /// exists. When writing, a section that is not yet in the per-company group is taken from
        /// the prefix group and moved there. A null config or any exception gives null.
        /// </summary>
        private DashboardGadgetSection GetDashboardGadgetConfigSection(Configuration config, int dgaId, int cpyId, Boolean createSection)
        {
            String sectionGroupPrefix = "controls/ElnoRa.Data.Plm.Dashboard.Config.DashboardGadget";
            String sectionName        = string.Format("group_{0}", dgaId);
            String sectionGroupPerDgaName;

            // Set when writing and the per-company group lacks the section, meaning the section
            // must end up moved out of the prefix group.
            Boolean mustBeCreate    = false;

            sectionGroupPerDgaName = sectionGroupPrefix + "/dga_" + cpyId.ToString();

            try
            {
                if (config != null)
                {
                    ConfigurationSectionGroup sectionGroup = config.GetSectionGroup(sectionGroupPrefix);

                    if (sectionGroup == null)
                    {
                        sectionGroup = config.GetSectionGroup(sectionGroupPerDgaName);

                        if (sectionGroup == null)
                        {
                            sectionGroup = new ConfigurationSectionGroup();
                            config.SectionGroups.Add(sectionGroupPerDgaName, sectionGroup);
                        }
                    }
                    else if (createSection)
                    {
                        ConfigurationSectionGroup sectionGroup2 = config.GetSectionGroup(sectionGroupPerDgaName);

                        mustBeCreate = sectionGroup2 == null || sectionGroup2.Sections.Get(sectionName) == null;
                        if (mustBeCreate == false)
                        {
                            sectionGroup = sectionGroup2;
                        }
                    }
                    else
                    {
                        ConfigurationSectionGroup sectionGroup2 = config.GetSectionGroup(sectionGroupPerDgaName);
                        if (sectionGroup2 != null)
                        {
                            sectionGroup = sectionGroup2;
                        }
                    }

                    // Anything stored under this name that is not a DashboardGadgetSection makes
                    // the cast throw, and the catch then returns null.
                    DashboardGadgetSection section = (DashboardGadgetSection)sectionGroup.Sections.Get(sectionName);

                    if (section == null)
                    {
                        section = new DashboardGadgetSection();
                        // MachineToLocalUser allows the section to be defined in the per-user
                        // configuration file, and ForceSave makes Save write it even when nothing
                        // in it has changed.
                        section.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                        sectionGroup.Sections.Add(sectionName, section);
                        section.SectionInformation.ForceSave = true;
                    }

                    // Moves the same section object: it leaves the prefix group, that group is
                    // dropped once it holds no sections, and the section is added to the
                    // per-company group, which is created if absent.
                    if (mustBeCreate)
                    {
                        sectionGroup.Sections.Remove(sectionName);

                        if (sectionGroup.Sections.Count == 0)
                        {
                            config.SectionGroups.Remove(sectionGroup.Name);
                        }

                        sectionGroup = config.SectionGroups.Get(sectionGroupPerDgaName);

                        if (sectionGroup == null)
                        {
                            sectionGroup = new ConfigurationSectionGroup();
                            config.SectionGroups.Add(sectionGroupPerDgaName, sectionGroup);
                        }

                        sectionGroup.Sections.Add(sectionName, section);
                    }

                    return section;
                }
            }
            catch
            {
                return null;
            }

            // Reached only when config is null.
            return null;
        }

    }
}
