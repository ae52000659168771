/*
 * Builds one manager of type T for each row of a table item's table, links each row back to its
 * manager, and keeps an update context whose change event clears the cached Cam3D. Update clears
 * that cache, reloads the rows and calls Update on each row manager. Save, UpdateFromCam3D and the
 * row loops return early while the context suspends updating or when there are no rows. The
 * manager adds itself to the table item's Managers list on construction. On disposal it removes
 * itself, unlinks and deep-disposes the current row managers, deep-disposes those kept from
 * earlier loads, and disposes the context only when it is the owner.
 */
namespace NormeLin.Plm
{
	using System.Collections.Generic;

	using ValvoNia.Cad.Cam3D;
	using ValvoNia.Base;
	using NormeLin.Plm.Production;

	public abstract class Cam3DTableManager<T> : SOLVEVAN_Cam3DTableManager, SOLVEVAN_Cam3DManager, System.IDisposable
		where T : Cam3DRowManager, new()
	{
		#region Fields

		private SOLVEVAN_Cam3DTableItem tableItem;
		private List<T> rows = null;
		private List<T> earlierRows = new List<T>();
		private ValvoNia.Cad.Cam3D.Cam3D cam3D;
		private Cam3DUpdateContext context = null;
		private bool disposed;

		#endregion Fields

		#region Properties

		public List<T> Rows
		{
			get => rows;
		}

		public SOLVEVAN_Cam3DTableItem Table
		{
			get => tableItem;
		}

		public ValvoNia.Cad.Cam3D.Cam3D Cam3D
		{
			get
			{
				// Reading Cam3D sets the context to full level before refreshing, so later callers
				// also see Context.Level as Full.
				Context.Level = Cam3DUpdateLevel.Full;
				UpdateCam3D();
				return cam3D;
			}
		}

		public Cam3DUpdateContext Context
		{
			get => context;
		}

		public bool Disposed
		{
			get => disposed;
		}

		#endregion Properties

		#region Ctor

		public Cam3DTableManager(SOLVEVAN_Cam3DTableItem table, Cam3DUpdateContext context = null)
		{
			this.tableItem = table;
			this.context = context;
			rows = new List<T>();
			this.cam3D = null;
			// When no context is passed in, the manager creates its own; OnDispose later disposes
			// a context only when its Owner is this manager.
			if (this.context == null)
				this.context = new Cam3DUpdateContext(this);
			// Any change event from the context clears the cached Cam3D through
			// Cam3DUpdateContextChangedHandler, and OnDispose unsubscribes it again.
			this.context.Cam3DUpdateContextChanged += Cam3DUpdateContextChangedHandler;
			if (tableItem.Managers != null)
			{
				// The Contains check keeps the manager from being listed twice in Managers.
				if (!tableItem.Managers.Contains(this))
					tableItem.Managers.Add(this);
			}
		}

		#endregion Ctor

		#region Methods

		#region Main

		public void Load() => OnLoad();

		public virtual void Update(bool updateTable = false, bool initCheckingState = true, bool updateWeight = false)
		{
			if (!context.SuspendUpdating)
			{
				// Clear drops the cached Cam3D before Load replaces the row list, so the cache is
				// never kept against the rebuilt rows.
				Clear();
				Load();
				if (rows is null || rows.Count == 0)
					return;
				for (int i = 0; i < rows.Count; i++)
				{
					rows[i].Update(true, true);
				}
				// In manual mode the manager is added back to Managers if it is no longer there.
				if (context.Mode == Cam3DUpdateMode.Manual)
					if (!tableItem.Managers.Contains(this))
						tableItem.Managers.Add(this);
			}
		}

		public virtual ValvoNia.Cad.Cam3D.Cam3D GetCam3D(Cam3DUpdateLevel level)
		{
			context.Level = level;
			UpdateCam3D();
			return cam3D;
		}

		public virtual void UpdateCam3D(bool forceUpdate = false)
		{
			if (cam3D is null || forceUpdate)
			{
				// Only an empty row list triggers a reload; with rows already loaded, forceUpdate
				// changes nothing here.
				if (rows.Count == 0)
					Load();
			}
		}

		public virtual void UpdateFromCam3D()
		{
			if (context.SuspendUpdating)
				return;
			if (rows is null || rows.Count == 0)
				return;
			for (int i = 0; i < rows.Count; i++)
			{
				rows[i].UpdateFromCam3D();
			}
		}

		public virtual void UpdateGraphics(bool forceUpdate = false)
		{
			if (cam3D is null || forceUpdate)
			{
				if (rows.Count == 0)
					Load();
			}
		}

		public virtual T GetRowManager<U>(U row)
			where U : Row => (T)row.GetRowManager(this);

		public abstract void UpdateTableContext();

		public virtual void Clear() => cam3D = null;

		public virtual void Save()
		{
			if (context.SuspendUpdating)
				return;
			if (rows is null || rows.Count == 0)
				return;
			// Deletions are saved before updates, and rows is checked again afterwards so
			// SaveUpdate runs only if rows remain.
			SaveDelete();
			if (rows.Count > 0)
			{
				SaveUpdate();
			}
		}

		public virtual void SaveDelete()
		{
			if (context.SuspendUpdating)
				return;
			if (rows is null || rows.Count == 0)
				return;
		}

		public virtual void SaveUpdate()
		{
			if (context.SuspendUpdating)
				return;
			if (rows is null || rows.Count == 0)
				return;
		}

		public void Dispose()
		{
			// A second Dispose is ignored.
			if (disposed)
				return;
			// OnDispose runs before the flag is set, so if it throws, the manager stays undisposed
			// and a later Dispose tries again.
			OnDispose();
			disposed = true;
		}

		#endregion Main

		#region Protected

		protected virtual void OnLoad()
		{
			if (tableItem != null)
			{
				var table = tableItem.GetTable();
				// When GetTable returns null, the existing rows are left as they are.
				if (table != null)
				{
					// Keeps the managers from an earlier load, which callers may still be using, so
					// that OnDispose disposes them too, then replaces the list.
					if (rows is not null)
						earlierRows.AddRange(rows);
					rows = new List<T>();
					foreach (NormeLin.SP_DataRow row in table.Rows)
					{
						// T is built through a constructor taking the row and this manager; the
						// new() constraint does not guarantee that constructor, and a T lacking it
						// makes CreateInstance throw MissingMethodException.
						T manager = (T)System.Activator.CreateInstance(typeof(T),
							new object[] { row.Row, this });
						if (manager != null)
						{
							// A data row without an underlying Row still gets a manager, but no
							// back link is stored for it.
							if (row.Row != null)
								row.Row.SetRowManager(this, manager);
							rows.Add(manager);
						}
					}
				}
			}
		}

		protected virtual void Cam3DUpdateContextChangedHandler(object sender,
			System.EventArgs e)
		{
			// A change from any context, not only this manager's own, clears the cached Cam3D.
			if (sender is not null && sender is Cam3DUpdateContext)
			{
				Clear();
			}
		}

		protected virtual void OnDispose()
		{
			if (tableItem.Managers != null)
			{
				if (tableItem.Managers.Contains(this))
					tableItem.Managers.Remove(this);
			}
			if (rows is not null)
			{
				// Each row's link to this manager is set to null before the row manager is
				// deep-disposed.
				foreach (Cam3DRowManager manager in rows)
				{
					if (manager.Row is not null)
					{
						if (manager.Row.Row is not null)
							manager.Row.Row.SetRowManager(this, null);
					}
					manager.DisposeDeep();
				}
			}
			// Managers kept from earlier loads are deep-disposed as well, but their rows are not
			// unlinked here.
			foreach (T manager in earlierRows)
				manager.DisposeDeep();
			earlierRows.Clear();
			if(context is not null)
			{
				context.Cam3DUpdateContextChanged -= Cam3DUpdateContextChangedHandler;
				// A context passed in by the caller is only unsubscribed, not disposed, unless
				// this manager is its Owner.
				if (context.Owner == this)
					context.Dispose();
				context = null;
			}
			cam3D = null;

		}

		#endregion Protected

		#endregion Methods

		#region SOLVEVAN_Cam3DTableManager

		SOLVEVAN_Cam3DRowManager SOLVEVAN_Cam3DTableManager.GetRowManager<U>(U row) => this.GetRowManager(row);

		#endregion SOLVEVAN_Cam3DTableManager
	}
	

}
