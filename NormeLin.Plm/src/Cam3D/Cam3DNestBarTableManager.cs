/*
 * Keeps a table of nest-bar rows and fills its shared update context with the related tables those
 * rows point to. UpdateTableContext collects the distinct bar, nesting and nst ids from the rows,
 * then, depending on the context level, registers loaders for the neststk, nestdet, nest-item,
 * nest-bar and nesting tables. It builds child managers over the neststk and nestdet tables on the
 * first pass and on later passes only copies its level and mode into them. OnDispose releases both
 * child managers.
 */
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using System;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NormeLin.Plm.Cam3D
{
	/// <summary>
	/// 3D nestbar 表格管理
	/// </summary>
	[DebuggerDisplay("NbRows={this.rows.Count}")]
	public sealed class Cam3DNestBarTableManager : Cam3DTableManager<Cam3DNestBarRowManager>
	{
		#region 构造
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="table">表格项</param>
		/// <param name="context">刷新环境</param>
		public Cam3DNestBarTableManager(SOLVEVAN_Cam3DTableItem table, Cam3DUpdateContext context = null) : base(table, context)
		{
		}
		#endregion 构造

		#region 异构函数
		/// <summary>
		/// Base disposal runs first, then each child manager is disposed and its field cleared so a
		/// repeated dispose skips it.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
			if (nestdetManager != null)
			{
				nestdetManager.Dispose();
				nestdetManager = null;
			}
			if (neststkManager != null)
			{
				neststkManager.Dispose();
				neststkManager = null;
			}
		}
		#endregion 异构函数

		#region 异构函数
		/// <summary>
		/// 加载出具体的数据
		/// </summary>
		protected override void OnLoad()
		{
			base.OnLoad();

			// Loading always rebuilds the context, so the related tables follow the rows just
			// loaded.
			this.UpdateTableContext();
		}
		#endregion 异构函数

		#region 方法
		/// <summary>
		/// 更新 DataTable 的上下文管理 <see cref="P:NormeLin.Plm.SP_Cam3DTableManager`2.Context" />。
		/// 并删除记录表格中没有使用到行的环境信息 <see cref="f:NormeLin.Plm.Cam3D.Cam3DUpdateContext.Jet" />，如果指定了更新等级
		/// 则会根据等级更新相应的表格到 Context 中。除了这些操作，如果重写类型可以添加其他新的操作
		/// </summary>
		public override void UpdateTableContext()
		{
			int i;

			// Clearing first removes tables from any earlier pass, so an empty row set leaves the
			// context empty instead of stale.
			this.Context.ClearTable();

			if (this.Rows == null || this.Rows.Count <= 0)
				return;

			// The three sets gather distinct ids; the loader delegates below capture them, so they
			// must be complete before any loader is registered.
			var item = new
			{
				barIds = new HashSet<int>(),
				nesIds = new HashSet<int>(),
				nstIds = new HashSet<int>(),
			};

			for (i = 0; i < this.Rows.Count; i++)
			{
				// -1 is the fallback passed to ToInt32, and only ids above -1 are kept, so rows
				// with no usable id add nothing.
				var bar_Id = this.Rows[i].NestBarBaseRow.BAR_ID.ToInt32(-1);
				if (bar_Id > -1 && !item.barIds.Contains(bar_Id))
				{
					item.barIds.Add(bar_Id);
				}
				var nst_Id = this.Rows[i].NestBarBaseRow.NST_ID.ToInt32(-1);
				if (nst_Id > -1)
				{
					if (!item.nstIds.Contains(nst_Id))
						item.nstIds.Add(nst_Id);
				}
				var nes_ID = this.Rows[i].NestBarBaseRow.NES_ID.ToInt32(-1);
				if (nes_ID > -1)
				{
					if (!item.nesIds.Contains(nes_ID))
						item.nesIds.Add(nes_ID);
				}
			}

			//**WARN** must before nestdet
			if (this.Context.Level == Cam3DUpdateLevel.All || this.Context.IsMinimumLevel(Cam3DUpdateLevel.Register))
			{
				var neststk_Table = this.Context.AddLoadingTable<Neststk_Table>(Cam3DUpdateContextSource.Neststk, () =>
				{
					return Neststk_Factory.GetByIds(item.nstIds);
				});
				if (neststk_Table != null)
				{
					// The child manager is built and loaded only once; later passes reuse it and
					// just copy the current level and mode, so its rows are not reloaded here.
					if (this.neststkManager == null)
					{
						// 建立 MasterDetail 结构
						this.neststkManager = new Cam3DNeststkTableManager(neststk_Table);
						this.neststkManager.Context.Level = this.Context.Level;
						this.neststkManager.Context.Mode = this.Context.Mode;
						this.neststkManager.Load();
					}
					else
					{
						this.neststkManager.Context.Mode = this.Context.Mode;
						this.neststkManager.Context.Level = this.Context.Level;
					}
				}
			}

			// Detail-level tables are added only for level All or when the context reaches at
			// least Detail.
			if (this.Context.Level == Cam3DUpdateLevel.All || this.Context.IsMinimumLevel(Cam3DUpdateLevel.Detail))
			{
				var nestdet_Table = this.Context.AddLoadingTable<Nestdet_Table>(Cam3DUpdateContextSource.Nestdet, () =>
				{
					// 一定要后面再加载 nestdet ，否则生成的 nestbar 行会找不到 nestdet 主档
					return Nestdet_Factory.GetByBarIds(item.barIds, true);
				});

				this.Context.AddLoadingTable<NestItem_Table>(Cam3DUpdateContextSource.NestItem, () =>
				{
					// 获取 dataTable
					return NestItem_Factory.GetBarAndSubbarsByIds(item.barIds);
				});
				this.Context.AddLoadingTable<NestBar_Table>(Cam3DUpdateContextSource.Nestbar, () =>
				{
					// 获取 dataTable
					return NestBar_Factory.GetBarAndSubbarsByIds(item.barIds.ToArray());
				});
				this.Context.AddLoadingTable<Nesting_Table>(Cam3DUpdateContextSource.Nesting, () =>
				{
					return Nesting_Factory.GetByIds(item.nesIds);
				});

				// A null nestdet table leaves any existing child manager with its previous level
				// and mode.
				if (nestdet_Table != null)
				{
					if (this.nestdetManager == null)
					{
						// 建立 MasterDetail 结构
						this.nestdetManager = new Cam3DNestdetTableManager(nestdet_Table);
						this.nestdetManager.Context.Level = this.Context.Level;
						this.nestdetManager.Context.Mode = this.Context.Mode;
						this.nestdetManager.Load();
					}
					else
					{
						this.nestdetManager.Context.Mode = this.Context.Mode;
						this.nestdetManager.Context.Level = this.Context.Level;
					}
				}
			}
		}
		#endregion 方法

		#region 变量
		/// <summary>
		/// Child managers live as long as this manager and are released in OnDispose.
		/// </summary>
		private Cam3DNestdetTableManager nestdetManager;
		private Cam3DNeststkTableManager neststkManager;
		#endregion 变量
	}
}
