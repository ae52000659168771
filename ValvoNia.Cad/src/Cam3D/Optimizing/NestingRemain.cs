/*
 * Holds the data shared by bar and plate remains of a nesting: the profile item it comes from, the
 * cutting nesting that produced it, a scrap flag, a remain type, a guid and a file name. Lookup
 * methods resolve these ids through the owning Cam3D model, and graphics are built lazily and
 * cached. A cam text is kept in the model's PartData.Cams list, keyed by this remain's own id.
 * Subclasses extend the equality operator by casting to this type and then comparing their own
 * fields.
 */
using System;
using System.Diagnostics;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.Graphics;
using Jalvavel.Graphics;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, IsScrap={this.isScrap}]")]
	public abstract class NestingRemain : Cam3DList<ICam3DItem>
	{
		/// <summary>
		/// profileItemId and cuttingNestingId use -1 for no reference, and the lookups return null
		/// for any negative id.
		/// </summary>
		protected int profileItemId;
		protected int cuttingNestingId;
		protected bool isScrap;
		protected NestingRemainType type;
		protected string guid;
		protected string filename;

		private NestingRemainObject graphics;


		public int ProfileItemId { get => profileItemId; set => profileItemId = value; }
		public int CuttingNestingId { get => cuttingNestingId; set => cuttingNestingId = value; }
		public bool IsScrap { get => isScrap; set => isScrap = value; }
		public NestingRemainType Type { get => type; set => type = value; }
		public string Guid { get => guid; set => guid = value; }
		public string Filename { get => filename; set => filename = value; }


		protected NestingRemain(ItemType nestingRemain) : base(nestingRemain)
		{
			profileItemId = -1;
			cuttingNestingId = -1;
			isScrap = false;
			type = NestingRemainType.Undefined;
			guid = null;
			filename = null;
		}

		protected NestingRemain(NestingRemain clone) : base(clone)
		{
			profileItemId = clone.profileItemId;
			cuttingNestingId = clone.cuttingNestingId;
			isScrap = clone.IsScrap;
			type = clone.Type;
			if (!string.IsNullOrEmpty(clone.Guid)) guid = (string)clone.Guid.Clone();
			if (!string.IsNullOrEmpty(clone.Filename)) filename = (string)clone.Filename.Clone();
		}

		public override object Clone()
		{
			return null;
		}

		/// <summary>
		/// Compares only the fields declared here, so when both operands are typed as
		/// NestingRemain, subclass fields such as LinearPosition or Face play no part.
		/// </summary>
		public static bool operator ==(NestingRemain left, NestingRemain right)
		{
			if ((object)left == null)
			{
				if ((object)right == null) return true;
			}

			if ((object)left == null) return false;
			if ((object)right == null) return false;

			return left.ProfileItemId == right.ProfileItemId &&
			   left.Type == right.Type &&
			   left.CuttingNestingId == right.CuttingNestingId &&
			   left.Guid == right.Guid &&
			   left.IsScrap == right.IsScrap &&
			   left.Filename == right.Filename;
		}

		public static bool operator !=(NestingRemain left, NestingRemain right)
		{
			return !(left == right);
		}

		public bool Equals(NestingRemain other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			if (other is NestingRemain && this == (NestingRemain)other) return true;
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// The is Cam3D test also rejects a null owner, and the cutting that is found is cast to
		/// BarNesting.
		/// </summary>
		public BarNesting GetCutting()
		{
			if(cuttingNestingId > -1)
			{
				if (ItemCam3D is Cam3D) return (BarNesting)ItemCam3D.Optimizing.Cuttings.GetItemById(cuttingNestingId);
			}
			return null;
		}


		/// <summary>
		/// Any exception or null graphics object leaves the cache null, so GetGraphics rebuilds it
		/// on its next call.
		/// </summary>
		public void UpdateGraphics()
		{
			try
			{
				graphics = null;
				var gm = new NestingRemainGraphicsManager(this);
                if (gm == null) return;

				var go = gm.GetGraphicsObject();
				if (go == null) return;

				graphics = (NestingRemainObject)go;
			}
			catch
			{ }
		}

		/// <summary>
		/// Provides access to the GraphicsObject object
		/// </summary>
		/// <param name="forceUpdate">forceUpdate=false, will be updated if necessary</param>
		/// <returns>NestingRemainObject</returns>
		public GraphicsObject GetGraphics(bool forceUpdate = false)
		{
			if (forceUpdate || graphics == null) UpdateGraphics();
			return graphics;
		}

		/// <summary>
		/// Works through GetProfileItem, so it returns null when the profile item id is unset or
		/// the owner is not a Cam3D.
		/// </summary>
		public ValvoNia.Cad.Cam3D.BaseData.Profile GetProfile()
		{
			var remainProfileItem = GetProfileItem();
			if (remainProfileItem != null) return remainProfileItem.GetProfile();
			return null;
		}

		public ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem GetProfileItem()
		{
			if (profileItemId > -1)
			{
				if (ItemCam3D is Cam3D) return (ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem)ItemCam3D.ProfileItems.NestingRemainProfileItems.GetItemById(profileItemId);
			}
			return null;
		}

		public ValvoNia.Cad.Cam3D.ProfileItems.NestingRemainProfileItem GetNestingRemainProfileItem()
		{
			if(profileItemId > -1)
			{
				if (ItemCam3D is Cam3D) return ItemCam3D.ProfileItems.NestingRemainProfileItems.GetItemById(profileItemId);
			}
			return null;
		}

		public void UpdateRemainProfileDimensions()
		{

        }

        /// <summary>
        /// Scans the model's cams for the first one whose PartId equals this remain's id, not its
        /// profileItemId.
        /// </summary>
        public PartCam GetCam()
		{
			if (ItemCam3D is Cam3D)
			{
				foreach (PartCam element in ItemCam3D.PartData.Cams)
				{
					if (element.PartId != id) continue;
					return element;
				}
			}
			return null;
		}

		/// <summary>
		/// Needs a Cam3D owner, a non-negative id and a non-empty string. It then replaces the
		/// first existing cam for this id with a new one and returns it; otherwise it returns null
		/// and leaves the list unchanged.
		/// </summary>
		public PartCam SetCam(string camString)
		{
			if (ItemCam3D is Cam3D)
			{
				if (id > -1)
				{
					if (!string.IsNullOrEmpty(camString))
					{
						var removeCam = GetCam();
                        if (removeCam != null) ItemCam3D.PartData.Cams.Remove(removeCam);

						var cam = new PartCam(id, camString);
						ItemCam3D.PartData.Cams.Add(cam);
						return cam;
					}
				}
			}
			return null;
		}

		public PartCam GenerateCam()
		{
			var camString = string.Empty;

			if (!string.IsNullOrEmpty(camString))
			{
				return SetCam(camString);
			}

			return null;
		}

	}
}
