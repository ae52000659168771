/*
 * Reads tools, parameters and tool-affectation settings from the active technology of a COM
 * resource component. Each public query first calls InitializeRscEditor, which creates and loads
 * the COM object on the first call or reloads its active technology on later calls, and then
 * caches the technology list and active technology in fields. The query reads from those fields
 * and restores the current directory in its finally block. DisposeRscEditor tears the COM object
 * down and releases it, so the next initialization creates a fresh instance.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Runtime.InteropServices;
using ARsc34;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Enums;
using System.Data;

namespace Jalvavel.Solrozo.V35
{
    partial class RscEditor : Jalvavel.Solrozo.Base.Applications.RscEditorApplication
    {

        #region Variables

        /// <summary>
        /// COM object created on first initialization and kept until DisposeRscEditor; null means
        /// it has not been created yet.
        /// </summary>
        private ActcutRsc actCutRscChecker = null;
        /// <summary>
        /// Refreshed by every InitializeRscEditor; several queries set these two fields back to
        /// null when they finish.
        /// </summary>
        private TechnoList techList = null;
        private Techno actTechno = null;
        #endregion


        #region Properties

        public override string ExeName
        {
            get
            {
                return "Actcut.exe";
            }
        }



        public override ActcutVersion Version
        {
            get
            {
                return ActcutVersion.Actcut35;
            }
        }



        #endregion


        #region Methods

        /// <summary>
        /// Sets the current directory but leaves restoring it to the caller, which is why every
        /// public caller runs RestoreCurrentDirectory in a finally block.
        /// </summary>
        private void InitializeRscEditor()
        {
            Boolean res;
            SetCurrentDirectory();

            try
            {
                if (actCutRscChecker == null)
                {



                    // The 'as' cast yields null when the created object is not an ActcutRsc, and
                    // the Load call then throws; the catch below logs that exception and rethrows
                    // it.
                    actCutRscChecker = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("{6C290071-4ECF-11D4-9E9E-00A0CC9CDF88}"))) as ActcutRsc;

                    actCutRscChecker.Load();
                }
                else
                {
                    // On later calls the existing COM object is kept and only its active
                    // technology is reloaded.
                    this.ReloadActiveTechno();
                }


                if (actCutRscChecker != null)
                {

                    techList = actCutRscChecker.TechnoList;
                    // When no list comes back, actTechno is not reassigned and keeps its previous
                    // value, which is null if a query cleared it.
                    if (techList != null)
                    {
                        Log.WriteLog(LogEventType.DEBUG, "TechnoList found !", "", "");

                        // We get the active techno
                        actTechno = techList.GetTheActiveTechno();
                        Log.WriteLog(LogEventType.DEBUG, "Active techno : " + (actTechno == null ? "nullo..." : actTechno.Name), "", "");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.WARNING, "Techno List not found ???", "", "");
                    }

                    if (actTechno != null)
                    {
                        Log.WriteLog(LogEventType.DEBUG, "Active techno found !", "", "");

                        // The Load result is only logged; a false result does not stop
                        // initialization.
                        res = actTechno.Load();
                        Log.WriteLog(LogEventType.DEBUG, "Loaded : " + res.ToString(), "", "");
                    }
                    else
                    {
                        // Callers therefore reach their own actTechno null checks only when a
                        // technology was found, or when the list was missing.
                        throw new ActcutNoActiveTechnologyException();
                    }
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "RscEditor.InitializeRscEditor");
                throw ex;
            }
        }


        /// <summary>
        /// Errors are logged but not rethrown, and the finally block always clears the fields so
        /// that the next initialization builds a new COM instance.
        /// </summary>
        private void DisposeRscEditor()
        {
            try
            {
                if (actCutRscChecker != null)
                {

                    actCutRscChecker.TearDown();
                    Marshal.FinalReleaseComObject(actCutRscChecker);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "RscEditor.DisposeRscEditor");
            }
            finally
            {
                techList = null;
                actTechno = null;
                actCutRscChecker = null;
                // Collecting and then waiting for pending finalizers lets finalizers of released
                // wrappers run before this method returns.
                System.GC.Collect();

                System.GC.WaitForPendingFinalizers();
            }
        }


        /// <summary>
        /// Does nothing when the COM object has not been created yet. The directory is restored
        /// even when the reload throws.
        /// </summary>
        public override void ReloadActiveTechno()
        {
            try
            {
                SetCurrentDirectory();

                if (actCutRscChecker != null)
                {
                    actCutRscChecker.ReloadATechno(actCutRscChecker.TechnoList.GetTheActiveTechno());
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "RscEditor.ReloadActiveTechno");
                throw ex;
            }
            finally
            {
                RestoreCurrentDirectory();
            }
        }


        ///<summary>Release objects and ressources</summary>
        public override void Dispose()
        {
            // Releases the COM object before the base class disposes its own resources.
            DisposeRscEditor();
            base.Dispose();
        }

        /// <summary>
        /// Returns a matching tool object, or null when the tool type is unknown or no tool
        /// matches.
        /// </summary>
        public override object GetToolClass(GenericTool plmTool)
        {
            ToolType toolType = ToolType.Unknow;


            Object res = null;

            try
            {
                InitializeRscEditor();
                // A null type counts as unknown. The early return still passes through the finally
                // block, so the directory is restored.
                toolType = plmTool.Type ?? ToolType.Unknow;
                if (toolType == ToolType.Unknow) return res;

                if (actTechno != null)
                {
                    // Every code card for the type is searched. Because res is overwritten on each
                    // match, the last match across all cards wins, except for marking tools, which
                    // return on their first match.
                    foreach (var card in SolrozoConstants.ToolCodes.GetByType(toolType))
                    {
                        var toolclasses = actTechno.ToolClassList.GetByCodeMainCode(card.Code, card.MainCode);
                        if (toolclasses != null)
                        {
                            // Check next to find a usable tool
                            if (toolclasses.ToolList != null)
                            {

                                // dynamic resolves ToolClass and ClassCode at run time, so a tool
                                // lacking them throws a runtime binder exception.
                                foreach (dynamic actTool in toolclasses.ToolList)
                                {
                                    if (actTool == null || actTool.ToolClass == null || actTool.ToolClass.ClassCode != card.ClassToolCode) continue;

                                    var drillTool = actTool as Tool_Drill;
                                    if (drillTool != null)
                                    {
                                        if (drillTool.IdentString != plmTool.Description) continue;
                                        // A tolerance of 0.1 applies, so drill diameter 10.05
                                        // matches a requested 10.0, while 10.2 does not.
                                        if (Math.Abs(drillTool.Diameter - plmTool.Diameter) > 0.1) continue;
                                    }
                                    else
                                    {
                                        var markingTool = actTool as Tool_Marking;
                                        if (markingTool != null)
                                        {
                                            if (markingTool.IdentString != plmTool.Description) continue;
                                            // A marking tool needs only a matching ident string;
                                            // its diameter is not compared.
                                            return actTool;
                                        }

                                        var tapTool = actTool as Tool_Tap;
                                        if (tapTool != null)
                                        {
                                            if (tapTool.IdentString != plmTool.Description || Math.Abs(tapTool.Diameter - plmTool.Diameter) > 0.1) continue;
                                        }
                                    }

                                    // Reached by drills and taps that pass their checks, and by
                                    // tools of any other kind once their class code matches.
                                    res = actTool;
                                }
                            }
                        }
                    }
                }

                return res;
            }
            finally
            {
                RestoreCurrentDirectory();
            }
        }




        /// <summary>
        /// Returns null when no active technology or value exists, or when conversion fails; a
        /// conversion failure is only logged.
        /// </summary>
        public override string GetUserParameter(string parameterKey)
        {
            string ret = null;
            try
            {

                InitializeRscEditor();
                if (actTechno != null)
                {
                    var valueRet = actTechno.GetUserParameter(parameterKey);
                    if (valueRet != null)
                    {
                        try
                        {
                            ret = Convert.ToString(valueRet);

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
                // The cached technology is cleared after each call; InitializeRscEditor fetches it
                // again on the next query.
                techList = null;
                actTechno = null;
                RestoreCurrentDirectory();
            }

            return ret;

        }

        /// <summary>
        /// Works like GetUserParameter but reads the technology's general parameters.
        /// </summary>
        public override string GetParameter(string parameterKey)
        {
            string ret = null;
            try
            {
                InitializeRscEditor();


                if (actTechno != null)
                {
                    var valueRet = actTechno.GetParameter(parameterKey);
                    if (valueRet != null)
                    {
                        try
                        {
                            ret = Convert.ToString(valueRet);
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
                techList = null;
                actTechno = null;
                RestoreCurrentDirectory();
            }

            return ret;
        }


        /// <summary>
        /// The techno argument is ignored and the actTechno field is read instead. This method does
        /// not initialize, so it returns 0 when that field has been cleared or the parameter is
        /// missing.
        /// </summary>
        double GetBlocThickness(Techno techno, String paramName, String nuance,  double scrapThickness)
        {
            double ret = 0;
            if (actTechno != null)
            {
                var param = actTechno.GetMaterialParameter(paramName);
                if (param != null)
                {
                    // Looks up the value for the given nuance at the given scrap thickness.
                    ret = param.GetValueByNuanceThicknessValue(nuance, scrapThickness);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the type value stored on the tool and sets Diameter from the parameter that type
        /// selects. A non-Tool argument or a missing type parameter gives 0 with Diameter 0, which
        /// looks the same as a stored type of 0 whose diameter parameter is absent.
        /// </summary>
        public override int GetTypePreTrou(object actTool, out double Diameter)
        {
            Diameter = 0;
            if (actTool is Tool)
            {
                Tool tool = actTool as Tool;

                Parameter param = tool[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou];


                if (param != null)
                {
                    // Convert.ToInt32 throws when the stored value is not numeric.
                    var valind = Convert.ToInt32(param.GetValue());
                    switch (valind)
                    {
                        case 0:
                        case -1:
                        case -2:
                            Parameter PENParam = tool[SolrozoConstants.MacroHMill.PPCParam.PENParam];
                            if (PENParam != null)
                            {
                                Diameter = Convert.ToDouble(PENParam.GetValue());
                            }
                            break;

                        // For example, a stored type of 1 with a diameter parameter of 6.5 returns
                        // 1 and sets Diameter to 6.5. Types other than -2 to 1 are returned with
                        // Diameter left at 0.
                        case 1:
                            Parameter DPerforParam = tool[SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou];
                            if (DPerforParam != null)
                            {
                                Diameter = Convert.ToDouble(DPerforParam.GetValue());
                            }
                            break;
                    }

                    return valind;
                }
            }
            return 0;
        }

        public override bool IsToolPresent(String identString)
        {
            try
            {
                InitializeRscEditor();
                if (actTechno != null)
                {
                    // The lookup covers only the turret of the active technology.
                    var tool = actTechno.Turret.GetToolByIdentString(identString);
                    return (tool != null);
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                RestoreCurrentDirectory();
            }
        }

        public override List<string> GetCutMachineList(bool forceReload)
        {

            // A forced reload discards the COM object and builds it anew, picking up changed
            // resources; the method returns null in every case.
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
        /// Returns true only when the affectation type is perimeter or surface and the preference
        /// list has at least one entry; any other type gives false.
        /// </summary>
        public override bool HasCutToolAffectParam()
        {
            ToolAffectationEx toolAffectationEx;
            bool hasDimensionTool = false;

            try
            {
                InitializeRscEditor();
                if (actTechno != null)
                {
                    toolAffectationEx = actTechno.ToolAffectationEx;
                    if (toolAffectationEx != null)
                    {
                        if (toolAffectationEx.ToolAffectationType == ARsc34.ToolAffectation_Type.ToolAffectation_Perimeter)
                        {
                            hasDimensionTool = toolAffectationEx.ToolPreferenceListEx.Count > 0;
                        }
                        else if (toolAffectationEx.ToolAffectationType == ARsc34.ToolAffectation_Type.ToolAffectation_Surface)
                        {
                            hasDimensionTool = toolAffectationEx.ToolPreferenceListEx.Count > 0;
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
                // Only the active technology is cleared here; techList keeps its value until the
                // next initialization.
                actTechno = null;
                RestoreCurrentDirectory();
            }

            return hasDimensionTool;

        }

        #endregion

    }
}
