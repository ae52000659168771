/*
 * Groups nested bars into part bundles and writes those bundles into a bundle/nest-item table.
 * Generate picks a shot blasting value for each bar, either from the group of its first nest item
 * or from the workstation shot blasting table, and skips bars whose value is not positive. It then
 * fills PartBundle objects piece by piece, starting a new bundle whenever the current one refuses
 * an item or runs out of room. Validate then turns the bundles into table rows. Workstation
 * bundles and the unloading zone table are cached on the instance, so one creator should serve one
 * run.
 */
namespace NormeLin.Plm.LinearNesting
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Data;
	using System.Globalization;

	using NormeLin.Plm.NestBar;
	using NormeLin.Plm.NestItem;
	using NormeLin.Plm.Nestdet;
	using NormeLin.Plm.Neststk;
	using NormeLin.Plm.OptimizeCuttingView;
	using NormeLin.Base.Profile;
	using NormeLin.Plm.Bundle_Nestitem;
	using NormeLin.Plm.WsUnloadingZone;

	using ValvoNia.Base.Extensions;

	/// <summary>
	/// Temporary bar units are created through the shared view table during Generate, and Dispose
	/// resets that table's new bars.
	/// </summary>
	public class BundleNestitemCreator:IDisposable
	{

		OptimizeCuttingViewTable m_optimizeCuttingViewTable;

		List<WsBundle> m_bradavanWsBundles= new List<WsBundle>();
		/// <summary>
		/// Parallel to m_bradavanWsBundles: entry i holds the shot blasting value of bundle i, and
		/// AddWsBundle keeps both lists the same length.
		/// </summary>
		List<int> m_bradavanWsBundleShotBlasting = new List<int>();
		List<PartBundle> m_bradavanPartBundle = new List<PartBundle>();
		DataTable m_dtWsshotblast;
		Bundle_Nestitem_Table m_Bundle_NestitemTable;
		/// <summary>
		/// Loaded on first use by GetWsUnloadingZone and reused for every later length lookup.
		/// </summary>
		WsUnloadingZone_Table m_WsunloadingZoneTable;

		/// <summary>
		/// When true, Generate skips the bar filtering and Validate changes nothing.
		/// </summary>
		bool m_SaveMode;

		public BundleNestitemCreator(OptimizeCuttingViewTable optimizeCuttingViewTable,DataTable dtWsshotblast, Bundle_Nestitem_Table bundleNestitemTable, bool saveMode)
		{
			m_optimizeCuttingViewTable = optimizeCuttingViewTable;
			m_SaveMode = saveMode;
			m_dtWsshotblast = dtWsshotblast;
			m_Bundle_NestitemTable = bundleNestitemTable;
		}

		public List<PartBundle> PartBundle { get { return m_bradavanPartBundle; } }

		public WsUnloadingZone_Table WsunloadingZoneTable { get { return GetWsUnloadingZone(); } }

		public void Dispose()
		{
			m_optimizeCuttingViewTable.ResetNewBar();
		}

		/// <summary>
		/// With no list given, every NestBar row is used, ordered by BARCH_NUM then BAR_WS_ORD. The
		/// current bundle carries over from one bar to the next, so pieces of consecutive bars
		/// share a bundle until CanAddNestitem refuses one.
		/// </summary>
		public void Generate(List<NestBar_Row> bradavanNestBarRow=null)
		{
			m_bradavanPartBundle.Clear();

			PartBundle FirstPartBundle= null;

			ValvoNia.Cad.Cam3D.BaseData.Profile profileCam3d = null;

			if (bradavanNestBarRow == null)
			{
				bradavanNestBarRow = new List<NestBar_Row>();
				NestBar_Row[] nestBarRows = m_optimizeCuttingViewTable.NestBarTable.Select("", "BARCH_NUM,BAR_WS_ORD");
				foreach (NestBar_Row nsBarRow in nestBarRows)
					bradavanNestBarRow.Add(nsBarRow);
			}


			if (!m_SaveMode)
				bradavanNestBarRow= FilterNestBarToApplyAllShotBlast(bradavanNestBarRow);
			foreach (NestBar_Row nestBarRow in bradavanNestBarRow)
			{
				int nShotBlasting = -1;

				Neststk_Row neststkRow = m_optimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey(nestBarRow.NST_ID);
				if (neststkRow != null)
				{

					Profile_Row ProfileRow = m_optimizeCuttingViewTable.ProfileTable.FindPrimaryKey(neststkRow.PRF_ID);
					if (ProfileRow!= null)
					{
						profileCam3d = (ValvoNia.Cad.Cam3D.BaseData.Profile)ProfileRow.ToCam3D();

						// Two sources for the shot blasting value: a bar with no workstation and
						// BAR_CTL 1 takes the group value of its first nest item's detail, and any
						// other bar looks up its workstation in the shot blasting table.
						if (nestBarRow.WS_ID == DBNull.Value)
						{//Si el corte es completo que impruman es WS_ID == NULL
							if (nestBarRow.BAR_CTL.ToInt32(0) == 1)
							{
								NestItem_Row[] bradavanNestitemRow = m_optimizeCuttingViewTable.NestItemTable.Select("BAR_ID=" + nestBarRow.BAR_ID);
								if (bradavanNestitemRow.Length > 0)
								{
									Nestdet_Row nestdetRow = m_optimizeCuttingViewTable.NestDetTable.FindPrimaryKey(bradavanNestitemRow[0].NED_ID);
									if (nestdetRow != null)
										nShotBlasting = Ws.Ws_Factory.GetShotBlastingForGroup(nestdetRow.GRP_ID.ToInt32(0));
								}
							}
						}else
							nShotBlasting = GetShotBlastingFromTable(nestBarRow.WS_ID.ToInt32(0));


						// Bars with a value of zero or less, including the -1 left when no source
						// matched, produce no bundle items.
						if (nShotBlasting > 0)
						{
							WsBundle wsbundle = AddWsBundle(nestBarRow.WS_ID.ToInt32(0), nShotBlasting);


							if (FirstPartBundle == null)
								FirstPartBundle = new PartBundle(wsbundle, nestBarRow.NES_ID.ToInt32(0));


							NestBar_Row nsbarNewTemporyBarRow = nestBarRow;
							int nBarCount=nestBarRow.BAR_QTY.ToInt32(0);
							Neststk_Row nsBarNeststkRow = m_optimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey( nestBarRow.NST_ID );
							int nBarSerie = 1;
							// Each unit of BAR_QTY is handled as its own bar. The first unit uses
							// the original row and later units use temporary copies from the view
							// table. With BAR_QTY 0 nothing is added.
							while(nBarSerie<=nBarCount)
							{
								if (nBarSerie > 1)
									nsbarNewTemporyBarRow = m_optimizeCuttingViewTable.CreateNewTemporyBarUnit(nestBarRow);

								NestItem_Row[] nestItemRows = m_optimizeCuttingViewTable.NestItemTable.Select("BAR_ID=" + nsbarNewTemporyBarRow.BAR_ID);
								// Nest items are taken in reverse of the order Select returned
								// them.
								for (int i = nestItemRows.Length-1; i >=0; i--)
								{
									NestItem_Row nestitemRow = nestItemRows[i];
									Nestdet_Row nestdetRow = m_optimizeCuttingViewTable.NestDetTable.FindPrimaryKey( nestitemRow.NED_ID );
									int nQty = nestitemRow.ITM_QTY.ToInt32( 0 );
									int nWsCut;
									// The unloading workstation depends on the piece length, so
									// two pieces of one bar can go to different zones.
									nWsCut = GetWsUnloadingZoneAdaptedToPart(wsbundle.WsIDCut, nestdetRow.PCE_LEN.ToDouble(0.0));

									// AddQtyItem returns how many pieces it placed. If it places 3
									// of 5, the full bundle is stored and the other 2 go into a
									// new one on the next pass.
									while (nQty > 0)
									{
										if (FirstPartBundle.CanAddNestitem(nestitemRow, nsBarNeststkRow, nestdetRow, profileCam3d, nWsCut))
										{
											nQty-= FirstPartBundle.AddQtyItem(nestitemRow,nsBarNeststkRow, nestdetRow, profileCam3d, nQty, nWsCut);
											if (nQty > 0)
											{
												m_bradavanPartBundle.Add(FirstPartBundle);
												FirstPartBundle = new PartBundle(wsbundle, nsbarNewTemporyBarRow.NES_ID.ToInt32(0));
											}
										}else
										{
											m_bradavanPartBundle.Add(FirstPartBundle);
											FirstPartBundle = new PartBundle(wsbundle, nsbarNewTemporyBarRow.NES_ID.ToInt32(0));

											nQty-= FirstPartBundle.AddQtyItem(nestitemRow, nsBarNeststkRow, nestdetRow, profileCam3d,nQty, nWsCut);
										}
									}
								}
								nBarSerie++;
							}
						}
					}
				}
			}
			if (FirstPartBundle!=null && FirstPartBundle.Items.Count>0)
				m_bradavanPartBundle.Add(FirstPartBundle);  //Completa lo que haya en ws_bundle

		}

		/// <summary>
		/// Bundle numbers run from 1 across every bundle of the run, and BNE_ORD restarts at 1 in
		/// each bundle. An existing row with the same (NES_ID, BNE_NUM, BNE_ORD) is updated in
		/// place, and a new row is added only if none exists.
		/// </summary>
		public void Validate()
		{
			if (!m_SaveMode)
			{
				List<Bundle_Nestitem_Row> bradavanNewBundleItems = new List<Bundle_Nestitem_Row>();
				int BundleNumber = 0;
				int nOrd = 0;
				bool bNewRow =false;
				foreach (PartBundle part in m_bradavanPartBundle)
				{
					BundleNumber++;
					nOrd = 0;
					foreach (ItemBundle item in part.Items)
					{
						bNewRow = false;
						nOrd++;
						Bundle_Nestitem_Row rowItemBundle = m_Bundle_NestitemTable.FindPrimaryKey(part.NesId, BundleNumber, nOrd);
						if (rowItemBundle == null)
						{
							bNewRow = true;
							rowItemBundle = new Bundle_Nestitem_Row((DataTable)m_Bundle_NestitemTable.GetTable()); ;

							rowItemBundle.NES_ID = part.NesId;
							rowItemBundle.BNE_NUM = BundleNumber;
							rowItemBundle.BNE_ORD = nOrd;
						}
						rowItemBundle.ITM_ID = item.NestItemRow.ITM_ID; ;
						rowItemBundle.BNE_QTY = item.Qty;
						rowItemBundle.NED_ID = item.NestItemRow.NED_ID;
						if (bNewRow)
							m_Bundle_NestitemTable.NewRow(rowItemBundle);

						bradavanNewBundleItems.Add(rowItemBundle);
					}
				}

				// Any row not produced in this pass is removed. Walking backwards keeps the
				// indexes of rows not yet checked valid after each RemoveAt.
				for (int j = m_Bundle_NestitemTable.Count-1; j >= 0; j--)
				{
					if (bradavanNewBundleItems.IndexOf(m_Bundle_NestitemTable[j]) < 0)
						m_Bundle_NestitemTable.RemoveAt( j );
				}
			}
		}

		//* Busqueda en WsShotBlasting que tratamiento de aplica para un corte de un ws concreto

		int GetShotBlastingFromTable(int nWsCut)
		{
			// Only the first matching row counts. Returns -1 when the workstation has no entry.
			DataRow[] rows = m_dtWsshotblast.Select("WS_CUT=" + nWsCut.ToString());
			if (rows.Length > 0)
				return rows[0]["PCS_ID"].ToInt32(0);

			return -1;
		}

		/// <summary>
		/// Keeps one WsBundle per cutting workstation and shot blasting value.
		/// </summary>
		WsBundle AddWsBundle(int nWsIdCur,int nShotBlasting)
		{
			int i=0;
			bool bFind = false;
			WsBundle wsPart = null;
			// A linear search over the parallel lists. A match needs both the cutting workstation
			// and the shot blasting value to be equal.
			while ( i<m_bradavanWsBundles.Count() && !bFind)
			{
				if (m_bradavanWsBundles[i].WsIDCut == nWsIdCur && m_bradavanWsBundleShotBlasting[i] == nShotBlasting)
				{
					wsPart= m_bradavanWsBundles[i];
					bFind = true;
				}
				i++;
			}
			if (wsPart == null)
			{
				wsPart = new WsBundle(nWsIdCur, nShotBlasting, null);
				m_bradavanWsBundles.Add(wsPart);
				m_bradavanWsBundleShotBlasting.Add(nShotBlasting);
			}
			return wsPart;
		}

		WsUnloadingZone_Table GetWsUnloadingZone()
		{
			if (m_WsunloadingZoneTable == null)
				m_WsunloadingZoneTable = WsUnloadingZone_Factory.GetForCurrentCompany();

			return m_WsunloadingZoneTable;
		}


		/// <summary>
		/// Returns the Ws_Rea of the first zone, by WS_REA_ORD, whose length range includes the
		/// piece on this workstation, or -1 when none does. The length is formatted with the
		/// invariant culture so the filter always uses a decimal point. For 1250.5 the filter reads
		/// "1250.5&gt;=PCE_LEN_MN AND 1250.5&lt;=PCE_LEN_MX", where a comma culture would give
		/// "1250,5".
		/// </summary>
		int GetWsUnloadingZoneAdaptedToPart(int  nWsCur,double dLongitudPart)
		{
			int nWsRead = -1;
			string sLongitudPart = dLongitudPart.ToString(CultureInfo.InvariantCulture);
			DataRow[] ListRows = GetWsUnloadingZone().SelectDataRows("Ws_Cur=" + nWsCur.ToString() + " AND " + sLongitudPart + ">=PCE_LEN_MN AND " + sLongitudPart + "<=PCE_LEN_MX", "WS_REA_ORD");

			if (ListRows.Length > 0)
				nWsRead = (ListRows[0]["Ws_Rea"]).ToInt32(0);

			return nWsRead;
		}

		/// <summary>
		/// Uses the same shot blasting test as Generate. A bar with a positive value and BAR_QTY 3
		/// becomes the original row plus two temporary units, numbered n, n+1 and n+2 in BAR_IDT.
		/// Any other bar is kept once with the next number.
		/// </summary>
		List<NestBar_Row> FilterNestBarToApplyAllShotBlast(List<NestBar_Row> bradavanNestBarRow)
		{
			int nShotBlasting = -1;
			int nItentifier = 0;
			List < NestBar_Row > bradavanBarRows = new List<NestBar_Row>();

			foreach (NestBar_Row nestBarRow in bradavanNestBarRow)
			{
				nShotBlasting=-1;
				if (nestBarRow.WS_ID == DBNull.Value)
				{//Si el corte es completo que impruman es WS_ID == NULL
					if (nestBarRow.BAR_CTL.ToInt32(0) == 1)
					{
						NestItem_Row[] bradavanNestitemRow = m_optimizeCuttingViewTable.NestItemTable.Select("BAR_ID=" + nestBarRow.BAR_ID);
						if (bradavanNestitemRow.Length > 0)
						{
							Nestdet_Row nestdetRow = m_optimizeCuttingViewTable.NestDetTable.FindPrimaryKey(bradavanNestitemRow[0].NED_ID);
							if (nestdetRow != null)
								nShotBlasting = Ws.Ws_Factory.GetShotBlastingForGroup(nestdetRow.GRP_ID.ToInt32(0));
						}
					}
				}else
					nShotBlasting = GetShotBlastingFromTable(nestBarRow.WS_ID.ToInt32(0));

				if (nShotBlasting > 0)
				{
					int nBarCount = nestBarRow.BAR_QTY.ToInt32(0);
					NestBar_Row nsbarTemporyBarRow = nestBarRow;
					int nBarSerie = 1;
					while (nBarSerie <= nBarCount)
					{
						if (nBarSerie > 1)
						{
							nsbarTemporyBarRow = m_optimizeCuttingViewTable.CreateNewTemporyBarUnit(nestBarRow);
							// The temporary unit is registered with the optimize cutting data, and
							// the row this call returns replaces the one just created.
							nsbarTemporyBarRow = m_optimizeCuttingViewTable.AddNewOptimizeCuttingForTemporyBarIfNecessary(nsbarTemporyBarRow);
						}
						nItentifier++;
						nsbarTemporyBarRow.BAR_IDT = nItentifier;
						bradavanBarRows.Add(nsbarTemporyBarRow);
						nBarSerie++;
					}
				}
				else
				{
					nItentifier++;
					nestBarRow.BAR_IDT = nItentifier;
					bradavanBarRows.Add(nestBarRow);
				}
			}

			return bradavanBarRows;
		}


	}

}
