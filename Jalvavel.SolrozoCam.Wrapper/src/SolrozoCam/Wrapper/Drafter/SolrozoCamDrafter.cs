/*
 * Forwards drafting of parts and offcuts, chamfer preparation, tool lookup and the drafter's
 * settings to an ISolrozoCamDrafter fetched from SolrozoCamManager. The fetched object sits in a
 * static field, so all instances share it, and the most recently constructed instance decides
 * which object every instance forwards to. Property setters and methods do nothing when that
 * object is null, and the methods then return false or null. The parameterised constructor writes
 * DllPath, ModelId and CutMachineId before calling Init, so the settings are in place before
 * initialisation.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.Drafter
{
    public class SolrozoCamDrafter : ISolrozoCamDrafter
    {
        /// <summary>
        /// Constant, answered here without forwarding to the implementation.
        /// </summary>
        public string Name => "DrawingLayerName";

        #region Private fields

        /// <summary>
        /// Static, so constructing a new instance replaces it for instances built earlier too.
        /// </summary>
        private static ISolrozoCamDrafter _implementation;
        #endregion

        #region Public Properties

        /// <summary>
        /// Pairs an element type with a count that starts at 1 for the first occurrence and rises
        /// by one per AddCount call; for example, two AddCount calls leave Counter at 3.
        /// </summary>
        private class ToolCounter
        {
            public int Counter;

            public readonly int ElementType;

            public ToolCounter(int elementType)
            {
                Counter = 1;
                ElementType = elementType;
            }

            /// <summary>
            /// Mutates the counter passed in rather than any instance state, so a null argument
            /// throws.
            /// </summary>
            public static void AddCount(ToolCounter toolCounter)
            {
                toolCounter.Counter += 1;
            }
        }

        public string DllPath
        {
            get { return _implementation.DllPath; }

            set
            {
                // The assignment is dropped silently when no implementation was fetched; the same
                // holds for every setter below.
                if (_implementation != null)
                    _implementation.DllPath = value;
            }
        }

        public int ModelId
        {
            get { return _implementation.ModelId; }

            set
            {
                if (_implementation != null)
                    _implementation.ModelId = value;
            }
        }
        public int CutMachineId
        {
            get { return _implementation.CutMachineId; }

            set
            {
                if (_implementation != null)
                    _implementation.CutMachineId = value;
            }
        }

        public bool CustomizedMethod
        {
            get { return _implementation.CustomizedMethod; }

            set
            {
                if (_implementation != null)
                    _implementation.CustomizedMethod = value;
            }
        }

        public double Length
        {
            get { return _implementation.Length; }

            set
            {
                if (_implementation != null)
                    _implementation.Length = value;
            }
        }

        public double Width
        {
            get { return _implementation.Width; }

            set
            {
                if (_implementation != null)
                    _implementation.Width = value;
            }
        }

        #endregion

        #region Constructor

        public SolrozoCamDrafter()
        {
            _implementation = SolrozoCamManager.GetSolrozoCamDrafterInstance();
        }

        /// <summary>
        /// Runs the parameterless constructor first so that _implementation is fetched before these
        /// assignments.
        /// </summary>
        public SolrozoCamDrafter(string dllPath, int modelId, int cutMachineId) : this()
        {
            // Writes straight to the implementation rather than through the null-checked setters
            // of this class.
            _implementation.DllPath = dllPath;
            _implementation.ModelId = modelId;
            _implementation.CutMachineId = cutMachineId;

            // Called after the three settings are written, so initialisation runs with them in
            // place.
            Init();
        }

        #endregion

        #region Public Methods
        public void Init()
        {
            _implementation?.Init();
        }

        public bool DrawPart(IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {
            // An out parameter must be assigned on every path; this covers the case where no
            // implementation exists and the call below is skipped.
            partTools = null;
            // With no implementation the null-conditional yields null and ?? turns it into false;
            // otherwise the implementation's result and its partTools are returned.
            return _implementation?.DrawPart(context, solrozoPartID, partCam, toolingGrants, bradavanStartingPoints, sauvegardeReference, out partTools, resetPart) ?? false;
        }

        public bool PrepareChanfer(IContext context, int solrozoPartID, Action<int> sauvegardeReference, out List<RemoteTool> partTools)
        {
            partTools = null;
            return _implementation?.PrepareChanfer(context, solrozoPartID, sauvegardeReference, out partTools) ?? false;
        }

        public List<RemoteTool> GetPartListTools(IContext context, int solrozoPartID)
        {
            // Yields null, not an empty list, when no implementation was fetched.
            return _implementation?.GetPartListTools(context, solrozoPartID);
        }

        public bool DrawOffcut(IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
        {
            return _implementation?.DrawOffcut(context, solrozoOffcutID, face, resetOffcut) ?? false;
        }

        public bool RotateOffcut(IContext context, int solrozoOffcutId, double angle)
        {
            return _implementation?.RotateOffcut(context, solrozoOffcutId, angle) ?? false;
        }
        #endregion
    }
}
