/*
 * Turns SAP production-order clusters (Odp) into SpProject objects, each with a customer and
 * mapped parts. MapOdPClusters first finds the existing projects whose names match the clusters'
 * Kdauf values. It loads their part, assembly and key-assembly tables into one SP_Database and
 * starts a Cam3D manager over the part table. It then filters clusters by model and status, groups
 * them into projects by Kdauf and hands each to MapPart. Finally it drops projects without usable
 * parts and saves the database, reporting messages and progress through the three events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.Part;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal partial class OdPMapper : IDisposable
    {
        #region fields

        /// <summary>
        /// Rebuilt from scratch on each MapOdPClusters call and returned to the caller.
        /// </summary>
        private List<SpProject> projects;
        private Cam3DPartTableManager cam3DPartTableManager;
        /// <summary>
        /// Id and name rows of the current company's projects, loaded only when there are clusters;
        /// the mapping loop reads it again to give new projects their existing id.
        /// </summary>
        private DataTable projectTable;
        private Part_Table partTable;
        private Assembly_Table assyTable;
        private KeyAss_Table keyAssyTable;
        private KeyAss_Item_Table keyAssItemTable;

        internal delegate void MessageLogger(string message);
        internal event MessageLogger LogMessage;

        internal delegate void ExceptionLogger(Exception e);
        internal event ExceptionLogger LogException;

        internal delegate void UpdateProgress(int percentageDone);
        internal event UpdateProgress ProgressUpdate;

        /// <summary>
        /// Each raiser does nothing when no handler is attached, so the mapper also runs without
        /// subscribers.
        /// </summary>
        private void doLogMessage(string message)
        {
            LogMessage?.Invoke(message);
        }

        private void doLogException(Exception e)
        {
            LogException?.Invoke(e);
        }

        private void doProgressUpdate(int percentageDone)
        {
            ProgressUpdate?.Invoke(percentageDone);
        }

        #endregion

        #region public members

        internal List<SpProfile> AllProfiles
        {
            get { return allProfiles; }
            set { allProfiles = value; }
        }

        internal List<SpMaterial> AllGrades
        {
            get { return allGrades; }
            set { allGrades = value; }
        }

        internal List<SpCustomer> AllCustomers
        {
            get { return allCustomers; }
            set { allCustomers = value; }
        }

        internal List<SpProject> MapOdPClusters(List<Odp> clusters)
        {
            NormeLin.SP_Database database = new SP_Database();
            // Distinct Kdauf values, a blank one included, decide which existing projects and
            // tables get loaded; an empty cluster list loads nothing.
            var comNameList = clusters.Select(o => o.Kdauf).Distinct().ToList();

            if (comNameList.Count > 0)
            {
                projectTable = Project_Factory.GetAllProjectNames(CurrentCompany.ID);

                var comIds = new HashSet<int>(projectTable.AsEnumerable()
                    .Where(r => comNameList.Contains(r["name"] as string))
                    .Select(r => r["id"].ToInt32(0)).Distinct().ToList()
                );

                partTable = Part_Factory.GetByComIds(comIds, false);
                assyTable = Assembly_Factory.GetByComIds(comIds);
                keyAssyTable = KeyAss_Factory.GetByComIds(comIds);
                keyAssItemTable = KeyAss_Item_Factory.GetByComIds(comIds);

                // Adding the tables to database lets the single Save at the end write back changes
                // made to them during mapping.
                database.Add(partTable);
                database.Add(assyTable);
                database.Add(keyAssyTable);
                database.Add(keyAssItemTable);

                cam3DPartTableManager = new Cam3DPartTableManager(partTable);
                // The context is set before Load so that loading uses these settings.
                cam3DPartTableManager.Context.Level = Cam3DUpdateLevel.Profile;
                cam3DPartTableManager.Context.Mode = Cam3DUpdateMode.Asynchronous;
                
                cam3DPartTableManager.Load();
            }

            projects = new List<SpProject>();
            int total = clusters.Count;
            int counter = 0;

            foreach (Odp o in clusters)
            {
                // Only clusters without a model value are mapped; the status text must contain
                // APER or RIL and neither TECO nor FCAN, so "RIL CONF" passes and "RIL TECO" does
                // not.
                if (string.IsNullOrWhiteSpace(o.ZzOdpModel))
                {
                    if ((o.Sttxt.Contains(SapOdpStatuses.APER.ToString()) ||
                        o.Sttxt.Contains(SapOdpStatuses.RIL.ToString())) &&
                        !o.Sttxt.Contains(SapOdpStatuses.TECO.ToString()) &&
                        !o.Sttxt.Contains(SapOdpStatuses.FCAN.ToString()))
                    {
                        doLogMessage("Mapping ODP: " + o.Aufnr);

                        // Customers are matched by Kunnr; an unknown one is created and appended
                        // to allCustomers, so later clusters with the same code reuse it.
                        var customer = allCustomers.Where(c => c.ClientCode == o.Kunnr).FirstOrDefault();
                        if (customer == null)
                        {
                            customer = new SpCustomer()
                            {
                                ClientCode = o.Kunnr,
                                ClientName = o.Name1,
                                ClientDescription = ""
                            };
                            allCustomers.Add(customer);
                        }

                        // This check runs after the customer lookup, so a skipped cluster may
                        // still have added a new customer.
                        if (string.IsNullOrWhiteSpace(o.Kdauf))
                        {
                            doLogMessage("Error ODP: " + o.Aufnr + ". No Kdauf assigned. Skipping.");
                            continue;
                        }

                        // Clusters sharing a Kdauf share one project, whose end date comes from
                        // the first such cluster.
                        var proj = projects.Where(p => p.ProjectName == o.Kdauf).FirstOrDefault();
                        if (proj == null)
                        {
                            proj = new SpProject()
                            {
                                ProjectName = o.Kdauf,
                                ProjectDescription = "",
                                ProjectEndDate = o.Gltrp,
                            };
                            var result = (from r in projectTable.AsEnumerable() where r["name"].ToString() == proj.ProjectName select r["id"].ToInt32(0)).FirstOrDefault();
                            // A result of 0 means no existing project has this name, and ProjectId
                            // keeps its default.
                            if (result > 0)
                            {
                                proj.ProjectId = result;
                            }
                            projects.Add(proj);
                        }

                        // Reassigned for every cluster, so the project keeps the customer of its
                        // last mapped cluster.
                        proj.Customer = customer;

                        MapPart(o, proj, clusters);
                        counter++;
                        // The percentage is taken against all clusters, filtered ones included;
                        // for example, 1 of 3 gives 100 / 3 = 33.3, cast down to 33.
                        doProgressUpdate((int)((decimal)counter * 100 / total));
                    }
                }
            }

            // The header has no increment: after RemoveAt the next project moves into index p, so
            // p advances only when a project is kept.
            for (int p = 0; p < projects.Count;)
            {
                var proj = projects[p];
                // A project is kept only if it has at least one part with a non-null, complete
                // profile.
                if (proj.Parts.Count() <= 0)
                {
                    doLogMessage("Project " + proj.ProjectName + " will not be imported. No parts left after an error occured during Mapping.");
                    projects.RemoveAt(p);
                    continue;
                }
                else if (!proj.Parts.Exists(new Predicate<SpPart>(delegate (SpPart part)
                     { return part.Profile != null && part.Profile.IsComplete; })))
                {
                    doLogMessage("Project " + proj.ProjectName + " will not be imported. Missing profile.");
                    projects.RemoveAt(p);
                    continue;
                }
                p++;
            }

            database.Save();
            return projects;
        }
        #endregion
        #region IDisposable Support

        private bool disposedValue = false;
        #endregion
    }
}
