/*
 * Holds the nesting state of one profile, identified by profile, material and treatment ids: its
 * parts, its stock bars, three pools of candidate bars (not processed, in process, completed) and
 * the list of best solutions. GetNextBarToProcess drives the search. When the in-process pool is
 * empty, it refills it in batches drawn either from completed bars or from not-processed bars of
 * the current level, adds reduced-quantity copies and a successor clone for each bar it draws, and
 * toggles _First when a level runs dry. TestAndAddSolution compares a finished bar with the stored
 * solutions, replaces the ones it beats and then prunes the pools through CanBeTheBest.
 * _PriorityMaxStock, the lowest highest-stock-priority among accepted solutions, bounds which bars
 * are kept later.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
namespace NormeLin.Plm.LinearAuto
{
	[DebuggerDisplay("PrfID={this.PrfID}, MatID={this.MatID}, TrtID={this.TrtID}")]
	public partial class ProfileAuto : IEquatable<ProfileAuto>
	{
		#region Members

		/// <summary>
		/// Current search level; GetNextBarToProcess raises it after each batch and sets it to 1 or
		/// 0 when _First toggles.
		/// </summary>
		private int _Level = 1;

		/// <summary>
		/// Per level, an upper bound on LevelPartAuto for bars drawn from the not-processed pool.
		/// undefLevel means no bound, and entries equal to 1 are reset to undefLevel when _First
		/// toggles.
		/// </summary>
		private readonly Dictionary<int, int> CompBarLvlInfDic = new Dictionary<int, int>();

		/// <summary>
		/// True while batches are drawn from completed bars or from the not-processed pool;
		/// GetNextBarToProcess flips it when nothing is left at any higher level.
		/// </summary>
		private bool _First = true;
		private int m_prfID;
		private int m_matID;
		private int m_trtID;
		private ProfilePartAutoCollection m_profileParts;
		private NestDorrevikAutoCollection m_nestStks;
		private ProfilePartAutoCollection m_profilePartsCatalog;
		private ProfilePartAutoCollection m_profilePartsEquivalence;
		private Profile_Row mRwProfile = null;
		/// <summary>
		/// 9999 stands for no accepted solution yet. Accepted solutions lower it, ClearAll restores
		/// it, and CanBeTheBest, GetNextBarToProcess and HaveMultiStock compare stock priorities
		/// against it.
		/// </summary>
		private int _PriorityMaxStock = 9999;
		private LinearNestingBarAutoCollection m_BarNotProcessed;
		private LinearNestingBarAutoCollection m_BarCompleted;
		private Profile m_Cam3DProfile = null;
		private LinearNestingBarAutoCollection m_BarProcess;
		private List<LinearNestingBarAutoCollection> m_solutions;
		private Material_Row m_MatRow;
		private double m_MaxLenAppro = 0;
		private ProfileAutoCollection _ProfileAutoEquivalence;
		private ProfileAutoCollection _ProfileAutoForT;
		/// <summary>
		/// Result of HaveMultiStock, computed on its first call and reused afterwards.
		/// </summary>
		private bool? _haveMultiStock = null;
		private List<LinearNestingBarAuto> _nestbarEquivalence = new List<LinearNestingBarAuto>();
		#endregion Members

        /// <summary>
        /// Always returns false, so the logging blocks guarded by it do not run.
        /// </summary>
        public static bool Log
        {
            get { return false;} 
        }


		#region Properties
		
		/// <summary>
		/// Indentifiant du profil
		/// </summary>
		public int PrfID { get{return m_prfID;}}
		
		/// <summary>
		/// Indentifiant de la matière du profil
		/// </summary>
		public int MatID { get{return m_matID;}}
		
		/// <summary>
		/// Indentifiant du traitement du profil
		/// </summary>
		public int TrtID { get{return m_trtID;}}
		
		/// <summary>
		/// Liste des débits
		/// </summary>
		public ProfilePartAutoCollection ProfilePartAutoCollection { get { return m_profileParts; } }
		
		/// <summary>
		/// Liste des barres 
		/// </summary>
		public NestDorrevikAutoCollection NestDorrevikAutoCollection { get { return m_nestStks; } }
		
		/// <summary>
		/// Liste des débits catalogue
		/// </summary>
		public ProfilePartAutoCollection CatalogPart { get { return m_profilePartsCatalog; } }
		
		public ProfilePartAutoCollection EquivalencePart { get { return m_profilePartsEquivalence; } }
		
		public Profile_Row ProfileRow { get { return mRwProfile; } set { mRwProfile = value; }}
		
		/// <summary>
		/// Barres du profil non encore dimensionnées
		/// </summary>
		public LinearNestingBarAutoCollection BarNotProcessed { get { return m_BarNotProcessed; } }
		
		/// <summary>
		/// Barres du profil terminées
		/// </summary>
		public LinearNestingBarAutoCollection BarCompleted { get { return m_BarCompleted; } }
		
		/// <summary>
		/// Converted from ProfileRow on the first read and cached; once built, it is kept even if
		/// ProfileRow is set again later. Reading it with no row set throws
		/// InvalidOperationException.
		/// </summary>
		public Profile Cam3DProfile
		{
			get
			{
				if (m_Cam3DProfile != null) return m_Cam3DProfile;
				if (m_Cam3DProfile == null && mRwProfile != null)
				{
					m_Cam3DProfile = (Profile)(mRwProfile.ToCam3D());
					return m_Cam3DProfile;
				}
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Barres du profil en cours de traitement
		/// </summary>
		public LinearNestingBarAutoCollection BarProcess { get { return m_BarProcess; } }
		
		/// <summary>
		/// Liste des solutions de toutes les barres
		/// </summary>
		public List<LinearNestingBarAutoCollection> Solutions { get { return m_solutions; } }

        public int PriorityMaxStock { get { return _PriorityMaxStock; } }
        public double MaxLenAppro
        {
            get { return m_MaxLenAppro; }
            set { m_MaxLenAppro = value; }
        }

		public Material_Row MaterialRow { get { return m_MatRow; } set { m_MatRow = value; } }

		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}

		/// <summary>
		/// profil equivalence du même materiau et traitement mais de dimension inférieure 
		/// </summary>
		public ProfileAutoCollection ProfileAutoEquivalence
		{
			get
			{
				return _ProfileAutoEquivalence;
			}
			set { _ProfileAutoEquivalence = value; }
		}

		/// <summary>
		/// profil equivalence du même materiau et traitement mais de dimension inférieure pour le découpage en forme de T
		/// </summary>
		public ProfileAutoCollection ProfileAutoForT
		{
			get
			{
				return _ProfileAutoForT;
			}
			set { _ProfileAutoForT = value; }
		}

		/// <summary>
		/// True when either equivalence collection is set and holds at least one profile.
		/// </summary>
		public bool HaveEquivalence
		{
			get
			{
				 if  (ProfileAutoEquivalence != null && ProfileAutoEquivalence.Count > 0) return true;
	             if (ProfileAutoForT != null && ProfileAutoForT.Count > 0) return true;
                
				return false;
			}
		}

		/// <summary>
		/// Liste des barres emboité pour la solution en cours
		/// </summary>
		public List<LinearNestingBarAuto> BradavanBarEquivalence { get { return _nestbarEquivalence; } }
		
		#endregion Properties

		#region Constructeurs
		/// <summary>
		/// Every collection starts empty and the material and treatment ids are 0, so every member
		/// can be used without null checks.
		/// </summary>
		public ProfileAuto(int prfId)
		{
			m_prfID = prfId;
			m_matID = 0;
			m_trtID = 0;
			m_BarNotProcessed = new LinearNestingBarAutoCollection(true);
			m_BarCompleted = new LinearNestingBarAutoCollection(true);
			m_profilePartsEquivalence = new ProfilePartAutoCollection(TypePartCollection.Equivalence);
			m_profileParts = new ProfilePartAutoCollection();
			m_solutions = new List<LinearNestingBarAutoCollection>();
			m_BarProcess = new LinearNestingBarAutoCollection();
			m_nestStks = new NestDorrevikAutoCollection();
			m_profilePartsCatalog = new ProfilePartAutoCollection(TypePartCollection.Catalog);
		}

		public ProfileAuto(int prfId, int matId, int trtId) : this(prfId)
		{
			this.m_matID = matId;
			this.m_trtID = trtId;
		}
		
		#endregion Constructeurs

		#region Méthodes rapides
		
		/// <summary>
		/// Test si la barre peut faire mieux que les solution en cours
		/// </summary>
		/// <param name="barTest"></param>
		/// <param name="parameter"></param>
		/// <returns></returns>

		public bool CanBeTheBest(LinearNestingBarAuto barTest, LinearParameter parameter)
		{
			// The bar is rejected only when a complete solution already exists, that is slot 0 has
			// no part left, and the bar is shown to be worse; in every other case it stays a
			// candidate.
			var barOK = true;
			var barPC = barTest;
			// An unfinished bar with no total scrap yet is judged by its parent's totals.
			if (barPC.Completed == false && barPC.TotalScrap == 0 && barPC.Parent != null)
			{
				barPC = barPC.Parent;
			}

			if (Solutions.Count > 0 && Solutions[0].NbPartNotProcessed == 0)
			{
				if (parameter.ManualChoice)
				{
					// Manual mode rejects a bar only when it is worse on all three criteria at
					// once: scrap against slot 0, bar count against slot 1 and Riblon against slot
					// 2.
					if (barPC.TotalScrap > Solutions[0].Scrap && barPC.TotalNbBarre > Solutions[1].NbBarre &&
						barPC.TotalRiblon > Solutions[2].Riblon)
						return false;
				}
				else
				{
					// More packets than the solution rejects the bar, and so does a completed bar
					// with an equal, non-zero packet count.
					if (barPC.TotalPacket > Solutions[0].NbPacket) return false;
					if (barPC.Completed && barPC.TotalPacket == Solutions[0].NbPacket && Solutions[0].NbPacket > 0)
					{
						return false;
					}
					//La barre est la + intéréssante avec le packet
					if (barPC.WsAuto.CncPacket && parameter.MaximisePacket) return true;

					// Without packet cutting on the workstation, a bar never beats a solution that
					// was found at level 1.
					if (!barPC.WsAuto.CncPacket && Solutions[0].Level == 1) return false;
					// The first result priority chooses the criterion. Arbo.Count + 1 is compared
					// with the number of entries in the solution. For example, with Places, a
					// scrap of 120 against 100 and Arbo.Count 3 against a solution Count of 4 is
					// not rejected, because 4 > 4 is false.
					switch ((MebPriority)parameter.ResultPriority[0])
					{
						case MebPriority.Places:
							if (barPC.TotalScrap > Solutions[0].Scrap && (barPC.Arbo.Count + 1) > Solutions[0].Count) return false;
							break;
						case MebPriority.NbBarre:
							if (barPC.TotalNbBarre > Solutions[0].NbBarre || (barPC.TotalNbBarre == Solutions[0].NbBarre && barPC.Completed == true)) return false;
							break;
						case MebPriority.Riblon:
							if (barPC.TotalRiblon > Solutions[0].Riblon && (barPC.Arbo.Count + 1) > Solutions[0].Count) return false;
							break;
						case MebPriority.Nombre_de_Piece:
							if ((barPC.Arbo.Count + 1) > Solutions[0].Count) return false;
							break;
					}
					// A bar that uses stock with a higher priority number than the best solution's
					// highest is dropped.
					if (barPC.MaxPriorityArbo() > _PriorityMaxStock)
						return false;
				}
			}
			return barOK;
		}

		public void TestAndAddSolution(LinearNestingBarAuto bar, LinearParameter parameter, int nbPartRemaining)
		{
			var isOK = false;
			var txtLog = "";
			if (Log)
			{
				txtLog = @"TestSolution nbBar=" + bar.TotalNbBarre + @" Length= " + bar.TotalBarLength +
				@" Scrap=" + bar.TotalScrap + @" Riblon=" + bar.TotalRiblon;
				ValvoNia.Base.Log.WriteLog(LogEventType.Trace, txtLog);
			}

			// The first bar always becomes the solution. In manual mode four copies fill the slots
			// that the later tests use for Places, NbBarre, Riblon and Nombre_de_Piece, at indices
			// 0 to 3.
			if (Solutions.Count == 0)
			{
				Solutions.Add(bar.CreateSolution(nbPartRemaining));
				if (parameter.ManualChoice)
				{
					Solutions.Add(bar.CreateSolution(nbPartRemaining));
					Solutions.Add(bar.CreateSolution(nbPartRemaining));
					Solutions.Add(bar.CreateSolution(nbPartRemaining));
				}
				//Recherche le numéro de priorité le plus grand
				var priMax = -1;
				foreach (var nestbar in bar.Arbo)
				{
					if (nestbar.NestDorrevikAuto.Priority > priMax)
					{
						priMax = nestbar.NestDorrevikAuto.Priority;
					}
				}
				if (priMax < _PriorityMaxStock)
				{
					_PriorityMaxStock = priMax;
				}
				isOK = true;
			}
			else
			{
				// True when no remnant type is selected; it is passed to every comparison below.
				var remnType = parameter.RemnantType == RemnantType.aucun;
				// Each manual slot is tested on its own, so one bar can replace several slots.
				if (parameter.ManualChoice)
				{
					if (bar.IsTheBestSolution(MebPriority.Places, Solutions[0], nbPartRemaining, parameter.ResultPriority,remnType))
					{
						AddSolution(bar, parameter.ResultPriority, nbPartRemaining, 0,parameter.ManualChoice);
						isOK = true;
					}
					if (bar.IsTheBestSolution(MebPriority.NbBarre, Solutions[1], nbPartRemaining, parameter.ResultPriority, remnType))
					{
						AddSolution(bar, parameter.ResultPriority, nbPartRemaining, 1, parameter.ManualChoice);
						isOK = true;
					}
					if (bar.IsTheBestSolution(MebPriority.Riblon, Solutions[2], nbPartRemaining, parameter.ResultPriority, remnType))
					{
						AddSolution(bar, parameter.ResultPriority, nbPartRemaining, 2, parameter.ManualChoice);
						isOK = true;
					}
					if (bar.IsTheBestSolution(MebPriority.Nombre_de_Piece, Solutions[3], nbPartRemaining, parameter.ResultPriority, remnType))
					{
						AddSolution(bar, parameter.ResultPriority, nbPartRemaining, 3, parameter.ManualChoice);
						isOK = true;
					}
				}
				else
				{
					// Automatic mode keeps a single solution in slot 0, judged by the first result
					// priority.
					if (bar.IsTheBestSolution(parameter.ResultPriority[0].ToEnumType<MebPriority>(), Solutions[0], nbPartRemaining, parameter.ResultPriority, remnType))
					{
						if (Log)
							System.Diagnostics.Trace.WriteLine(@"Non insérée " + txtLog + " Level" + bar.Level);
						AddSolution(bar, parameter.ResultPriority, nbPartRemaining, 0, parameter.ManualChoice);
						isOK = true;
					}
					else
					{
						if (Log)
							System.Diagnostics.Trace.WriteLine(txtLog + " Level" + bar.Level);
					}
				}
			}
			// A rejected bar leaves the completed pool and is disposed, while an accepted bar
			// triggers pruning of both pools against the updated solutions.
			if (isOK == false)
			{
				if (BarCompleted.IndexOf(bar) >= 0) BarCompleted.Remove(bar);
				bar.DisposeParent = false;
				bar.Dispose();
			}
			else
			{
				RemoveUselessBars(parameter);
			}
		}
		#endregion Méthodes rapides
		#region Methodes
		
		public int NbBarCompletedOKRemnant(int percent)
		{
			var nbBarOK = 0;
			foreach (var barCompleted in m_BarCompleted)
			{
				// A percent of 0 counts every completed bar. Otherwise the limit is BAR_RIB_MAX *
				// percent / 100: with BAR_RIB_MAX 500 and percent 20 the limit is 100, so a scrap
				// of 99 counts and a scrap of 100 does not.
				if (percent == 0 ||barCompleted.Scrap < barCompleted.NestDorrevikAuto.BAR_RIB_MAX * percent / 100)
					nbBarOK++;
			}
			return nbBarOK;
		}

		/// <summary>
		/// Retourne la prochaine barre des profils à dimensionner
		/// </summary>
		/// <returns></returns>
		public LinearNestingBarAuto GetNextBarToProcess(LinearAuto linearAuto, bool manual = false)
		{
			// Manual calls clear _First, and the loop then no longer continues only because
			// completed bars remain.
			if (manual)
			{
				_First = false;
			}
			if (Log)
			{
				if (_First)
					ValvoNia.Base.Log.WriteLog(LogEventType.Trace,
						string.Format(@"First_Run Level=" + _Level));
				else
					ValvoNia.Base.Log.WriteLog(LogEventType.Trace,
						string.Format(@"Second_Run Level=" + _Level));
			}
			LinearNestingBarAuto nestbar = null;
			var OtherLevel = false;

			// Sentinel that means no LevelPartAuto bound.
			const int undefLevel = 99999;
			var level = undefLevel;
			// Repeats until a usable bar is found or all pools are empty, so one call can refill,
			// discard and retry several times.
			while ((m_BarProcess.Count + m_BarNotProcessed.Count > 0 || (m_BarCompleted.Count > 0 && manual == false)) && nestbar == null)
			{
				// A refill happens only when the previous batch is used up, and both pools are
				// pruned first.
				if (m_BarProcess.Count == 0)
				{
					RemoveUselessBars(linearAuto.LinearParameter);
					OtherLevel = false;
					// Completed bars of the current level are scanned in sorted order until five
					// acceptable bars are found. Bars at a higher level set OtherLevel, which
					// blocks the toggle of _First below.
					if (m_BarCompleted.Count > 0 && _First == true)
					{
						m_BarCompleted.SortWithCache(new LinearNestingBarAutoNumberScrap(),false);
						var nbBarOK = new LinearNestingBarAutoCollection();
						var nbBarNOK = new LinearNestingBarAutoCollection();
						var iBarc = 0;
						while (iBarc < m_BarCompleted.Count &&  nbBarOK.Count<5)
						{
							if (m_BarCompleted[iBarc].Level == _Level)
							{
								// The 0.01 tolerance accepts Riblon 10.00 against Scrap 10.005,
								// since -0.005 > -0.01.
								if (m_BarCompleted[iBarc].Riblon - m_BarCompleted[iBarc].Scrap > -0.01)
								{
									nbBarOK.Add(m_BarCompleted[iBarc]);
								}
								else
								{
									nbBarNOK.Add(m_BarCompleted[iBarc]);
								}
							}						
							else if (OtherLevel == false) 
								OtherLevel = m_BarCompleted[iBarc].Level > _Level;
							iBarc++;
						}
						if (nbBarOK.Count > 0)
						{
							for (var iBar = 0; iBar < nbBarOK.Count; iBar++)
							{
								// When the last item has a quantity above 1, a completed copy with
								// one fewer stays in the completed pool, for example quantity 3
								// leaves a copy with 2, while the original moves into the batch.
								if(nbBarOK[iBar].Items.Count > 0 && nbBarOK[iBar].Items[nbBarOK[iBar].Items.Count - 1].Quantity > 1)
								{
									var nestbarTmp = nbBarOK[iBar].DupliqueBar();
									nestbarTmp.Items[nestbarTmp.Items.Count - 1].Quantity = nestbarTmp.Items[nestbarTmp.Items.Count - 1].Quantity - 1;
									nestbarTmp.Completed = true;
									nestbarTmp.NeedIncreaseQty = nbBarOK[iBar].NeedIncreaseQty;
									nestbarTmp.UpdateTotalNbBarre();
									nestbarTmp.UpdateTotalScrap();
									m_BarCompleted.Add(nestbarTmp);
									if (nestbarTmp.Level == 1 && Log)
										System.Diagnostics.Trace.WriteLine(@"Recopie bar(" + nbBarOK[iBar] + @") new bar(" + nestbarTmp);
								}
								m_BarProcess.Add(nbBarOK[iBar]);
								m_BarCompleted.Remove(nbBarOK[iBar]);
								
							}
						}
						else
						{
							for (var iBar = 0; iBar < nbBarNOK.Count; iBar++)
							{
								if (nbBarNOK[iBar].Items.Count > 0 && nbBarNOK[iBar].Items[nbBarNOK[iBar].Items.Count - 1].Quantity > 1)
								{
									var nestbarTmp = nbBarNOK[iBar].DupliqueBar();
									nestbarTmp.Items[nestbarTmp.Items.Count - 1].Quantity =
										nestbarTmp.Items[nestbarTmp.Items.Count - 1].Quantity - 1;
									nestbarTmp.Completed = true;
									nestbarTmp.NeedIncreaseQty = nbBarNOK[iBar].NeedIncreaseQty;
									nestbarTmp.UpdateTotalNbBarre();
									nestbarTmp.UpdateTotalScrap();
									m_BarCompleted.Add(nestbarTmp);
									if (nestbarTmp.Level == 1)
										System.Diagnostics.Trace.WriteLine(@"Recopie bar(" + nbBarNOK[iBar] + @") new bar(" + nestbarTmp);
								}
								m_BarProcess.Add(nbBarNOK[iBar]);
								m_BarCompleted.Remove(nbBarNOK[iBar]);
								// The fallback takes at most six bars: the break comes after the
								// sixth one is added.
								if (iBar + 1 >= 6) break;
							}
						}

						// The level advances after each batch drawn from completed bars.
						_Level++;
					}
					else if (_First)
					{
						// Outside manual mode, the level advances and its LevelPartAuto bound is
						// read from CompBarLvlInfDic. A new level gets undefLevel, and a stored
						// bound below 1 is treated as undefLevel.
						m_BarNotProcessed.SortWithCache(new LinearNestingBarAutoNumberScrap(), true, 5);
						if (manual == false)
						{
							_Level ++;
							if (CompBarLvlInfDic.ContainsKey(_Level) == false)
							{
								CompBarLvlInfDic.Add(_Level, undefLevel);
							}
							if (_Level == 1)
							{
								level = CompBarLvlInfDic[_Level];
							}
							else
							{
								level = CompBarLvlInfDic[_Level] ;
							}

							
							if (level < 1) level = undefLevel;
						}
						// level follows the lowest LevelPartAuto seen so far, and a bar of the
						// current level joins only if it equals that value at that moment. With
						// bound 99999 and bars 4, 2, 2, all three join. Once five bars have
						// joined, the bound level - 1 is stored, so the next visit skips parts at
						// or above that level.
						for (var iBar = 0; iBar < m_BarNotProcessed.Count; iBar++)
						{
							if (m_BarNotProcessed[iBar].LevelPartAuto < level)
								level = m_BarNotProcessed[iBar].LevelPartAuto;
							if (manual || m_BarNotProcessed[iBar].Level == _Level)
							{
								if (m_BarNotProcessed[iBar].LevelPartAuto == level)
								{
									m_BarProcess.Add(m_BarNotProcessed[iBar]);
									if (m_BarProcess.Count == 5)
									{
										CompBarLvlInfDic[_Level] = level - 1;
										break;
									}
								}
							}
							else if (OtherLevel == false)
								OtherLevel = m_BarNotProcessed[iBar].Level > _Level;
						}

						// For a packet-capable workstation, the packet capacity is computed first.
						// IsOKPacket is then cleared when the capacity is empty, a part is missing
						// from DtPartOKForPacket for this workstation, or a part has a cut angle.
						for (var p = 0; p < m_BarProcess.Count; p++)
						{
							if (m_BarProcess[p].WsAuto != null)
							{
								if (m_BarProcess[p].WsAuto.CncPacket)
								{
									double weight = 0;
									if (m_BarProcess[p].ProfileAuto.MaterialRow != null)
									{
										weight = m_BarProcess[p].ProfileAuto.ProfileRow.GetWeight(m_BarProcess[p].BarLength, 0,
											(m_MatRow.MAT_DENS).ToDouble(0));
									}
									m_BarProcess[p].NbBarAvailablePacket =
										m_BarProcess[p].ProfileAuto.ProfileRow.GetNbBarOnPacket(
											m_BarProcess[p].WsAuto.CncPacketWidth, m_BarProcess[p].WsAuto.CncPacketHeight,
											m_BarProcess[p].WsAuto.CNC_UNI, m_BarProcess[p].WsAuto.CncPacketImbU,
											m_BarProcess[p].WsAuto.CncPacketRect, weight, m_BarProcess[p].WsAuto.CNC_WEIGHT_MAX);
									m_BarProcess[p].IsOKPacket = m_BarProcess[p].NbBarAvailablePacket != null &&
																 m_BarProcess[p].NbBarAvailablePacket.Count > 0;
									foreach (LinearNestingItemAuto item in m_BarProcess[p].Items)
									{
										if (linearAuto.DtPartOKForPacket != null)
										{
											// A null PCE_ID produces the filter PCE_ID='', which
											// is still matched against the table.
											if (linearAuto.DtPartOKForPacket.Select(
												"PCE_ID='" + (item.PartAuto.NestdetRow.PCE_ID != null ? item.PartAuto.NestdetRow.PCE_ID.ToString() : null) + "' and WS_ID=" +
												m_BarProcess[p].WsAuto.WsID).Length == 0)
											{
												m_BarProcess[p].IsOKPacket = false;
												break;
											}
										}
										if (item.PartAuto.HaveCutAngle)
										{
											m_BarProcess[p].IsOKPacket = false;
											break;
										}
									}

									// The packet saw width is used only when packeting is allowed
									// and the value is above 0.01; otherwise CNC_SP applies.
									var sp = 0.0;
									if (m_BarProcess[p].IsOKPacket && m_BarProcess[p].WsAuto.CncPacketSp > .01)
									{
										sp = m_BarProcess[p].WsAuto.CncPacketSp;
									}
									else
									{
										sp = m_BarProcess[p].WsAuto.CNC_SP;
									}
									// A change of saw width recomputes the bar lengths. If the
									// remaining length becomes invalid, packeting is dropped and
									// CNC_SP is restored.
									if (Math.Abs(m_BarProcess[p].LinearNestingParameters.Sp - sp) > .01)
									{
										m_BarProcess[p].LinearNestingParameters.Sp = sp;
										m_BarProcess[p].LinearNestingManager.ComputeLength();
										if (m_BarProcess[p].LinearNestingManager.IsValidRemain() == false)
										{
											m_BarProcess[p].IsOKPacket = false;
											m_BarProcess[p].LinearNestingParameters.Sp = m_BarProcess[p].WsAuto.CNC_SP;
										}
									}
								}
							}
							if (m_BarProcess[p].Items != null)
							{
								if (m_BarProcess[p].Items.Count > 0)
								{
									// With several stock priority and length pairs, a completed
									// copy of the partly filled bar is added to the completed pool
									// as a candidate.
									if (HaveMultiStock())
									{
										var nestbarTmp = m_BarProcess[p].DupliqueBar();
										nestbarTmp.Completed = true;
										nestbarTmp.UpdateTotalScrap();
										nestbarTmp.UpdateTotalNbBarre();
										m_BarCompleted.Add(nestbarTmp);
									}
								}
							}
							if (m_BarProcess[p].Items != null)
							{
								// A copy with one fewer of the last item goes back to the
								// not-processed pool, so smaller quantities are also explored.
								if (m_BarProcess[p].Items.Count > 0 && m_BarProcess[p].Items[m_BarProcess[p].Items.Count - 1].Quantity > 1)
								{
									var nestbarTmp = m_BarProcess[p].DupliqueBar();
									if (nestbarTmp.Items[nestbarTmp.Items.Count - 1].Quantity > 1)
									{
										nestbarTmp.Items[nestbarTmp.Items.Count - 1].Quantity =
											nestbarTmp.Items[nestbarTmp.Items.Count - 1].Quantity - 1;
									}
									else
									{
										nestbarTmp.Items.RemoveAt(nestbarTmp.Items.Count - 1);
									}

									m_BarNotProcessed.Add(nestbarTmp);
								}
							}

							// The batch bar now lives only in m_BarProcess.
							m_BarNotProcessed.Remove(m_BarProcess[p]);
						}
					}
				}
                if (m_BarProcess.Count > 0)
                {
                    nestbar = m_BarProcess[0];
                    m_BarProcess.Remove(nestbar);
                }
                else
				{
			
					// No bar was found, so this level's bound is stored as level - 1. If no higher
					// level is pending and the call is not manual, bounds equal to 1 are cleared
					// and _First flips, with _Level set to 1 when _First becomes true and 0
					// otherwise.
					CompBarLvlInfDic[_Level] = (level - 1);
					if (OtherLevel == false)
					{
						if (manual == false)
						{
							var levelToReset = new List<int>();
							foreach (var lvl in CompBarLvlInfDic.Keys)
							{
								if (CompBarLvlInfDic[lvl] == 1)
								{
									levelToReset.Add(lvl);
								}
							}

							foreach (var lvlReset in levelToReset)
							{
								CompBarLvlInfDic[lvlReset] = undefLevel;
							}
							_First = !_First;
							if (_First == true)
								_Level = 1;
							else
								_Level = 0;
						}
				    }

				}
			    
			    if (nestbar != null)
			    {
			        // An empty, unfinished bar that cannot be packeted spawns a clone that starts
			        // from the next part. If the current collection has 3 parts and LevelPartAuto
			        // is 2, the clone moves to part 0 of the next collection. When the last
			        // collection is also used up, no clone is made. Manual bars take the
			        // workstations of their stock bar.
			        if (nestbar.Items.Count == 0 && nestbar.Completed == false && nestbar.IsOKPacket == false)
			        {
			            LinearNestingBarAuto barClone = null;
			            if (nestbar.NestDorrevikAuto.Type == NestDorrevikAuto_Type.Barre_Manuelle)
			            {
			                barClone =
			                    new LinearNestingBarAuto(this, nestbar.Parent, nestbar.NestDorrevikAuto,
			                        nestbar.NestDorrevikAuto.LinearNestingBar.WsAuto,
			                        nestbar.NestDorrevikAuto.LinearNestingBar.WsAutoSec);
			            }
			            else
			            {
			                barClone = new LinearNestingBarAuto(this, nestbar.Parent, nestbar.NestDorrevikAuto);
			            }
			            barClone.Completed = false;

			            
			                barClone.LevelCollection = nestbar.LevelCollection;
			                if (nestbar.LevelPartAuto + 1 < m_profileParts[nestbar.LevelCollection].Count)
			                {
			                    barClone.LevelPartAuto = nestbar.LevelPartAuto + 1;
			                }
			                else
			                {
			                    if (nestbar.LevelCollection < m_profileParts.Count - 1)
			                    {
			                        barClone.LevelCollection = nestbar.LevelCollection + 1;
			                        barClone.LevelPartAuto = 0;
			                    }
			                    else
			                    {
			                        barClone.Dispose();
			                        barClone = null;
			                    }
			                }
			            
			            if (barClone != null)
			            {
			                barClone.WsAuto = nestbar.WsAuto;
			                barClone.WsAutoSec = nestbar.WsAutoSec;

			                barClone.NbDistinctPartRemaining = nestbar.NbDistinctPartRemaining;
			                m_BarNotProcessed.Add(barClone);
			            }
			        }
			    }

			    // If the bar or any of its ancestors has null Items, the bar is removed and
			    // disposed and the outer loop searches again.
			    var nestbarTemp = nestbar;
				while (nestbarTemp != null)
				{
					if (nestbarTemp.Items == null)
					{
						m_BarNotProcessed.Remove(nestbar);
						nestbar.Dispose();
						nestbar = null;
						nestbarTemp = null;
					}
					else
					{
						nestbarTemp = nestbarTemp.Parent;
					}
				}
				if (nestbar != null)
				{
					// Bars that need stock with a higher priority number than the best solution's
					// highest are discarded too.
					if (nestbar.MaxPriorityArbo() > _PriorityMaxStock)
					{
						m_BarNotProcessed.Remove(nestbar);
						nestbar.Dispose();
						nestbar = null;
					}
				}
			}
			return nestbar;
		}

		/// <summary>
		/// Vérifie si le profil est l'un des profil identique
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(ProfileAuto other)
		{
			// Equality needs all three ids to match. A null argument throws, because its
			// properties are read.
			if (m_prfID == other.PrfID && m_matID == other.MatID && m_trtID == other.TrtID)
				return true;
			return false;
		}

		/// <summary>
		/// Détecte une barre identique dans la construction
		/// </summary>
		/// <param name="bar"></param>
		/// <returns></returns>
		public bool BarNotValid(LinearNestingBarAuto bar)
		{
			// Returns true when some ancestor uses the same stock entry, resolved through
			// FindNestDorrevikAuto, and has the same items position by position: the same
			// NestdetRow reference, Flange, Quantity and RetState. The whole chain up to the root
			// is checked.
			var boolBarEquals = false;
			var barParent = bar.Parent;
			while (boolBarEquals == false && barParent != null)
			{
				if (bar.Items.Count == barParent.Items.Count && ReferenceEquals(FindNestDorrevikAuto(bar.NestDorrevikAuto), FindNestDorrevikAuto(barParent.NestDorrevikAuto)))
				{
					var boolOK = true;
					var iPart = 0;
					while (boolOK && iPart < bar.Items.Count)
					{
						if (ReferenceEquals(bar.Items[iPart].PartAuto.NestdetRow, barParent.Items[iPart].PartAuto.NestdetRow) == false) boolOK = false;
						else if (bar.Items[iPart].Flange != barParent.Items[iPart].Flange) boolOK = false;
						else if (bar.Items[iPart].Quantity != barParent.Items[iPart].Quantity) boolOK = false;
						else if (bar.Items[iPart].RetState != barParent.Items[iPart].RetState) boolOK = false;
						iPart++;
					}
					if (boolOK)
					{
						boolBarEquals = true;
					}
				}
				barParent = barParent.Parent;
			}
			return boolBarEquals;
		}

		/// <summary>
		/// Vide toutes les collections
		/// </summary>
		public void ClearAll()
		{
			// Empties the completed pool, the solutions and the not-processed pool, and restores
			// _PriorityMaxStock; m_BarProcess, _Level and the bounds per level are left as they
			// are.
			m_BarCompleted.ClearAll();
			for (int iSol = 0; iSol < m_solutions.Count; iSol++)
			{
				m_solutions[iSol].ClearAll();
			}
			m_solutions.Clear();
			_PriorityMaxStock = 9999;
			// Empty part collections are removed, iterating from the end so that removal does not
			// skip entries.
			for (var iList = m_profileParts.Count - 1; iList >= 0; iList--)
			{
				if (m_profileParts[iList].Count == 0) m_profileParts.Remove(m_profileParts[iList]);
			}
			_ProfileAutoEquivalence = null;
			_ProfileAutoForT = null;
			m_BarNotProcessed.ClearAll();
		}

		public bool BarWaitingProcess()
		{
			if (m_BarNotProcessed.Count + m_BarCompleted.Count + m_BarProcess.Count > 0) return true;
			return false;
		}

		public void IncreaseLevel()
		{
			_Level++;
		}

		/// <summary>
		/// Détecte si plus d'une priorité de longeur stock est utilisée
		/// </summary>
		/// <returns></returns>
		public bool HaveMultiStock()
		{
			if (_haveMultiStock == null)
			{
				// Counts distinct (priority, length) pairs among stock bars whose priority is
				// within _PriorityMaxStock. Stocks (1, 6000), (1, 6000) and (2, 12000) give two
				// pairs, so the result is true. Because the result is cached, it reflects
				// _PriorityMaxStock at the first call.
				var listPriorityLength = new HashSet<Tuple<int, double>>();
				if (m_nestStks != null)
				{
					foreach (var nestDorrevikAuto in m_nestStks)
					{
						var val = new Tuple<int, double>(nestDorrevikAuto.Priority, nestDorrevikAuto.Length);
						if (nestDorrevikAuto.Priority <= _PriorityMaxStock)
							listPriorityLength.Add(val);
					}
				}
				_haveMultiStock = (listPriorityLength.Count > 1);
			}
			return _haveMultiStock.Value;
		}

		#endregion Methodes

	}
}
