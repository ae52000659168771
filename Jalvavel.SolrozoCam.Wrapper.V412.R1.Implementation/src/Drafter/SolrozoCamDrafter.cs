/*
 * Drives a DrafterModule held in wm to draw part and offcut geometry and tooling, then reports the
 * tools a part uses. Public entry points convert the caller's context with ToContext, catch
 * exceptions and hand the work to private workers: wz for parts and wy for offcuts. Both workers
 * need wm to exist and the target part or offcut to be open, and TryOpenMachinablePart retries
 * once with a fresh module when opening fails. Calls share the module, the part size read back
 * after drawing, the two bevel flags and the per-hole tool map wn, which is emptied when a part
 * draw completes or throws.
 */
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
	public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
	{
		private string wj;

		private int wk;

		private int wl;

		private DrafterModule wm;

		private bool wo;

		private double wp;

		private double wq;

		private bool wr;

		private bool ws;

		/// <summary>
		/// SetDllDirectory changes the DLL search path for the whole process, not just for this
		/// instance.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool SetDllDirectory(string path);

		public string Name
		{
			get
			{
				return "SolrozoCam Drafter. Version V412";
			}
		}

		public string DllPath
		{
			get
			{
				return wj;
			}
			set
			{
				// The search path is only reset when the value actually changes, so assigning the
				// same path again does nothing.
				if (wj != value)
				{
					wj = value;
					SetDllDirectory(wj);
				}
			}
		}

		public int ModelId
		{
			get
			{
				return wk;
			}
			set
			{
				wk = value;
			}
		}

		public int CutMachineId
		{
			get
			{
				return wl;
			}
			set
			{
				wl = value;
			}
		}

		public bool CustomizedMethod
		{
			get
			{
				return wo;
			}
			set
			{
				wo = value;
			}
		}

		public double Length
		{
			get
			{
				return wp;
			}
			set
			{
				wp = value;
			}
		}

		public double Width
		{
			get
			{
				return wq;
			}
			set
			{
				wq = value;
			}
		}

		private bool aej
		{
			get
			{
				return wr;
			}
			set
			{
				wr = value;
			}
		}

		private bool aek
		{
			get
			{
				return ws;
			}
			set
			{
				ws = value;
			}
		}

		/// <summary>
		/// Keys are matched with HoleComparer rather than by reference, so two PartHole instances
		/// the comparer treats as equal share one tool list.
		/// </summary>
		private Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>> wn = new Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>>(new HoleComparer());

		public SolrozoCamDrafter()
		{
		}

		public SolrozoCamDrafter(string dllPath, int modelId, int cutMachineId)
			: this()
		{
			// The three properties are assigned before Init because Init passes wk and wl to the
			// module.
			DllPath = dllPath;
			ModelId = modelId;
			CutMachineId = cutMachineId;
			Init();
		}

		public void Init()
		{
			try
			{
				wm = new DrafterModule();
				wm.Init(wk, wl);
			}
			catch (Exception)
			{
				// A failed initialisation leaves wm null, and each worker checks for that and
				// returns false or null instead of throwing.
				wm = null;
			}
		}

		/// <summary>
		/// On .NET Framework this attribute lets the catch below handle corrupted-state exceptions
		/// such as access violations.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		public bool DrawPart(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
		{
			bool result = false;
			partTools = null;
			try
			{
				// Both bevel flags are cleared so values from an earlier draw do not trigger
				// PrepBevelPrecut or PrepBevel in this one.
				aek = false;
				aej = false;
				result = wz(context.ToContext(), solrozoPartID, partCam, toolingGrants, bradavanStartingPoints, sauvegardeReference, out partTools, resetPart);
			}
			catch (Exception exception)
			{
				Log.WriteLog(exception, "DrafterDrawPart", "");
				// wz clears wn only on its success path, so it is cleared here too when the draw
				// throws.
				wn.Clear();
			}
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		public bool PrepareChanfer(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoPartID, Action<int> sauvegardeReference, out List<RemoteTool> partTools)
		{
			bool result = false;
			partTools = null;
			try
			{
				result = OpenMachinablePart(context.ToContext(), solrozoPartID, sauvegardeReference, out partTools);
			}
			catch (Exception exception)
			{
				Log.WriteLog(exception, "Utilisation chanfreins locaux?", "");
			}
			return result;
		}

		public List<RemoteTool> GetPartListTools(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoPartID)
		{
			if (wm == null || !TryOpenMachinablePart(solrozoPartID))
			{
				return null;
			}
			return GetToolCodesAndUses(context.ToContext());
		}

		[HandleProcessCorruptedStateExceptions]
		public bool DrawOffcut(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
		{
			bool result = false;
			try
			{
				result = wy(context.ToContext(), solrozoOffcutID, face, resetOffcut);
			}
			catch (Exception exception)
			{
				Log.WriteLog(exception, "DrafterDrawOffcut", "");
			}
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		public bool RotateOffcut(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoOffcutId, double angle)
		{
			bool result = false;
			try
			{
				result = RotatePartTest(context.ToContext(), solrozoOffcutId, angle);
			}
			catch
			{
			}
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		internal void Dispose()
		{
			try
			{
				wm.Release();
				GC.SuppressFinalize(this);
				wm.Free();
			}
			catch
			{
			}
			finally
			{
				// wm is nulled even if Release or Free throws, so the next TryOpenMachinablePart
				// call builds a new module.
				wm = null;
			}
		}

		private bool wy(Wpm.Implement.Manager.IContext context, int offcutId, Face3D face, bool resetOffcut)
		{
			if (wm == null || !TryOpenOffcut(offcutId))
			{
				return false;
			}
			if (resetOffcut)
			{
				List<int> bradavanId = new List<int>();
				// FirstProfile and NextProfile return positive ids until the profiles run out. All
				// ids are collected first and then deleted in one call.
				int num2 = wm.FirstProfile(out int pProfilSens);
				while (num2 > 0)
				{
					bradavanId.Add(num2);
					num2 = wm.NextProfile(ref pProfilSens);
				}
				if (bradavanId.Count > 0)
				{
					wm.DeleteProfiles(bradavanId.ToArray());
				}
				wm.SaveMachinablePart(true);
			}
			try
			{
				// The outer outline and every inner loop become Cut profiles. If any of them
				// throws, the method returns false and SaveOffcut is not reached.
				NewProfile(context, face.Outline.Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, null, 0.0, null, sections.Auto, null);
				foreach (Path3D inline in face.Inlines)
				{
					NewProfile(context, inline.Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, null, 0.0, null, sections.Auto, null);
				}
				wm.SaveOffcut();
				return true;
			}
			catch
			{
				return false;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal bool TryOpenMachinablePart(int solrozoPartID, bool initDrafter = false)
		{
			Log.WriteLog(LogEventType.Debug, $"TryOpenMachinablePart2 {solrozoPartID} {initDrafter}");
			try
			{
				// On the retry the module is disposed and rebuilt. If Init fails, wm stays null
				// and the call below throws, so the second attempt returns false.
				if (initDrafter)
				{
					Dispose();
				}
				if (wm == null)
				{
					Init();
				}
				wm.OpenMachinablePart(CamObjectType.Contour, solrozoPartID);
			}
			catch (Exception exception)
			{
				Log.WriteLog(exception, "Exception ouverture macchinable part");
				if (initDrafter)
				{
					return false;
				}
				// This recursion runs at most once, because the retry passes initDrafter true. For
				// example, a first failure leads to Dispose, then Init, then one more open
				// attempt.
				return TryOpenMachinablePart(solrozoPartID, initDrafter: true);
			}
			return true;
		}

		private bool wz(Wpm.Implement.Manager.IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
		{
			partTools = null;
			if (wm == null || !TryOpenMachinablePart(solrozoPartID))
			{
				return false;
			}
			// A reset deletes every existing profile. Clean and Stick run only when the part has
			// no chamfer, and the emptied part is saved before anything is redrawn.
			if (resetPart)
			{
				Log.WriteLog(LogEventType.Debug, $"Part {solrozoPartID}. Reset de la pièce");
				List<int> bradavanProfilId = new List<int>();
				int num2 = wm.FirstProfile(out int pProfilSens);
				while (num2 > 0)
				{
					bradavanProfilId.Add(num2);
					num2 = wm.NextProfile(ref pProfilSens);
				}
				wm.DeleteProfiles(bradavanProfilId.ToArray());
				if (!wm.HasChamfer())
				{
					wm.Clean();
					wm.Stick();
				}
				wm.SaveMachinablePart(true);
			}
			Log.WriteLog(LogEventType.Debug, $"Part {solrozoPartID} DRAW");
			AddContours(partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Holes);
			// Geometry is saved and sauvegardeReference is called only when this contour pass
			// succeeds. When it fails, markings and tooling are skipped and the method returns
			// false.
			if (AddContours(context, partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Chamfers, bradavanStartingPoints))
			{
				wm.SaveGeometry();
				sauvegardeReference(solrozoPartID);
				// The null-conditional count is null for a missing chamfer list and compares as
				// false, so both a null list and an empty list skip bevel preparation.
				if (partCam.Toolings.Parts.Chamfers?.Count > 0)
				{
					Log.WriteLog(LogEventType.Debug, $"CHANFREINS Part {solrozoPartID}");
					if (aek)
					{
						wm.PrepBevelPrecut();
					}
					if (aej)
					{
						wm.PrepBevel();
					}
				}
				AddMarkings(context, partCam.Toolings.Parts.Markings);
				// CustomizedMethod switches between the module's automatic tooling and the
				// explicit holes, millings, scribings and leadcuts taken from partCam.
				if (CustomizedMethod)
				{
					ExecuteAutoTooling(context, solrozoPartID);
				}
				else
				{
					AddHoles(context, partCam.Toolings.Parts.Holes, toolingGrants);
					ConvertGeometriesMilling(context, partCam.Toolings.Parts.Millings, toolingGrants.MillingOffset);
					ConvertGeometriesScribing(context, partCam.Toolings.Parts.Scribings);
					ConvertGeometriesLeadcut(context, partCam.Toolings.Parts.Leadcuts);
				}
				wm.SaveMachinablePart(true);
				// A failure to read the part size is only logged, so Length and Width keep their
				// previous values and the draw still succeeds.
				try
				{
					DrafterPartInfo partInfo = wm.GetPartInfo();
					Length = partInfo.Length;
					Width = partInfo.Width;
				}
				catch (Exception exception)
				{
					Log.WriteLog(exception, "");
				}
				partTools = GetToolCodesAndUses(context);
				// wn only holds data for the current draw and is emptied before the next part.
				wn.Clear();
				return true;
			}
			return false;
		}
	}
}
