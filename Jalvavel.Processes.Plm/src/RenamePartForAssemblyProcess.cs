/*
 * Renames a part within an assembly through the part factory, returns the factory's integer
 * result, and then refreshes the assembly's master part. The refresh is skipped when the
 * production manager module is present and the assembly is in production. Otherwise the assembly,
 * its parts, and all profiles and materials are loaded, and the assembly row is saved through a
 * database object.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base;
namespace Jalvavel.Processes.Plm;

public class RenamePartForAssemblyProcess : ApplicationProcess<RenamePartForAssemblyProcessArgs, int>
{
	public override string Name => abc.lch(38645);

	public override string Text => abc.lch(38569);

	protected override void OnRun(RunParam<RenamePartForAssemblyProcessArgs, int> param)
	{
		int num = NormeLin.Plm.Part.Part_Factory.RenamePartForAssembly(param.Args.PceId, param.Args.AssId, param.Args.NewPartName);
		// Result is set before the master part update, so it holds the rename outcome even if that
		// update throws.
		param.Result = num;
		UpdateMasterPart(param.Args.AssId, param.Args.PceId);
	}

	private static void UpdateMasterPart(int assId, int pceId)
	{
		// Without the production manager module, the update always runs.
		bool update = true;
		if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
		{
			update = !NormeLin.Plm.Assembly.Assembly_Factory.IsAssemblyInProduction(assId);
		}
		if (!update)
		{
			return;
		}

		NormeLin.Plm.Assembly.Assembly_Table table = NormeLin.Plm.Assembly.Assembly_Factory.GetById(assId);
		NormeLin.Plm.Part.Part_Table parts = NormeLin.Plm.Part.Part_Factory.GetByAssId(assId);
		NormeLin.Base.Profile.Profile_Table profile_Table = NormeLin.Base.Profile.Profile_Factory.GetAll();
		NormeLin.Base.Material.Material_Table material_Table = NormeLin.Base.Material.Material_Factory.GetAll();
		// Nothing is saved unless exactly one assembly row and at least one part were found.
		if (table != null && table.Count == 1 && parts != null && parts.Count > 0)
		{
			SP_Database db = new SP_Database();
			try
			{
				db.Add(table);
				NormeLin.Plm.Assembly.Assembly_Row assembly_Row = table.GetFirst();
				Part_Row part_Row = null;
				// Both DBNull and null count as no master part; part_Row then stays null and the
				// all-parts branch runs.
				if (assembly_Row.ASS_PRI != DBNull.Value && assembly_Row.ASS_PRI != null)
				{
					part_Row = parts.FindPrimaryKey(pceId);
				}
				// If a master is set but pceId is not among the assembly's parts, this also falls
				// to the all-parts branch.
				if (part_Row != null)
				{
					Part_Row master_row = parts.FindPrimaryKey(assembly_Row.ASS_PRI);
					assembly_Row.SetMasterPartAuto(master_row, part_Row, profile_Table, material_Table);
				}
				else
				{
					// Every Part_Row is collected, so this overload receives all parts of the
					// assembly and a null master.
					List<SOLVEVAN_MasterPartRow> mstPartsList = new List<SOLVEVAN_MasterPartRow>();
					foreach (Part_Row item in parts)
					{
						mstPartsList.Add(item);
					}
					assembly_Row.SetMasterPartAuto(null, mstPartsList, profile_Table, material_Table);
				}
				db.Save();
			}
			finally
			{
				// Disposal runs whether Save succeeds or throws.
				db?.Dispose();
			}
		}
	}
}
