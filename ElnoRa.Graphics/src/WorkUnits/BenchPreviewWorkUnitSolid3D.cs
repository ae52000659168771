/*
 * Builds a 3D preview of a bench object on a background worker: it collects the roll, bench and
 * part solid data from the bench graphics, checks the collected solids, turns each solid into
 * display entities grouped by key, and finally loads five fixed blocks from embedded STEP
 * resources. DoWork drives the order InitializeData, LoadGraphicsData, then CheckGraphicsData
 * (only for undisplayable content), then RunModeling. The three SolidData dictionaries are the
 * state shared between loading, checking and modeling, while the entity dictionaries and blocks
 * are the results read through the internal properties. Cancellation is polled between steps, and
 * a canceled run leaves the later results null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using ThreadPool = ValvoNia.Base.Threading.ThreadPool;

namespace ElnoRa.Graphics.WorkUnits
{
	public class BenchPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
	{
		/// <summary>
		/// Roll solids keyed as in the bench's Rolls graphics; filled by LoadGraphicsData and read
		/// by CheckGraphicsData and AddRolls. A value may be null, because an entry that has only a
		/// Mesh is still added.
		/// </summary>
		private Dictionary<int, SolidData> rollSolids;

		/// <summary>
		/// Part solids keyed as in the bench's Parts graphics; filled by LoadGraphicsData and read
		/// by CheckGraphicsData and AddParts. A value may be null.
		/// </summary>
		private Dictionary<int, SolidData> partSolids;

		/// <summary>
		/// Bench solids keyed as in the bench's Bench graphics; filled by LoadGraphicsData and read
		/// by CheckGraphicsData and AddBench. A value may be null.
		/// </summary>
		private Dictionary<int, SolidData> benchSolids;

		/// <summary>
		/// Display entities per part key, built by AddParts. It stays null when there are no part
		/// solids or when the run is canceled before AddParts.
		/// </summary>
		private Dictionary<int, List<Entity>> parts;

		private Dictionary<int, List<Entity>> rolls;

		private Dictionary<int, List<Entity>> bench;

		/// <summary>
		/// The four conveyor blocks and benchParts are rebuilt from embedded resources on every
		/// modeling run. They are only stored here and are not added to the viewport by this class.
		/// </summary>
		private Block conveyorBegin;

		private Block conveyorEnd;

		private Block conveyorFoot;

		private Block conveyorPart;

		private Block benchParts;

		/// <summary>
		/// Written only by AddBench for extruded bench entities, and not reset by InitializeData.
		/// </summary>
		private double benchMaxX;

		internal Dictionary<int, List<Entity>> Parts => parts;

		internal Dictionary<int, List<Entity>> Rolls => rolls;

		internal Dictionary<int, List<Entity>> Bench => bench;

		internal Block ConvoyorBegin => conveyorBegin;

		internal Block ConvoyorEnd => conveyorEnd;

		internal Block ConvoyorFoot => conveyorFoot;

		internal Block ConvoyorPart => conveyorPart;

		internal Block BenchParts => benchParts;

		public BenchPreviewWorkUnitSolid3D(ViewportEyeshot3D viewport)
			: base(viewport)
		{
		}

		public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
		{
			// Registers the worker thread with the pool under a fixed name, but only when the
			// thread is unnamed and the pool list exists. Any failure here is swallowed, so
			// registration never stops the preview.
			try
			{
				if (string.IsNullOrEmpty(Thread.CurrentThread.Name) && ThreadPool.ThreadList != null)
				{
					Thread.CurrentThread.Name = EncryptedStrings.Get(2133);
					ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Drafter);
				}
			}
			catch
			{
			}
			// The base work runs outside the try below, so its exceptions reach the caller instead
			// of being stored.
			base.DoWork(worker, doWorkEventArgs);
			try
			{
				// Resets the collections first, so that solids and entities from an earlier run
				// cannot mix with this one.
				InitializeData();
				if (!LoadGraphicsData())
				{
					throw new GraphicException(EntityErrorType.Undefined, "");
				}
				// Undisplayable content must pass CheckGraphicsData before modeling, while
				// CombinedModel content goes straight to RunModeling. Any other content type, or a
				// failed check, throws. For example, CombinedModel never calls CheckGraphicsData.
				if ((graphics.ContentType == GraphicContentType.Undisplayable && CheckGraphicsData()) || graphics.ContentType == GraphicContentType.CombinedModel)
				{
					RunModeling();
					// After modeling, the content is marked Undisplayable, so a later DoWork on
					// the same graphics goes through CheckGraphicsData and also clears the
					// viewport in RunModeling.
					if (graphics != null && graphics.ContentType != GraphicContentType.Undisplayable)
					{
						graphics.ContentType = GraphicContentType.Undisplayable;
					}
				}
				else
				{
					throw new GraphicException(EntityErrorType.Undefined, "");
				}
				SetProgressBarText(Traduction.TradWord(EncryptedStrings.Get(2481)));
				RefreshProgressBar();
			}
			catch (Exception value)
			{
				// Exceptions from loading, checking and modeling, including the GraphicException
				// thrown above, are kept in the inherited field instead of being rethrown.
				exception = value;
			}
			finally
			{
				// Removes only a thread that carries the name assigned above. A thread that
				// already had another name keeps its pool registration.
				if (Thread.CurrentThread.Name == EncryptedStrings.Get(2133))
				{
					ThreadPool.RemoveThread(Thread.CurrentThread);
				}
			}
		}

		protected internal override void InitializeData()
		{
			base.InitializeData();
			// New dictionaries are created for the load step, and the result fields are set to
			// null so that stale entities are not exposed if modeling stops early.
			partSolids = new Dictionary<int, SolidData>();
			rollSolids = new Dictionary<int, SolidData>();
			benchSolids = new Dictionary<int, SolidData>();
			parts = null;
			rolls = null;
			bench = null;
			conveyorBegin = null;
			conveyorEnd = null;
			conveyorFoot = null;
			conveyorPart = null;
			benchParts = null;
		}

		protected override bool LoadGraphicsData()
		{
			// Any object that is not a bench returns false, which DoWork turns into a
			// GraphicException.
			if (graphics.Type == ObjectType.Bench)
			{
				BenchObject benchObject = (BenchObject)graphics;
				Dictionary<int, PartGraphics> rollGraphics = benchObject.Rolls;
				Dictionary<int, PartGraphics> partGraphicsList = benchObject.Parts;
				Dictionary<int, PartGraphics> benchGraphics = benchObject.Bench;
				if (rollGraphics != null && rollGraphics.Count > 0)
				{
					using (Dictionary<int, PartGraphics>.KeyCollection.Enumerator enumerator = rollGraphics.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							int current = enumerator.Current;
							PartGraphics partGraphics = rollGraphics[current];
							// Skips entries that have neither a profile solid nor a mesh. An entry
							// with only a mesh is stored with a null SolidData, which the later
							// steps skip.
							if (partGraphics.FastPartProfileSolid == null && partGraphics.Mesh == null)
							{
								continue;
							}
							if (!rollSolids.ContainsKey(current))
							{
								rollSolids.Add(current, partGraphics.FastPartProfileSolid);
							}
							// A cancel returns false partway through, so DoWork throws and the
							// partial dictionaries are left behind.
							if (IsCanceled())
							{
								return false;
							}
						}
					}
				}
				if (benchGraphics != null && benchGraphics.Count > 0)
				{
					using (Dictionary<int, PartGraphics>.KeyCollection.Enumerator enumerator = benchGraphics.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							int current = enumerator.Current;
							PartGraphics partGraphics = benchGraphics[current];
							if (partGraphics.FastPartProfileSolid == null && partGraphics.Mesh == null)
							{
								continue;
							}
							if (!benchSolids.ContainsKey(current))
							{
								benchSolids.Add(current, partGraphics.FastPartProfileSolid);
							}
							if (IsCanceled())
							{
								return false;
							}
						}
					}
				}
				if (partGraphicsList != null && partGraphicsList.Count > 0)
				{
					using (Dictionary<int, PartGraphics>.KeyCollection.Enumerator enumerator = partGraphicsList.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							int current = enumerator.Current;
							PartGraphics partGraphics = partGraphicsList[current];
							// Part entries are kept when they have a deformed mesh or a mesh, not
							// when they have a profile solid, so the stored FastPartProfileSolid
							// may be null.
							if (partGraphics.DeformedMesh == null && partGraphics.Mesh == null)
							{
								continue;
							}
							if (!partSolids.ContainsKey(current))
							{
								partSolids.Add(current, partGraphics.FastPartProfileSolid);
							}
							if (IsCanceled())
							{
								return false;
							}
						}
					}
				}
				return true;
			}
			return false;
		}

		protected override bool CheckGraphicsData()
		{
			SetProgressBarText(Traduction.TradWord(EncryptedStrings.Get(2457)));
			// A false result from RefreshProgressBar fails the check before any solid is looked
			// at.
			if (!RefreshProgressBar())
			{
				return false;
			}
			// Each non-null entry must hold a Solid that is an ExtrudedSolid or a SweptSolid,
			// since these are the only two kinds the Add methods convert. Any other kind returns
			// false, and DoWork then throws. Null entries are skipped without counting.
			if (rollSolids != null && rollSolids.Count > 0)
			{
				using (Dictionary<int, SolidData>.ValueCollection.Enumerator enumerator = rollSolids.Values.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						SolidData current = enumerator.Current;
						if (current != null)
						{
							if (current.Solid == null)
							{
								return false;
							}
							if (!(current.Solid is ExtrudedSolid) && !(current.Solid is SweptSolid))
							{
								return false;
							}
							// The progress range is widened by one for each accepted solid and
							// re-initialized each time. For example, 2 rolls, 1 bench solid and 3
							// parts raise pgbTotal by 6 over its starting value.
							pgbTotal++;
							InitializeProgressBar(pgbTotal);
							RefreshProgressBar();
						}
						if (IsCanceled())
						{
							return false;
						}
					}
				}
			}
			if (benchSolids != null && benchSolids.Count > 0)
			{
				using (Dictionary<int, SolidData>.ValueCollection.Enumerator enumerator = benchSolids.Values.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						SolidData current = enumerator.Current;
						if (current != null)
						{
							if (current.Solid == null)
							{
								return false;
							}
							if (!(current.Solid is ExtrudedSolid) && !(current.Solid is SweptSolid))
							{
								return false;
							}
							pgbTotal++;
							InitializeProgressBar(pgbTotal);
							RefreshProgressBar();
						}
						if (IsCanceled())
						{
							return false;
						}
					}
				}
			}
			if (partSolids != null && partSolids.Count > 0)
			{
				using (Dictionary<int, SolidData>.ValueCollection.Enumerator enumerator = partSolids.Values.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						SolidData current = enumerator.Current;
						if (current != null)
						{
							if (current.Solid == null)
							{
								return false;
							}
							if (!(current.Solid is ExtrudedSolid) && !(current.Solid is SweptSolid))
							{
								return false;
							}
							pgbTotal++;
							InitializeProgressBar(pgbTotal);
							RefreshProgressBar();
						}
						if (IsCanceled())
						{
							return false;
						}
					}
				}
			}
			return RefreshProgressBar();
		}

		protected override void RunModeling()
		{
			SetProgressBarText(Traduction.TradWord(EncryptedStrings.Get(2330)));
			// Nothing is built when the progress refresh fails or there is no viewport.
			if (RefreshProgressBar() && viewport != null)
			{
				// The viewport is cleared through multiThreading only for undisplayable content.
				// CombinedModel content keeps what the viewport already shows.
				if (graphics.ContentType == GraphicContentType.Undisplayable)
				{
					multiThreading.InvokeMethod(new MethodInvoker(ClearViewport));
				}
				// Each step is followed by a cancel check. A cancel leaves every later entity
				// dictionary or block at the null value that InitializeData set.
				AddBench();
				if (IsCanceled())
				{
					return;
				}
				AddRolls();
				if (IsCanceled())
				{
					return;
				}
				AddParts();
				if (IsCanceled())
				{
					return;
				}
				AddConveyorBegin();
				if (IsCanceled())
				{
					return;
				}
				AddConveyorEnd();
				if (IsCanceled())
				{
					return;
				}
				AddConveyorFoot();
				if (IsCanceled())
				{
					return;
				}
				AddConveyorPart();
				if (IsCanceled())
				{
					return;
				}
				AddPartBench();
				// The result of this last check is not used, because no step follows it.
				IsCanceled();
			}
		}

		protected virtual void AddBench()
		{
			if (benchSolids == null || benchSolids.Count <= 0)
			{
				return;
			}
			SetProgressBarText(Traduction.TradWord(EncryptedStrings.Get(2388)));
			if (!RefreshProgressBar())
			{
				return;
			}
			// Every key gets a list even when its solid is skipped, so the keys of bench always
			// match the keys of benchSolids.
			bench = new Dictionary<int, List<Entity>>();
			using (Dictionary<int, SolidData>.KeyCollection.Enumerator enumerator = benchSolids.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					if (!bench.ContainsKey(current))
					{
						bench.Add(current, new List<Entity>());
					}
					SolidData solidData = benchSolids[current];
					// An entry that is null, or that lacks its solid or element data, keeps an
					// empty entity list.
					if (solidData == null || solidData.Solid == null || solidData.ElementData == null)
					{
						continue;
					}
					PrimitiveSolid solid = solidData.Solid;
					if (solid is ExtrudedSolid)
					{
						// The viewport's tolerance is passed to the solid's entity generation. A
						// null or empty result adds nothing for that key.
						List<Entity> entities3D = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
						if (entities3D != null && entities3D.Count > 0)
						{
							using (List<Entity>.Enumerator enumerator2 = entities3D.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									Entity entity = enumerator2.Current;
									bench[current].Add(entity);
									// Holds the rounded maximum X of the last extruded bench
									// entity visited, because each entity overwrites it. For
									// example, BoxMax.X = 1234.6 gives 1235.
									benchMaxX = Math.Round(entity.BoxMax.X, 0);
									// For extruded bench entities, the element color only decides
									// whether the coloring applies. The entity is set to layer
									// coloring with a transparent color, not the element color.
									if (bench[current] != null && solidData.ElementData.Color != Color.Empty)
									{
										entity.ColorMethod = colorMethodType.byLayer;
										entity.Color = Color.Transparent;
									}
								}
							}
							// Cancellation is checked after each solid's entities are added.
							// Returning here also skips UpdateProgressBar.
							if (IsCanceled())
							{
								return;
							}
						}
					}
					else if (solid is SweptSolid)
					{
						List<Entity> entities3D2 = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
						if (entities3D2 != null && entities3D2.Count > 0)
						{
							using (List<Entity>.Enumerator enumerator2 = entities3D2.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									Entity entity = enumerator2.Current;
									bench[current].Add(entity);
									if (bench[current] == null || solidData.ElementData.Color == Color.Empty)
									{
										continue;
									}
									// Swept bench entities take the element color per entity. With
									// transparency shown, the alpha drops to 127: red (255,0,0)
									// becomes ARGB(127,255,0,0), about half opaque.
									entity.ColorMethod = colorMethodType.byEntity;
									entity.Color = solidData.ElementData.Color;
									if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
									{
										entity.Color = Color.FromArgb(127, entity.Color);
									}
								}
							}
							if (IsCanceled())
							{
								return;
							}
						}
					}
				}
			}
			// The progress bar is advanced once per group, not once per solid.
			UpdateProgressBar();
		}

		protected virtual void AddRolls()
		{
			if (rollSolids == null || rollSolids.Count <= 0)
			{
				return;
			}
			SetProgressBarText(Traduction.TradWord(EncryptedStrings.Get(2788)));
			if (!RefreshProgressBar())
			{
				return;
			}
			rolls = new Dictionary<int, List<Entity>>();
			using (Dictionary<int, SolidData>.KeyCollection.Enumerator enumerator = rollSolids.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					if (!rolls.ContainsKey(current))
					{
						rolls.Add(current, new List<Entity>());
					}
					SolidData solidData = rollSolids[current];
					if (solidData == null || solidData.Solid == null || solidData.ElementData == null)
					{
						continue;
					}
					PrimitiveSolid solid = solidData.Solid;
					if (solid is ExtrudedSolid)
					{
						List<Entity> entities3D = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
						if (entities3D != null && entities3D.Count > 0)
						{
							using (List<Entity>.Enumerator enumerator2 = entities3D.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									Entity entity = enumerator2.Current;
									rolls[current].Add(entity);
									// For rolls, the element color only gates the coloring.
									// Extruded rolls are set to yellow and swept rolls to black,
									// both with layer coloring.
									if (rolls[current] == null || solidData.ElementData.Color == Color.Empty)
									{
										continue;
									}
									entity.ColorMethod = colorMethodType.byLayer;
									entity.Color = Color.Yellow;
									// Transparency halves the alpha of the fixed roll color in the
									// same way as for bench entities.
									if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
									{
										entity.Color = Color.FromArgb(127, entity.Color);
									}
								}
							}
							if (IsCanceled())
							{
								return;
							}
						}
					}
					else if (solid is SweptSolid)
					{
						List<Entity> entities3D2 = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
						if (entities3D2 != null && entities3D2.Count > 0)
						{
							using (List<Entity>.Enumerator enumerator2 = entities3D2.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									Entity entity = enumerator2.Current;
									rolls[current].Add(entity);
									if (rolls[current] == null || solidData.ElementData.Color == Color.Empty)
									{
										continue;
									}
									entity.ColorMethod = colorMethodType.byLayer;
									entity.Color = Color.Black;
									if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
									{
										entity.Color = Color.FromArgb(127, entity.Color);
									}
								}
							}
							if (IsCanceled())
							{
								return;
							}
						}
					}
				}
			}
			UpdateProgressBar();
		}

		protected virtual void AddParts()
		{
			if (partSolids == null || partSolids.Count <= 0)
			{
				return;
			}
			SetProgressBarText(Traduction.TradWord(EncryptedStrings.Get(2967)));
			if (!RefreshProgressBar())
			{
				return;
			}
			// Part entities follow the same key and skip rules as bench and rolls. Both extruded
			// and swept parts take the element color per entity.
			parts = new Dictionary<int, List<Entity>>();
			using (Dictionary<int, SolidData>.KeyCollection.Enumerator enumerator = partSolids.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					if (!parts.ContainsKey(current))
					{
						parts.Add(current, new List<Entity>());
					}
					SolidData solidData = partSolids[current];
					if (solidData == null || solidData.Solid == null || solidData.ElementData == null)
					{
						continue;
					}
					PrimitiveSolid solid = solidData.Solid;
					if (solid is ExtrudedSolid)
					{
						List<Entity> entities3D = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
						if (entities3D != null && entities3D.Count > 0)
						{
							using (List<Entity>.Enumerator enumerator2 = entities3D.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									Entity entity = enumerator2.Current;
									parts[current].Add(entity);
									if (parts[current] == null || solidData.ElementData.Color == Color.Empty)
									{
										continue;
									}
									entity.ColorMethod = colorMethodType.byEntity;
									entity.Color = solidData.ElementData.Color;
									// Transparency sets the alpha of the part's element color to
									// 127.
									if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
									{
										entity.Color = Color.FromArgb(127, entity.Color);
									}
								}
							}
							if (IsCanceled())
							{
								return;
							}
						}
					}
					else if (solid is SweptSolid)
					{
						List<Entity> entities3D2 = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
						if (entities3D2 != null && entities3D2.Count > 0)
						{
							using (List<Entity>.Enumerator enumerator2 = entities3D2.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									Entity entity = enumerator2.Current;
									parts[current].Add(entity);
									if (parts[current] == null || solidData.ElementData.Color == Color.Empty)
									{
										continue;
									}
									entity.ColorMethod = colorMethodType.byEntity;
									entity.Color = solidData.ElementData.Color;
									if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
									{
										entity.Color = Color.FromArgb(127, entity.Color);
									}
								}
							}
							if (IsCanceled())
							{
								return;
							}
						}
					}
				}
			}
			UpdateProgressBar();
		}

		protected virtual void AddConveyorBegin()
		{
			// Reads the embedded STEP resource synchronously. When the reader yields no entities,
			// the block is left empty, not null.
			conveyorBegin = new Block(EncryptedStrings.Get(3047));
			using (MemoryStream stream = new MemoryStream(ElnoRa.Graphics.Properties.Resources.debut_convoyeur))
			{
				ReadSTEP readSTEP = new ReadSTEP(stream);
				readSTEP.DoWork();
				if (readSTEP.Entities != null && readSTEP.Entities.Length != 0)
				{
					Entity[] entities = readSTEP.Entities;
					for (int i = 0; i < entities.Length; i++)
					{
						conveyorBegin.Entities.Add(entities[i]);
					}
				}
			}
		}

		protected virtual void AddConveyorEnd()
		{
			// Same steps as AddConveyorBegin, using a different resource and block name.
			conveyorEnd = new Block(EncryptedStrings.Get(3025));
			using (MemoryStream stream = new MemoryStream(ElnoRa.Graphics.Properties.Resources.fin_convoyeur))
			{
				ReadSTEP readSTEP = new ReadSTEP(stream);
				readSTEP.DoWork();
				if (readSTEP.Entities != null && readSTEP.Entities.Length != 0)
				{
					Entity[] entities = readSTEP.Entities;
					for (int i = 0; i < entities.Length; i++)
					{
						conveyorEnd.Entities.Add(entities[i]);
					}
				}
			}
		}

		protected virtual void AddConveyorFoot()
		{
			// Same steps as AddConveyorBegin, using the conveyor foot resource.
			conveyorFoot = new Block(EncryptedStrings.Get(3037));
			using (MemoryStream stream = new MemoryStream(ElnoRa.Graphics.Properties.Resources.poteau_convoyeur))
			{
				ReadSTEP readSTEP = new ReadSTEP(stream);
				readSTEP.DoWork();
				if (readSTEP.Entities != null && readSTEP.Entities.Length != 0)
				{
					Entity[] entities = readSTEP.Entities;
					for (int i = 0; i < entities.Length; i++)
					{
						conveyorFoot.Entities.Add(entities[i]);
					}
				}
			}
		}

		protected virtual void AddConveyorPart()
		{
			// Same steps as AddConveyorBegin, using the rail resource for the conveyor part block.
			conveyorPart = new Block(EncryptedStrings.Get(2861));
			using (MemoryStream stream = new MemoryStream(ElnoRa.Graphics.Properties.Resources.rail_convoyeur_100mm))
			{
				ReadSTEP readSTEP = new ReadSTEP(stream);
				readSTEP.DoWork();
				if (readSTEP.Entities != null && readSTEP.Entities.Length != 0)
				{
					Entity[] entities = readSTEP.Entities;
					for (int i = 0; i < entities.Length; i++)
					{
						conveyorPart.Entities.Add(entities[i]);
					}
				}
			}
		}

		protected virtual void AddPartBench()
		{
			// Same steps as AddConveyorBegin, using the Banc resource. Because it runs last, a
			// cancel at any earlier step leaves benchParts null.
			benchParts = new Block(EncryptedStrings.Get(2934));
			using (MemoryStream stream = new MemoryStream(ElnoRa.Graphics.Properties.Resources.Banc))
			{
				ReadSTEP readSTEP = new ReadSTEP(stream);
				readSTEP.DoWork();
				if (readSTEP.Entities != null && readSTEP.Entities.Length != 0)
				{
					Entity[] entities = readSTEP.Entities;
					for (int i = 0; i < entities.Length; i++)
					{
						benchParts.Entities.Add(entities[i]);
					}
				}
			}
		}

		/// <summary>
		/// Wraps the viewport call in a parameterless method so that it can be passed as a
		/// MethodInvoker.
		/// </summary>
		private void ClearViewport()
		{
			viewport.ClearViewport(false);
		}
	}
}
