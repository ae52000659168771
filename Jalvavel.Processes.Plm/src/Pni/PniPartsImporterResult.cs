/*
 * Carries the outcome of a PNI parts import back through the link-import result interface. The
 * constructor sets every value once, and HasCam3D is worked out from the Cam3D list each time it
 * is read.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Nesting;
using Controls = ElnoRa;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.Pni
{
    public class PniPartsImporterResult : Controls.Link.ILinkImportResultWithCam3D
    {
        public List<ProjectEntity> Parts { get; private set; }
        public List<Exception> Exceptions { get; private set; }

        public bool HasCam3D
        {
            get
            {
                List<Core.Cad.Cam3D.Cam3D> l = this.Cam3D;
                // Both a null list and an empty list give false; a list with one entry gives true.
                return null != l ? l.Count > 0 : false;
            }
        }

        public List<Core.Cad.Cam3D.Cam3D> Cam3D { get; private set; }
        public bool WriteDebugCam { get; private set; }

        public LinkImportUnitMode UnitMode { get; private set; }

        public List<GedImportDescription> GedDescription { get; private set; }

        /// <summary>
        /// The optional lists are stored as passed, so Exceptions, Cam3D and GedDescription can be
        /// null when left out.
        /// </summary>
        public PniPartsImporterResult(List<ProjectEntity> parts, List<Core.Cad.Cam3D.Cam3D> cam3DList = null, bool writeDebugCam = false, LinkImportUnitMode unitMode = LinkImportUnitMode.InCm, List<GedImportDescription> gedDescription = null, List<Exception> exceptions  = null)
        {
            this.Parts = parts;
            this.Exceptions = exceptions;
            // When technical debug mode is active, this is true even if the caller passed false.
            this.WriteDebugCam = Core.Base.Variables.IsModeDebugTech || writeDebugCam;
            this.UnitMode = unitMode;
            this.Cam3D = cam3DList;
            this.GedDescription = gedDescription;
        }
    }
}
