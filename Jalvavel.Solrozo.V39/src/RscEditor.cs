/*
 * Wraps a COM technology resource editor so the application can query the active technology for
 * tools, parameters and tool-assignment settings. InitializeRscEditor creates the COM object from
 * a CLSID string on first use and loads it, or reloads the active technology on later calls. It
 * then caches the technology list and the active technology in fields and loads that technology.
 * Each public query calls InitializeRscEditor first and calls RestoreCurrentDirectory in a finally
 * block, pairing with the SetCurrentDirectory done during initialization. Dispose tears the COM
 * object down, clears the cached fields and forces a garbage collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Applications;
using ARsc34;
namespace Jalvavel.Solrozo.V39
{
    partial class RscEditor : RscEditorApplication
    {
        public override string ExeName => ResourceStrings.Lookup(16324);

        public override ValvoNia.Base.Enums.ActcutVersion Version => ValvoNia.Base.Enums.ActcutVersion.Actcut39;

        /// <summary>
        /// COM editor instance. It is created lazily by InitializeRscEditor and released only by
        /// DisposeRscEditor, which also sets it back to null so the next initialization creates a
        /// fresh one.
        /// </summary>
        private ActcutRsc rscEditor;
        private TechnoList tecnoList;
        /// <summary>
        /// Technology the queries read from. GetUserParameter, GetParameter and
        /// HasCutToolAffectParam clear it on exit, so each call fetches it again through
        /// InitializeRscEditor.
        /// </summary>
        private Techno activeTecno;


        /// <summary>
        /// Leaves the process working directory changed; the caller is expected to call
        /// RestoreCurrentDirectory afterwards, as every public query here does in its finally
        /// block.
        /// </summary>
        private void InitializeRscEditor()
        {
            SetCurrentDirectory();
            try
            {
                if (rscEditor == null)
                {
                    // The COM class is resolved from a CLSID held as a resource string, then
                    // instantiated late-bound and cast to the ActcutRsc interface.
                    rscEditor = (ActcutRsc)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(ResourceStrings.Lookup(15895))));
                    rscEditor.Load();
                }
                else ReloadActiveTechno();

                if (rscEditor != null)
                {
                    tecnoList = rscEditor.TechnoList;
                    if (tecnoList != null)
                    {
                        Log.WriteLog(LogEventType.Debug, ResourceStrings.Lookup(15996), "", "");
                        activeTecno = tecnoList.GetTheActiveTechno();
                        Log.WriteLog(LogEventType.Debug, ResourceStrings.Lookup(15953) + (activeTecno == null ? ResourceStrings.Lookup(16055) : activeTecno.Name), "", "");
                    }
                    else
                        Log.WriteLog(LogEventType.Warning, ResourceStrings.Lookup(16060), "", "");
                    // A missing active technology is fatal: the exception below is logged by the
                    // catch and rethrown to the caller.
                    if (activeTecno != null)
                    {
                        Log.WriteLog(LogEventType.Debug, ResourceStrings.Lookup(16023), "", "");
                        // The load result is used only in the debug log message that follows.
                        var wwb = activeTecno.Load();
                        Log.WriteLog(LogEventType.Debug, ResourceStrings.Lookup(16117) + wwb, "", "");
                    }
                    else
                        throw new ActcutNoActiveTechnologyException();
                }

            }
            catch (System.Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, ResourceStrings.Lookup(16069), "", false);
                throw ex;
            }
        }

        /// <summary>
        /// Errors during teardown are logged and swallowed, so disposal never throws; the finally
        /// block still clears all three cached fields.
        /// </summary>
        private void DisposeRscEditor()
        {
            try
            {
                if (rscEditor != null)
                {
                    rscEditor.TearDown();
                    // Drops every runtime-wrapper reference to the COM object at once, rather than
                    // decrementing the count by one.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(rscEditor);
                }
            }
            catch (System.Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, ResourceStrings.Lookup(15655), "", false);
            }
            finally
            {
                tecnoList = null;
                rscEditor = null;
                activeTecno = null;
                // Collecting and then waiting for finalizers lets any remaining COM wrappers be
                // finalized and released before the method returns.
                System.GC.Collect();
                GC.WaitForPendingFinalizers();

            }
        }

        /// <summary>
        /// Asks the editor to reload whatever technology is currently active. It does nothing if
        /// the editor was never created. The working directory is set and restored within this
        /// call, and errors are logged and rethrown.
        /// </summary>
        public override void ReloadActiveTechno()
        {
            try
            {
                SetCurrentDirectory();
                if (rscEditor != null) rscEditor.ReloadATechno(rscEditor.TechnoList.GetTheActiveTechno());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, ResourceStrings.Lookup(15627), "", false);
                throw ex;
            }
            finally
            {
                RestoreCurrentDirectory();
            }
        }

        /// <summary>
        /// Releases the COM editor before the base class disposes its own state.
        /// </summary>
        public override void Dispose()
        {
            DisposeRscEditor();
            base.Dispose();
        }

        /// <summary>
        /// Looks for a tool in the active technology that matches a generic tool description,
        /// returning null when the tool type is null or Unknow, or when nothing matches.
        /// </summary>
        public override object GetToolClass(GenericTool plmTool)
        {
            ToolType toolType;
            ToolType? nullable = plmTool.Type;

            object toolClass = null;

            toolType = nullable ?? ToolType.Unknow;
            if (toolType == ToolType.Unknow)
                return toolClass;

            try
            {
                InitializeRscEditor();

                if (activeTecno == null)
                    return toolClass;

                // A tool type can map to several code/main-code pairs. Each one selects a tool
                // class whose tool list is then scanned.
                foreach (var SolrozoTool in SolrozoConstants.ToolCodes.GetByType(toolType))
                {
                    ToolClass toolClass2 = activeTecno.ToolClassList.GetByCodeMainCode(SolrozoTool.Code, SolrozoTool.MainCode);
                    if (toolClass2 != null && toolClass2.ToolList != null)
                    {
                        foreach (dynamic item in toolClass2.ToolList)
                        {
                            // Only tools whose own class code equals the expected class tool code
                            // for this pair are considered.
                            if ((item == null) || (item.ClassTool == null) || item.ClassTool.Code != SolrozoTool.ClassToolCode)
                                continue;

                            if (item is Tool_Drill toolDrill)
                            {
                                // Drills must match the identifier exactly and the diameter within
                                // 0.1. For example, 10.05 against 10.0 gives a difference of 0.05
                                // and is kept, while 10.2 gives 0.2 and is skipped.
                                if ((toolDrill.IdentString != plmTool.Description) || (Math.Abs(toolDrill.Diameter - plmTool.Diameter) > 0.1))
                                {
                                    continue;
                                }
                            }
                            else if (item is Tool_Marking toolMarking)
                            {
                                // A marking tool is returned at once on an identifier match,
                                // without checking the diameter or scanning further.
                                if (toolMarking.IdentString == plmTool.Description)
                                {
                                    return item;
                                }
                                continue;
                            }
                            else if (item is Tool_Tap toolTap)
                            {
                                if ((toolTap.IdentString != plmTool.Description) || (Math.Abs(toolTap.Diameter - plmTool.Diameter) > 0.1))
                                {
                                    continue;
                                }
                            }
                            // Drills and taps that pass their checks, and any other tool type
                            // whose class code matches, are stored here. Scanning continues, so
                            // the last such match across all code pairs is the one returned.
                            toolClass = item;
                        }
                    }
                }
                return toolClass;
            }
            finally
            {
                RestoreCurrentDirectory();
            }
        }

        public override string GetUserParameter(string parameterKey)
        {
            string result = null;
            try
            {
                InitializeRscEditor();
                if (activeTecno != null)
                {
                    var parameter = activeTecno.GetUserParameter(parameterKey);
                    if (parameter != null)
                    {
                        try
                        {
                            // A value that fails to convert is logged and leaves the result null
                            // instead of failing the whole call.
                            result = Convert.ToString(parameter.GetValue());
                        }
                        catch (Exception e)
                        {
                            ValvoNia.Base.Log.WriteLog(e, "", "", false);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Initialization failures, such as a missing active technology, are rethrown to
                // the caller.
                throw ex;
            }
            finally
            {
                tecnoList = null;
                activeTecno = null;
                RestoreCurrentDirectory();
            }

            return result;
        }

        /// <summary>
        /// Same flow as GetUserParameter, but it reads a general technology parameter instead of a
        /// user parameter.
        /// </summary>
        public override string GetParameter(string parameterKey)
        {
            string result = null;
            try
            {
                InitializeRscEditor();
                if (activeTecno != null)
                {
                    var parameter = activeTecno.GetParameter(parameterKey);
                    if (parameter != null)
                    {
                        try
                        {
                            result = Convert.ToString(parameter.GetValue());
                        }
                        catch (Exception e)
                        {
                            ValvoNia.Base.Log.WriteLog(e, "", "", false);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                tecnoList = null;
                activeTecno = null;
                RestoreCurrentDirectory();
            }

            return result;
        }

        /// <summary>
        /// Returns the material parameter value for the given material and thickness. The result is
        /// 0.0 when there is no active technology or the key is unknown, so a genuine zero cannot
        /// be told apart from a missing value.
        /// </summary>
        private double GetParameterForMaterial(Techno techno, string sKey, string sMaterial, double dThickness)
        {
            double result = 0.0;
            if (activeTecno != null)
            {
                MaterialParameter materialParameter = activeTecno.GetMaterialParameter(sKey);
                if (materialParameter != null)
                {
                    result = materialParameter.GetValueByNuanceThicknessValue(sMaterial, dThickness);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the pre-hole type code stored on the tool and sets Diameter from it. The result
        /// is 0 with Diameter 0 when the object is not an ARsc34.Tool or has no pre-hole type
        /// parameter.
        /// </summary>
        public override int GetTypePreTrou(object actTool, out double Diameter)
        {
            Diameter = 0;
            if (actTool is ARsc34.Tool tool)
            {
                ARsc34.Parameter parameter = tool[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou];
                if (parameter != null)
                {
                    int value = Convert.ToInt32(parameter.GetValue());
                    switch (value)
                    {
                        // Only type 1 carries a pre-hole diameter, read from its own parameter. If
                        // that parameter is absent, Diameter stays 0.
                        case 1:
                            parameter = tool[SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou];
                            if (parameter != null)
                                Diameter = Convert.ToDouble(parameter.GetValue());
                            break;
                        case 2:
                            Diameter = 0;
                            break;
                        // Types 3, 4 and any unlisted value need no diameter, but the raw value is
                        // still returned.
                        case 4:
                        case 3:
                        default:
                            break;
                    }

                    return value;
                }
            }
            return 0;
        }

        /// <summary>
        /// A tool counts as present if the active technology's turret holds a tool with exactly
        /// this identifier string.
        /// </summary>
        public override bool IsToolPresent(string identString)
        {
            try
            {
                InitializeRscEditor();
                if (activeTecno != null)
                {
                    var tool = activeTecno.Turret.GetToolByIdentString(identString);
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
        /// When forceReload is true, the COM editor is torn down and recreated so the technology is
        /// read fresh. The result is null in both cases.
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
        /// True only when the active technology uses perimeter or surface tool assignment and has
        /// at least one tool preference; every other assignment type gives false.
        /// </summary>
        public override bool HasCutToolAffectParam()
        {
            try
            {
                InitializeRscEditor();
                if (activeTecno != null)
                {
                    var toolAffectation = activeTecno.ToolAffectationEx;
                    if (toolAffectation != null)
                    {
                        if (toolAffectation.ToolAffectationType == ToolAffectation_Type.ToolAffectation_Perimeter
                            || toolAffectation.ToolAffectationType == ToolAffectation_Type.ToolAffectation_Surface)
                        {
                            return toolAffectation.ToolPreferenceListEx.Count > 0;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                activeTecno = null;
                RestoreCurrentDirectory();
            }

            return false;
        }
    }
}
