/*
 * Builds the SQL fragments that the CamBuilder base class assembles into a CAM export query for
 * one nesting, optionally tied to a linked bar nesting. The constructor queries nest_bar once to
 * set Sousbar. Several overrides then use that flag to decide whether nest_bar joins, columns and
 * filters are emitted. A linkedNestingId of zero means no link, and a non-zero value redirects the
 * nesting join and the barid column to that nesting. Nesting ids are written into the SQL text as
 * literals.
 */
using System;
using System.Data.Common;
using System.Linq;
using NormeLin.Base.Nesting;

namespace NormeLin.Plm.CamBuild
{
	public class CamBuilderNesting : CamBuilder
	{
		/// <summary>
		/// Every fragment reads this id. The NesId setter does not recompute Sousbar, which the
		/// constructor derived from the id it was given.
		/// </summary>
		private int nestingId;
		/// <summary>
		/// Zero, the default barId, means no link. GetDataExportPart and GetRequestDistinctPart
		/// treat any non-zero value as linked, while GetNestingBarre only adds its filter when the
		/// value is greater than zero.
		/// </summary>
		private int linkedNestingId;

		public int NesId
		{
			get
			{
				return nestingId;
			}
			set
			{
				nestingId = value;
			}
		}

		public CamBuilderNesting(int nesId, int barId=0, bool useGuidName=false) : base(useGuidName)
		{
			nestingId = nesId;
			// IsSousBarre builds its filter through GetConditionBarre, which reads nestingId, so
			// nestingId must be assigned before this call.
			Sousbar = IsSousBarre();
			bar = true;
            linkedNestingId = barId;
		}

		protected override string GetMefIdTable()
		{
			return string.Format("nesting_id = {0}", nestingId);
		}

        protected override string GetDataExportPart()
        {
            // The leading comma appends this ratio to a select list opened elsewhere.
            string s = "  , af.gested_qty/af.qty as coef_utilisation" + Environment.NewLine;
            s +=
           "from (nest_par_liasse nl" + Environment.NewLine +
           "    inner join cam_affaire af on" + Environment.NewLine +
           "      af.cam_id = nl.liasse_id" + Environment.NewLine +
           "    " + JoinCondition.GetJoinFabdetNestdet(true) + ") " + Environment.NewLine;

            if (linkedNestingId == 0)
            {
                s +=
                     "join nesting nst on nst.nesting_id = " + nestingId.ToString() + Environment.NewLine;
            }
            else
            {
                // With a link, nst is the linked nesting, and rows whose own nesting is that same
                // nesting are dropped. For example, with nesting 12 linked to 30, nst is row 30
                // and nest_par_liasse rows with nesting_id 30 are excluded.
                s +=
                    "join nesting nst on nst.nesting_id = " + linkedNestingId.ToString() + " and nst.nesting_id <> nl.nesting_id" + Environment.NewLine;
            }

            // The af_nomenclature join is always added, since the mt_fabricat_edp join below
            // references alias an; the nest_bar join is only added when bar records exist.
            s +=
               "join af_nomenclature an on" + Environment.NewLine +
              "  an.cam_id = cp.cam_id" + Environment.NewLine;
            // nest_bar is always joined on nestingId, even when a linked nesting is set.
            if (Sousbar)
            {
                s +=
                  "join nest_bar nb on" + Environment.NewLine;
                s +=
                  "  nb.nesting_id = " + nestingId.ToString() + Environment.NewLine;

            }

            s +=
           "join mt_fabricat_edp mfe on" + Environment.NewLine +
           "  mfe.mt_id = an.mt_id" + Environment.NewLine;

            return s;
        }

        protected override string GetConditionPart()
		{
			// The comma adds nest_par_liasse to a from list opened elsewhere, and the where clause
			// restricts it to this nesting.
			return "  , nest_par_liasse nl" + Environment.NewLine +
					"  where nl.nesting_id = " + nestingId.ToString() + Environment.NewLine;
		}

