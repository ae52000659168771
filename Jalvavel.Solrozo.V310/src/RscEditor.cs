/*
 * Exposes an Actcut 3.10 resource editor through a COM object created by class ID, so callers can
 * look up tools, technology parameters and tool-affectation settings. Nearly every public query
 * first calls InitializeRscEditor, which creates and loads the COM object once and then only
 * reloads the active technology on later calls, and finally restores the working directory. The
 * fields hold the COM object, its technology list and the active technology between calls. Several
 * queries clear the technology fields afterwards, so the next call fetches the active technology
 * again. DisposeRscEditor tears the COM object down and clears all three fields.
 */
using System;
using System.Runtime.InteropServices;

using System.Collections.Generic;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V310
{
	internal partial class RscEditor : RscEditorApplication
	{
        #region RscEditor specific
        /// <summary>
        /// Created on the first InitializeRscEditor call and kept until DisposeRscEditor; a
        /// non-null value means the parameters were already loaded, so later initializations only
        /// reload the active technology.
        /// </summary>
        private ARsc34.ActcutRsc actcutRsc;
        private ARsc34.TechnoList technoList;
        /// <summary>
        /// Active technology used by the query methods; cleared after GetParameter,
        /// GetUserParameter and HasCutToolAffectParam, so it is only valid right after
        /// InitializeRscEditor.
        /// </summary>
        private ARsc34.Techno currentTechno;
        #endregion RscEditor specific

		public override string ExeName
		{
			get { return @"Jalvavel.Actcut.ARsc34.ActcutRsc"; }
		}

		public override ActcutVersion Version
		{
            get { return ActcutVersion.Actcut310; }
		}

		#region RscEditor specific

        private void InitializeRscEditor()
		{
			// The working directory is changed before the COM object is created or reloaded; the
			// public callers put it back in their finally blocks.
			SetCurrentDirectory();
            try
            {
				if (actcutRsc == null)
				{
					// Create a new instance of ActcutRsc
					System.Type actcutRscType = System.Type.GetTypeFromCLSID(new System.Guid(@"83F9389E-192C-412E-90A1-BB2F548D6E8F"));
					// The instance is created from the class ID rather than a referenced type, so
					// the COM server must be registered on the machine.
					actcutRsc = (ARsc34.ActcutRsc)System.Activator.CreateInstance(actcutRscType);

					// Load Actcut parameters
					actcutRsc.Load();
				}
				else
				{
					// Reuses the existing COM object and only refreshes the active technology
					// instead of creating and loading a new instance.
					this.ReloadActiveTechno();
				}

				if (actcutRsc != null)
				{
					// Get Techno list
					this.technoList = actcutRsc.TechnoList;
					if (this.technoList != null)
					{
						Log.WriteLog(LogEventType.DEBUG, "Techno list is not NULL");
						// Get active techno
						this.currentTechno = this.technoList.GetTheActiveTechno();
						Log.WriteLog(LogEventType.DEBUG, "Current techno : " + (this.currentTechno == null ? "NULL" : this.currentTechno.Name));
					}
					else
						Log.WriteLog(LogEventType.ERROR, "Techno list is NULL");

					if (this.currentTechno != null)
					{
						Log.WriteLog(LogEventType.DEBUG, "Loading current techno");
						// Load techno
						Boolean loaded = this.currentTechno.Load();
						Log.WriteLog(LogEventType.DEBUG, "loaded : " + loaded);
					}
					else
					{
						// Raised inside the try, so it is logged by the catch below and then
						// rethrown to the caller.
						throw new ActcutNoActiveTechnologyException();
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "RscEditor.InitializeRscEditor() failed");
				throw ex;
			}
		}

        private void DisposeRscEditor()
		{
			try
			{
			    if (actcutRsc != null)
			    {
				    // TearDown runs before the final release so the COM object can clean up while
				    // the reference is still valid; failures are only logged, never rethrown.
				    actcutRsc.TearDown();
				    Marshal.FinalReleaseComObject(actcutRsc);
			    }
		    }
			catch (Exception ex)
			{
				Log.WriteLog(ex, "RscEditor.DisposeRscEditor() failed");
			}
			finally
			{
				//Dispose remain objects
				technoList = null;

				// Fields are cleared even if teardown failed, so the next InitializeRscEditor
				// builds a new instance.
				actcutRsc = null;
				currentTechno = null;

				// Force garbage collector
				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
		}

        public override void ReloadActiveTechno()
        {
            try
            {
              
				SetCurrentDirectory();
				// Does nothing when the editor was never initialized; the directory is still
				// restored in the finally block.
				if (actcutRsc != null)
					this.actcutRsc.ReloadATechno(this.actcutRsc.TechnoList.GetTheActiveTechno());
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "RscEditor.ReloadActiveTechno() failed");
				throw ex;
			}
			finally
			{
				RestoreCurrentDirectory();
			}
		}

		public override void Dispose()
		{
			// dispose solrozo rscEditor
			DisposeRscEditor();
			// dispose engine
			base.Dispose();
		}

		public override Object GetToolClass(GenericTool plmTool)
		{
            ToolType? tooltype = plmTool.Type;
            
            // A missing tool type is treated as Unknow, which returns null at once without
            // starting the editor.
            ToolType toolType = tooltype ?? ToolType.Unknow;

			Object toolSelected = null;
			if (toolType == ToolType.Unknow)
				return toolSelected;
			try
			{
				InitializeRscEditor();
				// Get techno
				if (currentTechno != null)
				{
					// Get tool codes list for the given tool type
					foreach (ActcutToolCodes toolCodes in SolrozoConstants.ToolCodes.GetByType(toolType))
                    {
                        // Each code pair for the tool type selects one tool class; classes missing
                        // from the active technology are skipped.
                        ARsc34.ToolClass currentToolClass = currentTechno.ToolClassList.GetByCodeMainCode(toolCodes.Code, toolCodes.MainCode);
                        if (currentToolClass != null)
                        {
                            if (currentToolClass.ToolList != null)
                            {
                                foreach (dynamic tool in currentToolClass.ToolList)
                                {

                                    // Only tools whose class tool code matches the current code
                                    // entry are considered.
                                    if (tool == null || tool.ToolClass == null || tool.ToolClass.ClassToolCode != toolCodes.ClassToolCode)
                                        continue;

                                    ARsc34.Tool_Drill toolident = tool as ARsc34.Tool_Drill;
                                    if (toolident == null)
                                    {
                                        ARsc34.Tool_Marking toolmarking = tool as ARsc34.Tool_Marking;
                                        if (toolmarking != null)
                                        {
                                            // A marking tool is returned at once on the first
                                            // description match; its diameter is not checked.
                                            if (toolmarking.IdentString != plmTool.Description)
                                                continue;
                                            return tool;
                                        }
                                        ARsc34.Tool_Tap tooltap = tool as ARsc34.Tool_Tap;
                                        if (tooltap != null)
                                        {
                                            // A tap must match the description and be within 0.1
                                            // of the requested diameter, for example 10.05 against
                                            // 10.0 passes while 10.2 is skipped; a matching tap
                                            // falls through to the selection below.
                                            if (tooltap.IdentString != plmTool.Description || (Math.Abs(tooltap.Diameter - plmTool.Diameter) > 0.1))
                                                continue;
                                        }

                                    }
                                    else
                                    {
                                        // A drill tool needs the same description and diameter
                                        // checks as a tap.
                                        if (toolident.IdentString != plmTool.Description)
                                            continue;
                                        if ((Math.Abs(toolident.Diameter - plmTool.Diameter) > 0.1))
                                            continue;
                                    }

                                    // Drills, taps and tools of other kinds that pass the checks
                                    // overwrite earlier matches, so the last match across all code
                                    // entries is returned.
                                    toolSelected = tool;
                                }
                            }
                        }
                    }
				
				}
				return toolSelected;
			}
			finally
			{
				RestoreCurrentDirectory();
			}
		}

		public override String GetUserParameter(String parameterKey)
		{
			String paramUserValue = null;
			try
			{
				InitializeRscEditor();
				if (currentTechno != null)
				{
                    // Returns null when there is no active technology, the parameter is missing,
                    // or its value cannot be converted; conversion errors are logged without being
                    // thrown.
                    ARsc34.Parameter param = currentTechno.GetUserParameter(parameterKey);
					if (param != null)
					{
						try
						{
                            paramUserValue = Convert.ToString(param.GetValue());
                        }
						catch (Exception ex)
						{
							Log.WriteLog(ex, "", "", false);
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				//Dispose remain objects
				technoList = null;

				currentTechno = null;
				RestoreCurrentDirectory();
			}
			return paramUserValue;
		}

		public override String GetParameter(String parameterKey)
		{
			String paramValue = null;
			try
			{
				InitializeRscEditor();
				if (currentTechno != null)
				{
                    // Same flow as GetUserParameter, but reads a technology parameter instead of a
                    // user parameter.
                    ARsc34.Parameter param = currentTechno.GetParameter(parameterKey);
					if (param != null)
					{
						try
						{
                            paramValue = Convert.ToString(param.GetValue());
                        }
						catch (Exception ex)
						{
							Log.WriteLog(ex, "", "", false);
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				//Dispose remain objects
				technoList = null;

				currentTechno = null;
				RestoreCurrentDirectory();
			}
			return paramValue;
		}
        /// <summary>
        /// Return the material parameter value for the given nuance and thickness.
        /// </summary>
        double GetNumParamNuancethicknessValue(ARsc34.Techno techno, string parameterKey, string nuance, double thickness)
        {
            double result = 0;
            // Reads from the currentTechno field and returns 0 when there is no technology or the
            // material parameter is missing.
            if (currentTechno != null)
            {
                ARsc34.MaterialParameter param = currentTechno.GetMaterialParameter(parameterKey);
                if (param != null)
                {
                    result = param.GetValueByNuanceThicknessValue(nuance, thickness); 
                }
            }

            return result;
        }
        /// <summary>
        /// Return the pre-hole type of the tool and its diameter.
        /// </summary>
        public override int GetTypePreTrou(object actTool, out double Diameter)
        {
            Diameter = 0;
            // Returns 0 with Diameter 0 when the object is not an ARsc34.Tool or has no
            // TechnoType_Usure parameter.
            ARsc34.Tool arsctool = actTool as ARsc34.Tool;
            if (arsctool != null)
            {
                    ARsc34.Parameter param = arsctool[Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.TechnoType_Usure];
                    if (param != null)
                    {
                        int result =  Convert.ToInt32(param.GetValue());
                        // Type 2 takes the diameter from the Usure parameter and type 1 from
                        // GraduationMin; any other type is returned with Diameter left at 0.
                        switch (result)
                        {
                            case 2:
                                param = arsctool[Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.Usure];
                                if(param != null)
                                    Diameter = Convert.ToDouble(param.GetValue());
                                break;
                            case 1:
                                param = arsctool[Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.GraduationMin];
                                if (param != null)
                                {
                                    Diameter = Convert.ToDouble(param.GetValue());
                                }
                                break;
                        }
                        return result;
                    }
                            
            }
            return 0;
        }
		public override Boolean IsToolPresent(String identString)
		{
			try
			{
				InitializeRscEditor();
				if (currentTechno != null)
				{
                    // The tool is looked up by identification string in the turret of the active
                    // technology, not in the tool class lists.
                    dynamic currentToolClass = currentTechno.Turret.GetToolByIdentString(identString);
					return (currentToolClass != null);
				}
				return false;
			}
			finally
			{
				RestoreCurrentDirectory();
			}
		}
        public override List<String> GetCutMachineList(bool forceReload = false)
        {
            // With forceReload the COM object is torn down and created again; this method returns
            // null whether or not a reload takes place.
            if (forceReload)
            {
				try
				{
					this.DisposeRscEditor();
					this.InitializeRscEditor();
				}
				finally
				{
					RestoreCurrentDirectory();
				}
            }
            
            return null;
        }

		public override Boolean HasCutToolAffectParam()
		{
			Boolean hasCutToolAffectParam = false;
			try
			{
				InitializeRscEditor();
				if (currentTechno != null)
				{
					ARsc34.ToolAffectationEx toolAffectation = currentTechno.ToolAffectationEx;
					// Only perimeter or surface affectation counts, and only when its preference
					// list has at least one entry.
					if (toolAffectation != null
						&& (toolAffectation.ToolAffectationType == ARsc34.ToolAffectation_Type.ToolAffectation_Perimeter
							|| toolAffectation.ToolAffectationType == ARsc34.ToolAffectation_Type.ToolAffectation_Surface))
					{
						hasCutToolAffectParam = toolAffectation.ToolPreferenceListEx.Count > 0;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Only currentTechno is cleared here; technoList keeps the list from the last
				// initialization.
				currentTechno = null;
				RestoreCurrentDirectory();
			}
			return hasCutToolAffectParam;
		}
        #endregion RscEditor specific
    }
}
