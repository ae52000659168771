/*
 * Wraps a resource editor COM object, which is created from a fixed class ID and loaded on first
 * use, and reads its currently active technology. Each public query first calls
 * InitializeRscEditor, which sets the working directory, creates the editor or reloads its active
 * technology, and loads that technology into activeTechnology. The query then reads from that
 * technology and calls RestoreCurrentDirectory in a finally block. The three fields are the state
 * shared by all calls, and several queries clear the technology fields afterwards so the next call
 * reads them again from the editor. DisposeRscEditor tears down and releases the COM object, and
 * both Dispose and GetCutMachineList with forceReload rely on it.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.V36
{
    ///
    /// An adapter class for the Rsc36.exe module.
    ///     
    internal partial class RscEditor : RscEditorApplication
    {
        /// <summary>
        /// A null value means the next InitializeRscEditor call will create and load a new
        /// instance, which happens at first use and after DisposeRscEditor.
        /// </summary>
        private ARsc34.ActcutRsc rscEditorInstance;
        /// <summary>
        /// Refreshed from the editor on each InitializeRscEditor call, and cleared by
        /// DisposeRscEditor, GetUserParameter and GetParameter.
        /// </summary>
        private ARsc34.TechnoList technologyList;
        /// <summary>
        /// The technology that every query reads; DisposeRscEditor, GetUserParameter, GetParameter
        /// and HasCutToolAffectParam set it back to null when they finish.
        /// </summary>
        private ARsc34.Techno activeTechnology;

        #region RscEditorApplication : MembersImpl

        public override string ExeName
        {
            get { return "Rsc36.exe"; }
        }

        public override ValvoNia.Base.Enums.ActcutVersion Version
        {
            get { return ValvoNia.Base.Enums.ActcutVersion.Actcut36;  }
        }

        /// <summary>
        /// Changes the working directory without restoring it, so every caller must call
        /// RestoreCurrentDirectory in its own finally block.
        /// </summary>
        private void InitializeRscEditor()
        {
            bool rtn;
            this.SetCurrentDirectory();

            try
            {
                // The first call creates the COM object and loads it; later calls keep the
                // existing instance and only ask it to reload its active technology.
                if (rscEditorInstance == null)
                {
                    Type t = Type.GetTypeFromCLSID(new Guid("ff76b566-fa4f-11dc-8aff-000e0c77e4c8"));
                    rscEditorInstance = (ARsc34.ActcutRsc)Activator.CreateInstance(t);
                    rscEditorInstance.Load();
                }
                else
                {
                    ReloadActiveTechno();
                }

                if (rscEditorInstance != null)
                {
                    technologyList = rscEditorInstance.TechnoList;                    

                    if (technologyList != null)
                    {
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFORMATION, "SolrozoReloadActiveTechno", "", "");

                        activeTechnology = technologyList.GetTheActiveTechno();
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFORMATION, "SolrozoTechnoName=" + (activeTechnology == null ? "null" : activeTechnology.Name), "", "");
                    }
                    else
                    {
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.WARNING, "SolrozoTechnologyListNull", "", "");
                    }


                    // When the list is null, activeTechnology is not reassigned, so any value left
                    // by an earlier call is still used here; with no technology at all the method
                    // throws ActcutNoActiveTechnologyException.
                    if (activeTechnology != null)
                    {
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFORMATION, "SolrozoLoadingTechnology", "", "");

                        // The Load result is only logged, so a false result does not stop the
                        // calling query.
                        rtn = activeTechnology.Load();
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFORMATION, "SolrozoTechnologyLoaded=" + rtn.ToString(), "", "");
                    }
                    else
                        throw new Jalvavel.Solrozo.Base.Model.ActcutNoActiveTechnologyException();
                }
            }
            catch (Exception ex)
            {
                // Failures, including the missing-technology exception, are logged under
                // SolrozoErrorInitRsc and then rethrown to the query.
                ValvoNia.Base.Log.WriteLog(ex, "SolrozoErrorInitRsc", "", false);
                throw ex;
            }
        }

        /// <summary>
        /// TearDown runs before the COM reference is released; errors from either step are logged
        /// and not rethrown.
        /// </summary>
        private void DisposeRscEditor()
        {
            try
            {
                if (rscEditorInstance != null)
                {
                    rscEditorInstance.TearDown();
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(rscEditorInstance);
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "SolrozoErrorDisposeInstance", "", false);
            }
            finally
            {
                // The fields are cleared even when teardown fails, so the next InitializeRscEditor
                // creates a fresh instance; the forced collection and finalizer wait let released
                // wrappers be finalized at once.
                technologyList = null;                
                activeTechnology = null;
                rscEditorInstance = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

        }

        /// <summary>
        /// With no editor instance this only sets and restores the directory; otherwise the editor
        /// reloads the technology its own list marks as active.
        /// </summary>
        public override void ReloadActiveTechno()
        {
            try
            {
                SetCurrentDirectory();

                if (rscEditorInstance != null)
                    rscEditorInstance.ReloadATechno(rscEditorInstance.TechnoList.GetTheActiveTechno());

                return;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "SolrozoErrorReloadActiveTechno", "", false);
                throw ex;
            }
            finally
            {
                RestoreCurrentDirectory();
            }
        }

        /// <summary>
        /// The COM editor is released before the base class disposes.
        /// </summary>
        public override void Dispose()
        {
            DisposeRscEditor();
            base.Dispose();
        }

        /// <summary>
        /// Scans every tool code registered for the tool's type, finds the tool class by code and
        /// main code, and checks each of its tools whose class code matches the code's
        /// ClassToolCode.
        /// </summary>
        public override object GetToolClass(Jalvavel.Solrozo.Base.Model.GenericTool plmTool)
        {
            object DrillFound = null;
            ValvoNia.Base.Enums.ToolType? strTypeTool = null;
            ValvoNia.Base.Enums.ToolType toolType = ValvoNia.Base.Enums.ToolType.Unknow;

            strTypeTool = plmTool.Type;
            // A null type is treated as Unknow, which returns null without starting the editor.
            toolType = strTypeTool ?? ValvoNia.Base.Enums.ToolType.Unknow;
            if (toolType == ValvoNia.Base.Enums.ToolType.Unknow)
                return DrillFound;

            try
            {
                InitializeRscEditor();

                if (activeTechnology != null)
                {
                    var actCutToolCodes = Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.GetByType(toolType);
                    foreach (var actCutToolCode in actCutToolCodes)
                    {
                        var classToolMain = activeTechnology.ToolClassList.GetByCodeMainCode(actCutToolCode.Code, actCutToolCode.MainCode);
                        if (classToolMain != null && classToolMain.ToolList != null)
                            foreach (dynamic classTool in classToolMain.ToolList)
                                if (classTool != null && classTool.ToolClass != null && classTool.ToolClass.Code == actCutToolCode.ClassToolCode)
                                {
                                    // Drills and taps need the same IdentString as the description
                                    // and a diameter within 0.1, e.g. 10.05 against 10.0 matches
                                    // but 10.2 does not. A marking tool needs only the description
                                    // and is returned at once. Any other tool type is kept without
                                    // checks.
                                    switch (classTool)
                                    {
                                        case ARsc34.Tool_Drill tDrill:
                                            if (tDrill.IdentString != plmTool.Description || Math.Abs(tDrill.Diameter - plmTool.Diameter) > 0.1)
                                                continue;
                                            break;
                                        case ARsc34.Tool_Marking tMarking:
                                            if (tMarking.IdentString != plmTool.Description)
                                                continue;
                                            return classTool;
                                        case ARsc34.Tool_Tap tTap:
                                            if (tTap.IdentString != plmTool.Description || Math.Abs(tTap.Diameter - plmTool.Diameter) > 0.1)
                                                continue;
                                            break;
                                    }
                                    // The scan goes on after a match, so the last matching tool
                                    // across all codes is the one returned.
                                    DrillFound = classTool;
                                }
                    }
                }

                return DrillFound;
            }
            finally
            {
                RestoreCurrentDirectory();
            }

        }

        /// <summary>
        /// Returns null when there is no active technology, the key is unknown, or converting the
        /// value fails; conversion errors are logged and not rethrown.
        /// </summary>
        public override string GetUserParameter(string parameterKey)
        {
            ARsc34.Parameter Param;
            string Val = null;

            try
            {
                InitializeRscEditor();
                if (activeTechnology != null)
                {
                    Param = activeTechnology.GetUserParameter(parameterKey);

                    if (Param != null)
                        try { Val = Convert.ToString(Param.GetValue()); }
                        catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "", "", false); }
                }

                return Val;
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the technology fields makes the next query read them again from the
                // editor.
                technologyList = null;
                activeTechnology = null;
                RestoreCurrentDirectory();
            }
            
        }

        /// <summary>
        /// Same flow as GetUserParameter, but it reads the technology's general parameters.
        /// </summary>
        public override string GetParameter(string parameterKey)
        {
            ARsc34.Parameter Param;
            string Val = null;

            try
            {
                InitializeRscEditor();
                if (activeTechnology != null)
                {
                    Param = activeTechnology.GetParameter(parameterKey);
                    if (Param != null)
                        try { Val = Convert.ToString(Param.GetValue()); }
                        catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "", "", false); }
                }

                return Val;
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                technologyList = null;
                activeTechnology = null;
                RestoreCurrentDirectory();
            }

           

        }

        /// <summary>
        /// Reads from activeTechnology without initializing the editor, so it depends on an earlier
        /// InitializeRscEditor; it returns 0 when there is no technology or no parameter of that
        /// name.
        /// </summary>
        private double GetMaterialParameter(ARsc34.Techno techno, string paramName, string beam, double materialThick)
        {
            double value = 0;
            ARsc34.MaterialParameter materialParameter;

            if (activeTechnology != null)
            {
                materialParameter = activeTechnology.GetMaterialParameter(paramName);
                if (materialParameter != null)
                    value = materialParameter.GetValueByNuanceThicknessValue(beam, materialThick);
            }
            return value;
        }

        /// <summary>
        /// Returns 2 only when TypePreTrou is 2 and a DiametrePreTrou parameter exists, with that
        /// diameter in the out value. Any other case, such as a non-Tool object or a type of 1,
        /// returns 0 with Diameter 0.
        /// </summary>
        public override int GetTypePreTrou(object actTool, out double Diameter)
        {
            Diameter = 0.0;

            if (actTool is ARsc34.Tool)
            {
                var t = (ARsc34.Tool)actTool;
                var param = t[Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.TypePreTrou];

                if (param != null)
                {
                    int rtn = Convert.ToInt32(param.GetValue());

                    if (rtn == 2)
                    {
                        param = t[Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou];

                        if (param != null)
                        {
                            Diameter = Convert.ToDouble(param.GetValue());
                            return rtn;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Looks up the ident string in the active technology's turret; unlike the parameter
        /// queries, this leaves the technology fields set.
        /// </summary>
        public override bool IsToolPresent(string identString)
        {
            try
            {
                InitializeRscEditor();

                if (activeTechnology != null)
                {
                    var tool = activeTechnology.Turret.GetToolByIdentString(identString);
                    return tool != null;
                }

                return false;
            }
            finally
            {
                RestoreCurrentDirectory();
            }
        }

        /// <summary>
        /// With forceReload the editor is discarded and rebuilt, which reloads the technology; the
        /// method returns null on every path that does not throw.
        /// </summary>
        public override List<string> GetCutMachineList(bool forceReload)
        {
            if (forceReload)
            {
                try
                {
                    DisposeRscEditor();
                    InitializeRscEditor();
                }
                finally
                {
                    RestoreCurrentDirectory();
                }
            }

            return null;
        }

        /// <summary>
        /// True only for perimeter or surface tool affectation with at least one tool preference; a
        /// missing affectation or any other type gives false.
        /// </summary>
        public override bool HasCutToolAffectParam()
        {
            try
            {
                InitializeRscEditor();

                if (activeTechnology != null)
                {
                   var toolAffectationEx = activeTechnology.ToolAffectationEx;
                   if (toolAffectationEx != null && (toolAffectationEx.ToolAffectationType == ARsc34.ToolAffectation_Type.ToolAffectation_Perimeter
                       || toolAffectationEx.ToolAffectationType == ARsc34.ToolAffectation_Type.ToolAffectation_Surface))
                   {
                       return toolAffectationEx.ToolPreferenceListEx.Count > 0;
                   }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only activeTechnology is cleared here; technologyList keeps its value until the
                // next initialization.
                activeTechnology = null;
                RestoreCurrentDirectory();
            }
        }

        #endregion
    }
}
