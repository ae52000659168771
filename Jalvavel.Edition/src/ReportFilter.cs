/*
 * Builds the set of report filter criteria for one company and report module, and stores and
 * restores their state in a per-user configuration section. The constructor registers criteria
 * objects in the inherited CriteriaList, each keyed by FilterDataType and given a table from
 * FilterData; some types are added only for given modules or Param flags. Save writes every
 * registered criteria into a section named after CpyId and the module, while Load reads back only
 * id-list and period criteria; both find or create that section through GetReportFilterSection.
 * The typed accessors and GetAutoReportFilterCriteria read the same CriteriaList entries, so they
 * reflect whatever Load or SetDefaultCriteria last put there.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Filter;
using Jalvavel.Edition.Config;
using static ValvoNia.Base.Param;

namespace Jalvavel.Edition
{
    public class ReportFilter : FilterBase
    {
        /// <summary>
        /// Each accessor indexes CriteriaList by its type and casts the entry, with no check that
        /// the type was registered. Contract, Phase, Job, Carriage, Package and Supplier are
        /// registered only under the constructor's conditions, so callers should check
        /// CriteriaList.ContainsKey first, as GetAutoReportFilterCriteria does.
        /// </summary>
        public ReportFilterIdListCriteria ContractCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Contract];
        public ReportFilterIdListCriteria MefCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Mef];
        public ReportFilterIdListCriteria ProjectCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Project];
        public ReportFilterIdListCriteria PhaseCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Phase];
        public ReportFilterIdListCriteria JobCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Job];
        public ReportFilterIdListCriteria DrawingCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Drawing];
        public ReportFilterIdListCriteria AssemblyCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Assembly];
        public ReportFilterIdListCriteria PartCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Part];
        public ReportFilterIdListCriteria GrpFabCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.GrpFab];
        public ReportFilterIdListCriteria ProfileCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Profile];
        public ReportFilterIdListCriteria WorkstationCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Workstation];
        public ReportFilterIdListCriteria MaterialCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Material];
        /// <summary>
        /// Period is the only entry cast to ReportFilterPeriodCriteria, and the constructor always
        /// registers it with that type, so the cast matches.
        /// </summary>
        public ReportFilterPeriodCriteria PeriodCriteria => (ReportFilterPeriodCriteria)CriteriaList[FilterDataType.Period];
        public ReportFilterIdListCriteria CarriageCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Carriage];
        public ReportFilterIdListCriteria PackageCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Package];
        public ReportFilterIdListCriteria TreatmentCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Treatment];
        public ReportFilterIdListCriteria PaintingCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Painting];
        public ReportFilterIdListCriteria EmployeeCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Employee];
        public ReportFilterIdListCriteria CustomerCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Customer];
        /// <summary>
        /// The three feedback entries are string criteria: SaveCriteria stores their Text, but Load
        /// does not read them back.
        /// </summary>
        public ReportFilterStringCriteria FeedbackProjectCriteria => (ReportFilterStringCriteria)CriteriaList[FilterDataType.FeedbackProject];
        public ReportFilterStringCriteria FeedbackProfileCriteria => (ReportFilterStringCriteria)CriteriaList[FilterDataType.FeedbackProfile];
        public ReportFilterStringCriteria FeedbackPartCriteria => (ReportFilterStringCriteria)CriteriaList[FilterDataType.FeedbackPart];
        public ReportFilterIdListCriteria SupplierCriteria => (ReportFilterIdListCriteria)CriteriaList[FilterDataType.Supplier];

        /// <summary>
        /// Holds the module passed to the constructor. Its ToString() becomes part of the
        /// configuration section name, so each module keeps its own saved filter.
        /// </summary>
        private ReportModule me = ReportModule.Undefined;

        /// <summary>
        /// Registration is additive: a criteria type is present only if a branch below adds it.
        /// That presence decides what the accessors can read, what Save writes and what
        /// GetAutoReportFilterCriteria returns. filterDataType matters only for
        /// ReportModule.UsedPart.
        /// </summary>
        public ReportFilter(int cpyId, ReportModule module, FilterDataType filterDataType = FilterDataType.Undefined) : base(cpyId)
        {
            me = module;

            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Mef, FilterData.GetTable(FilterDataType.Mef)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Project, FilterData.GetTable(FilterDataType.Project)));

            // Phase and Job exist only when Param.bPhase is set; otherwise PhaseCriteria and
            // JobCriteria have no entry to read.
            if (Param.bPhase)
            {
                AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Phase, FilterData.GetTable(FilterDataType.Phase)));
                AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Job, FilterData.GetTable(FilterDataType.Job)));
            }

            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Drawing, FilterData.GetTable(FilterDataType.Drawing)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Assembly, FilterData.GetTable(FilterDataType.Assembly)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Part, FilterData.GetTable(FilterDataType.Part)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.GrpFab, FilterData.GetTable(FilterDataType.GrpFab)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Profile, FilterData.GetTable(FilterDataType.Profile)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Workstation, FilterData.GetTable(FilterDataType.Workstation)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Material, FilterData.GetTable(FilterDataType.Material)));
            AddCriteria(new ReportFilterPeriodCriteria(FilterDataType.Period, FilterData.GetTable(FilterDataType.Period)));
            // Contract is registered only when the Contract flag is true, which is why its entry
            // is guarded in GetAutoReportFilterCriteria.
            if (Contract)
            {
                AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Contract, FilterData.GetTable(FilterDataType.Contract)));
            }

            // Delivery and Carriage are added for the expedite report only. Delivery has no typed
            // accessor and is not listed by GetAutoReportFilterCriteria, though Save and Load
            // still handle it through CriteriaList.
            if (module == ReportModule.ExpediteReport)
            {
                AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Delivery, FilterData.GetTable(FilterDataType.Delivery)));
                AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Carriage, FilterData.GetTable(FilterDataType.Carriage)));
            }

            if (module == ReportModule.Package)
            {
                AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Package, FilterData.GetTable(FilterDataType.Package)));
            }

            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Treatment, FilterData.GetTable(FilterDataType.Treatment)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Painting, FilterData.GetTable(FilterDataType.Painting)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Employee, FilterData.GetTable(FilterDataType.Employee)));
            AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Customer, FilterData.GetTable(FilterDataType.Customer)));
            AddCriteria(new ReportFilterStringCriteria(FilterDataType.FeedbackProject, FilterData.GetTable(FilterDataType.FeedbackProject)));
            AddCriteria(new ReportFilterStringCriteria(FilterDataType.FeedbackProfile, FilterData.GetTable(FilterDataType.FeedbackProfile)));
            AddCriteria(new ReportFilterStringCriteria(FilterDataType.FeedbackPart, FilterData.GetTable(FilterDataType.FeedbackPart)));

            // Supplier is registered only for ReportModule.Receipts, so SupplierCriteria has an
            // entry only in that module.
            if(module == ReportModule.Receipts)
            {
                AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Supplier, FilterData.GetTable(FilterDataType.Supplier)));
            }         

            // BluPackage, like Delivery, is reachable only through CriteriaList; it is added when
            // Param.BlueprintManagement is set.
            if (Param.BlueprintManagement)
            {
                AddCriteria(new ReportFilterIdListCriteria(FilterDataType.BluPackage, FilterData.GetTable(FilterDataType.BluPackage)));
            }

            if (module == ReportModule.UsedPart)
            {
                // A caller-chosen type replaces the default pair. With filterDataType set, only
                // that one criteria is added here; with Undefined, SubProfile and Broach are both
                // added.
                if (filterDataType != FilterDataType.Undefined)
                {
                    AddCriteria(new ReportFilterIdListCriteria(filterDataType, FilterData.GetTable(filterDataType)));
                }
                else
                {
                    AddCriteria(new ReportFilterIdListCriteria(FilterDataType.SubProfile, FilterData.GetTable(FilterDataType.SubProfile)));
                    AddCriteria(new ReportFilterIdListCriteria(FilterDataType.Broach, FilterData.GetTable(FilterDataType.Broach)));
                }               
            }
        }

        #region private
        /// <summary>
        /// Finds or creates the section for this company and module; for example, CpyId 3 with
        /// ReportModule.Package gives section ReportFilter-3-Package in group CGReportFilter. It
        /// returns null when configuration is null or when any step throws, including a stored
        /// section of another type failing the cast. Save and Load then skip every criteria.
        /// </summary>
        private ReportFilterSection GetReportFilterSection(System.Configuration.Configuration configuration)
        {           
            string groupName = "CGReportFilter";
            string sectionName = $"ReportFilter-{CpyId}-{me.ToString()}";
            if(configuration != null)
            {
                try
                {
                    ConfigurationSectionGroup sectionGroup = configuration.GetSectionGroup(groupName);
                    if (sectionGroup == null)
                    {
                        sectionGroup = new ConfigurationSectionGroup();
                        configuration.SectionGroups.Add(groupName, sectionGroup);
                    }
                    
                    var section = (ReportFilterSection)sectionGroup.Sections.Get(sectionName);         
                    if (section == null)
                    {
                        section = new ReportFilterSection();
                        sectionGroup.Sections.Add(sectionName, section);
                        // A new section must allow definition down to the local user file so it
                        // can live in the per-user configuration. ForceSave makes the
                        // configuration save write the section even when no property has changed.
                        section.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                        section.SectionInformation.ForceSave = true;
                    }

                    return section;
                }
                catch
                {
                    return null;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Resets the criteria to unchecked and empty before reading, so a missing element leaves
        /// it cleared rather than keeping earlier values.
        /// </summary>
        private void LoadIdCriteria(ReportFilterSection section, ReportFilterIdListCriteria criteria)
        {
            criteria.Check = false;
            criteria.Values.Clear();
            if (section != null && criteria != null)
            {               
                // Elements are keyed by the numeric value of the type as text, matching the key
                // SaveCriteria creates; a type whose value is 5 is stored under "5".
                ReportCriteriaElement e = section.Criterias[((int)criteria.Type).ToString()];
                if(e != null)
                {
                    criteria.Check = e.CheckedValue;
                    criteria.Values.Clear();
                    // Values are read only for a checked element, since an unchecked one was saved
                    // with an empty value.
                    if (criteria.Check)
                    {
                        string[] values = e.CriteriaValue.Split(',');
                        for (int i = 0; i < values.Length; i++)
                        {
                            // Entries for which ToInt32 yields -1 are skipped. The list "4,9,15"
                            // restores three ids, while an entry giving -1 adds nothing, so -1
                            // itself can never be restored as an id.
                            var value = values[i].ToInt32(-1);
                            if(value != -1)
                            {
                                criteria.Values.Add(values[i].ToInt32(-1));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the check and both date flags first, so only a checked element with a two-part
        /// value turns them back on. StartDate and EndDate keep their earlier values unless a side
        /// parses.
        /// </summary>
        private void LoadPeriodCriteria(ReportFilterSection section, ReportFilterPeriodCriteria criteria)
        {
            criteria.Check = false;
            criteria.UseEndDate = false;
            criteria.UseStartDate = false;
            if (section != null && criteria != null)
            {
                ReportCriteriaElement e = section.Criterias[((int)criteria.Type).ToString()];
                if(e != null)
                {
                    criteria.Check = e.CheckedValue;
                    criteria.UseEndDate = false;
                    criteria.UseStartDate = false;
                    if (criteria.Check)
                    {
                        string[] values = e.CriteriaValue.Split(',');
                        // The stored text must split into exactly two parts; any other count
                        // leaves both dates unused. SaveCriteria writes an unused side as empty,
                        // so a start-only filter is saved as the start text followed by a trailing
                        // comma.
                        if (values.Length == 2)
                        {
                            // A side written as "None" or left empty leaves that date unused.
                            criteria.UseStartDate = values[0].Trim() != "None" && values[0].Trim() != string.Empty;
                            if (criteria.UseStartDate)
                            {
                                // If the text does not parse, UseStartDate stays true while
                                // StartDate keeps its earlier value. DateTime.TryParse here and
                                // DateTime.ToString in SaveCriteria both use the current culture,
                                // so the round trip relies on both running under the same culture.
                                if (DateTime.TryParse(values[0], out DateTime dt))
                                {
                                    criteria.StartDate = dt;
                                }
                            }

                            criteria.UseEndDate = values[1].Trim() != "None" && values[1].Trim() != string.Empty;
                            if (criteria.UseEndDate)
                            {
                                if (DateTime.TryParse(values[1], out DateTime dt))
                                {
                                    criteria.EndDate = dt;
                                }
                            }
                        }
                    }
                }               
            }
        }

        /// <summary>
        /// Writes one criteria into its element, creating the element under the numeric type key
        /// when absent. A checked criteria is serialised by its runtime type. An unchecked one
        /// stores false and an empty value, which LoadIdCriteria and LoadPeriodCriteria read back
        /// as cleared.
        /// </summary>
        private void SaveCriteria(ReportFilterSection section, FilterCriteria criteria)
        {
            ReportCriteriaElement cEl = section.Criterias[((int)criteria.Type).ToString()];         
            if(cEl == null)
            {
                cEl = new ReportCriteriaElement(((int)criteria.Type).ToString());
                section.Criterias.Add(cEl);
            }

            if(cEl != null && criteria != null)
            {
                if (criteria.Check)
                {
                    string cv = string.Empty;
                    if(criteria is ReportFilterIdListCriteria c1)
                    {
                        // Joins the ids with commas and no trailing separator; for example, the
                        // values 4, 9 and 15 give "4,9,15", and an empty list gives an empty
                        // string.
                        foreach (int i in c1.Values)
                        {
                            if(cv != string.Empty)
                            {
                                cv += ",";
                            }

                            cv += i.ToString();
                        }
                    }
                    else if(criteria is ReportFilterPeriodCriteria c2)
                    {                       
                        string s = string.Empty;
                        string e = string.Empty;

                        if (c2.UseStartDate)
                            s = c2.StartDate.ToString();

                        if (c2.UseEndDate)
                            e = c2.EndDate.ToString();

                        // The value always has two parts around one comma, with an unused side
                        // left empty, which LoadPeriodCriteria reads as not used.
                        cv = $"{s},{e}";
                    }
                    else if(criteria is ReportFilterStringCriteria s1)
                    {
                        cv = s1.Text;
                    }
                    else
                    {
                        // Only checked criteria reach this branch, so an unknown criteria type
                        // makes Save fail only when it is checked.
                        throw new InvalidOperationException();
                    }

                    cEl.CheckedValue = true;
                    cEl.CriteriaValue = cv;
                }
                else
                {
                    cEl.CheckedValue = false;
                    cEl.CriteriaValue = string.Empty;
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes every registered criteria, string criteria included, into the user configuration
        /// section. It then calls SpConfiguration.Save even when no section could be obtained.
        /// </summary>
        public void Save()
        {
            var configuration = SpConfiguration.UserConfigFile;

            var section = GetReportFilterSection(configuration);
            if (section != null)
            {
                foreach (var c in CriteriaList)
                {
                    SaveCriteria(section, c.Value);
                }
            }
            
            SpConfiguration.Save();           
        }

        /// <summary>
        /// Restores id-list and period criteria from the user configuration; string criteria keep
        /// their current text because no branch reads them. When no section is obtained, no
        /// criteria is touched. The configuration is closed through SpConfiguration.Close
        /// afterwards, whether or not a section was found.
        /// </summary>
        public void Load()
        {
            var configuration = SpConfiguration.UserConfigFile;

            var section = GetReportFilterSection(configuration);
            if (section != null)
            {
                foreach (var c in CriteriaList)
                {
                    if(c.Value is ReportFilterIdListCriteria c1)
                    {
                        LoadIdCriteria(section, c1);
                    }
                    else if(c.Value is ReportFilterPeriodCriteria c2)
                    {
                        LoadPeriodCriteria(section, c2);
                    }
                }          
            }

            SpConfiguration.Close(ref configuration);
        }

        /// <summary>
        /// Applies defaults by calling CopyFrom on the criteria already registered for each key, so
        /// the registered objects, and what the accessors return, stay the same instances. Keys
        /// this filter did not register are ignored, and a null dictionary throws
        /// ArgumentNullException.
        /// </summary>
        public void SetDefaultCriteria(Dictionary<FilterDataType, FilterCriteria> defaultCriteria)
        {
            if(defaultCriteria == null)
            {
                throw new ArgumentNullException();
            }

            foreach(var c in defaultCriteria)
            {
                FilterCriteria tc = null;
                CriteriaList.TryGetValue(c.Key, out tc);
                if(tc != null)
                {
                    tc.CopyFrom(c.Value);
                }
            }
        }

        /// <summary>
        /// Lists registered criteria in a fixed order starting with Contract, each paired with a
        /// name equal to its type's enum name. Period, Delivery, BluPackage, SubProfile and Broach
        /// are never listed. Each ContainsKey check keeps the unguarded accessors from being read
        /// for types the constructor skipped, and each null check drops an entry stored as null.
        /// </summary>
        public IEnumerable<(FilterCriteria, string)> GetAutoReportFilterCriteria()
        {
            List<(FilterCriteria, string)> ls = new List<(FilterCriteria, string)>();

            if (CriteriaList.ContainsKey(FilterDataType.Contract))
            {
                if (ContractCriteria != null)
                {
                    ls.Add((ContractCriteria, "Contract"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Mef))
            {
                if (MefCriteria != null)
                {
                    ls.Add((MefCriteria, "Mef"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Project))
            {
                if (ProjectCriteria != null)
                {
                    ls.Add((ProjectCriteria, "Project"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Phase))
            {
                if (PhaseCriteria != null)
                {
                    ls.Add((PhaseCriteria, "Phase"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Job))
            {
                if (JobCriteria != null)
                {
                    ls.Add((JobCriteria, "Job"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Drawing))
            {
                if (DrawingCriteria != null)
                {
                    ls.Add((DrawingCriteria, "Drawing"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Assembly))
            {
                if (AssemblyCriteria != null)
                {
                    ls.Add((AssemblyCriteria, "Assembly"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Part))
            {
                if (PartCriteria != null)
                {
                    ls.Add((PartCriteria, "Part"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.GrpFab))
            {
                if (GrpFabCriteria != null)
                {
                    ls.Add((GrpFabCriteria, "GrpFab"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Profile))
            {
                if (ProfileCriteria != null)
                {
                    ls.Add((ProfileCriteria, "Profile"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Workstation))
            {
                if (WorkstationCriteria != null)
                {
                    ls.Add((WorkstationCriteria, "Workstation"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Material))
            {
                if (MaterialCriteria != null)
                {
                    ls.Add((MaterialCriteria, "Material"));
                }
            }

            // Carriage appears only for the expedite report and Package only for
            // ReportModule.Package, as the constructor registers them.
            if (CriteriaList.ContainsKey(FilterDataType.Carriage))
            {
                if (CarriageCriteria != null)
                {
                    ls.Add((CarriageCriteria, "Carriage"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Package))
            {
                if (PackageCriteria != null)
                {
                    ls.Add((PackageCriteria, "Package"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Treatment))
            {
                if (TreatmentCriteria != null)
                {
                    ls.Add((TreatmentCriteria, "Treatment"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Painting))
            {
                if (PaintingCriteria != null)
                {
                    ls.Add((PaintingCriteria, "Painting"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Employee))
            {
                if (EmployeeCriteria != null)
                {
                    ls.Add((EmployeeCriteria, "Employee"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.Customer))
            {
                if (CustomerCriteria != null)
                {
                    ls.Add((CustomerCriteria, "Customer"));
                }
            }

            // Supplier is registered only for ReportModule.Receipts, so this pair appears only in
            // that module.
            if (CriteriaList.ContainsKey(FilterDataType.Supplier))
            {
                if (SupplierCriteria != null)
                {
                    ls.Add((SupplierCriteria, "Supplier"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.FeedbackProject))
            {
                if (FeedbackProjectCriteria != null)
                {
                    ls.Add((FeedbackProjectCriteria, "FeedbackProject"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.FeedbackProfile))
            {
                if (FeedbackProfileCriteria != null)
                {
                    ls.Add((FeedbackProfileCriteria, "FeedbackProfile"));
                }
            }

            if (CriteriaList.ContainsKey(FilterDataType.FeedbackPart))
            {
                if (FeedbackPartCriteria != null)
                {
                    ls.Add((FeedbackPartCriteria, "FeedbackPart"));
                }
            }

            // The list is fully built before it is returned, so later changes to CriteriaList do
            // not alter it, though the criteria objects it holds are the registered ones.
            return ls;
        }
    }
}
