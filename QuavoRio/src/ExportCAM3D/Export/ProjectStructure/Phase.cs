/*
 * Collects the current model's phases into a dictionary keyed by phase number for the export.
 * GetPhase reads the model's phase collection, skips null entries, converts each phase through the
 * API's instance factory and keeps the first phase seen for each number. Later phases with the
 * same number are dropped, and each is reported once through the application log and the shared
 * ErrorsLog. A null or empty collection raises ExportCAM3DException.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;
using QuavoRio.Api.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavoRio.ExportCAM3D.Export.ProjectStructure 
{
    class Phase : ExportCAM3DBase
    {
        internal Phase(ExportCAM3D exportCAM3D):base(exportCAM3D) 
        { 
        }

        public void GetPhase(out Dictionary<int, IPhase> phases)
        {
            phases = new Dictionary<int, IPhase>();

            IPhaseCollection colPhases = ExportCAM3D.Api.CurrentModel.GetPhases();
            if (colPhases == null) 
            {
                throw new ExportCAM3DException("There's any defined phase on this model.");
            }
            if (colPhases.Count > 0)
            {
                foreach (var phase in colPhases) 
                {
                    if (phase == null) { continue; }
                    IPhase tmpPhase = (IPhase)ExportCAM3D.Api.CreateInstanceFrom(phase);

                    // When two phases share a number, only the first one stays in the dictionary.
                    if (!phases.ContainsKey(tmpPhase.PhaseNumber))
                    {
                        phases.Add(tmpPhase.PhaseNumber, tmpPhase);
                    }
                    else 
                    {
                        string msg = "Phase "+ Traduction.TradWord("Id") +": " + tmpPhase.PhaseNumber + " " + Traduction.TradWord("Has been already added.");
                        // Checking ErrorsLog first means a repeated duplicate message is logged
                        // only once, including across later calls that share the same ExportCAM3D.
                        if (!ExportCAM3D.ErrorsLog.Contains(msg)) 
                        {
                            ExportCAM3D.BgwfApplication.AddLogMessage(msg);
                            ExportCAM3D.ErrorsLog.Add(msg);
                        }                        
                    }
                    
                }
            }            
            else
            {
                throw new ExportCAM3DException("There's any defined phase on this model.");                            
            }           
        }
    }
}
