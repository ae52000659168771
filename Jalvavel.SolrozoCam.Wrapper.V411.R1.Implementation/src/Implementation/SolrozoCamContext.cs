/*
 * Opens one named model from a models repository and exposes its context, version, backup date and
 * readiness. The repository and the context are created on first use and kept in fields, while
 * each property read wraps them in new wrapper objects. Set the model name before reading Context,
 * because the context is resolved only for a non-empty name and is then kept; only GetUserList
 * clears it. Backups either save the whole model or collect chosen entities and zip them on a
 * separate STA thread that the caller waits on. Configuration checks compare stored parameters
 * with expected values and can correct them inside one transaction.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Wpm.Implement.Manager;

using Directory = System.IO.Directory;
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
	public class SolrozoCamContext : SolrozoCamBase, ISolrozoCamContext
	{
		public override string Name
		{
			get
			{
				return "SolrozoCamContext";
			}
		}

		/// <summary>
		/// An empty name means no model is selected, so Context stays unresolved and IsReady
		/// returns false.
		/// </summary>
		string mModelName = "";

		public string ModelName
		{
			get => mModelName;

            // Changing the name does not clear a context that is already cached; GetUserList does
            // that itself before switching databases.
            set
			{
				mModelName = value;
			}
		}

		Wpm.Implement.Manager.IContext mContext;

		Wpm.Implement.Manager.IModelsRepository mModelsRepository;

		public InterfaceSolrozoCam.IModelsRepository ModelsRepository
		{

			get
			{
				if (mModelsRepository == null)
				{
					Log.WriteLog(LogEventType.Info, "Get current models repository",
						"", "");
					mModelsRepository = new Wpm.Implement.Manager.ModelsRepository();
					Log.WriteLog(LogEventType.Info, "Current models repository created",
						"", "");
				}
				// The inner repository is cached, but a new wrapper is built on every read.
				return new ImplementationSolrozoCam.ModelsRepository(mModelsRepository);
			}
		}

		public InterfaceSolrozoCam.IContext Context
		{
			get
			{
				if (mContext == null)
				{
					// With no model name set, mContext stays null and callers get a wrapper around
					// null.
					if (!string.IsNullOrEmpty(mModelName))
					{
						Log.WriteLog(LogEventType.Info, "Get ContextFactory for the " + mModelName,
							"", "");
						try
						{
							var repository = ModelsRepository;
							mContext = repository == null ? null : SolrozoCamHelper.ToModelsRepository(repository).GetModelContext(mModelName);
						}
						catch (System.Runtime.Serialization.SerializationException e)
						{
							// A serialization failure while the context is loaded is reported as
							// an argument error that names the model, with the original exception
							// kept as inner.
							throw (new ArgumentException(ModelName + " - Please Check The version of the ContextFactory", e));
						}
						Log.WriteLog(LogEventType.Info, "ContextFactory" + (mContext == null ? " not Exist" : " Exist") + " Database : " + mModelName,
							"", "");
					}
				}
				// A wrapper is returned even when no context was found, so callers test
				// InternalContext and not the wrapper itself.
				return new ImplementationSolrozoCam.Context(mContext);
			}
		}

		public System.Version ModelVersion
		{
			get
			{
				if (Context?.InternalContext == null)
					return null;
				// The kernel's version string must parse as System.Version, or Version.Parse
				// throws.
				return Version.Parse(SolrozoCamHelper.ToContext(Context).Kernel.Version.StringVersion);
			}
		}

		public DateTime? BackupDate
		{
			get
			{

				if (Context?.InternalContext == null) return null;

				var ctxt = Context;

				if (ctxt == null) return null;
				return SolrozoCamHelper.ToContext(ctxt).Model.LastBackup;
			}
		}

		public bool IsReady
		{
			get
			{
				// A model name with no context behind it throws here instead of returning false.
				if (!string.IsNullOrEmpty(ModelName) && ModelsRepository != null && Context?.InternalContext == null)
					throw (new ArgumentException(ModelName + " - No Repository or no context found"));

				// With no model name set, no model is open and the model is not ready.
				if (string.IsNullOrEmpty(ModelName))
					return false;

				// The model counts as ready once its kernel reports a version string.
				return SolrozoCamHelper.ToContext(Context).Kernel.Version.StringVersion != null;
			}
		}

		public SolrozoCamContext() : base()
		{
			Log.WriteLog(LogEventType.Info, "SolrozoCam Context", "", "");
		}

		/// <summary>
		/// The config values go through the ini tool first; the context is not resolved until
		/// Context is read.
		/// </summary>
		public SolrozoCamContext(string modelName, Dictionary<string, string> configValues) : base()
		{
			Log.WriteLog(LogEventType.Info, "SolrozoCam Context " + modelName + " initialisation", "", "");
			var tool = new SolrozoCamIniFile(); 


			tool.SetConfig(configValues);
			ModelName = modelName;
		}

		public bool Backup(string fileName, string comment, bool minimalBackup)
		{
			bool res;
			if (!minimalBackup)
			{
				try
				{
					// A full backup of the model; any exception is turned into a false result.
					res = Wpm.Implement.Manager.ModelBackup.Create().Backup(SolrozoCamHelper.ToContext(Context).Model, false, fileName, comment);
				}
				catch (Exception)
				{
					res = false;
				}
			}
			else
			{
				return MinimalBackup(fileName, comment);
			}


			return res;
		}

		/// <summary>
		/// Returns false for a null or empty list, when no nesting yields an entity, or when any
		/// step throws. The archive is written to fileName + ".zip".
		/// </summary>
		public bool BackupNestingList(string fileName, List<InterfaceSolrozoCam.INesting> listNesting)
		{
			bool res = false;
			try
			{
				if (listNesting != null && listNesting.Count > 0)
				{
					if (Directory.Exists(fileName))
					{
						Directory.Delete(fileName, true);
					}

					List<Wpm.Implement.Manager.IEntity> listEntity = new List<Wpm.Implement.Manager.IEntity>();
					foreach (var nesting in listNesting)
					{
						// Only nestings whose internal object is a Nesting with a non-null entity
						// are saved; the others are skipped without notice.
						if (nesting.InternalNesting is Actcut.NestingManager.Nesting n && n.NestingEntity !=null)
						{
							listEntity.Add(n.NestingEntity);
						}
					}

					if (listEntity != null && listEntity.Count > 0)
					{
						// The backup runs on its own STA thread and Join blocks the caller until
						// it ends, so the method stays synchronous. The result is true only when
						// the backup was written.
						ParameterizedThreadStart start = new ParameterizedThreadStart(BackupNestingListT);
						var param1 = new BackupParameters { FileName = fileName, EntityList = listEntity };
						Thread t1 = new System.Threading.Thread(start);
						t1.SetApartmentState(System.Threading.ApartmentState.STA);
						t1.Start(param1);
						t1.Join();
						res = param1.Success;
					}
				}
			}
			catch (Exception)
			{
			}
			return res;
		}

		public bool MinimalBackup(string fileName, string comment)
		{
			
			// An existing directory with this name is deleted recursively before the ".Solrozo"
			// archive is written next to it.
			if (Directory.Exists(fileName))
			{
				Directory.Delete(fileName, true);
			}
			var listEntity = BackupMinimalEntity(this);
			if (listEntity != null && listEntity.Count > 0)
			{
				ParameterizedThreadStart p = new ParameterizedThreadStart(BackupMinimalThread);
				var param = new BackupParameters { FileName = fileName, EntityList = listEntity, Comment = comment };
				Thread t1 = new System.Threading.Thread(p);
				t1.SetApartmentState(System.Threading.ApartmentState.STA);
				t1.Start(param);
				t1.Join();
				return param.Success;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true when at least one value differs from its expected value, so true means an
		/// error was found. The compound |= still calls every check after the first difference, so
		/// each wrong value is fixed in the same run.
		/// </summary>
		public bool CheckGlobalConfiguration(bool fixError)
		{

			try
			{

				bool res = false;


				Wpm.Implement.Manager.ITransaction t = null;
				if (fixError == true)
				{
					// A transaction is opened only when errors are to be fixed; the checks receive
					// null otherwise.
					t = SolrozoCamHelper.ToContext(Context).CreateTransaction();
				}


				res |= CheckValueConfiguration("Plus_machine_gui", "set_slat_center_cut_floor_option", (long)1, fixError, t);
				res |= CheckValueConfiguration("Plus_machine_gui", "Path_adjust_factor_for_sp2d_in", (long)1, fixError, t);

				res |= CheckValueConfiguration("Plus_machine_gui", "use_pp_on_sprite_for_plate_type", true, fixError, t);
				res |= CheckValueConfiguration("Settings", "Path_ratio_on_Cutting_Zone", 100d, fixError, t);
				res |= CheckValueConfiguration("Plus_machine_gui", "fly_up_down_after_edge_feature_cut", true, fixError, t);

				res |= CheckValueConfiguration("Plus_machine_gui", "belimited_movement", (long)1, fixError, t);



				if (fixError == true && res == true)
				{
					// Saved only if some value changed. For example, if only belimited_movement
					// differs, that one value is set and then saved here.
					t?.Save();
				}

				return res;



			}
			catch (Exception)
			{

				// Any failure is reported as an error in the configuration.
				return true;
			}


		}

		public Dictionary<int, string> GetDatabaseList()
		{
			try
			{
				SolrozoCamUtil util = new SolrozoCamUtil();
				Dictionary<int, string> list = new Dictionary<int, string>();


				foreach (var item in SolrozoCamHelper.ToModelsRepository(ModelsRepository).ModelList)
				{
					try
					{
						// A model is listed only when its major, minor and build numbers all match
						// util.Version, so a model that differs only in build number is left out.
						if (item.Kernel != null && util.Version.Major == item.ModelVersion.MajorNumber)
						{
							if (util.Version.Build == item.ModelVersion.BuildNumber)
							{
								if (util.Version.Minor == item.ModelVersion.MinorNumber)
								{
									// A repeated Id32 throws inside the per-item try, so that
									// later model is skipped and the earlier one is kept.
									list.Add(item.Id32, item.DatabaseName);
								}
							}
						}
					}
					catch (Exception)
					{
					}
				}
				return list;

			}
			catch
			{
				// A failure while reading the model list returns null, not an empty dictionary.
				return null;
			}

		}


		public Dictionary<int, string> GetUserList(string database)
		{
			try
			{
				Dictionary<int, string> list = new Dictionary<int, string>();
				// Changes ModelName as a side effect, and drops a context made for another model,
				// so the context is resolved for this database.
				if (mModelName != database)
					mContext = null;
				ModelName = database;
				UserList liste = new UserList(SolrozoCamHelper.ToContext(Context));
				liste.Fill();

				foreach (var item in liste)
				{
					// A repeated user Id32 throws here, and the whole call then returns null.
					list.Add(item.Id32, item.Name);
				}

				return list;

			}
			catch
			{
				return null;
			}

		}

		public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
		{
			Log.WriteLog(LogEventType.Info, $"Check if the Ini file and ConfigValues is same as Config values fix it if {fixError}", "", "");
			// The result comes straight from SolrozoCamIniFile.CheckIniFile.
			return (SolrozoCamIniFile.CheckIniFile(fixError, configValues, isSpEnv));
		}
		bool CheckValueConfiguration<T>(string tabName, string valueName, T newValue, bool fixError, Wpm.Implement.Manager.ITransaction t)
		{



			Wpm.Implement.Manager.IParameterValue parameterValue;
			T Value = default(T);
			bool res = false;
			parameterValue = SolrozoCamHelper.ToContext(Context).ParameterSetManager.GetParameterValue(tabName, valueName);
			// The stored value must have exactly type T, or the cast throws. That is why the
			// callers pass (long)1, true and 100d; the exception reaches CheckGlobalConfiguration,
			// which then returns true.
			Value = (T)parameterValue.GetValue();
			// True when the stored value differs from the expected one under the default equality
			// for T.
			res = !EqualityComparer<T>.Default.Equals(newValue, Value);
			if ((fixError == true) && (res == true))
			{
				parameterValue.SetValue(newValue);
				// The value is saved under the caller's transaction, which
				// CheckGlobalConfiguration saves later.
				parameterValue.Save(t);

			}
			return res;
		}

		/// <summary>
		/// Runs on the worker thread started by BackupNestingList. An exception is logged and
		/// Success keeps its default false, which the caller reads after Join.
		/// </summary>
		void BackupNestingListT(object o)
		{
			var info = (BackupParameters)o;
			try
			{
				info.Success = ModelBackup.Create().BackupZip(SolrozoCamHelper.ToContext(Context), info.EntityList, info.FileName + ".zip");
			}
			catch (Exception e)
			{
				Log.WriteLog(e, "BackupNestingList", "", false);
			}
		}

		void BackupMinimalThread(object o)
		{
			var info = (BackupParameters)o;
			try
			{
				// The archive goes to fileName + ".Solrozo" and carries the caller's comment.
				info.Success = ModelBackup.Create().BackupZip(SolrozoCamHelper.ToContext(Context), info.EntityList, info.FileName + ".Solrozo", info.Comment);
			}
			catch (Exception e)
			{
				Log.WriteLog(e, "MinimalBackup", "", false);
			}
		}

		/// <summary>
		/// Gathers every entity of the types in the first list, then the implemented entities
		/// behind the types in the second list, capped per implemented type. Types that throw are
		/// logged and skipped, so the result can be partial or empty.
		/// </summary>
		static List<Wpm.Implement.Manager.IEntity> BackupMinimalEntity(SolrozoCamContext context)
		{

			// The cap applies to each implemented entity type separately. With 2500 entries of one
			// type, the first 2000 are added and each of the other 500 logs a warning.
			var maxSize = 2000;
			List<Wpm.Implement.Manager.IEntity> list = new List<Wpm.Implement.Manager.IEntity>();
			List<string> entitiesList1 = GetEntitiesListForMinimalBackup();
			int entityTypeCounter1 = 0;
			foreach (string entityType in entitiesList1)
			{
				entityTypeCounter1++;
				try
				{
					var entityList = SolrozoCamHelper.ToContext(context.Context).EntityManager.GetEntityList(entityType);
					entityList.Fill(false);
					list.AddRange(entityList);
				}
				catch (Exception e)
				{
					Log.WriteLog(e, "BackupMinimalEntity", "", false);

				}
			}

			List<string> entitiesList2 = GetEntitiesListForMinimalBackupDevice();

			int entityTypeCounter = 0;
			foreach (string entityType in entitiesList2)
			{
				entityTypeCounter++;
				try
				{
					var aspMap = new Dictionary<string, long>();
					var tmpList = SolrozoCamHelper.ToContext(context.Context).EntityManager.GetEntityList(entityType);
					tmpList.Fill(false);

					int cntEnt = 0;
					foreach (var item in tmpList)
					{
						cntEnt++;
						if (item.ImplementedEntity != null)
						{
							var entityTypeToTest = item.ImplementedEntityType.Key;

							if (!aspMap.ContainsKey(entityTypeToTest))
							{
								aspMap.Add(entityTypeToTest, 0);
							}
							if (aspMap[entityTypeToTest] < maxSize)
							{
								aspMap[entityTypeToTest] = aspMap[entityTypeToTest] + 1;
								list.Add(item.ImplementedEntity);
							}
							else
							{
								Log.WriteLog(LogEventType.Warning, "To optimize backup time only a part is backuped for " + entityTypeToTest, "BackupMinimalEntity", "");
								aspMap[entityTypeToTest] = aspMap[entityTypeToTest] + 1;
							}
						}
					}

				}
				catch (Exception e)
				{
					Log.WriteLog(e, "BackupMinimalEntity", "", false);

				}




			}
			// Keeps the first entity for each type key joined with its id, so an entity reached
			// through both lists appears only once.
			var temp = list.GroupBy(x => x.EntityType.Key + x.Id.ToString()).Select(x => x.First()).ToList();
			list = temp;
			return list;
		}

		private static List<string> GetEntitiesListForMinimalBackup()
		{
			return new List<string>() { "knowledge_proto", "knowledge", "integration_profile", "drafter", "drafter_bus_code", "device_decoder" };



		}

		private static List<string> GetEntitiesListForMinimalBackupDevice()
		{
			return new List<string>() { "ulbd_sensor", "offset_device"};

		}

		/// <summary>
		/// Passed to the worker thread as its start argument. Success is written there and read by
		/// the caller after Join, which waits for the thread to finish.
		/// </summary>
		private class BackupParameters
		{
			public string FileName;
			public IList<Wpm.Implement.Manager.IEntity> EntityList;
			public string Comment;
			public bool Success;
		}

	}


}
