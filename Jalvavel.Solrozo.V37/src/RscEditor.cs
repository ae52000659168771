/*
 * Wraps a COM resource-editor object and answers questions about its active technology: tool
 * lookups, parameter values, pre-hole settings and tool-affectation settings. Most public queries
 * first call InitializeRscEditor. On the first call it creates and loads the COM object; on later
 * calls it reloads the active technology instead. It then caches the technology list and active
 * technology in fields, and the query restores the current directory in a finally block. The COM
 * object stays alive across queries until DisposeRscEditor tears it down, releases it and clears
 * every cached field.
 */
using ARsc34;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Jalvavel.Solrozo.V37
{
    /// <summary>
    /// Description of RscEditor.
    /// </summary>
    internal partial class RscEditor : RscEditorApplication
    {
        /// <summary>
        /// The executable name is "ARsc" followed by the integer value of Version.
        /// </summary>
        public override string ExeName => $"ARsc{(int)Version}";

        public override ActcutVersion Version => ActcutVersion.Actcut37;

        #region RscEditorElements
        /// <summary>
        /// Created lazily by InitializeRscEditor and kept across calls; only DisposeRscEditor sets
        /// it back to null.
        /// </summary>
        private ActcutRsc _actcutRscObject;
        private TechnoList _theTechnoList;
        /// <summary>
        /// Refreshed by each InitializeRscEditor call; several queries set it to null again in
        /// their finally blocks.
        /// </summary>
        private Techno _activeTechnoObject;
        #endregion

        #region Initialize / Load / Dispose

        /// <summary>
        /// Initialize the RscEditor connection
        /// </summary>
        private void InitializeRscEditor()
        {
            // Holds the result of loading the active technology, used only for the debug log.
            bool b;
            SetCurrentDirectory();
            try
            {
                // The first call creates the COM instance from the class ID in
                // SolrozoConstants.RscEditorClass and loads it; later calls keep the instance and
                // only reload the active technology.
                if (_actcutRscObject == null)
                {
                    _actcutRscObject = (ActcutRsc)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(SolrozoConstants.RscEditorClass)));
                    _actcutRscObject.Load();
                }
                else
                {
                    ReloadActiveTechno();
                }

                if (_actcutRscObject != null)
                {
                    _theTechnoList = _actcutRscObject.TechnoList;
                    if (_theTechnoList != null)
                    {
                        Log.WriteLog(LogEventType.Debug, @"RumbaTechnoList OK", "", "");

                        // This may return null; the null case is logged here and turned into an
                        // exception below.
                        _activeTechnoObject = _theTechnoList.GetTheActiveTechno();
                        Log.WriteLog(LogEventType.Debug, @"L'active techno est : " + (_activeTechnoObject == null ? "NOK/NULL" : _activeTechnoObject.Name), "", "");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Warning, @"Aucune rumba n'est disponible", "", "");
                    }

                    if (_activeTechnoObject != null)
                    {
                        Log.WriteLog(LogEventType.Debug, @"Active technology is available", "", "");

                        b = _activeTechnoObject.Load();

                        Log.WriteLog(LogEventType.Debug, @"Chargement de la technologie active " + b, "", "");
                    }
                    else
                    {
                        // Callers cannot query anything without an active technology, so its
                        // absence is raised as an error instead of being returned as null.
                        throw new ActcutNoActiveTechnologyException();
                    }
                }
            }
            catch (Exception ex)
            {
                // Each failure is logged, then rethrown with its original stack so callers still
                // see it.
                Log.WriteLog(ex, @"Error during the RscEditor initialisation", "", false);
                throw;
            }
        }

        /// <summary>
        /// Dispose RscEditor
        /// </summary>
        private void DisposeRscEditor()
        {
            try
            {
                if (_actcutRscObject != null)
                {
                    // TearDown runs on the live object before FinalReleaseComObject drops the
                    // runtime callable wrapper's references.
                    _actcutRscObject.TearDown();
                    Marshal.FinalReleaseComObject(_actcutRscObject);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, @"Error while release of RscEditor connection", "", false);
            }
            finally
            {
                // These run even if teardown fails, so the next InitializeRscEditor always builds
                // a new COM instance.
                _theTechnoList = null;
                _activeTechnoObject = null;
                _actcutRscObject = null;
                // Collecting, waiting for finalizers, then collecting again also frees wrappers
                // that only became unreachable after their finalizers ran.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        /// <summary>
        /// Reloads the active techno.
        /// </summary>
        public override void ReloadActiveTechno()
        {
            try
            {
                SetCurrentDirectory();
                if (_actcutRscObject != null)
                {
                    // Asks the COM object to reload whichever technology its list currently
                    // reports as active.
                    _actcutRscObject.ReloadATechno(_actcutRscObject.TechnoList.GetTheActiveTechno());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, $@"Error reloading active technology", "", false);
                throw;
            }
            finally
            {
                // Runs on success and failure alike.
                RestoreCurrentDirectory();
            }
        }

        #endregion

        /// <summary>
        /// The COM connection is released before the base class disposes.
        /// </summary>
        public override void Dispose()
        {
            DisposeRscEditor();
            base.Dispose();
        }

        /// <summary>
        /// Returns the matching tool object, or null. Markings are returned at their first match,
        /// and the search then stops. Drills and taps must match the description and be within 0.1
        /// of the diameter. Other tool types only need the class tool code. For example, a drill of
        /// 10.05 is accepted for a requested 10.0, but a drill of 10.2 is not. Apart from the
        /// marking case, a later match overwrites an earlier one, so the last match across all
        /// classes wins.
        /// </summary>
        public override object GetToolClass(GenericTool plmTool)
        {
            ToolType? toolType = null;
            ToolType type = ToolType.Unknow;

            object o = null;

            toolType = plmTool.Type;
            type = toolType.GetValueOrDefault(ToolType.Unknow);
            // Unknown types return null before the COM object is touched.
            if (type == ToolType.Unknow) { return o; }

            try
            {
                InitializeRscEditor();
                if (_activeTechnoObject != null)
                {
                    foreach (var toolClassItem in SolrozoConstants.ToolCodes.GetByType(type))
                    {
                        var toolClass = _activeTechnoObject.ToolClassList.GetByCodeMainCode(toolClassItem.Code, toolClassItem.MainCode);
                        if (toolClass != null)
                        {
                            if (toolClass.ToolList != null)
                            {
                                // dynamic lets Comment and ClassToolCode be read late-bound on any
                                // tool type in the list.
                                foreach (dynamic t in toolClass.ToolList)
                                {
                                    if (t != null && t.Comment != null && t.Comment.ClassToolCode == toolClassItem.ClassToolCode)
                                    {
                                        if (t is Tool_Drill drill)
                                        {
                                            if (drill.IdentString != plmTool.Description || Math.Abs(drill.Diameter - plmTool.Diameter) > 0.1) { continue; }
                                        }
                                        else if (t is Tool_Marking marking)
                                        {
                                            if (marking.IdentString != plmTool.Description) { continue; }

                                            return t;
                                        }
                                        else if (t is Tool_Tap tap)
                                        {
                                            if (tap.IdentString != plmTool.Description || Math.Abs(tap.Diameter - plmTool.Diameter) > 0.1) { continue; }
                                        }
                                        // Reached for matching drills and taps and for any other
                                        // tool type.
                                        o = t;
                                    }
                                }
                            }
                        }
                    }
                }

                return o;
            }
            finally
            {
                RestoreCurrentDirectory();
            }
        }

        /// <summary>
        /// Returns the parameter value as a string. It returns null when there is no parameter or
        /// when conversion fails; conversion failures are only logged. Errors from initialization
        /// propagate. The cached technology fields are cleared afterwards, so each call fetches
        /// them again.
        /// </summary>
        public override string GetUserParameter(string parameterKey)
        {
            string s = null;
            try
            {
                InitializeRscEditor();

                if (_activeTechnoObject != null)
                {
                    Parameter param = _activeTechnoObject.GetUserParameter(parameterKey);
                    if (param != null)
                    {
                        try
                        {
                            s = Convert.ToString(param.GetValue());
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                _theTechnoList = null;
                _activeTechnoObject = null;
                RestoreCurrentDirectory();
            }
            return s;
        }

        /// <summary>
        /// Works like GetUserParameter but reads from the technology's regular parameters.
        /// </summary>
        public override string GetParameter(string parameterKey)
        {
            string s = null;
            try
            {
                InitializeRscEditor();

                if (_activeTechnoObject != null)
                {
                    Parameter param = _activeTechnoObject.GetParameter(parameterKey);
                    if (param != null)
                    {
                        try
                        {
                            s = Convert.ToString(param.GetValue());
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                _theTechnoList = null;
                _activeTechnoObject = null;
                RestoreCurrentDirectory();
            }
            return s;
        }

        /// <summary>
        /// Reads the material parameter from the cached active technology and returns its value for
        /// the given string and numeric value. It returns 0 when no technology is cached or the
        /// parameter is absent. It does not initialize, so it returns 0 after a query has cleared
        /// _activeTechnoObject.
        /// </summary>
        private double GetMateriauValueByLMV(ARsc34.Techno techno, string materialParameterKey, string materialParameterLMV, double materialParameterValue)
        {
            double value = 0;
            if (_activeTechnoObject != null)
            {
                var param = _activeTechnoObject.GetMaterialParameter(materialParameterKey);
                if (param != null)
                {
                    value = param.GetValueByNuanceThicknessValue(materialParameterLMV, materialParameterValue);
                }
            }

            return value;
        }

        /// <summary>
        /// Returns the pre-hole type and sets Diameter only when the type is 1 or 2 and a diameter
        /// parameter exists. For example, type 2 with a diameter of 8 returns 2 with Diameter 8.
        /// Type 0, unknown values, missing parameters and non-Tool objects all return 0 with
        /// Diameter 0. No initialization is done here.
        /// </summary>
        public override int GetTypePreTrou(object actTool, out double Diameter)
        {
            Diameter = 0;
            if (actTool is ARsc34.Tool tool)
            {
                ARsc34.Parameter param = tool[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou];
                if (param != null)
                {
                    int retour = Convert.ToInt32(param.GetValue());
                    ARsc34.Parameter paramD = null;
                    // Cases 1 and 2 read the same diameter parameter; case 0 and unlisted values
                    // leave paramD null.
                    switch (retour)
                    {
                        case 1:
                            // PPCPT_DIRECT;
                            paramD = tool[SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou];
                            break;

                        case 0:
                            // PPCPT_NONE
                            break;

                        case 2:
                            // PPCPT_WITH_TOOLS
                            paramD = tool[SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou];
                            break;
                    }

                    // If the diameter parameter is missing, even types 1 and 2 fall through to
                    // return 0.
                    if (paramD != null)
                    {
                        Diameter = Convert.ToDouble(paramD.GetValue());
                        return retour;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Reports whether the active technology's turret holds a tool with this identifier.
        /// </summary>
        public override bool IsToolPresent(string identString)
        {
            try
            {
                InitializeRscEditor();

                if (_activeTechnoObject != null)
                {
                    var tool = _activeTechnoObject.Turret.GetToolByIdentString(identString);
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
        /// This always returns null; the only effect is rebuilding the COM connection when
        /// forceReload is true.
        /// </summary>
        public override List<string> GetCutMachineList(bool forceReload)
        {
            if (forceReload)
            {
                try
                {
                    // Disposing first nulls every field, so the initialization that follows
                    // creates a fresh COM instance rather than reloading.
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
        /// Returns true only when the affectation type is perimeter or surface and the preference
        /// list has at least one entry. Any other type, or a missing affectation object, returns
        /// false.
        /// </summary>
        public override bool HasCutToolAffectParam()
        {
            bool isPCO = false;
            try
            {
                InitializeRscEditor();

                if (_activeTechnoObject != null)
                {
                    ToolAffectationEx toolAffectEx = _activeTechnoObject.ToolAffectationEx;
                    if (toolAffectEx != null)
                    {
                        isPCO = toolAffectEx.ToolAffectationType == ToolAffectation_Type.ToolAffectation_Perimeter;
                        if (!isPCO)
                        {
                            isPCO = toolAffectEx.ToolAffectationType == ToolAffectation_Type.ToolAffectation_Surface;
                        }
                        if (isPCO)
                        {
                            return toolAffectEx.ToolPreferenceListEx.Count > 0;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Only the active technology is cleared here; _theTechnoList keeps its value until
                // the next initialization.
                _activeTechnoObject = null;
                RestoreCurrentDirectory();
            }
            return false;
        }
    }
}
