/*
 * Keeps cut parameter rows in memory and answers lookups by scanning every row, querying the
 * database only for a material's type. FindByThickness returns the rows of one WS_ID whose
 * thickness band holds a given thickness. TryGetKerf uses the same band test, filters by cutting
 * technology and reduces the matches to a per-amp maximum kerf for Cf rows and a single maximum
 * for the rest. Saves go through WsCutParamset_Factory.Save and its shared adapter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material;

namespace NormeLin.Plm.WsCutParamset
{
  
	public class WsCutParamset_Table : Table<WsCutParamset_Row>
	{
		/// <summary>
		/// Per-instance cache from MAT_ID to MAT_TYP_ID for TryGetKerf, where -1 marks a material
		/// for which no row came back.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, int> matIdToMatTypId = new Dictionary<int, int>();
		public WsCutParamset_Table(SP_DataTable dt): base(dt)
		{
            this.AllowNew = true;

        }

        public WsCutParamset_Table()
        {
            this.AllowNew = true;
        }

		public List<WsCutParamset_Row> FindByThickness(int wsId, int matId, double thickness)
        {
            List<WsCutParamset_Row> result = new List<WsCutParamset_Row>();
            // A wsId or thickness of zero or less yields an empty list rather than an error.
            if (wsId > 0 )
            {
                if (thickness > 0) 
                {

	                bool done = false;
	                for (int i = 0; i < this.Count; i++)
	                {
	                    int wsCur = this[i].WS_ID.ToInt32(0);
	                    double emax = this[i].WSC_E_MAX.ToDouble(0);
	                    double emin = this[i].WSC_E_MIN.ToDouble(0);
	                    int matIdCur = this[i].MAT_ID.ToInt32(-1);
	
	                    if (wsCur == wsId)
	                    {
	                        // The band is open below and closed above: with bands 0–5 and 5–10, a
	                        // thickness of 5 lands only in 0–5.
	                        if (thickness <= emax && thickness > emin)
	                        {
	                            // After the first row with the exact matId, rows of other
	                            // materials are skipped, but those added earlier stay: rows with
	                            // MAT_ID 3, 7, 3 and matId 7 give the first two. With matId 0 or
	                            // less the whole band is kept.
	                            if (matId > 0 && matIdCur == matId)
	                            {
	                                result.Add(this[i]);
	                                done = true;
	                            }
	                            else if (done == false)
	                            {
	                                result.Add(this[i]);
	                            }
	                        }
	                    }
	                }
                }
            }

            return result;
        }

        public bool TryGetKerf(WksCuttingTechno technoBar, int wsId, int matId, double thickness, out KerfList kerfListResult)
        {
            if (wsId <= 0 || thickness <= 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            int matTypId;
            if (matIdToMatTypId.TryGetValue(matId, out matTypId) == false)
            {
                // Queried only on a cache miss, so once per material ID per table instance.
                var oMat = Material_Factory.GetById(matId).GetFirst();
                if (oMat != null)
                    matTypId = oMat.MAT_TYP_ID.ToInt32(-1);
                else
                    matTypId = -1;
                matIdToMatTypId[matId] = matTypId;
            }

            kerfListResult = new KerfList();

            KerfList kerfListReturn = new KerfList();
			KerfList kerfListTempo1 = new KerfList();
			KerfList kerfListTempo2 = new KerfList();
			
			Dictionary<int, Kerf> kerfSl = new Dictionary<int, Kerf>();

			Dictionary<int, Kerf> kerfSl2 = new Dictionary<int, Kerf>();
			
			bool done = false;
			bool wsIdAlreadyMatch = false;
			double kerfValue = 0;
            for (int i = 0; i < this.Count; i++)
	        {
	            WsCutParamset_Row paramRow = this[i];
                int wsIdCur = paramRow.WS_ID.ToInt32(0);
                var ampCur = paramRow.WSC_AMP.ToInt32(0);
                var kerfCur = paramRow.WSC_KERF.ToDouble(0.0);
                var eMaxCur = paramRow.WSC_E_MAX.ToDouble(0);
                var eMinCur = paramRow.WSC_E_MIN.ToDouble(0);
                var matIdCur = paramRow.MAT_ID.ToInt32(-1);
                var matTypIdCur = paramRow.MAT_TYP_ID.ToInt32(-1);
                var oCurType = paramRow.WSC_TYP.ToEnumType<WksCuttingTechno>() ;

                if (wsIdCur == wsId)
                {     
                    if (thickness <= eMaxCur && thickness > eMinCur)
                    {
                        // Bimetal or 0 accepts every row, while any other technoBar keeps only
                        // rows whose WSC_TYP equals it.
                        if (technoBar == WksCuttingTechno.Bimetal || technoBar == 0 || technoBar == oCurType)
                        {
	                        // Matches on the exact material or on its material type, and a
	                        // matTypId of 0 or less never matches.
	                        if ( (matId > 0 && matIdCur == matId)  || (matTypId > 0 && matTypIdCur == matTypId) )
							{
	                            done = true;
	                            if (oCurType == WksCuttingTechno.Cf)
	                            {
	                                Kerf currKerf;
	                                // Keeps one Kerf per WSC_AMP value, raised to the largest kerf
	                                // seen for that amp.
	                                if (kerfSl2.TryGetValue(ampCur, out currKerf) == false)
	                                {
	                                    currKerf = new Kerf(kerfCur, ampCur);
	                                    kerfListTempo1.Add(currKerf);
	                                    kerfSl2[ampCur] = currKerf;
	                                }
	                                else
	                                {
	                                    if (currKerf.Sl < kerfCur)
	                                        currKerf.SetSl(kerfCur);
	                                }
	                            }
	                            else
	                            {
	                                // The first matched non-Cf row replaces any value taken from
	                                // unmatched rows, and later matched rows only raise it:
	                                // unmatched 2.0, then matched 1.5, then unmatched 3.0 gives
	                                // 1.5.
	                                if (wsIdAlreadyMatch == false || kerfCur > kerfValue)
	                                    kerfValue = kerfCur;
	                                wsIdAlreadyMatch = true;
	                            }
	                        }
	                        else if (oCurType == WksCuttingTechno.Cf)
	                        {
	                            // Unmatched Cf rows get the same per-amp maximum in a separate
	                            // list, which is used only if no matched Cf row exists.
	                            done = true;
	                            Kerf currKerf;
	                            if (kerfSl.TryGetValue(ampCur, out currKerf) == false)
	                            {
	                                currKerf = new Kerf(kerfCur, ampCur);
	                                kerfSl[ampCur] = currKerf;
	                                kerfListTempo2.Add(currKerf);
	                            }
	                            else
	                            {
	                                if (currKerf.Sl < kerfCur)
	                                    currKerf.SetSl(kerfCur);
	                            }
	                        }
	                        else if (wsIdAlreadyMatch == false && kerfCur > kerfValue)
	                        {
	                            // Counts only before any matched non-Cf row is seen and only when
	                            // above the current value, which starts at 0.
	                            done = true;
	                            kerfValue = kerfCur;
	                        }
                        }
                    }
                }
            }

            if (kerfListTempo1.Count > 0)
                kerfListReturn.Add(kerfListTempo1);
            else if (kerfListTempo2.Count > 0)
                kerfListReturn.Add(kerfListTempo2);

            // Appended only for technoBar 0 or Plasma, and still appended as 0 when no row set it.
            if (technoBar == 0 || technoBar == WksCuttingTechno.Plasma)
                kerfListReturn.Add(new Kerf(kerfValue));

            kerfListResult = kerfListReturn;

            // True when any row contributed, and the list can hold a 0 kerf even when this is
            // false.
            return done;
             
        }

		/// <summary>
		/// Gives the base class the table name, WSC_ID as the identity field, the data columns and
		/// the standard columns.
		/// </summary>
		protected override void SetDescription()
		{
			nomTable = "PLM_WS_CUT_PARAMSET";
			sChampId = "WSC_ID";
			this.CreateColumn("WS_ID", "MAT_ID", "WSC_VIT", "WSC_AMP", "WSC_E_MIN", "WSC_E_MAX", "WSC_KERF", "WSC_AMO", "MAT_TYP_ID", "WSC_TYP", "WSC_FORWARD_SPEED");
			this.CreateKey("WSC_ID");
			this.CreateStandardColumn("WSC_ID", "WS_ID", "USR_ID", "USR_DATE_CRE");
		}
		
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // Builds a row only when no handler supplied one, and the DataTable constructor
            // applies SetDefaultValue before NewRow registers it.
            if (e.NewObject == null)
            {
                WsCutParamset_Row row = new WsCutParamset_Row(this.GetTable());
                NewRow(row, false);
                e.NewObject = row;
            }
        }

		/// <summary>
		/// Saving uses the adapter from the factory's most recent load.
		/// </summary>
		protected override void GoFactorySave()
		{
			WsCutParamset_Factory.Save(this);
		}

	}
}
