using Core = ValvoNia;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Bundle_Nestitem;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting_Gap;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;

namespace NormeLin.Plm
{
	public partial class CheckDataNestingMef
	{
		/// <summary>
		/// Loads the stock rows of the order on first call. When the bars are already loaded, links
		/// them here; otherwise Nestbar makes the same link when it loads, so the link exists
		/// whichever of the two is called first.
		/// </summary>
		private Neststk_Table NestDorrevik()
		{
			if (pr == null)
			{
				pr = Neststk_Factory.GetByMefId(pd);
				this.pc.Add(pr);
				// The dependency needs both tables in the context, so it is only added once the
				// bars exist.
				bool flag = this.pp != null;
				if (flag)
				{
					this.pc.AddDependency(pp, new[] { "NEST_ID" }, pr, new[] { "NEST_ID" }, "NestBarNestDorrevik");
				}
			}
			return pr;
		}

		private Equivalence_Table EquivalenceMaterial()
		{
			if (this.pu == null)
			{
				// Equivalences are read only when at least one project row has EQUIV_MATERIAL set;
				// in every other case an empty table is cached, so later calls never query again.
				if (Project().Count > 0)
				{
					DataRow[] rows = pt.SelectDataRows("EQUIV_MATERIAL = 1");
					if (rows != null && rows.Length != 0)
					{
						pu = Equivalence_Factory.GetEquivMaterialForFabjob(pd, null);
					}
				}
				// Also covers the factory returning null, so callers always get a table.
				if (this.pu == null)
				{
					pu = Equivalence_Factory.GetTableEmpty();
				}
			}
			return this.pu;
		}

		private Equivalence_Table EquivalenceProfile()
		{
			// Same rule as EquivalenceMaterial, keyed on EQUIV_PROFILE.
			if (this.pv == null)
			{
				if (Project().Count > 0)
				{
					DataRow[] rows = pt.SelectDataRows("EQUIV_PROFILE = 1");
					if (rows != null && rows.Length != 0)
					{
						pv = Equivalence_Factory.GetEquivProfileForFabjob(pd, null);
					}
				}
				if (this.pv == null)
				{
					pv = Equivalence_Factory.GetTableEmpty();
				}
			}
			return this.pv;
		}

		private NestBar_Table Nestbar()
		{
			if (pp == null)
			{
				// Whether bundles are included depends on storage being defined for the company,
				// so Storage is loaded first.
				pp = NestBar_Factory.GetByMefIdBundle(pd, Storage().Count > 0);
				this.pc.Add(pp);
				// Each link to stock or items is added by whichever of the paired tables loads
				// second, so it is registered only once.
				bool flag3 = this.pr != null;
				if (flag3)
				{
					this.pc.AddDependency(pp, new[] { "NEST_ID" }, pr, new[] { "NEST_ID" }, "NestBarNestDorrevik");
				}
				bool flag4 = this.pq != null;
				if (flag4)
				{
					// Items point to bars in two ways: by their own MEF_ID and by BAR_MEF_ID.
					this.pc.AddDependency(pq, new[] { "MEF_ID" }, pp, new[] { "MEF_ID" }, "NestItemNestBar");
					this.pc.AddDependency(pq, new[] { "BAR_MEF_ID" }, pp, new[] { "MEF_ID" }, "NestItemNestBarMef");
				}
			}
			return pp;
		}

		private NestItem_Table PartWithId()
		{
			if (pq == null)
			{
				this.pq = NestItem_Factory.GetByMefIdWithPceId(this.pd);
				this.pc.Add(pq);
				bool flag = this.pp != null;
				if (flag)
				{
					this.pc.AddDependency(pq, new[] { "MEF_ID" }, pp, new[] { "MEF_ID" }, "NestItemNestBar");
					this.pc.AddDependency(pq, new[] { "BAR_MEF_ID" }, pp, new[] { "MEF_ID" }, "NestItemNestBarMef");
				}
				bool flag2 = this.pk != null;
				if (flag2)
				{
					// Linked to pk only if it is already loaded; the order of calls decides
					// whether this link is made.
					this.pc.AddDependency(pq, new[] { "NESTING_ID" }, pk, new[] { "NESTING_ID" }, "NestItemNestDet");
				}
				// Bundle items are loaded only when a shot-blasting-after-cutting workshop exists,
				// and only together with the items, because they are keyed on the item columns
				// MEF_ID, BAR_NUM and ITEM_NUM.
				bool flag4 = WsShotBlastingAfterCutting().Rows.Count > 0;
				if (flag4)
				{
					if (py == null)
					{
						this.py = Bundle_Nestitem_Factory.GetByMefId(this.pd);
						this.pc.Add(py);
						this.pc.AddDependency(py, new[] { "NESTING_ID" }, pi, new[] { "NESTING_ID" }, "BundleNestItemNesting");
						this.pc.AddDependency(py, new[] { "MEF_ID", "BAR_NUM", "ITEM_NUM" },
							               pq, new[] { "MEF_ID", "BAR_NUM", "ITEM_NUM" }, "");
					}
				}
			}
			return pq;
		}

		private DataTable WsCutForGroupingCutty()
		{
			if (this.po == null)
			{
				this.po = Grp_Ws_Way.Grp_Ws_Way_Factory.GetWsCutForGrp(CurrentCompany.ID, NestingType.PuzzlePipe);
			}

			return this.po;
		}

		private Project_Table Project()
		{
			if (this.pt == null)
			{
				// A list of orders takes precedence over the single order pd.
				if (re != null)
				{
					pt = Project_Factory.GetProjectEquivStatusForListMef(re);
				}
				else
				{
					pt = Project_Factory.GetProjectEquivStatusForListMef(new List<int> { this.pd });
				}
			}
			return this.pt;
		}

