/*
 * Wraps an OData production-order service behind blocking calls. Reads go through the typed
 * dataContext with LINQ filters and navigation expansions. Inserts, deletes, unbound functions and
 * most field updates go through simpleClient, and each call waits on its task before returning.
 * Both clients come from SapHelperBase, and this class shapes requests through the shared fields
 * timeout, dataContextDeepSearchQuery and simpleClientAlterPayload. The feedback path pages
 * through ODPs that carry confirmations and then adds further ODPs that share their bars. When
 * debug is on, most reads log their result serialised to XML.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Simple.OData.Client;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Binds the base helper to ZIP_SRV_Entities. The constructor builds that context from the
    /// connection options' service location and passes the debug flag on to the base.
    /// </summary>
    public class SapHelper : SapHelperBase<ZIP_SRV_Entities> 
    {
        #region properties
        /// <summary>
        /// Gets the beginning of time date time.
        /// </summary>
        /// <value>
        /// The beginning of time date time.
        /// </value>
        public static DateTime BeginningOfTimeDT { get { return new DateTime(2018, 9, 10, 8, 0, 0); } }
        /// <summary>
        /// Gets the beginning of time timestamp.
        /// </summary>
        /// <value>
        /// The beginning of time as a timestamp.
        /// </value>
        public static string BeginningOfTimeTS { get { return BeginningOfTimeDT.ToSapTimeStamp(); } }
        #endregion

        #region "Feedback specific methods"
        /// <summary>
        /// Pages through ODPs of one division, keeping only those that carry confirmations. It
        /// stops at the first empty page or once the kept count reaches changeCountTarget. With the
        /// defaults, pages are read 100 at a time until 1,000,000 kept ODPs are reached or the
        /// server runs out.
        /// </summary>
        internal List<Odp> GetConfirmationChangedSince(string division, string timestamp, int readBatchSize = 100, int changeCountTarget = 1000000)
        {
            // Page counter. It is post-incremented inside Skip, so the pages skip 0, 100, 200 …
            // rows with the default batch size.
            int skipFactor = 0;


            // Read timeout for the typed context. It stays set on the shared context after this
            // method returns.
            dataContext.Timeout = 240;

            // Accumulates across all pages; only ODPs with at least one confirmation are added.
            List<Odp> changedOdPs = new List<Odp>();
            while (true)
            {
                // The caller's timestamp reaches the request only through this Due_To
                // datetimeoffset expression, rebuilt on every page. The OData filter below
                // compares ChangedTimestamp with the fixed BeginningOfTimeTS instead.
                dataContextDeepSearchQuery = "Due_To=datetimeoffset'" +
                                        timestamp +
                                        "'";

                // The expansion loads each ODP's confirmations with their operations and
                // consumptions, plus its own operations with consumptions. This lets later callers
                // read them without further requests.
                var Odps = dataContext.OdpSet
                   .Expand("OdpToOpeCnfNav/OpeCnfToOpeNav/OpeToOpeConsNav,OdpToOpeNav/OpeToOpeConsNav")
                    .Where(o => o.ChangedTimestamp   == BeginningOfTimeTS &&
                                o.Werks             == division)
                   .Skip(readBatchSize * skipFactor++)
                   .Take(readBatchSize)
                   .ToList();

                // An empty page is the only end-of-data signal. A short last page still leads to
                // one more request, which then comes back empty.
                if (Odps != null && Odps.Count > 0)
                {

                    // ODPs without confirmations are dropped. They still consume page slots but
                    // never count toward changeCountTarget.
                    var Odps_WithConf_InRange = Odps
                                                .Where(o => o.OdpToOpeCnfNav != null && o.OdpToOpeCnfNav.Count > 0)
                                                .ToList();

                    if (Odps_WithConf_InRange != null && Odps_WithConf_InRange.Count > 0)
                    {
                        changedOdPs.AddRange(Odps_WithConf_InRange);
                    }

                    // Logs the running total after every non-empty page, so progress is visible
                    // during long scans.
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Sap managed {changedOdPs.Count}.", nameof(SapHelper.GetConfirmationChangedSince), "");

                    // The target is checked only after a whole page is added, so the result can
                    // exceed it by up to one page. For example, 999,950 kept plus 100 more gives
                    // 1,000,050.
                    if (changedOdPs.Count >= changeCountTarget)
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            // With more than 250 ODPs only the count is logged, which keeps very large XML dumps
            // out of the log.
            if (debug)
            {
                if (changedOdPs.Count <= 250)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<Odp>));
                    using (StringWriter writer = new StringWriter())
                    {
                        serializer.Serialize(writer, changedOdPs);
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Sap delivered: " + writer.ToString(), nameof(SapHelper.GetConfirmationChangedSince));
                    }
                }
                else
                {
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Sap delivered {changedOdPs.Count} ODPs.", nameof(SapHelper.GetConfirmationChangedSince));

                }
            }

            return changedOdPs;
        }  
        /// <summary>
        /// Collects the confirmed ODPs of a division, reports the latest confirmation timestamp
        /// through latest, and then appends ODPs that share a bar with them. The bar ODPs come from
        /// the bar-data factory and are fetched one at a time.
        /// </summary>
        internal List<Odp> GetConfirmationChangedSinceAndDependencies(string division, string timestamp, out DateTime? latest)
        {
            // Explicit paging defaults: batches of 100 and a target of 1,000,000.
            List<Odp> clusterWithConf = GetConfirmationChangedSince(division, timestamp, 100, 1000000);
            if (clusterWithConf != null)
            {
                if (clusterWithConf.Count > 0)
                {
                    // latest is taken from the confirmed ODPs only, before any bar ODPs are
                    // appended. ODPs added later never move it.
                    latest = clusterWithConf.GetMaxConfTimeStamp();
                }
                else
                {
                    latest = null;
                }
            }
            else
            {
                latest = null;
            }

            // Re-applies the confirmation filter and removes duplicate entries from the list
            // before the bar lookup.
            clusterWithConf = clusterWithConf.Where(o => o.OdpToOpeCnfNav != null && o.OdpToOpeCnfNav.Count > 0).Distinct().ToList();

            if (debug)
            {
                if(clusterWithConf != null)
                {
                    if(clusterWithConf.Count <= 250)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<Odp>));
                        using (StringWriter writer = new StringWriter())
                        {
                            serializer.Serialize(writer, clusterWithConf);
                            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Returning: " + writer.ToString(), nameof(SapHelper.GetConfirmationChangedSinceAndDependencies));
                        }
                    }
                    else
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Returning {clusterWithConf?.Count} ODPs.", nameof(SapHelper.GetConfirmationChangedSinceAndDependencies));
                    }
                }
            }

            // Each ODP's ZzNestingId is turned into a bar id through GetBarId with -1 as its
            // argument. Only positive ids are kept, once each. For example, ids 7, 7, -1 and 12
            // become the list 7 and 12.
            var bars = clusterWithConf.Select(o => o.ZzNestingId.GetBarId(-1).Value).Where(b => b > 0).Distinct().ToList();
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Sap luckily had the same ideas as us and found {bars?.Count} bars. Good to have found theses odps earlier.", nameof(SapHelper.GetConfirmationChangedSinceAndDependencies));

            // Bar rows are matched to the list by trimmed MBD_ODP against Aufnr. ODPs already
            // present are skipped, and each remaining number is kept once.
            var barodps = GarvevanBarData_Factory.GetForBarIdList(bars)
                                 .Where(r => !clusterWithConf.Any(o => o.Aufnr == r.MBD_ODP.ToString().Trim()))
                                 .Select(r => r.MBD_ODP.ToString().Trim())
                                 .Distinct().ToList();

            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Continue with {barodps?.Count} odps.", nameof(SapHelper.GetConfirmationChangedSinceAndDependencies));

            // Each extra ODP costs one request. An ODP the service doesn't return comes back as
            // null and is left out.
            foreach (string odp in barodps)
            {
                // clearBefore is false here, so no tracked Odp entities are detached before each
                // lookup.
                Odp o = GetOdPWithExpand(odp, false);
                if (o != null)
                {
                    clusterWithConf.Add(o);
                }
            }

            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Total bars found. All fine.", nameof(SapHelper.GetConfirmationChangedSinceAndDependencies));

            return clusterWithConf;
        }

        /// <summary>
        /// Reads all components of one ODP, with their material and characteristics expanded. A
        /// non-matching Aufnr gives an empty list.
        /// </summary>
        internal List<Com> GetCom(string odp)
        {
            List<Com> components = null;

            // Filters on Aufnr only, so every component position of the order is returned.
            components = dataContext.ComSet.Expand("ComToMaterialNav,ComToComcharNav")
                    .Where(c => c.Aufnr == odp).ToList();



            // Unlike the ODP reads, there is no size cap here: the full XML is always logged in
            // debug mode.
            if (debug)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<Com>));
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, components);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Returning: " + writer.ToString(), nameof(SapHelper.GetCom));
                }
            }

            return components;
        }

        #endregion
        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="SapHelper"/> class.
        /// </summary>
        /// <param name="cnxOpt">Connection options.</param>
        /// <param name="enableDebug">if set to <c>true</c> [enable debug].</param>
        public SapHelper(SapConnectionOptions cnxOpt, bool enableDebug = false) : base(cnxOpt, new ZIP_SRV_Entities(cnxOpt.SapODataServiceLocation), enableDebug)
        {

        }
        #endregion
        #region "Synchronous Methods"
        #region token helper overrides
        /// <summary>
        /// Gets the token.
        /// </summary>
        /// <returns></returns>
        public override bool GetToken()
        {
            
            // ClearMetadataCache is static, so it drops the cached metadata of every ODataClient
            // in the process. This forces the next call to fetch metadata again.
            Simple.OData.Client.ODataClient.ClearMetadataCache();
            // Blocks until the metadata request finishes. A failed request surfaces as an
            // exception from Wait rather than as a false return.
            simpleClient.GetMetadataAsync().Wait();
            // Success is judged only by sapToken being non-blank after the metadata request.
            return !string.IsNullOrWhiteSpace(sapToken);
        }
        #endregion

        #region "Usage: assignment generation"
        #region NESTING
        /// <summary>
        /// Groups the od ps in nest.
        /// </summary>
        /// <param name="Werks">The werks.</param>
        /// <param name="ZzNestingId">The zz nesting identifier.</param>
        /// <param name="cutOpeOdps">The cut operation ODPS.</param>
        /// <returns></returns>
        internal string GroupOdPsInNest(string Werks, string ZzNestingId, List<CutOpeOdp> cutOpeOdps)
        {
            // Rewrites the JSON body of the insert below. It appends an OdpsToBeNested array with
            // one {Aufnr, Vornr} object per cut operation after the last existing property, then
            // wraps everything in a parameters object. For example,
            // {"Werks":"W","ZzNestingId":"N"} with one operation becomes
            // {"parameters":{"Werks":"W","ZzNestingId":"N","OdpsToBeNested":[{"Aufnr":…,"Vornr":…}]}}.
            this.simpleClientAlterPayload = new Func<string, string>((originalJString) =>
            {
                
                // Add elements to the JSON string
                JObject parentObject = JObject.Parse(originalJString);

                // Order follows cutOpeOdps. An empty list still adds the property, with an empty
                // array.
                JProperty jProperty_Ords = new JProperty("OdpsToBeNested", new JArray(
                    from coo in cutOpeOdps
                    select new JObject(
                        new JProperty("Aufnr", coo.Aufnr),
                        new JProperty("Vornr", coo.Vornr))));
                // Inserting after Last keeps Werks and ZzNestingId first in the object.
                parentObject.Last.AddAfterSelf(jProperty_Ords);

        
                string result = new JObject(
                new JProperty("parameters", parentObject))
                .ToString();

                return result;
            });

           // The two fields in Set become the original JSON that the delegate above receives. The
           // insert targets the GroupODPs entity set.
           var nest = this.simpleClient.For("GroupODPs")
                                       .Set(new { Werks, ZzNestingId })
                                       .InsertEntryAsync();
            nest.Wait();
            
            // The service's response supplies the nesting id returned to the caller, which may
            // differ from the ZzNestingId that was sent.
            return nest.Result["ZzNestingId"].ToString();
        }
        /// <summary>
        /// Gets the nest for cut sheet and bar.
        /// </summary>
        /// <param name="odp">The odp.</param>
        /// <param name="cutSheetAndBar">The cut sheet and bar.</param>
        /// <returns></returns>
        internal Nest GetNestForCutSheetAndBar(string odp, string cutSheetAndBar)
        {
            // The pair Aufnr and ZzNestingId is expected to match at most one nest.
            Nest n = null;

            // SingleOrDefault gives null when nothing matches and throws when more than one nest
            // matches. The nest's ODP links come expanded.
            n = dataContext.NestSet
                            .Expand(m => m.NestToNestOdpNav)
                            .Where(m => m.Aufnr         == odp
                                     && m.ZzNestingId   == cutSheetAndBar)
                            .SingleOrDefault();

            if (debug)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Nest));
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, n);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Returning: " + writer.ToString(), nameof(SapHelper.GetNestForCutSheetAndBar));
                }
            }

            return n;
        }
        #endregion NESTING
        #endregion "Usage: assignment generation"

        /// <summary>
        /// Functions the sum.
        /// </summary>
        /// <param name="op1">The op1.</param>
        /// <param name="op2">The op2.</param>
        /// <returns></returns>
        internal decimal FunctionSum(decimal op1, decimal op2)
        {
            // Calls the unbound service function Sum with arg1 and arg2, and blocks until the
            // scalar decimal comes back.
            var result = this.simpleClient.Unbound()
                             .Function("Sum")
                             .Set(new 
                             { 
                                 arg1 = op1,
                                 arg2 = op2 
                             })
                             .ExecuteAsScalarAsync<decimal>();
            result.Wait();
            return result.Result;
        }

        /// <summary>
        /// Calls the unbound service function OdpReInit for one order number and blocks until it
        /// completes. No result is read.
        /// </summary>
        internal void FunctionOdpReInit(string aufnr)
        {
            this.simpleClient
                .Unbound()
                .Function("OdpReInit")
                .Set(
                new 
                {
                    Aufnr = aufnr,
                }
                )
                .ExecuteAsync()
                .Wait();
        }

        /// <summary>
        /// Updates only the Arbpl of one operation, addressed by the composite key in the order
        /// Aufnr, then Vornr.
        /// </summary>
        internal void RelocateOpe(string Aufnr, string Vornr, string Arbpl)
        {
            this.simpleClient
                .For("OpeSet")
                .Key(Aufnr, Vornr)
                .Set(new
                {
                    Arbpl = Arbpl
                })
                .UpdateEntryAsync()
                .Wait();
        }
        #endregion "Synchronous Methods"

        #region "Feedback specific methods"
        /// <summary>
        /// Gets the od ps with their operations.
        /// </summary>
        /// <param name="division">The division.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <returns>List of ODPs with their operation as navigated property</returns>
        internal List<Odp> GetOdPsChangedSince(string division, string timestamp)
        {
            // Matches ChangedTimestamp by equality to the given value, not by range. This first
            // query serves only to find the project numbers involved.
            var changedOdPs = dataContext.OdpSet
                .Where(o => o.ChangedTimestamp   == timestamp &&
                            o.Werks             == division)
                .ToList();

            // Project numbers are trimmed, and blank ones are dropped. Distinct works on the
            // number-and-date pair, so one project with two order dates still appears twice here;
            // the GroupBy below reduces it to one.
            var projects = changedOdPs.Select(o => new { refnum = o.Kdauf.Trim(), refdate = o.Audat.Trim() })
                                                            .Where(k => !string.IsNullOrWhiteSpace(k.refnum))
                                                            .Distinct().ToList();

            // Clear Context
            int i = 0;
            // Detaches every tracked Odp. The index moves only past non-Odp entries, because
            // detaching shrinks the tracked list and the next entry moves into slot i.
            while (dataContext.Entities.Count > 0 && i < dataContext.Entities.Count)
            {
                var desc = dataContext.Entities[i];
                if(desc?.Entity is Odp)
                {
                    var Odp = desc.Entity as Odp;
                    dataContext.Detach(Odp);
                }
                else
                {
                    i++;
                }
            }
            // Clear Context

            List<Odp> result = new List<Odp>();

            // One call per distinct project number. That call uses BeginningOfTimeTS rather than
            // the caller's timestamp.
            foreach (var k in projects.GroupBy(p => p.refnum).Select(g => g.First()))
            {
                result.AddRange(GetOdPsForProject(division, k.refnum, BeginningOfTimeTS));

            }
            if (debug)
            {

                XmlSerializer serializer = new XmlSerializer(typeof(List<Odp>));
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, result);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Returning: " + writer.ToString(), nameof(SapHelper.GetOdPsChangedSince));
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the od ps for project.
        /// </summary>
        /// <param name="division">The division.</param>
        /// <param name="project">The project.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <returns></returns>
        internal List<Odp> GetOdPsForProject(string division, string project, string timestamp)
        {

            List<Odp> changedOdPs = null;

            // Loads the ODP's material, and each operation with its material and consumptions, in
            // the same request.
            changedOdPs = dataContext.OdpSet
                    .Expand("OdpToMatlNav,OdpToOpeNav/OpeToMatlNav,OdpToOpeNav/OpeToOpeConsNav")
                    .Where(o => o.ChangedTimestamp   == timestamp &&
                                o.Kdauf             == project &&
                                o.Werks             == division)
                    .ToList();

            if (debug)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<Odp>));
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, changedOdPs);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Returning: " + writer.ToString(), nameof(SapHelper.GetOdPsForProject));
                }
            }

            return changedOdPs;
        }

        /// <summary>
        /// Gets the od p with expand.
        /// </summary>
        /// <param name="sourceOdp">The source odp.</param>
        /// <param name="clearBefore">if set to <c>true</c> [clear the context in SAP before the query].</param>
        /// <returns></returns>
        internal Odp GetOdPWithExpand(string sourceOdp, bool clearBefore = true)
        {
            // Returns null when no ODP has this number, since the query ends in FirstOrDefault.
            Odp toFind = null;
            // With clearBefore, only tracked Odp entities with this exact Aufnr are detached; all
            // other tracked entities stay attached.
            if(clearBefore)
            { 
                // Clear Context
                int i = 0;
                // The index advances on every entry except a detached one, because detaching moves
                // the next entry into slot i.
                while (dataContext.Entities.Count > 0 && i < dataContext.Entities.Count)
                {
                    var desc = dataContext.Entities[i];
                    if(desc?.Entity is Odp)
                    {
                        var Odp = desc.Entity as Odp;
                        if(Odp.Aufnr == sourceOdp)
                        {
                            dataContext.Detach(Odp);
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
                // Clear Context
            }

            // Uses the same expansion as the confirmation scan, so appended ODPs carry the same
            // navigation data as the scanned ones.
            toFind = dataContext.OdpSet
                                  .Expand("OdpToOpeCnfNav/OpeCnfToOpeNav/OpeToOpeConsNav,OdpToOpeNav/OpeToOpeConsNav")
                                  .Where(o => o.Aufnr == sourceOdp)
                                  .FirstOrDefault();

            if (debug)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Odp));
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, toFind);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Found: " + writer.ToString(), nameof(SapHelper.GetOdPWithExpand));
                }
            }

            return toFind;
        }

        /// <summary>
        /// Gets the od p with operations.
        /// </summary>
        /// <param name="sourceOdp">The source odp.</param>
        /// <returns></returns>
        internal Odp GetOdpWithOperationsViaSimpleClient(string sourceOdp)
        {
            // Builds the result by hand from the untyped dictionary that simpleClient returns,
            // instead of using the typed context.
            var toFind = new Odp();
            // The key is the order number, and the expand name is taken from the Odp property so
            // that both stay in step.
            var task = simpleClient.For(nameof(ZIP_SRV_Entities.OdpSet))
                .Key(sourceOdp)
                .Expand($"{nameof(toFind.OdpToOpeNav)}")
                .FindEntryAsync();

            task.Wait();

            // The reflection target for copying dictionary keys onto Odp properties.
            var odp       = toFind.GetType();

            using (var d = task.Result.GetEnumerator())
            {
                while(d.MoveNext())
                {
                    KeyValuePair<string, object> p = d.Current;
                    // Keys without "-x", other than the operations, are copied by reflection onto
                    // properties of the same name.
                    // A key with no matching property, or a value of the wrong type, is skipped
                    // without error.
                    if(!p.Key.Contains("-x") && p.Key != "OdpToOpeNav")
                    {
                        try
                        {
                            odp.GetProperty(p.Key).SetValue(toFind, p.Value);
                        }
                        catch
                        {
                        }
                        continue;
                    }

                    // Keys containing "-x" fall through both branches and are ignored.
                    if(p.Key == "OdpToOpeNav")
                    {
                        dynamic operations = p.Value;
                        // Each operation arrives as a nested dictionary, and its keys are copied
                        // onto a new Ope by reflection.
                        var opeType = new Ope().GetType();
                        foreach (dynamic nestedOperation in operations)
                        {
                            var ope = new Ope();
                            Dictionary<string, object> d2 = (Dictionary<string, object>)nestedOperation;

                            foreach (var p1 in d2)
                            {
                                // There is no catch here, so an operation key with no matching Ope
                                // property, or a value of the wrong type, throws out of the
                                // method.
                                opeType.GetProperty(p1.Key).SetValue(ope, p1.Value);
                            }

                            toFind.OdpToOpeNav.Add(ope);
                        }
                    }
                }
            }
            return toFind;
        }

        /// <summary>
        /// Gets the od p.
        /// </summary>
        /// <param name="sourceOdp">The source odp.</param>
        /// <returns></returns>
        internal Odp GetOdP(string sourceOdp)
        {
            Odp toFind = null;
            // Single throws when no ODP or more than one ODP matches, so callers get an exception
            // rather than null.
            toFind = dataContext.OdpSet
                                  .Where(o => o.Aufnr == sourceOdp)
                                  .Single();
            

            if (debug)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Odp));
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, toFind);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Found: " + writer.ToString(), nameof(SapHelper.GetOdP));
                }
            }

            return toFind;
        }

        /// <summary>
        /// Changes the od pquantity.
        /// </summary>
        /// <param name="odpID">The odp identifier.</param>
        /// <param name="qty">The qty.</param>
        internal void ChangeOdpQty(string odpID, decimal qty)
        {
            // Single throws unless exactly one ODP has this number.
            var toFind = dataContext.OdpSet
                                  .Where(o => o.Aufnr == odpID)
                                  .Single();
            // The new quantity replaces the old one. AddOdpQty adds to it instead.
            toFind.Gamng = qty;
            dataContext.UpdateObject(toFind);
            // ReplaceOnUpdate sends the whole entity as read, so every property is rewritten, not
            // just Gamng.
            dataContext.SaveChanges(SaveChangesOptions.ReplaceOnUpdate);
        }

        /// <summary>
        /// Adds the od pqty.
        /// </summary>
        /// <param name="odpID">The odp identifier.</param>
        /// <param name="qty">The qty.</param>
        internal void AddOdpQty(string odpID, decimal qty)
        {
            var toFind = dataContext.OdpSet
                                    .Where(o => o.Aufnr == odpID)
                                    .Single();

            // Adds to the value just read. For example, Gamng 10 with qty 5 writes 15, and a
            // negative qty lowers it.
            toFind.Gamng += qty;
            dataContext.UpdateObject(toFind);
            dataContext.SaveChanges(SaveChangesOptions.ReplaceOnUpdate);
        }
        /// <summary>
        /// Sets the od p remnant.
        /// </summary>
        /// <param name="odpID">The odp identifier.</param>
        /// <param name="len">The length.</param>
        internal void SetOdpRemnant(string odpID, decimal len)
        {
            // Zero length sends nothing. Positive and negative lengths take different update
            // paths.
            if (len > 0.0m)
            {
                // Rounds down to a whole multiple of 100. For example, 257.5 gives 2.575, which
                // truncates to 2 and becomes 200. Any length under 100 gives 0 and no update.
                int remnant = (int)((len / 100.0m)) *100;
                if (remnant > 0)
                {
                    this.simpleClient.For("OdpSet")
                                                   .Key(odpID)
                                                   .Set(new { ZzRemnant = remnant })
                                                   .UpdateEntryAsync()
                                                   .Wait();
                }
            }
            else if(len < 0.0m)
            { 
                // A negative length sends a different update covering six properties, each set to
                // 1.
                this.simpleClient.For("OdpSet")
                                   .Key(odpID)
                                   .Set(new { ZzRemnant = 1, ChangedTimestamp = 1, Gamng = 1, Gltrp = 1, Gstrp = 1, Meins = 1 })
                                   .UpdateEntryAsync()
                                   .Wait();
            }

        }
        /// <summary>
        /// Sets the od p nesting.
        /// </summary>
        /// <param name="Aufnr">The Aufnr.</param>
        /// <param name="ZzNestingId">The zz nesting identifier.</param>
        internal void SetOdpNesting(string Aufnr, string ZzNestingId)
        {
            // Updates only ZzNestingId on the ODP, leaving the remnant alone.
            this.simpleClient.For("OdpSet")
                               .Key(Aufnr)
                               .Set(new { ZzNestingId = ZzNestingId })
                               .UpdateEntryAsync()
                               .Wait();
        }
        /// <summary>
        /// Clears the od p remnant and nest.
        /// </summary>
        /// <param name="odpId">The od p identifier.</param>
        internal void ClearOdpRemnantAndNest(string odpId)
        {
            // Resets both fields in one update: remnant to 0 and nesting id to an empty string.
            this.simpleClient.For("OdpSet")
                   .Key(odpId)
                   .Set(new { ZzRemnant = 0, ZzNestingId = "" })
                   .UpdateEntryAsync()
                   .Wait();
        }
        /// <summary>
        /// Clears the od p model.
        /// </summary>
        /// <param name="odpID">The od p identifier.</param>
        internal void ClearOdpModel(string odpID)
        {

            // Blanks both model fields in one update.
            this.simpleClient.For("OdpSet")
                   .Key(odpID)
                   .Set(new { ZzOdpModel = string.Empty, ZzOdpModel2 = string.Empty })
                   .UpdateEntryAsync()
                   .Wait();
        }
        /// <summary>
        /// Deletes com.
        /// </summary>
        /// <param name="Aufnr">The Aufnr.</param>
        /// <param name="Posnr">The Posnr.</param>
        internal void DeleteCom(string Aufnr, string Posnr)
        {
            // A component is addressed by the composite key in the order Aufnr, then Posnr.
            this.simpleClient.For("ComSet")
                   .Key(Aufnr, Posnr)
                   .DeleteEntryAsync()
                   .Wait();
        }
        /// <summary>
        /// Deletes the odp.
        /// </summary>
        /// <param name="Aufnr">The Aufnr.</param>
        internal void DeleteOdp(string Aufnr)
        {

            // Deletes the ODP by order number and blocks until the service answers.
            this.simpleClient.For("OdpSet")
                   .Key(Aufnr)
                   .DeleteEntryAsync()
                   .Wait();
        }
        /// <summary>
        /// Spawns the za.
        /// </summary>
        /// <param name="Werks">The werks.</param>
        /// <param name="Auart">The auart.</param>
        /// <param name="Plnbez">The plnbez.</param>
        /// <param name="Gamng">The gamng.</param>
        /// <param name="Gltrp">The gltrp.</param>
        /// <param name="Kdauf">The kdauf.</param>
        /// <param name="Kdpos">The kdpos.</param>
        /// <param name="ZzNestingId">The zz nesting identifier.</param>
        /// <param name="ZzOdpModel">The zz odp model.</param>
        /// <returns></returns>
        internal string SpawnOdP(string Werks,
                                string Auart,
                                string Plnbez,
                                decimal Gamng,
                                string Gltrp,
                                string Kdauf,
                                string Kdpos,
                                string ZzNestingId,
                                string ZzOdpModel)
        {
            // Creates an ODP from the given fields. The order number comes from the service's
            // response and is returned to the caller.
            var entry = this.simpleClient.For("OdpSet")
                            .Set(new { Werks,
                                      Auart,
                                      Plnbez,
                                      Gamng,
                                      Gltrp,
                                      Kdauf,
                                      Kdpos,
                                      ZzNestingId,
                                      ZzOdpModel
                            })
                            .InsertEntryAsync();
            entry.Wait();

            return entry.Result["Aufnr"].ToString();
        }

        /// <summary>
        /// Sets the od p comp.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns></returns>
        internal string SetOdpComp(Com component)
        {
            // Rewrites the insert body: it appends a ComToComchar array built from the component's
            // characteristics after the last property, then wraps the whole object in a parameters
            // object.
            this.simpleClientAlterPayload = new Func<string, string>((originalJString) =>
            {
                JArray jaChars = new JArray();


                // Add elements to the JSON string
                JObject parentObject = JObject.Parse(originalJString);

                // Characteristics get positions "1", "2" … in list order, independent of any
                // numbering they already carry.
                int i = 1;

                foreach (var chr in component.ComToComCharNav)
                {
                    List<JProperty> jProps = new List<JProperty>();

                    jProps.Add(new JProperty("Posnr", i.ToString()));

                    // Dimen is omitted when blank. Atfor, Atnam, Atflv and Atwrt are always sent,
                    // even when empty.
                    if (!string.IsNullOrWhiteSpace(chr.Dimen))
                        jProps.Add(new JProperty("Dimen", chr.Dimen));

                    jProps.Add(new JProperty("Atfor", chr.Atfor));

                    jProps.Add(new JProperty("Atnam", chr.Atnam));

                    jProps.Add(new JProperty("Atflv", chr.Atflv));
                    jProps.Add(new JProperty("Atwrt", chr.Atwrt));



                    jaChars.Add(new JObject(jProps.ToArray()));

                    i++;
                }

                JProperty jProperty_NAV = new JProperty("ComToComchar", jaChars.ToArray());
                parentObject.Last.AddAfterSelf(jProperty_NAV);


                string result = new JObject(
                    new JProperty("parameters", parentObject))
                    .ToString();



                return result;
            });




            // Only these five component fields go into the base body. The characteristics reach
            // the request solely through the delegate above.
            var entry = this.simpleClient.For("ComSet")
                            .Set(new
                            {
                                Aufnr = component.Aufnr,
                                Matnr = component.Matnr,
                                Bdmng = component.Bdmng,
                                Meins = component.Meins,
                                Werks = component.Werks,

                            })
                            .InsertEntryAsync();
            entry.Wait();

            // Returns the order number from the service's response, not the component's position.
            return entry.Result["Aufnr"].ToString();
        }

        /// <summary>
        /// Gets the stock for.
        /// </summary>
        /// <param name="division">The division.</param>
        /// <param name="prfClass">The PRF class.</param>
        /// <param name="searchCharacteristics">The search characteristics.</param>
        /// <returns></returns>
        internal List<Stock> GetStockFor(string division, SapProfileClass prfClass, string searchCharacteristics = "")
        {
            List<Stock> stocks = null;

            // The same long timeout as the confirmation scan, and it stays on the shared context
            // afterwards.
            dataContext.Timeout = 240;

            // Always overwrites the shared search expression, even with the empty default, so a
            // value left by an earlier call is replaced.
            dataContextDeepSearchQuery = searchCharacteristics;

            // The material number is the name of the profile class enum value, and each stock
            // comes with its shapes expanded.
            stocks = dataContext.StockSet.Expand($"{nameof(Stock.StockToStockShapeNav)}")
                            .Where( stock => stock.Werks == division
                                          && stock.Matnr == prfClass.ToString())
                            .ToList();

            
            

            if (debug)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<Stock>));
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, stocks);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"Returning: " + writer.ToString(), nameof(SapHelper.GetStockFor));
                }
            }

            return stocks;
        }
        #endregion "Feedback specific methods"
    }
}
