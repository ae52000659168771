using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using NormeLin.Plm.Enums;
using NormeLin.Plm.LinearNesting.Result;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.LinearNesting
{
	public class LinearNestingManager<T> : INotifyPropertyChanged, IDisposable
		where T : ILinearNestingItem
	{
		/// <summary>Contient le nombre de coupe</summary>
		int cutCount = 0;
		bool isComputed = false;
		bool isAutoComputing = false;

		double frontScrapLength = 0d;
		double backScrapLength = 0d;
		double scrapLength = 0d;
		double lengthAcc = 0d;
		LinearNestingList<T> nestingList;
		LinearNestingParameters parameters;
		ILinearNestingBar linearNestingBar;

		LinearNestedRemainItem frontRemainItem;
		LinearNestedRemainItem backRemainItem;

		List<string> errorsList = new List<string>();
		bool isCutToLength = false;
		bool multiPass = true;

		double remnantInvalidlength;
		bool isTrimmedBar = false;

		double trimCutPosition;
		double trimCutLength;

		NormeLin.Plm.LinearNesting.Result.TrimCutState _trimCut;

		public NormeLin.Plm.LinearNesting.Result.TrimCutState TrimCut
		{
			get { return _trimCut; }
			private set { _trimCut = value; }
		}


		/// <summary>Contains errors of the calculation or null if no error</summary>
		public string[] Errors
		{
			get
			{
				return errorsList.ToArray();
			}
		}

		/// <summary>
		/// Contains the number of cut
		/// </summary>
		public int CutCount
		{
			get
			{
				return cutCount;
			}
			private set
			{
				if (cutCount != value)
				{
					cutCount = value;
					OnPropertyChanged("CutCount");
				}
			}
		}

		/// <summary>
		/// Return true if the calculation is done, otherwise false
		/// </summary>
		public bool Computed
		{
			get
			{
				return isComputed;
			}
		}

		/// <summary>
		/// Return true if the calculation is made every time something changed, otherwise false
		/// </summary>
		public bool AutoComputing
		{
			get
			{
				return isAutoComputing;
			}
		}

		/// <summary>
		/// Permit to access to nested item
		/// </summary>
		public LinearNestedItem this[int index]
		{
			get
			{
				if (!Computed)
					throw new InvalidOperationException();

				return nestingList.GetNestedItem(index, LocationType.BarPosition);
			}
		}

		/// <summary>
		/// Return the number of item. Be careful, this property is not the same as the count property of list.
		/// It's the number of object nested and not the number of ILinearNestingItem.
		/// </summary>
		public int Count
		{
			get
			{
				if (!Computed)
					throw new InvalidOperationException();

				return nestingList.GetNestedItemCount();
			}
		}

		/// <summary>
		/// Set the nesting parameters
		/// </summary>
		public LinearNestingParameters Parameters
		{
			get
			{
				return parameters;
			}
			// Null is rejected. The handler is detached and reattached even when the same object
			// is assigned, so it is never attached twice.
			set
			{
				if (value != null)
				{
					if (parameters != null)
						parameters.PropertyChanged -= Parameters_PropertyChanged;

					// The list receives the new parameters only when AutoSetParams is set.
					if (parameters != value)
					{
						if (nestingList != null)
							if (nestingList.AutoSetParams)
								nestingList.Parameters = value;

						parameters = value;
						if (isAutoComputing)
							ComputeLength();

						OnPropertyChanged("Parameters");
					}

					if (parameters != null)
						parameters.PropertyChanged += Parameters_PropertyChanged;
				}
				else
					throw new ArgumentNullException();
			}
		}

		/// <summary>
		/// Get or set the list of item to nest
		/// </summary>
		public LinearNestingList<T> NestingList
		{
			get
			{
				return nestingList;
			}
			set
			{
				if (nestingList != value)
				{
					if (nestingList != null)
						nestingList.PropertyChanged -= NestingList_PropertyChanged;

					nestingList = value;

					if (nestingList != null)
					{
						if (nestingList.AutoSetParams)
							nestingList.Parameters = parameters;

						nestingList.PropertyChanged += NestingList_PropertyChanged;
					}

					if (isAutoComputing)
						ComputeLength();
					OnPropertyChanged("NestingList");
				}
			}
		}

		/// <summary>
		/// Return the length of the scrap
		/// </summary>
		public double ScrapLength
		{
			get
			{
				return scrapLength;
			}
			private set
			{
				if (scrapLength != value)
				{
					scrapLength = value;
					OnPropertyChanged("ScrapLength");
				}
			}
		}

		/// <summary>
		/// Return the length of the first scrap
		/// </summary>
		public double FrontScrapLength
		{
			get
			{
				return frontScrapLength;
			}
			private set
			{
				if (frontScrapLength != value)
				{
					frontScrapLength = value;
					OnPropertyChanged("FrontScrapLength");
				}
			}
		}

		/// <summary>
		/// Return the length of the second scrap
		/// </summary>
		public double BackScrapLength
		{
			get
			{
				return backScrapLength;
			}
			private set
			{
				if (backScrapLength != value)
				{
					backScrapLength = value;
					OnPropertyChanged("BackScrapLength");
				}
			}
		}

		/// <summary>
		/// Return the accumulated length
		/// </summary>
		public double LengthAcc
		{
			get
			{
				return lengthAcc;
			}
			private set
			{
				if (lengthAcc != value)
				{
					lengthAcc = value;
					OnPropertyChanged("LengthAcc");
				}
			}
		}

		/// <summary>
		/// To check if the cuts are cut to length
		/// </summary>
		public bool IsCutToLength
		{
			get
			{
				return isCutToLength;
			}
		}

		/// <summary>
		/// Check for multipass
		/// </summary>
		public bool MultiPass
		{
			get
			{
				return multiPass;
			}
			set
			{
				multiPass = value;
			}
		}

		/// <summary>
		/// Return the invalid remain length
		/// </summary>
		public double RemnantInvalidlength
		{
			get
			{
				return remnantInvalidlength;
			}
			private set
			{
				remnantInvalidlength = value;
			}
		}

		/// <summary>
		/// Return the length of rectangular cut at the beginning of the bar
		/// </summary>
		public double TrimCutFrontLength
		{
			get
			{
				return trimCutPosition;
			}
		}

		/// <summary>
		/// Return the length of rectangular cut at the end of the bar
		/// </summary>
		public double TrimCutBackLength
		{
			get
			{
				return trimCutLength;
			}
		}

		/// <param name="linearNestingBar">Source bar informations</param>
		/// <param name="parameters">Parameters of nesting</param>
		public LinearNestingManager(ILinearNestingBar linearNestingBar, LinearNestingParameters parameters, bool isCutToLength = false, bool isTrimmedBar = false)
		{
			this.isTrimmedBar = isTrimmedBar;
			this.isCutToLength = isCutToLength;
			if (linearNestingBar == null)
				throw new ArgumentNullException();

			this.linearNestingBar = linearNestingBar;
			this.linearNestingBar.PropertyChanged += LinearNestingBar_PropertyChanged;
			if (parameters != null)
				Parameters = parameters;
			else
				Parameters = new LinearNestingParameters();
		}

		void NestingList_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// These property names are ignored, because they change during Compute itself and
			// would otherwise recompute from inside a compute.
			if (isAutoComputing)
				if (e.PropertyName != "Parameters" && e.PropertyName != "Length"
					&& e.PropertyName != "Tec" && e.PropertyName != "ListSortType"
					&& e.PropertyName != "Count"
					&& e.PropertyName != "ListSortAscending")
					ComputeLength();
		}

		void Parameters_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (isAutoComputing)
				ComputeLength();
		}

		void LinearNestingBar_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (isAutoComputing)
				if (e.PropertyName == "BarSetNumber")
					ComputeLength();
		}

		/// <summary>
		/// Compute length of each part
		/// </summary>
		public void ComputeLength()
		{
			// Custom deltas are set from the last item to the first, each with its neighbours.
			// This must happen before Compute, which reads the item lengths.
			if (parameters.MillingMacroLengthGroup > 0)
				if (NormeLin.Plm.OptimizeCuttingView.Estx155Manager.UseCustomDelta(nestingList, parameters.MillingMacroLengthGroup))
					if (nestingList.Count > 0)
					{
						//calcul du premier delta
						NormeLin.Plm.OptimizeCuttingView.Estx155Manager.SetDelta(linearNestingBar, null, nestingList[nestingList.Count - 1], null, parameters, true, nestingList.Count);

						if (nestingList.Count > 1)
						{
							NormeLin.Plm.OptimizeCuttingView.Estx155Manager.SetDelta(linearNestingBar, nestingList[1], nestingList[0], null, parameters, true, nestingList.Count);

							//calcul des deltas
							for (int i = 1; i < nestingList.Count - 1; i++)
								NormeLin.Plm.OptimizeCuttingView.Estx155Manager.SetDelta(linearNestingBar, nestingList[i + 1], nestingList[i], nestingList[i - 1], parameters, true, nestingList.Count);
						}
					}

			errorsList.Clear();


			int cutCount = 0;
			frontRemainItem = new LinearNestedRemainItem(0d, false);
			double scrapLength = 0d;
			double frontScrapLength = 0d;
			double backScrapLength = 0d;
			double lengthAcc = 0d;
			// DeltaSc and TrimCut are reset on every run. A later branch may set them, and stale
			// values would otherwise survive the run.
			parameters.DeltaSc = 0d;
			TrimCut = null;
			RemnantInvalidlength = 0d;

			if (nestingList != null && nestingList.Count > 0)
			{
				// Compute must run before CutCount, FrontBreak, BackBreak and Length are read.
				nestingList.Compute();
				cutCount += nestingList.CutCount;

				LinearNestingBreakTooling frontBreak = nestingList.FrontBreak;
				LinearNestingBreakTooling backBreak = nestingList.BackBreak;

				// Break toolings that the parameters reject for this bar are treated as Unknown,
				// and Unknown is costed as a plain Sl cut.
				if (!parameters.CheckBreakTooling(frontBreak, linearNestingBar))
					frontBreak = LinearNestingBreakTooling.Unknown;
				if (!parameters.CheckBreakTooling(backBreak, linearNestingBar))
					backBreak = LinearNestingBreakTooling.Unknown;

				double frontCutLength = GetCutLength(frontBreak, parameters);
				double backCutLength = GetCutLength(backBreak, parameters);

				double? frontSawDelta = null;
				double? backSawDelta = null;


				if (parameters.CncSirio)
					if (!isCutToLength)
					{
						// The two saw deltas are computed only for Sirio, and only when not
						// cutting to length. The .Value reads further down run under the same
						// condition, so they never see null.
						frontSawDelta = NormeLin.Plm.OptimizeCuttingView.Gstozza.GetSawDeltaSirio(
													linearNestingBar,
													parameters,
													backBreak,
													null);
						backSawDelta = NormeLin.Plm.OptimizeCuttingView.Gstozza.GetSawDeltaSirio(
													linearNestingBar,
													parameters,
													null,
													frontBreak);
					}

				double scStone = parameters.Sc;
				if (multiPass)
				{
					if (parameters.R90)
						if (backBreak.FlangeAngle != 0d)
							scStone = parameters.Sc + parameters.Srs;
				}

				HorizontalPosition trueBarLeft = GetHorizontalPosition(parameters.MachineType, parameters.Tec);

				double computedCuttingBronzeDelta = scStone;
				if (parameters.Asl)
					if (scStone > 0)
						computedCuttingBronzeDelta = scStone + backCutLength;


				if (parameters.Sp > 0d)
				{
					// With a front cut length Jalvavel set, the scrap is what is left after the
					// parts, the front cut, Jalvavel and the back delta. Example: 12000 - 11000 -
					// 4 - 20 - 10 = 966.
					scrapLength = linearNestingBar.BarLength - nestingList.Length - frontCutLength - parameters.Sp - computedCuttingBronzeDelta;
					lengthAcc = nestingList.Length + frontCutLength + backCutLength;
				}
				else
				{
					// A left-anchored bar has no front cut when Jalvavel is zero. It is cleared
					// here so that both the scrap and LengthAcc see zero.
					if (trueBarLeft == HorizontalPosition.Left)
						frontCutLength = 0d;

					// Without Jalvavel, the front cut is taken out only while the scrap is still
					// positive. A bar already full therefore does not go further negative, and
					// LengthAcc then leaves out the front cut.
					scrapLength = linearNestingBar.BarLength - nestingList.Length - computedCuttingBronzeDelta;
					if (scrapLength > 0d)
					{
						scrapLength -= frontCutLength;
						lengthAcc = nestingList.Length + frontCutLength + backCutLength;
					}
					else
						lengthAcc = nestingList.Length + backCutLength;
				}

				if (trueBarLeft == HorizontalPosition.Left)
				{
					double frontNotchLength = 0d;
					// On left-anchored layouts the back delta is added back. Scrap here becomes
					// the back remainder, and the Sirio saw delta or the notch and macro
					// allowances below replace it.
					scrapLength += scStone;
					if (parameters.CncSirio && !isCutToLength)
					{
						if (ValvoNia.Base.Extensions.ProfileCategoryExtensions.IsC(linearNestingBar.ProfileCategorie)
							&& parameters.UManagement == UManagement.ComputeFirstFactoryLength)
						{
							if (parameters.MachineType == MachineType.MachineA)
								scrapLength -= frontSawDelta.Value;
							else
								scrapLength -= backSawDelta.Value;
						}
						else
						{
							if (parameters.MachineType == MachineType.MachineA)
								scrapLength -= backSawDelta.Value;
							else
								scrapLength -= frontSawDelta.Value;
						}
					}
					else if (frontBreak.Type == PartBreakType.Description)
					{
						if (parameters.GestionNotch == 3 || parameters.SawingMacro > 0)
						{
							scrapLength -= (nestingList[0].ItemNotch);
							frontNotchLength = nestingList[0].ItemNotch;
						}
						else if (frontBreak.BreakDescription.BreakType == BreakType.NotchValue)
							scrapLength -= (((NotchValue)frontBreak.BreakDescription).EdgeGap);
						else if (frontBreak.BreakDescription.BreakType == BreakType.NotchTool)
						{
							scrapLength -= (((NotchTool)frontBreak.BreakDescription).EdgeGap);
							frontNotchLength = (((NotchTool)frontBreak.BreakDescription).EdgeGap);
						}
					}
					else if (frontBreak.Type == PartBreakType.MacroMilling)
						scrapLength -= parameters.DistMacroMilling;

					if (backBreak.Type == PartBreakType.Description)
					{
						if (parameters.GestionNotch == 3 || parameters.SawingMacro > 0)
							scrapLength -= parameters.SlNotch;
						else
							scrapLength -= backBreak.BreakDescription.EdgeGap;
					}
					else if (backBreak.Type == PartBreakType.MacroMilling)
						scrapLength -= parameters.DistMacroMilling + parameters.Sl;

					backScrapLength = scrapLength;
					frontScrapLength = parameters.Sp;

					nestingList.LocationX = frontScrapLength + frontNotchLength + frontCutLength;
					backRemainItem = new LinearNestedRemainItem(nestingList.LocationX + linearNestingBar.BarLength, false);
				}
				else if (trueBarLeft == HorizontalPosition.Right)
				{
					scrapLength += parameters.Sp;

					if (parameters.CncSirio && !isCutToLength)
					{
						if (parameters.MachineType == MachineType.MachineA)
						{
							// The bronze delta is added back, grown by the front saw delta, then
							// subtracted again. The net change to scrap is minus the front saw
							// delta, and the enlarged delta also moves LocationX below.
							scrapLength += computedCuttingBronzeDelta;
							computedCuttingBronzeDelta += frontSawDelta.Value;
							scrapLength -= computedCuttingBronzeDelta;
							scrapLength -= backSawDelta.Value;
						}
						else
						{
							//MachineB
							scrapLength += computedCuttingBronzeDelta;
							computedCuttingBronzeDelta += frontSawDelta.Value;
							scrapLength -= computedCuttingBronzeDelta;
							// On this machine the back saw delta is not taken from the scrap. It
							// is kept as RemnantInvalidlength, which GetValidRemmain subtracts
							// later.
							RemnantInvalidlength = backSawDelta.Value;
						}
					}
					else if (frontBreak.Type == PartBreakType.Description)
					{
						if (parameters.GestionNotch == 3 || parameters.SawingMacro > 0)
							scrapLength -= nestingList[0].ItemNotch;
						else
							scrapLength -= frontBreak.BreakDescription.EdgeGap;
					}
					else if (frontBreak.Type == PartBreakType.MacroMilling)
						scrapLength -= parameters.DistMacroMilling + parameters.Sl;



					if (backBreak.Type == PartBreakType.MacroMilling)
					{
						// A back macro milling only costs extra when its distance exceeds the back
						// delta. The difference, plus Sl unless Asl already folded the cut into
						// the delta, is stored in parameters.DeltaSc.
						if (parameters.DistMacroMilling > scStone)
						{
							scrapLength += computedCuttingBronzeDelta;
							parameters.DeltaSc = parameters.DistMacroMilling - scStone;
							if (!parameters.Asl)
								parameters.DeltaSc += parameters.Sl;
							computedCuttingBronzeDelta += parameters.DeltaSc;
							scrapLength -= computedCuttingBronzeDelta;
						}
					}
					else if (!parameters.CncSirio && backBreak.Type == PartBreakType.Description
						&& (backBreak.BreakDescription.BreakType == BreakType.SawingMacro || backBreak.BreakDescription.BreakType == BreakType.ESTx155Macro))
					{
						if (parameters.SlNotch > 0d)
						{
							scrapLength += computedCuttingBronzeDelta;
							computedCuttingBronzeDelta += parameters.SlNotch;
							scrapLength -= computedCuttingBronzeDelta;
						}
					}
					else if (!parameters.CncSirio && frontBreak.Type == PartBreakType.Description
						&& frontBreak.BreakDescription.BreakType == BreakType.SawingMacro)
					{
						if (ValvoNia.Base.Extensions.ProfileCategoryExtensions.IsC(linearNestingBar.ProfileCategorie))
						{
							if (parameters.UManagement == UManagement.UsingFirstFactoryLength)
							{
								scrapLength += computedCuttingBronzeDelta;
								computedCuttingBronzeDelta += parameters.SlNotch;
								scrapLength -= computedCuttingBronzeDelta;
							}
						}
						else if (parameters.MachineType == MachineType.MachineA)
						{
							scrapLength += computedCuttingBronzeDelta;
							computedCuttingBronzeDelta += parameters.SlNotch;
							scrapLength -= computedCuttingBronzeDelta;
						}
					}


					frontScrapLength = scrapLength;
					backScrapLength = scStone;
					// On right-to-left layouts the parts are packed against the back end. They
					// start at the bar length minus the back delta minus the parts length.
					// Example: bar 12000, delta 10, parts 11000 gives LocationX 990.
					nestingList.LocationX = linearNestingBar.BarLength - computedCuttingBronzeDelta - nestingList.Length;
					backRemainItem = new LinearNestedRemainItem(nestingList.LocationX + linearNestingBar.BarLength, false);
				}
				else
					throw new InvalidOperationException();

				//cut count
				if (backScrapLength > 0d || backBreak.Type != PartBreakType.Description)
				{
					if (backBreak.BreakDescription != null)
						if (backBreak.BreakDescription.BreakType == BreakType.SawingMacro)
							cutCount += ((SawingMacro)backBreak.BreakDescription).CutCount(linearNestingBar.ProfileHeight);
						else
							cutCount += 1;
					else
						cutCount += 1;
				}

				if (frontScrapLength > 0d || frontBreak.Type != PartBreakType.Description)
				{
					if (frontBreak.BreakDescription != null)
						if (frontBreak.BreakDescription.BreakType == BreakType.SawingMacro)
							cutCount += ((SawingMacro)frontBreak.BreakDescription).CutCount(linearNestingBar.ProfileHeight);
						else
							cutCount += 1;
					else
						cutCount += 1;
				}

				//trusque rectangulaire
				parameters.TrimCutAngleManagement = NormeLin.Plm.Enums.TrimCutAngle.ForbiddenBoth;
				// The trim cut is computed only when the list carries its own parameters object.
				// The nested manager below passes its parameter copy, which stops it from
				// recursing.
				if (parameters != nestingList.Parameters)
				{
					TrimCut = new TrimCutState() { AngleManagement = parameters.TrimCutAngleManagement };

					bool trimCutManageBefore = parameters.TrimCutAngleManagement == TrimCutAngle.ForbiddenBoth || parameters.TrimCutAngleManagement == TrimCutAngle.AllowBack;
					bool trimCutManageAfter = parameters.TrimCutAngleManagement == TrimCutAngle.ForbiddenBoth || parameters.TrimCutAngleManagement == TrimCutAngle.AllowFront;

					//On calcul la trusque rectangulaire sur le debit corrigé
					LinearNestingList<ILinearNestingItem> llcorrection = new LinearNestingList<ILinearNestingItem>(linearNestingBar);
					if ((trimCutManageBefore && nestingList.FrontBreak.IsWebCuts()) || nestingList.FrontBreak.IsFlangeCuts())
					{
						double frontLength = nestingList.Parameters.Sp;

						// A front sawing macro has no front trim length; any other front break
						// uses Jalvavel.
						TrimCut.FrontItem = new TrimCutItem() { Length = nestingList.FrontBreak.Type == PartBreakType.Description && nestingList.FrontBreak.BreakDescription.BreakType == BreakType.SawingMacro ? 0 : frontLength };
					}

					llcorrection.Add(nestingList);

					if ((trimCutManageAfter && nestingList.BackBreak.IsWebCuts()) || nestingList.BackBreak.IsFlangeCuts())
					{
						double backLength = nestingList.Parameters.Sc;
						TrimCut.BackItem = new TrimCutItem() { Length = backLength };
					}

					// A separate right-to-left, single-pass, trimmed-bar manager on a copy of the
					// parameters measures the corrected layout. Its front and back trim lengths
					// are then added to the parts length.
					var cpy = nestingList.Parameters.Copy();
					LinearNestingManager<ILinearNestingItem> nll;
					cpy.Tec = LinearNestingTec.RightToLeft;
					nll = new LinearNestingManager<ILinearNestingItem>(this.linearNestingBar, cpy, false, true);
					nll.MultiPass = false;
					nll.NestingList = llcorrection;
					nll.ComputeLength();

					TrimCut.Length = (TrimCut.FrontItem != null ? nll.TrimCutFrontLength : 0d)
										+ llcorrection.Length
										+ (TrimCut.BackItem != null ? nll.TrimCutBackLength : 0d);

					nll.Dispose();
					llcorrection.Clear();
					llcorrection.Dispose();
				}
				//fin trusque rectangulaire

				if (isTrimmedBar)
				{
					// Trim positions are recorded only on trimmed-bar managers, which is how the
					// nested manager above returns them.
					trimCutPosition = (nestingList.LocationX - scrapLength)
						+ (backSawDelta.HasValue ? backSawDelta.Value : 0d) - frontCutLength + nestingList.Parameters.Sp;

					trimCutLength = linearNestingBar.BarLength - nestingList.LocationX - nestingList.Length;
				}
			}
			else
			{
				//Rien n'a couper
				scrapLength = linearNestingBar.BarLength;
				frontScrapLength = 0d;
				backScrapLength = 0d;
				lengthAcc = 0d;
				cutCount = 0;
				backRemainItem = new LinearNestedRemainItem(linearNestingBar.BarLength, false);
			}

			CutCount = cutCount;
			ScrapLength = scrapLength;
			FrontScrapLength = frontScrapLength;
			BackScrapLength = backScrapLength;
			LengthAcc = lengthAcc;
			// Computed must be set before the checks below, because the indexer and Count throw
			// until it is true.
			isComputed = true;

			// The unloading check is made only when the remain is below the threshold. The warning
			// is added when the outermost part lies inside the unloading zone at the exit side.
			if (parameters.CheckUnloadLength)
				if (nestingList != null)
					if (this.Count > 0)
						if (Parameters.GetActiveRemain(ScrapLength) < parameters.CheckUnloadLengthValue)
						{
							HorizontalPosition trueBarLeft = GetHorizontalPosition(parameters.MachineType, parameters.Tec);
							bool ok = false;


							if (trueBarLeft == HorizontalPosition.Right)
								ok = this[0].LinearLocation + this[0].Item.Length <= parameters.CheckUnloadLengthValue;
							else if (trueBarLeft == HorizontalPosition.Left)
								ok = this[this.Count - 1].LinearLocation >= linearNestingBar.BarLength - parameters.CheckUnloadLengthValue;
							else
								throw new InvalidOperationException();

							if (ok)
								errorsList.Add("Le tronçon resultant est inferieur au seuil de déchargement");
						}
		}

		/// <summary>
		/// Delete automatic compute that is made every time a property is changed.
		/// </summary>
		public void StopAutoComputing()
		{
			isAutoComputing = false;
			OnPropertyChanged("AutoComputing");
		}

		/// <summary>
		/// Active automatic compute that is made every time a property is changed.
		/// </summary>
		/// <param name="recomputeNow">Compute again imediatly</param>
		public void StartAutoComputing(bool recomputeNow)
		{
			isAutoComputing = true;
			if (recomputeNow)
				ComputeLength();
			OnPropertyChanged("AutoComputing");
		}

		/// <summary>
		/// Occurs when a properties value change
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Release all ressources
		/// </summary>
		public void Dispose()
		{
			// Detaching the three handlers lets the bar, the parameters and the list outlive this
			// manager without calling back into it.
			if (linearNestingBar != null)
			{
				linearNestingBar.PropertyChanged -= LinearNestingBar_PropertyChanged;
				linearNestingBar = null;
			}
			if (parameters != null)
			{
				parameters.PropertyChanged -= Parameters_PropertyChanged;
				parameters = null;
			}
			if (nestingList != null)
			{
				nestingList.PropertyChanged -= NestingList_PropertyChanged;
				nestingList = null;
			}
		}

		/// <summary>
		/// Return the indice of the first nested item corresponding to the value
		/// </summary>
		/// <param name="item">Item that you want to found the index</param>
		public int GetFirstItem(ILinearNestingItem item)
		{
			return GetFirstItem(item, Flange.Left);
		}

		/// <summary>
		/// Return the indice of the first nested item corresponding to the value
		/// </summary>
		/// <param name="item">Item that you want to found the index</param>
		/// <param name="flange">Flange of the item</param>
		public int GetFirstItem(ILinearNestingItem item, Flange flange)
		{
			return nestingList.GetFirstItem(item, flange);
		}

		/// <summary>
		/// Get all items that match with the item
		/// </summary>
		/// <param name="item">Item to search</param>
		public LinearNestedItem[] GetItems(T item)
		{
			return nestingList.GetItems(item, LocationType.BarPosition);
		}

		/// <summary>
		/// Return breaks and remains items after calculation
		/// </summary>
		/// <param name="index">Index of break or remain</param>
		public LinearNestedBreakItem GetBreakItem(int index)
		{
			if (!Computed)
				throw new InvalidOperationException();

			int length = GetBreakItemCount();
			if (index < length)
			{
				if (index == 0)
				{
					frontRemainItem.IsScrap = parameters.IsScrap(frontScrapLength);
					return frontRemainItem;
				}
				else if (index == length - 1)
				{
					backRemainItem.IsScrap = parameters.IsScrap(backScrapLength);
					return backRemainItem;
				}
				else
					return nestingList.GetBreakItem(index - 1, LocationType.BarPosition);
			}
			else
				throw new IndexOutOfRangeException();
		}

		/// <summary>
		/// Return the Break Item Count after compute
		/// </summary>
		public int GetBreakItemCount()
		{
			if (!Computed)
				throw new InvalidOperationException();

			if (nestingList != null)
				return nestingList.GetBreakItemCount() + 2;
			else
				return 2;
		}

		/// <summary>
		/// Get the real active remain of bar
		/// </summary>
		public double GetActiveRemain()
		{
			// A first call computes lazily. Later calls reuse the last result, even if inputs
			// changed while auto computing was off.
			if (Parameters != null)
			{
				if (!isComputed)
					ComputeLength();

				if (Computed)
					return Parameters.GetActiveRemain(ScrapLength);
				else
					throw new InvalidOperationException();
			}
			else
				throw new InvalidOperationException();
		}

		/// <summary>
		/// Check if the remain is valid
		/// </summary>
		public bool IsValidRemain()
		{
			// Small negative remains within MebTolerance still count as valid. Any recorded error
			// makes the remain invalid.
			return GetValidRemmain() >= -Param.MebTolerance && (errorsList == null || errorsList.Count == 0);
		}

		/// <summary>
		/// Get the valid remain of bar
		/// </summary>
		public double GetValidRemmain()
		{
			return GetActiveRemain() - RemnantInvalidlength;
		}

		public double GetCutLength(LinearNestingBreakTooling breakTooling)
		{
			return GetCutLength(breakTooling, parameters);
		}

		/// <summary>
		/// Return the techno of the bar
		/// </summary>
		/// <param name="technoBarre">Techno of the sun bar</param>
		public WksCuttingTechno GetTechnoBar(WksCuttingTechno technoBarre)
		{
			WksCuttingTechno technoDefaut = WksCuttingTechno.Unknown;

			// A known bar techno short-circuits the part scan. Oxycoupage maps to Saw.
			if (technoBarre == WksCuttingTechno.Saw)
			{
				technoDefaut = WksCuttingTechno.Saw;
				if (technoDefaut != WksCuttingTechno.Unknown)
					return technoDefaut;
			}

			if (technoBarre == WksCuttingTechno.Plasma)
			{
				technoDefaut = WksCuttingTechno.Plasma;
				if (technoDefaut != WksCuttingTechno.Unknown)
					return technoDefaut;
			}

			if (technoBarre == WksCuttingTechno.Oxycutting)
			{
				technoDefaut = WksCuttingTechno.Saw;
				if (technoDefaut != WksCuttingTechno.Unknown)
					return technoDefaut;
			}

			if (technoBarre == WksCuttingTechno.Unknown)
			{
				bool macroProcessed = false;
				bool angleProcessed = false;
				WksCuttingTechno angleTechno = WksCuttingTechno.Unknown;
				WksCuttingTechno macroTechno = WksCuttingTechno.Unknown;
				int voir = 0;

				// Each item is scanned. The first item with an oxy-cut macro fixes macroTechno to
				// Plasma, and until then a plasma macro sets Saw. Any angle outside the plasma
				// range fixes angleTechno to Plasma.
				while (voir < nestingList.Count)
				{
					if (!macroProcessed)
					{
						if (nestingList[voir].NbMacroOxycoupage > 0)
						{
							macroTechno = WksCuttingTechno.Plasma;
							macroProcessed = true;
						}
						else if (nestingList[voir].NbMacroPlasma > 0)
							macroTechno = WksCuttingTechno.Saw;
					}

					if (!angleProcessed)
					{
						//Si une des trois pattes proposées sur la piéce :
						//	- Plasma coupe la piéce suivant un angle différent du minimum ou du maximum
						LinearNestingBreakTooling baseLinearNestingBreakTooling;
						double frontPercussion, frontPlasma, backPercussion, backPlasma;
						if (nestingList[voir].IgnoreFrontBreak == false)
						{
							baseLinearNestingBreakTooling = nestingList[voir].FrontBreak;
							frontPercussion = baseLinearNestingBreakTooling.WebAngle;
							frontPlasma = baseLinearNestingBreakTooling.FlangeAngle;
						}
						else
						{
							frontPercussion = 0d;
							frontPlasma = 0d;
						}

						if (nestingList[voir].IgnoreBackBreak == false)
						{
							baseLinearNestingBreakTooling = nestingList[voir].BackBreak;
							backPercussion = baseLinearNestingBreakTooling.WebAngle;
							backPlasma = baseLinearNestingBreakTooling.FlangeAngle;
						}
						else
						{
							backPercussion = 0d;
							backPlasma = 0d;
						}

						//Si c'est une barre partielle, on vérifie que la piéce est bien dans la bonne partie, sinon on met les angles à 0
						if (nestingList[voir] is NormeLin.Plm.LinearAuto.CutLinearNestingItemAuto part)
							if (part.RightPart)
							{
								frontPercussion = 0d;
								frontPlasma = 0d;
							}
							else
							{
								backPercussion = 0d;
								backPlasma = 0d;
							}


						if (
							frontPlasma < parameters.MinCutAnglePlasma || frontPlasma > parameters.MaxCutAnglePlasma ||
							frontPercussion < parameters.MinCutAnglePlasma || frontPercussion > parameters.MaxCutAnglePlasma ||
							backPlasma < parameters.MinCutAnglePlasma || backPlasma > parameters.MaxCutAnglePlasma ||
							backPercussion < parameters.MinCutAnglePlasma || backPercussion > parameters.MaxCutAnglePlasma
							)
						{
							angleTechno = WksCuttingTechno.Plasma;
							angleProcessed = true;
						}
					}

					voir++;
				}

				// Any out-of-range angle gives Plasma. With no macro and no angle constraint the
				// result is Saw.
				switch (macroTechno)
				{
					case WksCuttingTechno.Unknown:
					case WksCuttingTechno.Saw:
						if (angleTechno == WksCuttingTechno.Unknown)
							technoDefaut = WksCuttingTechno.Saw;
						else if (angleTechno == WksCuttingTechno.Plasma)
							technoDefaut = WksCuttingTechno.Plasma;
						break;
					case WksCuttingTechno.Plasma:
						if (angleTechno == WksCuttingTechno.Unknown || angleTechno == WksCuttingTechno.Plasma)
							technoDefaut = WksCuttingTechno.Plasma;
						break;
				}
			}

			return technoDefaut;
		}

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="propertyName">The name of the property that has changed.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		enum HorizontalPosition
		{
			/// <summary>
			/// The bar is cut from the right of the machine
			/// </summary>
			Right,
			/// <summary>
			/// The bar is cut from the left of the machine
			/// </summary>
			Left
		}

		static HorizontalPosition GetHorizontalPosition(MachineType machineType, LinearNestingTec tec)
		{
			// Only the Tec direction decides the side; the machine type is not used.
			if (tec == LinearNestingTec.LeftToRight)
				return HorizontalPosition.Left;
			else if (tec == LinearNestingTec.RightToLeft)
				return HorizontalPosition.Right;
			else
				throw new InvalidOperationException(" is not available");
		}

		/// <summary>
		/// Get the length of cut
		/// </summary>
		/// <param name="breakTooling">Description of break tooling to find the angle</param>
		public static double GetCutLength(LinearNestingBreakTooling breakTooling, LinearNestingParameters parameters)
		{
			if (parameters == null)
				throw new ArgumentNullException("parameters");

			// A negative blade width is rejected. Zero returns 0 before any angle is read, so a
			// zero width never divides by a cosine.
			if (parameters.Sl < 0d)
				throw new IndexOutOfRangeException();

			if (parameters.Sl == 0d)
				return 0d;

			if (breakTooling.Type == PartBreakType.FlangeBreak || breakTooling.Type == PartBreakType.WebBreak)
			{
				double angle = 0d;
				if (breakTooling.Type == PartBreakType.FlangeBreak)
					angle = breakTooling.FlangeAngle;
				else if (breakTooling.Type == PartBreakType.WebBreak)
					angle = breakTooling.WebAngle;
				// An angled cut consumes more bar than a square one: the blade width Sl is divided
				// by the cosine of the angle. Example: Sl 4 at 60° gives 4 / 0.5 = 8. At 0° the
				// length is Sl itself.
				return parameters.Sl / Math.Cos(angle * Math.PI / 180.0);
			}
			else if (breakTooling.Type == PartBreakType.BothBreak && parameters.AllowBothCut)
				return parameters.Sl / Math.Cos(breakTooling.FlangeAngle * Math.PI / 180.0) / Math.Cos(breakTooling.WebAngle * Math.PI / 180.0);
			else
				return parameters.Sl;
		}

		/// <summary>
		/// Determine if the remain is a scrap or not
		/// </summary>
		public static bool IsScrapLength(double remainLengthValue, double maximumScrapValue)
		{
			return remainLengthValue <= maximumScrapValue;
		}

		/// <summary>
		/// This is a placeholder part with fixed length, no breaks, no macros and quantity 1. Its
		/// height comes from the bar.
		/// </summary>
		public class TrimCutPart : ILinearNestingItem, INotifyPropertyChanged
		{
			double localLength;
			ILinearNestingBar linearNestingBar;
			double localPosition;
			double localItemNotch;
			double localItemNotchAuto;

			public int CutCount
			{
				get { return 0; }
			}

			public double Length
			{
				get { return localLength; }
			}

			public double Height
			{
				get { return linearNestingBar.ProfileHeight; }
			}

			public LinearNestingBreakTooling FrontBreak
			{
				get { return default(LinearNestingBreakTooling); }
			}

			public LinearNestingBreakTooling BackBreak
			{
				get { return default(LinearNestingBreakTooling); }
			}

			public PartRetState RetState
			{
				get { return PartRetState.UnknownAtBeginning; }
			}

			public int Quantity
			{
				get { return 1; }
			}

			public double LocationX
			{
				get { return localPosition; }
				set { localPosition = value; }
			}

			public double MaxCutThickness
			{
				get { return 0d; }
			}

			public Flange Flange
			{
				get { return Flange.Left; }
			}

			public ValvoNia.Cad.Cam3D.Toolings.PartMacro MacroHaunch
			{
				get { return null; }
			}

			public bool HaunchEnable
			{
				get { return false; }
			}

			public int NbMacroIndetermine
			{
				get { return 0; }
			}

			public int NbMacroPlasma
			{
				get { return 0; }
			}

			public int NbMacroOxycoupage
			{
				get { return 0; }
			}

			public double ItemNotch
			{
				get { return localItemNotch; }
				set { localItemNotch = value; }
			}

			public double ItemNotchAuto
			{
				get { return localItemNotchAuto; }
				set { localItemNotchAuto = value; }
			}

			public NormeLin.Plm.Nestdet.AlveolBeamDefinition AlveolBeamDefinition
			{
				get { return null; }
			}

			public StateAuto CommonCut
			{
				get { return StateAuto.Response; }
			}

			public bool IgnoreFrontBreak
			{
				get { return false; }
			}

			public bool IgnoreBackBreak
			{
				get { return false; }
			}

			public TrimCutPart(double length, ILinearNestingBar linearNestingBar)
			{
				this.localLength = length;
				this.linearNestingBar = linearNestingBar;
			}

			/// <summary>
			/// Raises the PropertyChanged event.
			/// </summary>
			/// <param name="propertyName">The name of the property that has changed.</param>
			protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
			{
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}

			public event PropertyChangedEventHandler PropertyChanged;
		}
	}
}
