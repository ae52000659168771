/*
 * Groups a sequence of Odp objects into nestings and a list of unnested OdpProds, and builds a
 * workstation and tooling tree with produced percentages for each. GetFromOdpList runs all
 * grouping in the private constructor. The constructor sorts each Odp by its nesting description
 * and Kdauf and passes the non-combined ones to AddInOdpList. GarvevanBarDataTable is loaded on
 * first use from the numbers of every input Odp and serves GetNedIdForOdp.
 */
using System;
using PriroBex.Base.Sap;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
	public class Model
	{
		#region Properties

		private List<Odp> odpList;
		private OdpProdList odpListWithoutNesting;
		/// <summary>
		/// One Workstation per Arbpl for the whole model, so every OdpProd references the same
		/// instance and Workstation-keyed dictionaries match across them.
		/// </summary>
		private WorkstationList workstationList = new WorkstationList();
		private NestingList nestingList = new NestingList();
        private GarvevanBarData_Table garvevanBarDataTable;
        public GarvevanBarData_Table GarvevanBarDataTable
        {
            get
            {
                if(garvevanBarDataTable == null)
                {
                    garvevanBarDataTable = GarvevanBarData_Factory.GetByOdpNumList(GetOdpNumList());
                }
                return garvevanBarDataTable;
            }
        }        
        public NestingList NestingList 
        {
            get { return this.nestingList; }
        }

        public OdpProdList OdpWithoutNestingList
        {
            get { return this.odpListWithoutNesting; }
        }
        
		#endregion

		#region Constructors
		private Model(IEnumerable<Odp> _odpList)
		{
			odpList = new List<Odp>();
			this.odpListWithoutNesting = new OdpProdList();
			this.nestingList = new NestingList();
			foreach (var odp in _odpList)
			{
				odpList.Add(odp);
				SapNestingDescription nestingDesc = odp.GetNestingDescription();
				// unnested
				if (nestingDesc == null)
				{
					this.AddInOdpList(this.odpListWithoutNesting, odp);
					continue;
				}
				var nesting = this.GetNesting(nestingDesc);
				// combined
				if (string.IsNullOrWhiteSpace(odp.Kdauf))
				{
					// A combined Odp (blank Kdauf) is only stored as the nesting's combi,
					// replacing any earlier one. It skips AddInOdpList, so its operations add no
					// workstations or toolings.
					nesting.SetOdpCombi(odp);
				}
				else
				{
					this.AddInOdpList(nesting.OdpList, odp);
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets the the nesting with the given description. If there is no such nesting in the model,
		/// it is created.
		/// </summary>
		/// <exception cref="ArgumentNullException">description</exception>

		private Nesting GetNesting(SapNestingDescription description)
		{
			if (description == null)
				throw new ArgumentNullException("description");

			Nesting nesting = null;
			if (this.nestingList.Contains(description))
				nesting = this.nestingList[description];
			else
			{
				nesting = new Nesting(description);
				this.nestingList.Add(nesting);
			}

			return nesting;
		}

		/// <summary>
		/// Wraps odp in an OdpProd and adds it to the given list, where a duplicate Num throws.
		/// Each operation then gets or creates its workstation and tooling entry and sets that
		/// tooling's produced percent.
		/// </summary>
		private void AddInOdpList(OdpProdList odpList, Odp odp)
		{
			OdpProd odpProd = new OdpProd(odp);
			odpList.Add(odpProd);

			foreach (Ope op in odp.OdpToOpeNav)
			{
				string workstationName = op.Arbpl;
				Workstation workstation;
				if (this.workstationList.Contains(workstationName))
					workstation = this.workstationList[workstationName];
				else
				{
					workstation = new Workstation(workstationName);
					this.workstationList.Add(workstation);
				}

				OdpProdWorkstation odpProdWorkstation;
				if (odpProd.WorkstationList.Contains(workstation))
					odpProdWorkstation = odpProd.WorkstationList[workstation];
				else
				{
					odpProdWorkstation = new OdpProdWorkstation(workstation);
					odpProd.WorkstationList.Add(odpProdWorkstation);
				}
				// Operations on the same workstation with the same Ltxa1 share one tooling, so a
				// later operation's SetProduced overwrites the earlier value.
				string toolingName = op.Ltxa1;
				OdpProdTooling odpProdTooling = null;

				if (odpProdWorkstation.ToolingList.Contains(toolingName))
					odpProdTooling = odpProdWorkstation.ToolingList[toolingName];

				else
				{
					odpProdTooling = new OdpProdTooling(toolingName);
					odpProdWorkstation.ToolingList.Add(odpProdTooling);
				}
                // Confirmations are matched to the operation by Vornr; with none, the tooling
                // keeps its default of 0 percent.
                List<OpeCnf> opCnfList = odp.OdpToOpeCnfNav.Where(delegate(OpeCnf cnf) { return cnf.Vornr == op.Vornr; }).ToList();
                if (opCnfList != null && opCnfList.Count > 0)
				{
					double? opProducedPercent = null;
					// Planned quantity comes from the first confirmation's Smeng, and each Gmnga
					// is truncated to int before summing.
					var opQuantity = (int)opCnfList.First().Smeng;
					var opCnfQuantity = 0;
					foreach (var opCnf in opCnfList)
					{
						if (opCnf != null)
						{
							opCnfQuantity += (int)opCnf.Gmnga;
							// Any confirmation with Aueru "X" forces 100 and skips the ratio
							// below; otherwise the ratio is uncapped, so 150 confirmed of 120
							// gives 125.
							if (opCnf.Aueru == "X")
							{
                                opProducedPercent = 100d;
							}
						}
                    }
                    if (!opProducedPercent.HasValue && opQuantity > 0)
                    {
                        // E.g. 30 confirmed of 120 planned gives 25. Without a positive planned
                        // quantity no progress is recorded.
                        opProducedPercent = ((double)opCnfQuantity / (double)opQuantity) * 100d;
                    }
                    if (opProducedPercent.HasValue)
                        odpProdTooling.SetProduced(opProducedPercent.Value);
                }
			}
		}

        /// <summary>
        /// Includes combined and unnested Odps, in input order.
        /// </summary>
        public int[] GetOdpNumList()
        {
            return this.odpList.Select(odp => odp.Aufnr.ToInt32(0)).ToArray();
        }

        public int? GetNedIdForOdp(int odpNum)
        {
            // Uses a DataTable filter such as Aufnr=4711 and takes the first matching row; reading
            // the property may load the table first. Returns null when no row matches.
            var row = this.GarvevanBarDataTable.Select(string.Format("Aufnr={0}", odpNum)).FirstOrDefault();
            if(row != null)
            {
                return row.NED_ID.ToInt32(0);
            }
            return null;
        }

		/// <summary>
		/// Creates a new Model from the specified list.
		/// </summary>
		/// <param name="odpList"></param>
		/// <returns></returns>
		public static Model GetFromOdpList(IEnumerable<Odp> odpList)
		{

			return new Model(odpList);
		}
	}
}
