/*
 * Wraps a version-specific IFtWorker so callers can read FabTrol data as DataTables and record
 * production-tracking completions. The constructor takes the one cached IFtWorker for the
 * instance's FtVersion, or creates and caches it. It resets that worker's association to the
 * instance's FtConfig and raises a per-version use count; Dispose lowers the count and clears the
 * association once it reaches zero. Query methods convert the worker's XML results with
 * FabTrolHelper.xmlToDataTable, and GetPartRow narrows such tables from part to assembly to
 * sequence, lot or drawing. Tracking methods set parameters on the shared worker, starting with
 * SetParamResetAll, and call a complete or uncomplete operation, either directly or through the
 * two-pass PerformTrackingMethod.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper;
using Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.IV38;

namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI
{
	using Enums = ValvoNia.Base.Enums;
	public class FabTrolWorker : IDisposable
	{
		#region Static Variables

		/// <summary>
		/// One IFtWorker per version, filled on demand by GetFabTrol and shared by every
		/// FabTrolWorker of that version; nothing here removes an entry, so a worker lives for the
		/// rest of the process.
		/// </summary>
		private static Dictionary<FtVersion, IFtWorker>						Workers;

		/// <summary>
		/// Counts the live FabTrolWorker instances per FtVersion, so the shared association is
		/// only cleared when the last of them is disposed.
		/// </summary>
		private static Dictionary<FtVersion, int>						WorkerUseCounts;

		#endregion

		#region Documented Constants

		/// <summary>
		/// Name of the computed column that GetAllWorkAreas appends, joining the center mark prefix
		/// and the work area description with a single space.
		/// </summary>
		public const string							WorkAreaDisplayNameColumn = "displayNameColumn";

		/// <summary>
		/// Sent through SetParamDeviceName by the tracking methods that set a device name before
		/// calling the worker.
		/// </summary>
		public const string							DeviceName = "Contoso PLM";

		#endregion

		#region Variables

		/// <summary>
		/// Supplies the Version that picks the shared worker and the FtConfig used for its
		/// association; Dispose reads Version again, then sets this to null.
		/// </summary>
		private FabTrolInstance						mFabTrolInstance;

		/// <summary>
		/// Shared with every other FabTrolWorker of the same version, so the parameters set on it
		/// by one instance are the ones the next tracking call on any of them starts from, unless
		/// reset.
		/// </summary>
		private IFtWorker							mFtWorker;

		#endregion

		#region Static Constructor

		/// <summary>
		/// Runs before the first instance or static member is used, so GetFabTrol and the use
		/// counts never see null dictionaries.
		/// </summary>
		static FabTrolWorker()
		{
			Workers = new Dictionary<FtVersion, IFtWorker>();
			WorkerUseCounts = new Dictionary<FtVersion, int>();
		}

		#endregion

		#region ProdTrack Variables

		/// <summary>
		/// These delegates let PerformTrackingMethod work with part instances or assembly instances
		/// alike: the callers pass the matching SetParam, complete, uncomplete and collection
		/// methods of the shared worker.
		/// </summary>
		private delegate void SetParamMethod(int id);
		private delegate int TrackingMethod();
		private delegate string GetCollectionMethod(int id);

		#endregion

		#region Constructor

		public FabTrolWorker(FabTrolInstance instance)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, "FabTrolWorker(FabTrolInstance instance)");


			// Checked before anything touches the shared worker, so a null argument leaves the
			// cache and use counts unchanged.
			if (instance == null)
			{
				throw new ArgumentNullException(nameof(instance));
			}

			this.mFabTrolInstance = instance;
			this.mFtWorker = FabTrolWorker.GetFabTrol(this.mFabTrolInstance.Version);
			// Clearing and re-creating the association on the shared worker means that a second
			// instance of the same version replaces the first one's association with its own
			// FtConfig.
			this.mFtWorker.ClearAssociation();
			this.mFtWorker.CreateAssociation(this.mFabTrolInstance.FtConfig);
			int useCount;
			// TryGetValue leaves useCount at 0 when the version has no entry yet, so the first
			// instance stores 1 and each further instance adds one.
			FabTrolWorker.WorkerUseCounts.TryGetValue(this.mFabTrolInstance.Version, out useCount);
			FabTrolWorker.WorkerUseCounts[this.mFabTrolInstance.Version] = useCount + 1;

			Log.WriteLog(Enums.LogEventType.TRACE, "FabTrolWorker initialized.");
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Handles Math.Abs(quantityComplete) instances of the item idParam; the sign picks
		/// completion or uncompletion. The first pass sets common parameters with validation on and
		/// tries each instance from getCollectionMethod, keeping the IDs that return a code of zero
		/// or more until enough have passed. The second pass turns validation off and runs the same
		/// method on the kept IDs, summing their non-negative return codes. Example: quantity -3
		/// with five instances where the second fails validation uses the uncomplete method, keeps
		/// the first, third and fourth, stops, and returns the sum of the codes from committing
		/// those three.
		/// </summary>
		int PerformTrackingMethod(int employeeId, int workAreaId, FabTrolWorker.SetParamMethod setParamMethod, FabTrolWorker.TrackingMethod completeTrackingMethod, FabTrolWorker.TrackingMethod uncompleteTrackingMethod, FabTrolWorker.GetCollectionMethod getCollectionMethod, string columnName, int quantityComplete, int idParam)
		{
			int numCompleted = 0;
			List<int> ids;
			FabTrolWorker.TrackingMethod methodTest;

			// A zero quantity returns before the worker is called at all, so no parameters are
			// reset or changed.
			if (quantityComplete == 0)
			{
				return 0;
			}

			if (quantityComplete > 0)
			{
				methodTest = completeTrackingMethod;
			}
			else
			{
				methodTest = uncompleteTrackingMethod;
			}

			// From here on quantityComplete is a count of instances; the direction is already held
			// in methodTest.
			quantityComplete = Math.Abs(quantityComplete);

			ids = new List<int>();

			// When the collection XML yields no table, no parameters are set, ids stays empty and
			// the method returns 0.
			DataTable dtGetCollection = FabTrolHelper.xmlToDataTable(getCollectionMethod(idParam));
			if (dtGetCollection != null)
			{
				string errorDescription;

				this.mFtWorker.SetParamResetAll();
				this.mFtWorker.SetParamEmployeeID(employeeId);
				this.mFtWorker.SetParamDeviceName(DeviceName);
				this.mFtWorker.SetParamWorkAreaID(workAreaId);
				this.mFtWorker.SetParamActionDate(DateTime.Now);

				// Each call handles a single instance, so the requested quantity is met by the
				// number of instances rather than by one larger call.
				this.mFtWorker.SetParamQuantityComplete(1);

				this.mFtWorker.SetParamValidate(true);

				foreach (DataRow dr in dtGetCollection.Rows)
				{
					int idValue = dr[columnName].ToInt32(-1);

					errorDescription = String.Empty;

					int returnCode = 0;

					// Only the instance ID changes between calls; the employee, work area, date
					// and validate flag set above stay in effect.
					setParamMethod(idValue);

					returnCode = methodTest();

					if (returnCode >= 0)
					{
						ids.Add(idValue);

						// Rows after the quantity is reached are not tried, so later instances are
						// left untouched.
						if (ids.Count >= quantityComplete)
						{
							break;
						}

						continue;
					}

					// A negative return code is a failure: its description is logged and the loop
					// moves to the next row, so a failed instance counts toward nothing.
					errorDescription = this.mFtWorker.LookupErrorDescription(returnCode);

					Log.WriteLog(Enums.LogEventType.ERROR, String.Format("Encountered error: {0}", errorDescription));
				}
			}


			// Only IDs that passed validation reach the committing pass; the parameters from the
			// first pass are still set, apart from the validate flag.
			if (ids.Count > 0)
			{
				//complete/uncomplete the ones that passed validation
				this.mFtWorker.SetParamValidate(false);


				foreach (int pid in ids)
				{
					int returnCode;
					string errorDescription = String.Empty;

					setParamMethod(pid);

					returnCode = methodTest();

					if (returnCode >= 0)
					{
						// The result adds up the worker's return codes, not the number of IDs, so
						// it is what the worker reports as done.
						numCompleted += returnCode;

						continue;
					}

					errorDescription = this.mFtWorker.LookupErrorDescription(returnCode);

					Log.WriteLog(Enums.LogEventType.ERROR, String.Format("Encountered error: {0}", errorDescription));
				}

				return numCompleted;
			}

			// Reached when no instance passed validation, or when there was no collection table.
			return 0;
		}

		/// <summary>
		/// Gets a <see cref="DataRow"/> that has data for the specified <paramref name="partName"/> and any other supplied contraints.
		/// </summary>
		/// <remarks>
		/// The parts are narrowed down in this order:
		///		1. Part name.
		///		2. Assembly name.
		///		3. Sequence name.
		///		4. Lot name.
		///	The first part that matches all of them is returned, otherwise null.
		/// </remarks>
		public DataRow GetPartRow(DataTable partDataTable, string partName, string sequenceName, string lotName, string assemblyName)
		{
			string filter = String.Empty;
			DataRow[] selectedParts = null;

			if (partDataTable == null)
			{
				throw new ArgumentNullException(nameof(partDataTable));
			}

			if (String.IsNullOrWhiteSpace(sequenceName))
			{
				throw new ArgumentNullException(nameof(sequenceName));
			}
			if (String.IsNullOrWhiteSpace(lotName))
			{
				throw new ArgumentNullException(nameof(lotName));
			}
			if (String.IsNullOrWhiteSpace(assemblyName))
			{
				throw new ArgumentNullException(nameof(assemblyName));
			}
			if (String.IsNullOrWhiteSpace(assemblyName))
			{
				throw new ArgumentNullException(nameof(assemblyName));
			}

			Log.WriteLog(Enums.LogEventType.TRACE,
				$"GetPartRow(DataTable partDataTable={partDataTable}, partName={partName}, sequenceName={sequenceName}, lotName={lotName}, assemblyName={assemblyName})");

			// The caller's CaseSensitive value is saved so the finally block can restore it after
			// a return from inside the loops or an exception.
			bool prevCaseValue = partDataTable.CaseSensitive;

			try
			{
				if (partDataTable.Rows.Count > 0)
				{
					// The Select on the part external ID below then matches regardless of case;
					// the later name comparisons get the same effect by trimming and upper-casing
					// both sides.
					partDataTable.CaseSensitive = false;

					//Part name.
					filter = String.Format("{0}='{1}'", FabTrolFactory.V38.FtColumnName.PartExternalID, partName?.Replace("'", "''"));
					// Apostrophes in partName are doubled in the filter so they stay inside the
					// quoted literal; a null partName gives an empty literal.
					selectedParts = partDataTable.Select(filter);

					if (selectedParts != null && selectedParts.Length > 0)
					{
						foreach (DataRow drIdentifier in selectedParts)
						{
							//Assembly.
							string tempAssemblyName = this.GetAssemblyForID(drIdentifier[FabTrolFactory.V38.FtColumnName.AssemblyID].ToInt32(-1))
								.Rows[0][FabTrolFactory.V38.FtColumnName.AssemblyMark].ToStringValue();
							// Rows[0] is read from the assembly lookup directly, so that lookup
							// must return a row for every candidate part.
							if (tempAssemblyName != null && tempAssemblyName.Trim().ToUpper() == assemblyName.Trim().ToUpper())
							{
								//check the sequence
								foreach (DataRow drSequence in this.GetSequencesForAssembly(drIdentifier[FabTrolFactory.V38.FtColumnName.AssemblyID].ToInt32(-1)).Rows)
								{
									string proposedSequenceName = drSequence[FabTrolFactory.V38.FtColumnName.SequenceName].ToString();
									// Only the sequences of the candidate part's assembly are
									// searched, and only a matching sequence leads on to its lots.
									if (proposedSequenceName != null && proposedSequenceName.Trim().ToUpper() == sequenceName.Trim().ToUpper())
									{
										//line it up with a specific lot
										foreach (DataRow rLot in this.GetLotsForSequence(drSequence[FabTrolFactory.V38.FtColumnName.SequenceID].ToInt32(-1)).Rows)
										{
											string lname = rLot[FabTrolFactory.V38.FtColumnName.LotName].ToString();

											if (lname != null && lname.Trim().ToUpper() == lotName.Trim().ToUpper())
											{
												// The part row is returned, not the lot or sequence
												// row; the first part whose assembly, sequence and
												// lot all match wins.
												return drIdentifier;
											}
										}
									}
								}
							}
						}
					}
				}

			}
			finally
			{
				partDataTable.CaseSensitive = prevCaseValue;
			}
			return null;
		}

		/// <summary>
		/// Narrows by part name and assembly mark like the other overload, then drawingIsSequence
		/// picks the last test. Sequence compares drawingSequenceName with the sequences of the
		/// part's assembly; any other value compares it with the sheet name of the assembly's main
		/// drawing. No lot is involved, and partName is not checked, so null searches for an empty
		/// external ID.
		/// </summary>
		public DataRow GetPartRow(DataTable partDataTable, string partName, string drawingSequenceName, string assemblyName, DrawingSequence drawingIsSequence)
		{
			string filter = String.Empty;
			DataRow[] selectedParts = null;

			if (partDataTable == null)
			{
				throw new ArgumentNullException(nameof(partDataTable));
			}

			if (String.IsNullOrWhiteSpace(drawingSequenceName))
			{
				throw new ArgumentNullException(nameof(drawingSequenceName));
			}

			if (String.IsNullOrWhiteSpace(assemblyName))
			{
				throw new ArgumentNullException(nameof(assemblyName));
			}

			if (String.IsNullOrWhiteSpace(assemblyName))
			{
				throw new ArgumentNullException(nameof(assemblyName));
			}

			Log.WriteLog(Enums.LogEventType.TRACE, String.Format("GetPartRow(DataTable partDataTable={0}, partName={1}, drawingSequenceName={2}, assemblyName={3})",
				partDataTable,
				partName,
				drawingSequenceName,
				assemblyName));

			// Saved and restored in finally, so the caller's table keeps its own case setting on
			// every exit path.
			bool prevCaseValue = partDataTable.CaseSensitive;
			try
			{
				if (partDataTable.Rows.Count > 0)
				{
					partDataTable.CaseSensitive = false;

					//Part name
					filter = String.Format("{0}='{1}'", FabTrolFactory.V38.FtColumnName.PartExternalID, partName?.Replace("'", "''"));
					selectedParts = partDataTable.Select(filter);

					if (selectedParts != null && selectedParts.Length > 0)
					{
						foreach (DataRow drPart in selectedParts)
						{
							//Assembly
							var drAssembly = this.GetAssemblyForID(drPart[FabTrolFactory.V38.FtColumnName.AssemblyID].ToInt32(-1)).Rows[0];
							string tempAssemblyName = drAssembly[FabTrolFactory.V38.FtColumnName.AssemblyMark].ToStringValue();
							if (tempAssemblyName != null)
							{
								if (tempAssemblyName.Trim().ToUpper() == assemblyName.Trim().ToUpper())
								{
									// Inside this switch, break leaves the switch and reaches the
									// return below, while continue skips to the next candidate
									// part.
									switch (drawingIsSequence)
									{
										case DrawingSequence.Sequence:
											DataTable sequenceTable = this.GetSequencesForAssembly(drPart[FabTrolFactory.V38.FtColumnName.AssemblyID].ToInt32(-1));
											bool sequenceMatched = false;
											if (sequenceTable.Rows.Count > 0)
											{
												foreach (DataRow drSequence in sequenceTable.Rows)
												{
													string proposedDrawingSequenceName = drSequence[FabTrolFactory.V38.FtColumnName.SequenceName].ToString();
													if (proposedDrawingSequenceName != null)
													{
														if (proposedDrawingSequenceName.Trim().ToUpper() == drawingSequenceName.Trim().ToUpper())
														{
															sequenceMatched = true;
															break;
														}
													}
												}
											}
											// No sequence of the assembly matched, so this part is
											// dropped and the next candidate is tried.
											if (!sequenceMatched)
											{
												continue;
											}
											break;
										default:
											// The main drawing ID is read from the assembly row,
											// and the first row of that drawing's table supplies
											// the SheetName that is compared.
											string tempDrawingSequenceName = FabTrolHelper.GetFirstRowValue(this.GetDrawingForID(drAssembly[FabTrolFactory.V38.FtColumnName.AssemblyMainDrawingID].ToInt32(-1)),
												FabTrolFactory.V38.FtColumnName.SheetName).ToStringValue();
											if (tempDrawingSequenceName != null)
											{
												if (tempDrawingSequenceName.Trim().ToUpper() == drawingSequenceName.Trim().ToUpper())
												{
													break;
												}
											}
											// The sheet name is missing or differs, so the next
											// candidate part is tried.
											continue;
									}

									return drPart;
								}
							}
						}
					}
				}
			}
			finally
			{
				partDataTable.CaseSensitive = prevCaseValue;
			}
			return null;
		}

		/// <summary>
		/// Gets the ID of the first employee.
		/// </summary>
		/// <returns>The ID of the first employee, or -1 if there are no employees.</returns>
		public int GetFirstEmployee()
		{
			int value;

			Log.WriteLog(Enums.LogEventType.TRACE, "GetFirstEmployee()");

			// The first employee is whichever row the worker's result lists first; no sorting
			// happens here.
			DataTable dtEmployees = this.GetAllEmployees();
			if (dtEmployees != null && dtEmployees.Rows.Count > 0)
			{
				value = dtEmployees.Rows[0][FabTrolFactory.V38.FtColumnName.EmployeeID].ToInt32(-1);

				Log.WriteLog(Enums.LogEventType.TRACE, $"GetFirstEmployee: {value}.");

				return value;
			}

			Log.WriteLog(Enums.LogEventType.TRACE, "No employees.");
			return -1;
		}

		public DataTable GetEmployeeForID(int employeeId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetEmployeeForID(int employeeId={employeeId})");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetEmployeeForID(employeeId));
		}

		public DataTable GetAllEmployees()
		{
			Log.WriteLog(Enums.LogEventType.TRACE, "GetAllEmployees()");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetAllEmployees());
		}

		public DataTable GetAllWorkAreas()
		{
			Log.WriteLog(Enums.LogEventType.TRACE, "GetAllWorkAreas()");

			DataTable dtWorkAreas = FabTrolHelper.xmlToDataTable(this.mFtWorker.GetAllWorkAreas());
			if (dtWorkAreas != null)
			{
				// The expression is evaluated by the DataTable itself, so a prefix "A" and a
				// description "Weld" show as "A Weld" and the column follows later edits to either
				// value.
				DataColumn dcConcatenatedColumn = new DataColumn();
				dcConcatenatedColumn.Expression = $"{FabTrolFactory.V38.FtColumnName.CenterMarkPrefix}+ ' ' +{FabTrolFactory.V38.FtColumnName.WorkAreaDescription}";
				dcConcatenatedColumn.ColumnName = FabTrolWorker.WorkAreaDisplayNameColumn;

				dtWorkAreas.Columns.Add(dcConcatenatedColumn);
			}

			return dtWorkAreas;
		}

		public DataTable GetAllProjects()
		{
			Log.WriteLog(Enums.LogEventType.TRACE, "GetAllProjects()");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetAllProjects());
		}

		public DataTable GetLotsForProject(int projectId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetLotsForProject(int projectId {projectId})");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetLotsForProject(projectId));
		}

		public DataTable GetSequencesForProject(int projectId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetSequencesForProject(int projectId={projectId})");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetSequencesForProject(projectId));
		}

		public DataTable GetAssembliesForProject(int projectId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetAssembliesForProject(int projectId={projectId})");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetAssembliesForProject(projectId));
		}

		public DataTable GetPartsForAssembly(int assemblyId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetPartsForAssembly(int assemblyId={assemblyId})");
			DataTable dtParts = FabTrolHelper.xmlToDataTable(this.mFtWorker.GetPartsForAssembly(assemblyId));
			// With ExternalID as the key, the table can be searched with Rows.Find on that value.
			if (dtParts != null)
			{
				//The primary key can be set to ExternalID because there can only be a 1 to 1 relationship
				dtParts.PrimaryKey = new DataColumn[] { dtParts.Columns[FabTrolFactory.V38.FtColumnName.PartExternalID] };
			}
			return dtParts;
		}

		public DataTable GetPartsForProject(int projectId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetPartsForProject(int projectId={projectId})");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetAllPartsForProject(projectId));
		}

		public DataTable GetDrawingForID(int drawingId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetDrawingForID(int drawingId={drawingId})");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetDrawingForID(drawingId));
		}

		public DataTable GetSequencesForAssembly(int assemblyId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetSequencesForAssembly(int assemblyId={assemblyId})");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetSequencesForAssembly(assemblyId));
		}

		public DataTable GetLotsForSequence(int sequenceId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetLotsForSequence(int sequenceId={sequenceId})");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetLotsForSequence(sequenceId));
		}

		public DataTable GetMainPartForAssembly(int assemblyId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetMainPartForAssembly(int assemblyId={assemblyId})");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetMainPartForAssembly(assemblyId));
		}

		public DataTable GetAssemblyInstanceForID(int assemblyInstanceId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetAssemblyInstanceForID(int assemblyInstanceId {assemblyInstanceId}");
			return FabTrolHelper.xmlToDataTable(this.mFtWorker.GetAssemblyInstanceForID(assemblyInstanceId));
		}

		public DataTable GetAssemblyForID(int assemblyId)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, $"GetAssemblyForID(int assemblyId {assemblyId}");
			DataTable dtAssembly = FabTrolHelper.xmlToDataTable(this.mFtWorker.GetAssemblyForID(assemblyId));
			// Keyed on AssemblyID, so a single assembly can be found in the table with Rows.Find.
			if (dtAssembly != null)
			{
				//The primary key can be set to AssemblyID because there can only be a 1 to 1 relationship
				dtAssembly.PrimaryKey = new DataColumn[] { dtAssembly.Columns[FabTrolFactory.V38.FtColumnName.AssemblyID] };
			}
			return dtAssembly;
		}

		#endregion

		#region Production Tracking

		/// <summary>
		/// Completes or uncompletes up to Math.Abs(quantity) part instances of partId through the
		/// two-pass PerformTrackingMethod, giving it the part instance methods and the
		/// PartInstanceID column.
		/// </summary>
		public int ProdTrackCompletePart(int employeeId, int workAreaId, int partId, int quantity)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, 
				$"ProdTrackCompletePart(int employeeId={employeeId}, int workAreaId={workAreaId}, int partId={partId}, int quantity={quantity})");
			return this.PerformTrackingMethod(employeeId, 
				workAreaId, 
				this.mFtWorker.SetParamPartInstanceID, 
				this.mFtWorker.ProdTrackCompletePartInstance,
				this.mFtWorker.ProdTrackUnCompletePartInstance,
				this.mFtWorker.GetPartInstancesForPart,
				FabTrolFactory.V38.FtColumnName.PartInstanceID,
				quantity,
				partId);
		}

		/// <summary>
		/// Acts on the assembly as a whole, in one call with validation off: the worker gets the
		/// absolute quantity and the assembly mark, and the sign picks the operation. A zero or
		/// negative quantity goes to the uncomplete call.
		/// </summary>
		public int ProdTrackCompleteAssembly(int employeeId, int workAreaId, int projectId, string assemblyMark, int quantity)
		{
			this.mFtWorker.SetParamResetAll();
			this.mFtWorker.SetParamEmployeeID(employeeId);
			this.mFtWorker.SetParamQuantityComplete(Math.Abs(quantity));
			this.mFtWorker.SetParamProjectID(projectId);
			this.mFtWorker.SetParamDeviceName(DeviceName);
			this.mFtWorker.SetParamWorkAreaID(workAreaId);
			this.mFtWorker.SetParamActionDate(DateTime.Now);
			this.mFtWorker.SetParamAssemblyMark(assemblyMark);
			this.mFtWorker.SetParamValidate(false);
			if (quantity > 0)
			{
				//quantityComplete is positive, complete it
				//quantityComplete is negative, uncomplete it
				return this.mFtWorker.ProdTrackCompleteAssembly();
			}

			return this.mFtWorker.ProdTrackUnCompleteAssembly();
		}

		/// <summary>
		/// Unlike the mark-based overload, this one works per assembly instance through
		/// PerformTrackingMethod, so a zero quantity returns 0 without calling the worker.
		/// </summary>
		public int ProdTrackCompleteAssembly(int employeeId, int workAreaId, int assemblyId, int quantity)
		{
			Log.WriteLog(Enums.LogEventType.TRACE, 
				$"ProdTrackCompleteAssembly(int employeeId={employeeId}, int workAreaId={workAreaId}, int assemblyId={assemblyId}, int quantity={quantity})");
			return this.PerformTrackingMethod(employeeId,
				workAreaId,
				this.mFtWorker.SetParamAssemblyInstanceID,
				this.mFtWorker.ProdTrackCompleteAssemblyInstance,
				this.mFtWorker.ProdTrackUnCompleteAssemblyInstance,
				this.mFtWorker.GetAssemblyInstancesForAssembly,
				FabTrolFactory.V38.FtColumnName.AssemblyInstanceID,
				quantity,
				assemblyId);
		}

		/// <summary>
		/// Names the assembly, sequence and lot by ID; positive quantities complete and zero or
		/// negative ones uncomplete, in a single call with validation off.
		/// </summary>
		public int ProdTrackCompleteAssemblySequenceLot(int employeeId, int workAreaId, int projectId, int assemblyId, int sequenceId, int lotId, int quantity)
		{
			this.mFtWorker.SetParamResetAll();
			this.mFtWorker.SetParamEmployeeID(employeeId);
			this.mFtWorker.SetParamQuantityComplete(1);
			this.mFtWorker.SetParamProjectID(projectId);
			this.mFtWorker.SetParamWorkAreaID(workAreaId);
			this.mFtWorker.SetParamAssemblyID(assemblyId);
			this.mFtWorker.SetParamSequenceID(sequenceId);
			this.mFtWorker.SetParamLotID(lotId);
			this.mFtWorker.SetParamDeviceName(DeviceName);
			this.mFtWorker.SetParamActionDate(DateTime.Now);
			this.mFtWorker.SetParamQuantityComplete(Math.Abs(quantity));
			this.mFtWorker.SetParamValidate(false);

			if (quantity > 0)
			{
				//quantityComplete is positive, complete it
				//quantityComplete is negative, uncomplete it
				return this.mFtWorker.ProdTrackCompleteAssemblySequenceLot();
			}

			return this.mFtWorker.ProdTrackUnCompleteAssemblySequenceLot();

		}

		/// <summary>
		/// Same as the ID-based overload, but the assembly, sequence and lot are given by mark and
		/// name, and the worker resolves them.
		/// </summary>
		public int ProdTrackCompleteAssemblySequenceLot(int employeeId, int workAreaId, int projectId, string assemblyMark, string sequenceName, string lotName, int quantity)
		{
			this.mFtWorker.SetParamResetAll();
			this.mFtWorker.SetParamEmployeeID(employeeId);
			this.mFtWorker.SetParamQuantityComplete(1);
			this.mFtWorker.SetParamProjectID(projectId);
			this.mFtWorker.SetParamSequenceName(sequenceName);
			this.mFtWorker.SetParamWorkAreaID(workAreaId);
			this.mFtWorker.SetParamAssemblyMark(assemblyMark);
			this.mFtWorker.SetParamLotName(lotName);
			this.mFtWorker.SetParamDeviceName(DeviceName);
			this.mFtWorker.SetParamActionDate(DateTime.Now);
			this.mFtWorker.SetParamQuantityComplete(Math.Abs(quantity));
			this.mFtWorker.SetParamValidate(false);

			if (quantity > 0)
			{
				//quantityComplete is positive, complete it
				//quantityComplete is negative, uncomplete it
				return this.mFtWorker.ProdTrackCompleteAssemblySequenceLot();
			}

			return this.mFtWorker.ProdTrackUnCompleteAssemblySequenceLot();
		}

		#endregion

		#region IDisposable Implementation

		public void Dispose()
		{
			Log.WriteLog(Enums.LogEventType.TRACE, "Dispose()");

			// Clears the association on the shared worker only when no other FabTrolWorker
			// instance of the same version is still in use.
			if (this.mFtWorker != null)
			{
				int useCount;
				FabTrolWorker.WorkerUseCounts.TryGetValue(this.mFabTrolInstance.Version, out useCount);
				// A version with no entry gives 0 here, which becomes -1 and still clears the
				// association.
				useCount--;
				FabTrolWorker.WorkerUseCounts[this.mFabTrolInstance.Version] = useCount;
				if (useCount <= 0)
				{
					this.mFtWorker.ClearAssociation();
				}
			}

			// With mFtWorker set to null, a second Dispose skips the count update above, so one
			// instance lowers the use count only once.
			this.mFabTrolInstance = null;
			this.mFtWorker = null;

			Log.WriteLog(Enums.LogEventType.TRACE, "FabTrolWorker disposed.");
		}

		#endregion

		/// <summary>
		/// Gets a <see cref="IFtWorker"/> object that corresponds to the passed in <see cref="FtVersion"/>.
		/// </summary>
		/// <remarks>
		/// <see cref="IFtWorker"/> instances are stored in a private dictionary so the same object is always returned for any given <see cref="FtVersion"/>.
		/// </remarks>
		/// <returns>A <see cref="IFtWorker"/> object that corresponds to the passed in <see cref="FtVersion"/>.</returns>
		private static IFtWorker GetFabTrol(FtVersion version)
		{
			if (Workers.ContainsKey(version))
			{
				return Workers[version];
			}

			//we have to create the FTWorker instance
			IFtWorker worker = FabTrolHelper.GetFtWorker(version);

			// Later calls for this version return this same object from the cache, so all
			// instances of the version share its association and parameters.
			Workers.Add(version, worker);

			return worker;
		}
	}
}
