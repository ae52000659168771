/*
 * Wraps the ARsc34 resource editor COM application behind RscEditorApplication for version 3.8,
 * offering tool lookup, parameter reads and tool-affectation checks against the active technology.
 * Most public queries first call InitializeRscEditor, which creates and loads the COM object on
 * first use, or reloads the active techno on later calls, and then refreshes the techno list and
 * active techno fields. Each such query restores the current directory in its finally block. The
 * COM object stays in a field across calls until DisposeRscEditor tears it down. Several queries
 * clear the techno fields afterwards, so the next call fetches them again.
 */
using ARsc34;
// The 3.8 interop holds the resource editor types of ARsc34 under its own name.
using ActcutInterop = ARsc34;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.InteropServices;

namespace Jalvavel.Solrozo.V38
{
    internal partial class RscEditor : RscEditorApplication
    {
        /// <summary>
        /// COM application instance, created once by InitializeRscEditor and kept until
        /// DisposeRscEditor, so later queries reuse it instead of creating and loading a new one.
        /// </summary>
        ActcutRsc rsc;
        TechnoList theTechnoList;
        Techno theActiveTechno;

        public override string ExeName => "ActcutRsc.exe";

        public override ActcutVersion Version => ActcutVersion.Actcut38;

        #region Internal Functions
        /// <summary>
        /// Initialize ActcutRsc application.
        /// </summary>
        private void InitializeRscEditor()
        {
            bool ret;

            this.SetCurrentDirectory();
            
            try
            {
                if (rsc is null)
                {
                    // The COM class is created from its CLSID, and Load runs only after this first
                    // creation.
                    rsc = (ActcutRsc)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0b178fc1-0e02-11d3-8d83-00104bcc1c4b")));
                    rsc.Load();
                }
                else
                {
                    // An existing instance is not loaded again; only its active techno is passed
                    // to ReloadATechno.
                    this.ReloadActiveTechno();
                }

                if (rsc is not null)
                {
                    theTechnoList = rsc.TechnoList;

                    if (theTechnoList is not null)
                    {
                        Log.WriteLog(LogEventType.Information, "theTechnoList is not null", "", "");

                        // Both techno fields are re-read on every call, because queries such as
                        // GetParameter clear them when they finish.
                        theActiveTechno = theTechnoList.GetTheActiveTechno();
                        Log.WriteLog(LogEventType.Information, "ACTCUT_RSC: The active techno is : " + (theActiveTechno == null ? "null" : theActiveTechno.Name), "", "");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Warning, "theTechnoList has been null ", "", "");
                    }

                    if (theActiveTechno is not null)
                    {
                        Log.WriteLog(LogEventType.Information, "Executing theActiveTechno.Load()", "", "");

                        // The result of Load is only logged, so a false return does not stop the
                        // method.
                        ret = theActiveTechno.Load();
                        Log.WriteLog(LogEventType.Information, "theActiveTechno.Load() executed with: " + ret.ToString(), "", "");
                    }
                    else
                    {
                        // On a normal return the active techno is never null: a missing one
                        // becomes ActcutNoActiveTechnologyException, which the catch below logs
                        // and rethrows.
                        throw new ActcutNoActiveTechnologyException();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "InitializeRscEditor", "", false);
                // Every failure, including the missing-techno exception, is logged under this
                // method's name and then passed up to the public caller.
                throw ex;
            }
        }