        protected override string GetConditionPartFiels()
        {
            return "  , nl.latter as position";
        }

        protected override string GetConditionBarre()
		{
			return "and nb.nesting_id = " + nestingId.ToString() + Environment.NewLine;
		}

        protected override string GetConditionSousBarreTooling()
        {
            return GetConditionBarre();
        }

		/// <summary>
		/// When bars exist, this replaces the base fragment with a filter on nestingId plus an
		/// exists check on nest_bar. Otherwise it keeps the base fragment and, for a positive link,
		/// narrows nst to the linked nesting.
		/// </summary>
		protected override string GetNestingBarre()
		{
			string s;
			if (Sousbar)
			{
				s =
					"   , nesting nst " + Environment.NewLine;
                s +=
                    "   where nst.nesting_id = " + nestingId.ToString() + Environment.NewLine;
                s +=
                    "   and exists (select 1 from nest_bar nb where nb.nesting_id = " + nestingId.ToString() + ")" + Environment.NewLine;
			}
			else
			{
                s = base.GetNestingBarre();
              
                if (linkedNestingId > 0)
                {
                    s +=
                   "   and nst.nesting_id = " + linkedNestingId.ToString() + Environment.NewLine;
                }
            }
            return s;
		}

        protected override string GetRequestDistinctPart()
        {
            string s =
               "select distinct "+ Environment.NewLine +
               "  nl.nesting_id"+ Environment.NewLine;

            // barid reports nestingId itself when there is no link, and the linked id otherwise,
            // for example "30 as barid".
            if (linkedNestingId == 0)
            {

                s +=
                      "  , barid = " + nestingId.ToString() + Environment.NewLine;
            }
            else
            {
                s +=
                   "  , " + linkedNestingId.ToString() + " as barid" + Environment.NewLine;
            }
            // The nest_bar columns are only selected when Sousbar is set, since the nb alias is
            // only joined in that case.
            if (Sousbar)
            {
               
                s +=
                   "  , nb.nest_bar_id" + Environment.NewLine +
                   "  , nb.tooling_lcs" + Environment.NewLine +
                   "  , nb.customer" + Environment.NewLine +
                   "  , nb.no_label" + Environment.NewLine +
                   "  , nb.no_plan" + Environment.NewLine +
                   "  , nb.flipped_y" + Environment.NewLine +
                   "  , nb.exchange_xy" + Environment.NewLine +
                   "  , nb.rot_id_1" + Environment.NewLine +
                   "  , nb.rot_id_2" + Environment.NewLine +
                   "  , nb.rot_id_3" + Environment.NewLine +
                   "  , nb.rot_id_4" + Environment.NewLine +
                   "  , nb.rot_id_5" + Environment.NewLine +
                   "  , cast(nb.minx as numeric(10,4)) as minx" + Environment.NewLine +
                   "  , cast(nb.maxx as numeric(10,4)) as maxx" + Environment.NewLine +
                   "  , cast(nb.miny as numeric(10,4)) as miny" + Environment.NewLine +
                   "  , cast(nb.maxy as numeric(10,4)) as maxy" + Environment.NewLine +
                   "  , nb.brut_id" + Environment.NewLine;
                s +=
                   "  , nesid = " + nestingId.ToString() + Environment.NewLine;
            }

            return s;
        }

        private bool IsSousBarre()
        {
            bool ret = true;
            string sql = "select nb.nest_bar_id" + Environment.NewLine;
            sql += "from nest_bar nb" + Environment.NewLine;
            sql += "where 1 = 1" + Environment.NewLine;
            sql += GetConditionBarre();
            sql += "order by nb.nest_bar_id";

            DbDataReader reader = ConnexionManager.PlmMain.GetReader(sql);
            try
            {
                // Only the presence of rows matters, so the selected ids are never read. The
                // finally block closes the reader even if HasRows throws.
                ret = reader.HasRows;
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }

            return ret;
        }
       
    }
}
