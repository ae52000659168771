/*
 * Builds a two-level tree of assemblies and their parts from flat database rows. LoadAssemblies
 * and LoadSubAssemblies each fetch a DataTable from View_Feedback_Man_Factory and walk it row by
 * row. For each row they reuse or create the GuidAssembly for GAS_ID, then reuse or create the
 * GuidPart for GD_ID inside it, and append one GuidPartValue. Rows that share an assembly and a
 * part therefore merge into one node holding several values. The collection is keyed by assembly
 * Id, which lets the loaders look up assemblies, and Reset passes the call on to every assembly.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Data;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// Collection of <see cref="GuidAssembly"/> object
    /// </summary>
    public class GuidAssemblyList : KeyedCollection<int, GuidAssembly>
    {
        /// <summary>
        /// Instanciate <see cref="GuidAssemblyList"/>
        /// </summary>
        public GuidAssemblyList()
        { }

        /// <summary>
        /// Obtenir la clef d'accès à l'élimént de la liste
        /// </summary>
        /// <param name="item">Element de la liste</param>
        /// <returns>Identifiant</returns>
        protected override int GetKeyForItem(GuidAssembly item)
        {
            // KeyedCollection calls this on every insert, so a null item is rejected here with
            // ArgumentNullException.
            if (item == null) throw new ArgumentNullException(nameof(item));

            // The Id is the key that the loaders' Contains and indexer calls rely on, so it must
            // not change while the item is in the list.
            return item.Id;
        }

        /// <summary>
        /// Reset GUIDED item
        /// </summary>
        public void Reset()
        {
            foreach (GuidAssembly assembly in this)
            {
                // The list only forwards the call, and what each assembly resets is up to
                // GuidAssembly.
                assembly.Reset();
            }
        }

        /// <summary>
        /// Load Guid Information from database
        /// </summary>
        /// <param name="pcsId">Identifier of the processing process</param>
        /// <param name="currentJobId">JobId of the processing process</param>
        /// <returns>Result for view Feedback</returns>
        public static GuidAssemblyList LoadAssemblies(int pcsId, int currentJobId = -1)
        {
            GuidAssemblyList result = new GuidAssemblyList();
            // currentJobId is passed to the factory unchanged, with -1 when the caller leaves it
            // out.
            DataTable dt = View_Feedback_Man_Factory.GetGuidAssemblyDetailForProcessing(pcsId, currentJobId);

            int gasid = -1;
            int gdid = -1;
            // A null table gives an empty list rather than an exception.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    gasid = dr["GAS_ID"].ToInt32();
                    gdid = dr["GD_ID"].ToInt32();


                    GuidAssembly assembly = null;
                    // KeyedCollection.Add throws on a duplicate key, so an existing assembly is
                    // looked up first and reused.
                    if (result.Contains(gasid))
                    {
                        assembly = result[gasid];
                    }
                    else
                    {
                        // Only the first row for a GAS_ID supplies the assembly label, and GAS_INT
                        // in later rows is ignored.
                        assembly = new GuidAssembly(gasid, dr["GAS_INT"].ToString().Trim());
                        result.Add(assembly);
                    }

                    GuidPart gp = null;
                    // With rows (GAS 1, GD 10), (GAS 1, GD 10) and (GAS 1, GD 11), the result is
                    // assembly 1 holding part 10 with two values and part 11 with one.
                    if (assembly.Contains(gdid))
                    {
                        gp = assembly[gdid];
                    }
                    else
                    {
                        // Part attributes come from the first row seen for the GD_ID, and later
                        // rows only add values.
                        gp = new GuidPart(assembly,
                            gdid,
                            dr["GD_INT"].ToString().Trim(),
                            dr["PLM_LINK_TYPE"].ToInt32(),
                            dr["ORIGINAL_REF"].ToString().Trim(),
                            dr["ORIGINAL_INDICE"].ToString().Trim(),
                            dr["LENGTH"].ToDouble(),
                            dr["WIDTH"].ToDouble(),
                            dr["USE_GSTR"].ToBoolean(),
                            dr["ORIGINAL_UNIT"].ToEnumType<Unite>()
                            );

                        assembly.Add(gp);
                    }

                    // A value is added for every row with no duplicate check, so repeated rows
                    // give repeated values.
                    GuidPartValue gpv = new GuidPartValue(dr["GDV_KEY_RI_ID"].ToInt32(),
                        dr["GDV_KEY_DI_ID"].ToInt32(),
                        dr["GDV_VALUE"].ToString());

                    gp.GuidList.Add(gpv);
                }
            }


            return result;
        }

        /// <summary>
        /// Load Sub Assembly Guid Information from database
        /// </summary>
        /// <param name="pcsId">Identifier of the processing process</param>
        /// <param name="currentJobId">JobId of the processing process</param>
        /// <returns>Result for view Feedback</returns>
        public static GuidAssemblyList LoadSubAssemblies(int pcsId, int currentJobId = -1)
        {
            // Builds the same tree as LoadAssemblies from the sub-assembly query, with two
            // differences noted below.
            GuidAssemblyList result = new GuidAssemblyList();
            DataTable dt = View_Feedback_Man_Factory.GetGuidSubAssemblyDetailForProcessing(pcsId, currentJobId);

            int gasid = -1;
            int gdid = -1;
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    gasid = dr["GAS_ID"].ToInt32();
                    gdid = dr["GD_ID"].ToInt32();


                    GuidAssembly assembly = null;
                    if (result.Contains(gasid))
                    {
                        assembly = result[gasid];
                    }
                    else
                    {
                        assembly = new GuidAssembly(gasid, dr["GAS_INT"].ToString().Trim());
                        result.Add(assembly);
                    }

                    GuidPart gp = null;
                    if (assembly.Contains(gdid))
                    {
                        gp = assembly[gdid];
                    }
                    else
                    {
                        gp = new GuidPart(assembly,
                            gdid,
                            dr["GD_INT"].ToString().Trim(),
                            dr["PLM_LINK_TYPE"].ToInt32(),
                            dr["ORIGINAL_REF"].ToString().Trim(),
                            dr["ORIGINAL_INDICE"].ToString().Trim(),
                            dr["LENGTH"].ToDouble(),
                            dr["WIDTH"].ToDouble(),
                            false,
                            dr["ORIGINAL_UNIT"].ToEnumType<Unite>()
                            );

                        assembly.Add(gp);
                    }

                    // Unlike LoadAssemblies, each value also carries the GDV_SUB_ASSEMBLY_ID
                    // column through the four-argument constructor.
                    GuidPartValue gpv = new GuidPartValue(dr["GDV_KEY_RI_ID"].ToInt32(),
                        dr["GDV_KEY_DI_ID"].ToInt32(),
                        dr["GDV_VALUE"].ToString(),
                        dr["GDV_SUB_ASSEMBLY_ID"].ToInt32());

                    gp.GuidList.Add(gpv);
                }
            }


            // Assemblies and parts keep the order in which their first row appeared in the table.
            return result;
        }
    }
}
