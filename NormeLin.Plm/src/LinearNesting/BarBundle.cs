/*
 * Groups nest bars into one bundle for a workstation and decides, through a chain of named checks,
 * whether a further bar may join it. Adding a bar updates shared running state (height, width and
 * length ranges, remaining width, painting, treatment, location, priority and first-bar
 * identifiers), which every check lambda reads live when it is evaluated. Removing a bar resets
 * most of that state and replays each remaining bar through the checks and the size bookkeeping to
 * rebuild errors and widths. Results reach callers through the accumulated error text, the
 * BarError event for each checked bar, and PropertyChanged notifications.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Services.Cad;
using NormeLin.Base.Profile;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WSPARAM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.LinearNesting
{
	public class BarBundle : INotifyPropertyChanged
	{
		/// <summary>
		/// Subtracted from the bar spacing for the first bar when the bundle is rebuilt after a
		/// removal and DistBar is None.
		/// </summary>
		const double BUNDLE_HEIGHT = 5;
		BundleSort? bundleSort;

		/// <summary>
		/// Built on first use only; its lambdas capture this instance, so each check reads the
		/// bundle's current fields at call time rather than values from when the checker was
		/// created.
		/// </summary>
		BundleChecker lazyBarBundleChecker
		{
			get
			{
				if (barBundleChecker == null)
					barBundleChecker = CreateBarBundleChecker();
				return barBundleChecker;
			}
		}
		private BundleChecker barBundleChecker;
		private WsBundle _WsBundle;
		private List<NestBarProfile> listBarBundle;
		/// <summary>
		/// For the six min/max fields, zero means no bar has been measured yet; AddLastSizeOfBeam
		/// and the Diff checks rely on that.
		/// </summary>
		private double curMinHeight;
		private double curMaxHeight;
		private double curMinLength;
		private double curMaxLength;
		private double curMinWidth;
		private double curMaxWidth;
		/// <summary>
		/// Width still free in the bundle: starts at the workstation width and shrinks by side
		/// margin, spacing and each bar's width.
		/// </summary>
		private double _CurWidth;
		private int barRgp;
		private Bundle_Row bundleRow;
		private bool export;
		private List<int> listWsId;

		public bool HaveBar => listBarBundle.Count > 0;
		public string Error => error;
		/// <summary>
		/// Width already used, e.g. a 1000 station width with 855 left gives 145.
		/// </summary>
		public double BundleWidth => _WsBundle.Width - _CurWidth;
		public Profile_Category ProfileCategory => profCategory;

		Profile_Category profCategory = (Profile_Category)32;

		string profPrefixe = string.Empty;
		int trtIdBundle = -1;
		int pntIdBundle = -1;
		string locNumber = string.Empty;

		string error = string.Empty;
		int _Priority = -1;
		/// <summary>
		/// Spacing between bars, computed once from the first measured bar; -1 until then.
		/// </summary>
		double widthDist = -1;
		int nesId = -1;

		public string WsIdName => _WsBundle.WsBundleName;
		public WsBundle WsBundle => _WsBundle;
		public int Priority => _Priority;
		public int BarRgp => barRgp;
		/// <summary>
		/// Taken from the first bar only; -1 for an empty bundle.
		/// </summary>
		public int WsOrd
		{
			get
			{
				if (HaveBar)
					return listBarBundle[0].NestBarRow["WS_ORD"].ToInt32(0);
				return -1;
			}
		}
		public int PrfOrd
		{
			get
			{
				if (HaveBar)
					return listBarBundle[0].NestBarRow["PRF_ORD"].ToInt32(0);
				return -1;
			}
		}
		public Bundle_Row BundleRow
		{
			get
			{
				return bundleRow;
			}
			set
			{
				bundleRow = value;
			}
		}
		/// <summary>
		/// Retourne True si le profile appartient à un export
		/// </summary>
		public bool Export => export;
		public int NesId => nesId;
		/// <summary>
		/// Added to half the bar height when the spacing is derived in AddLastSizeOfBeam.
		/// </summary>
		double curDist = 5;
		/// <summary>
		/// Init Bundle
		/// </summary>
		/// <param name="wsBundle"></param>
		/// <param name="bundleRow"></param>
		public BarBundle(WsBundle wsBundle, Bundle_Row bundleRow, BundleSort? bundleSort = null)
		{
			this.bundleSort = bundleSort;
			this.bundleRow = bundleRow;
			this._WsBundle = wsBundle;
			if (wsBundle != null)
				this._CurWidth = wsBundle.Width;
			listBarBundle = new List<NestBarProfile>();
		}

		#region Methods
		/// <summary>
		/// ajoute une ligne de profile dans le bundle
		/// </summary>
		/// <param name="nestBarRow"></param>
		/// <param name="profileRow"></param>
		public void ForceAddNestBarRow(NestBar_Row nestBarRow, Profile_Row profileRow, int pntId, int trtId, bool bundleUnitStock, NestItem_Table nestItemTable, int index = 999, bool checkMode = false)
		{
			Profile prf = (Profile)profileRow.ToCam3D();
			string trace = CanAddNestBarRowTrace(nestBarRow, prf, pntId, trtId, bundleUnitStock, nestItemTable);
			if (checkMode && trace != string.Empty)
			{
				nestBarRow.BDL_ID = DBNull.Value;
				return;
			}

			// Raised even when the trace is empty, so listeners also see bars that passed.
			OnNestBarErrorEvent(nestBarRow, trace);

			// Error is notified only on the first move from no error to some error; later traces
			// are appended silently.
			if (error == string.Empty && trace != string.Empty)
			{
				error += trace;
				OnPropertyChanged("Error");
			}
			else
			{
				error += trace;
			}
			AddNestBarRow(nestBarRow, prf, pntId, trtId, index);
		}

		/// <summary>
		/// Ajout d'un profile dans le bundle
		/// </summary>
		/// <param name="nestBarRow"></param>
		/// <param name="profileRow"></param>
		public void AddNestBarRow(NestBar_Row nestBarRow, Profile_Row profileRow, int pntId, int trtId, int index = 999)
		{
			Profile prf = (Profile)profileRow.ToCam3D();
			AddNestBarRow(nestBarRow, prf, pntId, trtId, index);
		}

		private void AddNestBarRow(NestBar_Row nestBarRow, Profile prf, int pntId, int trtId, int index = 999)
		{
			// Export is only inherited from bars that already belong to a bundle (BDL_ID set).
			if (nestBarRow.BDL_ID != DBNull.Value)
			{
				if (nestBarRow.BAR_EXP.ToInt32(0) == 1)
					export = true;
			}

			// Must run before the bar is added to the list: AddLastSizeOfBeam treats an empty list
			// as the first bar and sets the bundle's reference category, prefix, NES_ID and side
			// margin.
			AddLastSizeOfBeam(nestBarRow, prf);

			// Keeps being overwritten while the stored id is zero or negative, so the first
			// positive treatment id sticks.
			if (_WsBundle.Treatment && trtIdBundle <= 0)
				trtIdBundle = trtId;

			// Lot-unit painting ids are tracked even when the workstation's Painting option is
			// off.
			if (_WsBundle.Painting || _WsBundle.BradavanPaintingLotUnit.Contains(pntId))
			{
				if (pntIdBundle <= 0)
					pntIdBundle = pntId;
			}

			if (_WsBundle.Location)
			{
				if (locNumber == string.Empty)
				{
					// Key is "LOC_ALP-LOC_NUM" of the first bar; the DiffLocation check compares
					// later bars against it.
					locNumber = nestBarRow["LOC_ALP"].ToString().Trim() + "-" + nestBarRow["LOC_NUM"].ToString().Trim();
				}
			}

			// While zero, takes the NES_MODEL of the next bar; a missing value gives -1, which
			// then stays.
			if (barRgp == 0)
				barRgp = nestBarRow["NES_MODEL"].ToInt32(-1);

			// Bundle priority is the smallest PRIORITY of its bars, e.g. bars with 3, 1, 2 give 1.
			if (listBarBundle.Count == 0)
				_Priority = nestBarRow["PRIORITY"].ToInt32(0);
			else
			{
				if (nestBarRow["PRIORITY"].ToInt32(0) < _Priority)
					_Priority = nestBarRow["PRIORITY"].ToInt32(0);
			}

			// 999 means append; any other value is an explicit position, and List.Insert throws
			// when it exceeds the current count.
			if (index == 999)
			{
				listBarBundle.Add(new NestBarProfile(nestBarRow, prf));

				//On trie si besoin
				if (bundleSort.HasValue)
				{
					List<NestBarProfile> sortedList = null;
					if (bundleSort == BundleSort.LengthAsc)
					{
						// The whole list is re-sorted on each append, so an explicit BAR_LENGTH
						// order holds after every add.
						sortedList = listBarBundle.OrderBy(i => i.NestBarRow["BAR_LENGTH"].ToDouble(0)).ToList();
					}
					else if (bundleSort == BundleSort.LengthDesc)
					{
						sortedList = listBarBundle.OrderByDescending(i => i.NestBarRow["BAR_LENGTH"].ToDouble(0)).ToList();
					}

					listBarBundle.Clear();

					if(sortedList != null)
						listBarBundle.AddRange(sortedList);
				}
			}
			else
			{
				listBarBundle.Insert(index, new NestBarProfile(nestBarRow, prf));
			}

			OnPropertyChanged("listBarBundle");
		}
		/// <summary>
		/// Supprime un profile du bundle
		/// </summary>
		/// <param name="nestBarRow"></param>
		public void RemoveNestBarRow(NestBar_Row nestBarRow, OptimizeCuttingViewTable optimizeCuttingViewTable, bool bundleStockUnit)
		{
			// Only the first entry with the same row reference is removed.
			for (int i = 0; i < listBarBundle.Count; i++)
			{
				if (listBarBundle[i].NestBarRow == nestBarRow)
				{
					listBarBundle.RemoveAt(i);
					break;
				}
			}

			// Treatment id, location key, spacing and first-bar identifiers are not reset here, so
			// they keep the values from the bars added earlier.
			curMinHeight = 0;
			pntIdBundle = -1;
			_CurWidth = _WsBundle.Width;
			curMinLength = 0;
			curMaxLength = 0;
			curMinWidth = 0;
			curMaxWidth = 0;
			curMaxHeight = 0;
			error = string.Empty;

			//Refresh le bundle
			for (int index = 0; index < listBarBundle.Count; index++)
			{
				NestBarProfile profCut = listBarBundle[index];
				int pntId = -1;
				int trtId = -1;

				// The painting id is only recovered from the cutting view; otherwise it stays -1
				// and never sets pntIdBundle.
				if (_WsBundle.Painting || _WsBundle.BradavanPaintingLotUnit.Count > 0)
				{
					// Painting ids come from the first child row of the cutting view line, so the
					// id stays -1 when that line, its children or the first child's detail are missing.
					if (Param.MebRegroupPainting)
					{
						OptimizeCutting optCut = optimizeCuttingViewTable.FindByNestBarRow(profCut.NestBarRow);
						if (optCut != null && optCut.ChildRows.Count > 0 && optCut.ChildRows[0].NestDetRow != null)
							pntId = optCut.ChildRows[0].NestDetRow.PNT_ID.ToInt32(0);
					}
				}

				if (_WsBundle.Treatment)
				{
					//Gestion du traitement
					if (Param.MebDistinctTreatment)
					{
						trtId = profCut.NestBarRow["TRT_ID"].ToInt32(-1);
					}
					else if (Param.MebRegroupTreatment)
					{
						OptimizeCutting optCut = optimizeCuttingViewTable.FindByNestBarRow(profCut.NestBarRow);
						if (optCut != null && optCut.ChildRows.Count > 0 && optCut.ChildRows[0].NestDetRow != null)
							trtId = optCut.ChildRows[0].NestDetRow.TRT_ID.ToInt32(0);
					}
				}

				//Lance le controle pour refresh la valeur d'erreur
				string canAdd = CanAddNestBarRowTrace(profCut.NestBarRow, profCut.Profile, pntId, trtId, bundleStockUnit, optimizeCuttingViewTable.NestItemTable);

				OnNestBarErrorEvent(profCut.NestBarRow, canAdd);

				error += canAdd;

				//Ajoute les valeur au catégory
				AddLastSizeOfBeam(profCut.NestBarRow, profCut.Profile);

				// For the first bar the spacing just subtracted is given back, less BUNDLE_HEIGHT.
				if (index == 0 && _WsBundle.DistBar == BundleDistBar.None)
				{
					_CurWidth += widthDist - BUNDLE_HEIGHT;
				}

				if (pntIdBundle < 0 && pntId > 0)
					pntIdBundle = pntId;
			}

			OnPropertyChanged("listBarBundle");

			Refresh();
		}

		/// <summary>
		/// Returns true when no check fires; HaveError stops at the first failing check and builds
		/// no text.
		/// </summary>
		public bool CanAddNestBarRow(NestBar_Row nestBarRow, Profile_Row profileRow, int pntId, int trtId, bool bundleStockUnit, NestItem_Table nestItemTable)
		{
			BundleCheckArgs args = new BundleCheckArgs();
			args.NestBarRow = nestBarRow;
			args.Prf = (Profile)profileRow.ToCam3D();
			args.PntId = pntId;
			args.TrtId = trtId;
			args.BundleUnitStock = bundleStockUnit;
			args.NestItemTable = nestItemTable;

			return !lazyBarBundleChecker.HaveError(args);
		}

		/// <summary>
		/// Retourne si le paquet peut recevoir la barre
		/// </summary>
		/// <param name="nestBarRow"></param>
		/// <param name="prf"></param>
		/// <returns></returns>
		private string CanAddNestBarRowTrace(NestBar_Row nestBarRow, Profile prf, int pntId, int trtId, bool bundleUnitStock, NestItem_Table nestItemTable)
		{
			BundleCheckArgs args = new BundleCheckArgs();
			args.NestBarRow = nestBarRow;
			args.Prf = prf;
			args.PntId = pntId;
			args.TrtId = trtId;
			args.BundleUnitStock = bundleUnitStock;
			args.NestItemTable = nestItemTable;

			return lazyBarBundleChecker.HaveErrorMessage(args);
		}

		/// <summary>
		/// Replacing the workstation resets the free width to its full width but keeps the bars and
		/// the measured ranges.
		/// </summary>
		public void SetWsBundle(WsBundle wsBundle)
		{
			this._WsBundle = wsBundle;
			this._CurWidth = wsBundle.Width;

			OnPropertyChanged(ConstantManager.BUNDLEINFORMATION_CHANGED);
		}

		public string GetInfos(UnitConverter convert)
		{
			string infos = Traduction.TradWord("NbrBarres") + ": " + listBarBundle.Count + Environment.NewLine;
			// Values are turned into text and parsed back with the application culture before unit
			// conversion.
			infos += Traduction.TradWord("Height") + ": " + convert.SetVal(Double.Parse(curMaxHeight.ToString(), Variables.Culture.NumberFormat)) + Environment.NewLine;
			infos += Traduction.TradWord("Width") + ": " + convert.SetVal(Double.Parse(_CurWidth.ToString(), Variables.Culture.NumberFormat));
			return infos;
		}

		public void Refresh()
		{
			//Pour forcer le recalcul des colonnes de configuration		
			OnPropertyChanged("listBarBundle");
			//Pour forcer l'affichage des erreurs
			OnPropertyChanged("CurWidth");
		}

		public bool FindNestBar(NestBar_Row nestBarRow)
		{
			bool result = false;
			foreach (NestBarProfile item in listBarBundle)
			{
				if (item.NestBarRow == nestBarRow)
				{
					result = true;
					break;
				}
			}

			return result;
		}

		public List<NestBar_Row> GetListNestBarRow()
		{
			List<NestBar_Row> bradavanResult = new List<NestBar_Row>();

			foreach (NestBarProfile item in listBarBundle)
			{
				bradavanResult.Add(item.NestBarRow);
			}

			return bradavanResult;
		}
		#endregion

		#region Priv Methods
		/// <summary>
		/// Every check returns true when the bar must be refused; its message string is the
		/// translation key shown to the user.
		/// </summary>
		private BundleChecker CreateBarBundleChecker()
		{
			BundleChecker hvChecker = new BundleChecker();
			//Check trt differentiation
			hvChecker.Add("NoBarBecauseBundleExplosion", i => !_WsBundle.CanBundleExplosion && listBarBundle.Count == 1);
			// With unit stock, a bundle holds a single bar: a second bar fails, while re-checking
			// the one bar already inside passes.
			hvChecker.Add("NoBarWithMilledPart", i =>
			{
				if (!i.BundleUnitStock)
					return false;
				if (listBarBundle.Count > 1)
					return true;
				if (listBarBundle.Count != 1)
					return false;
				return i.NestBarRow != listBarBundle[0].NestBarRow;
			});
			// Fails whenever the bundle's painting is a lot-unit one, or when the candidate's
			// painting is lot-unit and the bundle holds another bar.
			hvChecker.Add("DiffPaintingAndNoStockUnit", i =>
			{
				if (_WsBundle.BradavanPaintingLotUnit.Contains(pntIdBundle))
					return true;
				if (!_WsBundle.BradavanPaintingLotUnit.Contains(i.PntId))
					return false;
				if (listBarBundle.Count > 1)
					return true;
				if (listBarBundle.Count != 1)
					return false;
				return i.NestBarRow != listBarBundle[0].NestBarRow;
			});

			// Test si un profile tube necessite d'avoir la quantité à un
			hvChecker.Add("MaxProfileInBundle", i => _WsBundle.TubeUnitaryQuantity == true
										   && (i.Prf.GetProfileCategory() == Profile_Category.Tube
										   || i.Prf.GetProfileCategory() == Profile_Category.RoundTube)
										   && listBarBundle.Count >= 1);

			//MaxBarCountForBundle
			hvChecker.Add("MaxProfileInBundle", i => listBarBundle.Count >= _WsBundle.MaxBarCountForBundle(
										  ValvoNia.Cad.Cam.CamConverter.GetCamShape(i.Prf), i.Prf.Name));

			//CanReceiveBarBySize
			hvChecker.Add("BundleDistBar", i =>
			{
				double distBeam = 0;
				if (widthDist != -1)
					distBeam = widthDist;

				double distBeamLeftRight = 0;
				// Side margin is either the fixed value or half or all of the candidate's height,
				// mirroring what AddLastSizeOfBeam subtracted for the first bar.
				if (_WsBundle.DistBarLeftRight == BundleDistBarLeftRight.None)
					distBeamLeftRight = _WsBundle.DistBarLeftRightValue;
				else
				{
					double height = i.Prf.GetBundleHeight();
					if (_WsBundle.DistBarLeftRightVariable == BundleDistBar.None)
						distBeamLeftRight = height / 2;
					else
						distBeamLeftRight = height;
				}
				return _CurWidth - distBeam - i.Prf.GetBundleWidth() < distBeamLeftRight;
			});

			//MultiLength / MultiSection
			hvChecker.Add("MultiLength", i => listBarBundle.Count > 0
											&& i.NestBarRow.NES_ID.ToInt32(0) != this.nesId);

			hvChecker.Add("MultiSection", i => listBarBundle.Count > 0
											&& i.NestBarRow["NES_MODEL"].ToInt32(-1) != this.barRgp);

			// A bar not yet in a bundle cannot join a bundle whose first bar is an export.
			hvChecker.Add("MultiExport", i =>
			{
				if (i.NestBarRow.BDL_ID == DBNull.Value)
				{
					if (listBarBundle.Count > 0)
						return listBarBundle[0].NestBarRow.BAR_EXP.ToInt32(0) == 1;
				}
				return false;
			});

			// Only bars with a WS_ID are checked against the cutting workstation id.
			hvChecker.Add("MultiWS", i => i.NestBarRow.WS_ID != DBNull.Value
									   && !(i.NestBarRow.WS_ID.ToInt32(-1) == _WsBundle.WsIDCut));

			hvChecker.Add("MultiCategory", i => listBarBundle.Count > 0
												 && !(i.Prf.GetProfileCategory() == this.profCategory));

			hvChecker.Add("MultiLetter", i => listBarBundle.Count > 0
					&& GetPrefixe(i.Prf.Name) != this.profPrefixe);

			// A negative stored treatment or painting id means none is set yet, so any bar passes.
			hvChecker.Add("MultiTreatment", i => _WsBundle.Treatment
					&& trtIdBundle >= 0 && !(trtIdBundle == i.TrtId));

			hvChecker.Add("MultiPainting", i => _WsBundle.Painting
					&& pntIdBundle >= 0 && !(pntIdBundle == i.PntId));

			//Vérification du Emplacement des barres
			hvChecker.Add("DiffLocation", i => _WsBundle.Location
												&& locNumber != string.Empty
												&& locNumber != i.NestBarRow["LOC_ALP"].ToString().Trim() + "-" + i.NestBarRow["LOC_NUM"].ToString().Trim());

			// Refuses a bar that would stretch the height range beyond the allowed gap, e.g. range
			// 40..60 and gap 15: height 30 fails (60-30 > 15), 70 fails (70-40 > 15), 50 passes.
			hvChecker.Add("DiffHeigth", i =>
			{
				if (curMinHeight > 0)
				{
					double height = i.Prf.GetBundleHeight();
					if (height < curMinHeight && curMaxHeight - height > _WsBundle.Heigth)
						return true;
					if (height > curMaxHeight)
						return height - curMinHeight > _WsBundle.Heigth;
				}
				return false;
			});

			// Same rule as height, applied to bundle widths with Gap_Width.
			hvChecker.Add("DiffWidth", i =>
			{
				if (curMinWidth > 0)
				{
					double width = i.Prf.GetBundleWidth();
					if (width < curMinWidth && curMaxWidth - width > _WsBundle.Gap_Width)
						return true;
					if (width > curMaxWidth)
						return width - curMinWidth > _WsBundle.Gap_Width;
				}
				return false;
			});

			// Any length more than Gap_Length above the current minimum fails, and a shorter one
			// fails if it widens the span past the gap.
			hvChecker.Add("DiffLength", i =>
			{
				if (curMinLength > 0)
				{
					double length = i.NestBarRow["BAR_LENGTH"].ToDouble(0);
					if (length < curMinLength && curMaxLength - length > _WsBundle.Gap_Length)
						return true;
					return length - curMinLength > _WsBundle.Gap_Length;
				}
				return false;
			});

			// Add on a node chains the next check under it, so CutColDiff is only evaluated when
			// MultiCutCol does not fire.
			hvChecker.Add("MultiCutCol", i => i.NestBarRow.BAR_CTL.ToInt32(0) == 2
						&& listBarBundle.Count > 0
						&& !(listBarBundle[0].NestBarRow.BAR_CTL.ToInt32(0) == 2))
					.Add("CutColDiff", i => i.NestBarRow.BAR_CTL.ToInt32(0) == 2
						&& listBarBundle.Count > 0
						&& ChopConfGetDiff(i.NestBarRow, i.NestItemTable));

			// Vérification de la compatibilité des étiquettes
			hvChecker.Add("DiffWSTicket", i => listWsId != null && !CompareFunctions.CompareListInt(listWsId, i.NestBarRow.BradavanWsId));

			return hvChecker;
		}

		/// <summary>
		/// Updates the bundle's ranges and free width for one bar; callers run it before the bar
		/// enters the list when adding, and with the list full when rebuilding.
		/// </summary>
		private void AddLastSizeOfBeam(NestBar_Row nestBarRow, Profile profile)
		{
			//Compte de l'espace utilisé pour placer le paquet
			double height = profile.GetBundleHeight();
			// Zero marks an unset range, so the first bar sets both ends.
			if (curMinHeight == 0 || height < curMinHeight)
				curMinHeight = height;
			if (curMaxHeight == 0 || height > curMaxHeight)
				curMaxHeight = height;

			double width = profile.GetBundleWidth();
			if (curMinWidth == 0 || width < curMinWidth)
				curMinWidth = width;
			if (curMaxWidth == 0 || width > curMaxWidth)
				curMaxWidth = width;

			if (curMinLength == 0 || nestBarRow["BAR_LENGTH"].ToDouble(0) < curMinLength)
				curMinLength = nestBarRow["BAR_LENGTH"].ToDouble(0);

			if (curMaxLength == 0 || nestBarRow["BAR_LENGTH"].ToDouble(0) > curMaxLength)
				curMaxLength = nestBarRow["BAR_LENGTH"].ToDouble(0);

			// Spacing is derived once: half the height plus curDist, or the full height for
			// FlatPack, but never below the workstation Distance; e.g. height 40 and Distance 10
			// give 20 + 5 = 25.
			if (widthDist == -1)
			{
				double distBeam = height / 2 + curDist;
				if (_WsBundle.DistBar == BundleDistBar.FlatPack)
					distBeam = height;

				if (distBeam > _WsBundle.Distance)
					widthDist = distBeam;
				else
					widthDist = _WsBundle.Distance;
			}

			// First bar: fixes the reference values the Multi checks compare against and removes
			// the side margin from the free width.
			if (listBarBundle.Count == 0)
			{
				profCategory = profile.GetProfileCategory();
				listWsId = nestBarRow.BradavanWsId;
				profPrefixe = GetPrefixe(profile.Name);
				this.nesId = nestBarRow.NES_ID.ToInt32(0);

				if (_WsBundle.DistBarLeftRight == BundleDistBarLeftRight.None)
					_CurWidth -= _WsBundle.DistBarLeftRightValue;
				else
				{
					if (_WsBundle.DistBarLeftRightVariable == BundleDistBar.None)
						_CurWidth -= height / 2;
					else
						_CurWidth -= height;
				}
			}

			// Later bars also consume one spacing, e.g. 1000 - 20 margin - 50 = 930 after the
			// first bar and 930 - 25 - 50 = 855 after a second 50-wide bar.
			if (listBarBundle.Count > 0)
				_CurWidth -= widthDist;

			//On enlève la place du profile           
			_CurWidth -= profile.GetBundleWidth();
			OnPropertyChanged("CurWidth");
		}

		private string GetPrefixe(string name)
		{
			string prefixe, suffixe;
			Profile_Factory.GetPrefixe(name, out prefixe, out suffixe);
			return prefixe;
		}

		/// <summary>
		/// Retourne si la configuration de coupe d'une barre est diférente à celle contenu dans le paquet
		/// </summary>
		/// <param name="nestBarRow"></param>
		/// <returns></returns>
		private bool ChopConfGetDiff(NestBar_Row nestBarRow, NestItem_Table nestItemTable)
		{
			// Filter text is built by appending the bar id to the BAR_ID constant.
			DataRow[] nestItemRows = nestItemTable.SelectDataRows(ConstantManager.BAR_ID + nestBarRow.BAR_ID.ToInt32(0));

			if (listBarBundle.Count > 0)
			{
				DataRow[] itemBeContains = nestItemTable.SelectDataRows(ConstantManager.BAR_ID + listBarBundle[0].NestBarRow.BAR_ID.ToInt32(0));

				bool areSame = true;

				if (itemBeContains.Length != nestItemRows.Length)
					areSame = false;

				if (areSame)
				{
					for (int i = 0; i < nestItemRows.Length; i++)
					{
						areSame = (nestItemRows[i]["BIT_BEG"].ToInt32(0) == itemBeContains[i]["BIT_BEG"].ToInt32(0)
									&& nestItemRows[i]["BIT_END"].ToInt32(0) == itemBeContains[i]["BIT_END"].ToInt32(0)
									&& nestItemRows[i]["POS_X"].ToInt32(0) == itemBeContains[i]["POS_X"].ToInt32(0)
									&& nestItemRows[i]["POS_Y"].ToInt32(0) == itemBeContains[i]["POS_Y"].ToInt32(0));
						if (!areSame)
							break;
					}
				}

				return !areSame;
			}
			return false;
		}

		private void OnPropertyChanged(string info)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
		}

		private void OnNestBarErrorEvent(NestBar_Row nestBarRow, string msg)
		{
			if (BarError != null)
				BarError(this, new NestBarErrorBundleEventArgs(nestBarRow, msg));
		}
		#endregion

		#region Public Property
		public event PropertyChangedEventHandler PropertyChanged;

		public event NestBarErrorBundleEventHandler BarError;
		#endregion

		#region classes
		private interface IBundleCheck
		{
			IBundleCheck Add(string message, Func<BundleCheckArgs, bool> checkFunc);
		}

		/// <summary>
		/// Holds an ordered list of check nodes; each node is itself a checker, so checks chained
		/// through Add run under their parent.
		/// </summary>
		class BundleChecker : IBundleCheck
		{
			public BundleChecker()
			{
				checkNodes = new List<BundleCheckNode>();
			}

			internal class BundleCheckNode : BundleChecker
			{
				private Func<BundleCheckArgs, bool> checkFunc;
				private string message;
				private string tradMessage;
				public string Message => message;
				public string TradMessage
				{
					get
					{
						// Translation is looked up once and cached.
						if (tradMessage == null)
							tradMessage = Traduction.TradWord(Message);
						return tradMessage;
					}
				}
				public BundleCheckNode(string message, Func<BundleCheckArgs, bool> checkFunc)
				{
					if (message == null)
						throw new ArgumentNullException(ConstantManager.INIMESSAGE);
					if (checkFunc == null)
						throw new ArgumentNullException(ConstantManager.INICHECKFUNC);
					this.message = message;
					this.checkFunc = checkFunc;
				}

				/// <summary>
				/// A failing node returns only its own message; its chained checks are evaluated
				/// only when it passes.
				/// </summary>
				public override string HaveErrorMessage(BundleCheckArgs args)
				{
					if (checkFunc(args))
						return TradMessage;
					return base.HaveErrorMessage(args);
				}

				public override bool HaveError(BundleCheckArgs args)
				{
					if (checkFunc(args))
						return true;
					return base.HaveError(args);
				}

			}

			private List<BundleCheckNode> checkNodes;
			public IBundleCheck Add(string message, Func<BundleCheckArgs, bool> checkFunc)
			{
				BundleCheckNode node = new BundleCheckNode(message, checkFunc);
				checkNodes.Add(node);

				return node;
			}

			/// <summary>
			/// Runs every top-level check and collects all failing messages, unlike HaveError which
			/// stops at the first.
			/// </summary>
			public virtual string HaveErrorMessage(BundleCheckArgs args)
			{
				string haveError = string.Empty;

				foreach (var item in checkNodes)
				{
					string localHaveError = item.HaveErrorMessage(args);
					if (localHaveError != string.Empty)
						haveError += localHaveError + Environment.NewLine;
				}

				return haveError;
			}

			public virtual bool HaveError(BundleCheckArgs args)
			{
				foreach (var item in checkNodes)
				{
					if (item.HaveError(args))
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Per-call inputs for the checks; painting and treatment ids default to -1 when not set.
		/// </summary>
		private class BundleCheckArgs
		{
			private NestBar_Row nestBarRow;
			private Profile prf;
			private int pntId = -1;
			private int trtId = -1;
			private bool bundleUnitStock;
			private NestItem_Table nestItemTable;

			public NestBar_Row NestBarRow
			{
				get
				{
					return nestBarRow;
				}
				set
				{
					nestBarRow = value;
				}
			}

			public Profile Prf
			{
				get
				{
					return prf;
				}
				set
				{
					prf = value;
				}
			}

			public int PntId
			{
				get
				{
					return pntId;
				}
				set
				{
					pntId = value;
				}
			}

			public int TrtId
			{
				get
				{
					return trtId;
				}
				set
				{
					trtId = value;
				}
			}

			public bool BundleUnitStock
			{
				get
				{
					return bundleUnitStock;
				}
				set
				{
					bundleUnitStock = value;
				}
			}

			public NestItem_Table NestItemTable
			{
				get
				{
					return nestItemTable;
				}
				set
				{
					nestItemTable = value;
				}
			}
		}
		#endregion
	}
}