        /// <summary>
        /// Unload ActcutRsc application.
        /// </summary>
        private void DisposeRscEditor()
        {
            try
            {
                if (rsc != null)
                {
                    rsc.TearDown();
                    // TearDown runs on the live object before the wrapper is fully released, since
                    // the object can no longer be called after FinalReleaseComObject.
                    Marshal.FinalReleaseComObject(rsc);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so that Dispose always goes on to clear the
                // fields and call base.Dispose.
                Log.WriteLog(ex, "DisposeRscEditor", "", false);
            }
            finally
            {
                theTechnoList = null;
                theActiveTechno = null;
                rsc = null;
                // Forcing a collection and waiting for finalizers lets wrappers for the child
                // objects that were just dropped be finalized now, rather than at some later
                // collection.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        #endregion

        #region Public Functions
        public override void ReloadActiveTechno()
        {
            try
            {
                this.SetCurrentDirectory();
                if (rsc != null)
                {
                    // The active techno is taken from the live techno list, not from the cached
                    // field, which earlier queries may have set to null.
                    rsc.ReloadATechno(rsc.TechnoList.GetTheActiveTechno());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "ReloadActiveTechno", "", false);
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so the directory change made above does not
                // outlast the call.
                this.RestoreCurrentDirectory();
            }
        }


        public override void Dispose()
        {
            // The COM session is released before the base class disposes its own state.
            this.DisposeRscEditor();
            base.Dispose();
        }


        /// <summary>
        /// Searches the active techno for the tool object matching plmTool. For each code
        /// registered for the tool type, the tool class is found by code and main code, and its
        /// entries are filtered by ClassToolCode. Drills and taps must also match the description
        /// and be within 0.1 of the diameter: 10.05 against 10 passes, while 10.2 is skipped. A
        /// matching marking tool is returned at once. Other kinds match on the code alone, and the
        /// last match found is returned.
        /// </summary>
        public override object GetToolClass(GenericTool plmTool)
        {
            object ToolClass = null;
            ToolType? toolType = plmTool.Type;
            // A tool with no type is treated as Unknow and yields null without starting the
            // COM application.
            ToolType type = toolType.GetValueOrDefault(ToolType.Unknow);
            if (type == ToolType.Unknow)
                return ToolClass;

            try
            {
                this.InitializeRscEditor();
                if (this.theActiveTechno != null)
                {
                    foreach (ActcutToolCodes toolCode in SolrozoConstants.ToolCodes.GetByType(type))
                    {
                        ActcutInterop.ToolClass toolClass = this.theActiveTechno.ToolClassList.GetByCodeMainCode(toolCode.Code, toolCode.MainCode);
                        if (toolClass != null && toolClass.ToolList != null)
                            foreach (dynamic tools in toolClass.ToolList)
                            {
                                // Entries are dynamic, so these member reads are resolved at run
                                // time; entries with no Tool, or with another class tool code, are
                                // skipped.
                                if (tools == null || tools.Tool == null || tools.Tool.ClassToolCode != toolCode.ClassToolCode)
                                    continue;

                                if (tools is ActcutInterop.Tool_Drill)
                                {
                                    if ((tools as ActcutInterop.Tool_Drill).IdentString != plmTool.Description || Math.Abs((tools as ActcutInterop.Tool_Drill).Diameter - plmTool.Diameter) > 0.1)
                                        continue;
                                }
                                else if (tools is ActcutInterop.Tool_Marking)
                                {
                                    if ((tools as ActcutInterop.Tool_Marking).IdentString != plmTool.Description)
                                        continue;

                                    return tools;
                                }
                                else if (tools is ActcutInterop.Tool_Tap)
                                {
                                    if ((tools as ActcutInterop.Tool_Tap).IdentString != plmTool.Description || Math.Abs((tools as ActcutInterop.Tool_Tap).Diameter - plmTool.Diameter) > 0.1)
                                        continue;
                                }

                                // The candidate is overwritten rather than returned, so the search
                                // continues and a later match replaces an earlier one.
                                ToolClass = tools;
                            }
                    }
                }

                // No catch here: exceptions from InitializeRscEditor reach the caller unlogged by
                // this method, and only the directory is restored.
                return ToolClass;
            }
            finally
            {
                this.RestoreCurrentDirectory();
            }
        }

        public override string GetUserParameter(string parameterKey)
        {
            string ret = null;

            try
            {
                InitializeRscEditor();
                if (theActiveTechno != null)
                {
                    // A missing key gives a null parameter, and the method then returns null
                    // without an error.
                    ActcutInterop.Parameter parameter = theActiveTechno.GetUserParameter(parameterKey);
                    if (parameter != null)
                        try
                        {
                            // A null value becomes an empty string. A failure in GetValue or the
                            // conversion is only logged and leaves ret null.
                            ret = Convert.ToString(parameter.GetValue());
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, "", "", false);
                        }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only the techno fields are cleared; rsc stays alive, so the next call reloads
                // the active techno on the same COM instance.
                this.theTechnoList = null;
                this.theActiveTechno = null;
                this.RestoreCurrentDirectory();
            }

            return ret;
        }

        public override string GetParameter(string parameterKey)
        {
            string ret = null;

            try
            {
                this.InitializeRscEditor();
                if (this.theActiveTechno != null)
                {
                    // Same flow as GetUserParameter, but reads the technology's general parameter
                    // of that key rather than a user parameter.
                    ActcutInterop.Parameter parameter = this.theActiveTechno.GetParameter(parameterKey);

                    if (parameter is not null)
                        try
                        {
                            ret = Convert.ToString(parameter.GetValue());
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, "", "", false);
                        }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.theTechnoList = null;
                this.theActiveTechno = null;
                this.RestoreCurrentDirectory();
            }

            return ret;
        }


        /// <summary>
        /// Reads the value from the active techno field. It returns 0 when there is no active
        /// techno or no material parameter for the key, and otherwise the value for the given
        /// nuance and thickness.
        /// </summary>
        private double CalcDepthAndStepOver(Techno techno, string parameterKey, string matPara, double thickness)
        {
            double ret = 0;

            if (theActiveTechno != null)
            {
                ActcutInterop.MaterialParameter para = this.theActiveTechno.GetMaterialParameter(parameterKey);
                if (para != null)
                {
                    ret = para.GetValueByNuanceThicknessValue(matPara, thickness);
                }
            }

            return ret;
        }

        public override int GetTypePreTrou(object actTool, out double Diameter)
        {
            Diameter = 0;
            // Objects that are not a Tool, or tools without the pre-hole type parameter, give type
            // 0 and a Diameter of 0.
            if (actTool as Tool != null)
            {
                Tool tool = (Tool)actTool;
                ActcutInterop.Parameter parameter = tool[(int)SolrozoConstants.MacroHMill.PPCParam.TypePreTrou];
                if (parameter != null)
                {
                    int value = Convert.ToInt32(parameter.GetValue());
                    parameter = null;
                    // Only types 0 and 1 read a pre-hole diameter; type 2 and any other value
                    // leave Diameter at 0 but still return the type.
                    switch (value)
                    {
                        case 0:
                        case 1:
                            parameter = tool[(int)SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou];
                            if (parameter != null)
                            {
                                Diameter = Convert.ToDouble(parameter.GetValue());
                            }
                            break;
                        case 2:
                            break;
                        default:
                            break;
                    }

                    return value;
                }
            }

            return 0;
        }

        /// <summary>
        /// Check if tool is present in the database.
        /// </summary>
        public override bool IsToolPresent(string identString)
        {
            try
            {
                this.InitializeRscEditor();
                if (this.theActiveTechno != null)
                {
                    // The lookup goes through the turret by ident string. Unlike the parameter
                    // queries, this method leaves the techno fields set.
                    return this.theActiveTechno.Turret.GetToolByIdentString(identString) != null;
                }

                return false;
            }
            finally
            {
                this.RestoreCurrentDirectory();
            }
        }

        public override List<string> GetCutMachineList(bool forceReload)
        {
            // A forced reload disposes the whole COM session and builds a new one, so a fresh Load
            // replaces the reload path.
            if (forceReload)
            {
                try
                {
                    DisposeRscEditor();
                    InitializeRscEditor();
                }
                finally
                {
                    this.RestoreCurrentDirectory();
                }
            }

            // null is returned whether or not a reload happened.
            return null;
        }

        public override bool HasCutToolAffectParam()
        {
            ToolAffectationEx toolAffectationEx = null;
            try
            {
                this.InitializeRscEditor();
                if (this.theActiveTechno != null)
                {
                    toolAffectationEx = this.theActiveTechno.ToolAffectationEx;
                    if (toolAffectationEx != null)
                    {
                        // Only perimeter and surface affectation count. Either one yields true
                        // when at least one tool preference exists, and any other type yields
                        // false.
                        if (toolAffectationEx.ToolAffectationType == ToolAffectation_Type.ToolAffectation_Perimeter || toolAffectationEx.ToolAffectationType == ToolAffectation_Type.ToolAffectation_Surface)
                            return toolAffectationEx.ToolPreferenceListEx.Count > 0;
                        return false;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The active techno is cleared but the techno list is kept; InitializeRscEditor
                // sets both again on the next call.
                this.theActiveTechno = null;
                this.RestoreCurrentDirectory();
            }
            return false;
        }

        #endregion
    }
}
