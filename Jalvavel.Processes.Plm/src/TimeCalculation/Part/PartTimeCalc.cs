/*
 * Base for per-part time calculators. Each calculator is configured from either a nesting detail
 * row or a part row through a Configure overload. The nesting detail row takes precedence wherever
 * both are set. Without a row, the ids read -1, and GetCam3D and GetCam throw. The part tool row
 * is either passed in or looked up lazily from Parameters with the piece id and TolId. OnDispose
 * releases each row's manager and clears the rows.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using System;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	public abstract class PartTimeCalc : TimeCalculationBase
	{
		public int AssId
		{
			get
			{
				// Returns 0 when ASS_ID does not convert. Returns -1 when no row is set or
				// GetFirst yields null.
				if(this.NestdetRow != null)
					return this.NestdetRow.ASS_ID.ToInt32(0);

				// A part row holds no assembly id; its key assembly is found by its piece id.
				if(this.PartRow != null)
					return KeyAss_Factory.GetByPceId(this.PceId).GetFirst()?.ASS_ID.ToInt32(0) ?? -1;

				return -1;
			}
		}

		public int PceId
		{
			get
			{
				if(this.NestdetRow != null)
					return this.NestdetRow.PCE_ID.ToInt32(0);

				if(this.PartRow != null)
					return this.PartRow.PCE_ID.ToInt32(0);

				return -1;
			}
		}

		public PartTimeCalcInfo PartInfo
		{
			get
			{
				// The result is not cached: each read asks Parameters again for the current piece
				// id.
				return this.Parameters.GetPartInfo(this.PceId);
			}
		}

		public Nestdet_Row NestdetRow
		{
			get;
			protected set;
		}

		public Part_Row PartRow
		{
			get;
			protected set;
		}

		private NormeLin.Plm.PartTool.PartTool_Row prtToolRow;

		public NormeLin.Plm.PartTool.PartTool_Row PartToolRow
		{
			get
			{
				// Only a non-null result is cached, so a failed lookup is retried on every read. A
				// piece id of 0 or -1 skips the lookup.
				if(prtToolRow == null && PceId > 0)
					prtToolRow = this.Parameters.GetPartToolRow(PceId, TolId);

				return this.prtToolRow;
			}
			protected set { this.prtToolRow = value; }
		}

		protected override Profile GetProfile()
		{
			try
			{
				return this.Cam3D.ProjectStructure.Parts.GetFirst().GetProfile();
			}
			catch(Exception ex)
			{
				// Failures are logged and null is returned, so callers must handle a missing
				// profile.
				Log.WriteLog(ex, this.GetType().Name + ".GetProfile - Erreur lors du chargement des données", "");
			}

			return null;
		}

		protected override ValvoNia.Cad.Cam3D.Cam3D GetCam3D()
		{
			if(this.NestdetRow != null)
				return this.NestdetRow.GetManager().GetCam3D(Cam3DUpdateLevel.PartPath);
			else if(this.PartRow != null)
				return this.PartRow.GetManager(false).GetCam3D(Cam3DUpdateLevel.PartPath);

			throw new ArgumentNullException("PartTimeCalc.GetCam3D");
		}

		protected ValvoNia.Cad.Cam.CCam GetCam()
		{
			if(this.NestdetRow != null)
				return this.NestdetRow.GetManager().Cam;
			else if(this.PartRow != null)
				return this.PartRow.GetManager(false).Cam;

			throw new ArgumentNullException("PartTimeCalc.GetCam");
		}

		public void Configure(Nestdet_Row nestdetRow, PartTool_Row partToolRow, int wsId, TimeCalculationParams parameters)
		{
			this.NestdetRow = nestdetRow;
			this.Parameters = parameters;
			this.WsId = wsId;
			this.PartToolRow = partToolRow;
			if(this.NestdetRow != null)
				this.MatId = this.NestdetRow.MAT_ID.ToInt32(-1);
		}

		public void Configure(Nestdet_Row nestdetRow, int tolId, int wsId, int matId, TimeCalculationParams parameters)
		{
			// Passing null clears any cached part tool row, so the next read looks it up with the
			// TolId set below. The matId argument then overrides the nesting row's MAT_ID.
			this.Configure(nestdetRow, null, wsId, parameters);
			this.TolId = tolId;
			this.MatId = matId;
		}

		public void Configure(Part_Row partRow, int tolId, int wsId, TimeCalculationParams parameters)
		{
			this.PartRow = partRow;
			this.Parameters = parameters;
			this.WsId = wsId;
			this.TolId = tolId;

			if(this.PartRow != null)
				this.MatId = this.PartRow.MAT_ID.ToInt32(-1);
		}

		public override void OnDispose()
		{
			if(this.NestdetRow != null)
			{
				this.NestdetRow.DisposeManager();
				this.NestdetRow = null;
			}

			if(this.PartRow != null)
			{
				this.PartRow.DisposeManager();
				this.PartRow = null;
			}
		}
	}
}