		private DataTable CorrespondanceTAndI()
		{
			if (this.qb == null)
			{
				qb = Profile_Factory.GetCorrespondanceTAndI(null);
			}
			return this.qb;
		}

		private PartTool_Table StaCutOutline()
		{
			if (this.rc == null)
			{
				rc = PartTool_Factory.ActivePartToolCutOutlineByMef(this.pd);
			}
			return this.rc;
		}

		private WSPARAM_Table Wsparam()
		{
			if (this.qh == null)
			{
				this.qh = WSPARAM_Factory.GetByCompanyAndNestingType(CurrentCompany.ID, NestingType.PuzzlePipe);
			}
			return qh;
		}

		private Ws_Table GetWsCut()
		{
			if (this.qj == null)
			{
				this.qj = Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, NestingType.PuzzlePipe);
			}
			return qj;
		}

		private Profile_Table GetAllProfile()
		{
			if (this.qk == null)
			{
				qk = Profile_Factory.GetAll();
			}
			return this.qk;
		}

		private Material_Table GetAllMat()
		{
			if (this.ql == null)
			{
				ql = Material_Factory.GetAll();
			}
			return this.ql;
		}

		private Treatment_Table GetAllTre()
		{
			if (this.qm == null)
			{
				qm = Treatment_Factory.GetAll();
			}
			return this.qm;
		}

		private DataTable WsShotBlastingBeforeCutting()
		{
			if (this.qc == null)
			{
				this.qc = Ws_Factory.GetShotBlastingBeforeCutting(null);
			}
			return this.qc;
		}

		private DataTable WsShotBlastingAfterCutting()
		{
			if (this.qd == null)
			{
				this.qd = Ws_Factory.GetShotBlastingAfterCutting();
			}
			return this.qd;
		}

		private Storage_Table Storage()
		{
			if (this.qe == null)
			{
				qe = Storage_Factory.GetForCompany(CurrentCompany.ID);
			}
			return qe;
		}

		/// <summary>
		/// Stays null while no storage is defined, so in that case it is retried on every call.
		/// </summary>
		private DataTable WsStorage()
		{
			if (this.qf == null)
			{ // if storage are defined
				if (this.Storage().Count > 0)
				{
					this.qf = Ws_Factory.GetStorageForWsCut();
				}
			}
			return qf;
		}

		private DataTable FeedBackBarForCompany()
		{
			// Without the production module this always returns null, and nothing is cached.
			if (Core.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager))
			{
				if (this.pn == null)
				{
					pn = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetFeedBackBarForCompany(CurrentCompany.ID);
				}
			}
			return pn;
		}

		private List<int> LotUnit()
		{
			if (this.qg == null)
			{
				NormeLin.Base.Painting.Painting_Table paintTable = Painting_Factory.GetAll();
				// A null painting table yields an empty lot-unit list instead of null.
				if (paintTable != null)
				{
					qg = paintTable.GetLotUnit();
				}
				else
				{
					qg = new List<int>();
				}
			}
			return this.qg;
		}

		private WsCutParamset_Table StaCut()
		{
			if (this.qn == null)
			{
				qn = WsCutParamset_Factory.GetAll();
			}
			return qn;
		}

		private WsHoleParamset_Table StaHole()
		{
			if (this.qo == null)
			{
				qo = WsHoleParamset_Factory.GetAll();
			}
			return this.qo;
		}

		private ProfileEquality_Table AllProfileEquality()
		{
			if (this.qp == null)
			{
				qp = ProfileEquality_Factory.GetAll();
			}
			return this.qp;
		}

		private MaterialEqualityList AllMaterialEquality()
		{
			if (this.qq == null)
			{
				qq = new MaterialEqualityList(MaterialEquality_Factory.GetAll());
			}
			return this.qq;
		}

		/// <summary>
		/// When a bar-part row is written to the database, the part name is set to the bar id.
		/// </summary>
		private void SPRowInsertInDatabaseEventHandler(object sender, SPRowInsertInDatabaseEventArgs e)
		{
			NestBarRowPart row = e.Row as NestBarRowPart;
			if (row != null)
			{
				row.PartRow.PCE_NAM = row.BAR_ID;
			}
		}

		private NestDorrevikRab_Table NestRabBar()
		{
			if (this.qr == null)
			{
				this.qr = NestDorrevikRab_Factory.GetByMefId(this.pd, null);
				this.pc.Add(this.qr);
				// Assumes the stock table pr is already loaded; call NestDorrevik before this.
				this.pc.AddDependency(qr, new[] { "ID" }, pr, new[] { "ID" }, "RabBarNestDorrevik");
			}
			return this.qr;
		}

		private Nestwspart_Table NestWsPart()
		{
			if (this.qs == null)
			{
				this.qs = Nestwspart_Factory.GetByMefId(this.pd);
				pc.Add(this.qs);
				// Needs the nesting table pi to be loaded first, because the link is made to it.
				this.pc.AddDependency(qs, new[] { "NESTING_ID" }, pi, new[] { "NESTING_ID" }, "NestWsPartNesting");
			}
			return this.qs;
		}

		private Nesting_Gap_Table NestingGap()
		{
			if (this.qu == null)
			{
				this.qu = Nesting_Gap_Factory.GetByMefId(this.pd);
				this.pc.Add(this.qu);
				// Needs pi to be loaded before this is called.
				this.pc.AddDependency(qu, new[] { "NESTING_ID" }, pi, new[] { "NESTING_ID" }, "NestingGapNesting");
			}
			return this.qu;
		}
	}
}
