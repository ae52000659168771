/*
 * Exposes six events of the selection control (reinitialization, selection start and end, grid
 * click, cutting optimization and edition start), whose add and remove accessors delegate to two
 * generic helpers. The helpers update each event's backing delegate field without locks, so
 * handlers can be attached or detached from several threads without losing a concurrent change.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Cn;
using ValvoNia.Cad;
using ZalneBex;
using ValvoNia.UI.Cad;
using Jalvavel.Edition;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using VelviLor;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using NormeLin.Base;
using ZalneBex.Enums;
using ElnoRa.Data;
using ionic=Ionic;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Control de selection avec les variations
    /// parametrage + vue / tri / pagination / boutons / recherche
    /// </summary>
    public partial class SelectionPart : SpUserControl
    {
        /// <summary>
        /// reinitialisation de la selection
        /// </summary>
        public event EventHandler SelectReinitialized
        {
            // Each accessor passes its backing field by reference, so the helper swaps that exact
            // field.
            add { AddHandlerAtomic(ref selectReinitialized, value); }
            remove { RemoveHandlerAtomic(ref selectReinitialized, value); }
        }
        /// <summary>
        /// debut de selection
        /// </summary>
        public event EventHandler SelectStart
        {
            add { AddHandlerAtomic(ref selectStart, value); }
            remove { RemoveHandlerAtomic(ref selectStart, value); }
        }
        /// <summary>
        /// fin de selection
        /// </summary>
        public event EventHandler SelectEnd
        {
            add { AddHandlerAtomic(ref selectEnd, value); }
            remove { RemoveHandlerAtomic(ref selectEnd, value); }
        }
        /// <summary>
        /// clic dans la grid pour compatibilité
        /// </summary>
        public event NormeLinGridViewClicEventHandler DataGridViewClic
        {
            add { AddHandlerAtomic(ref dataGridViewClic, value); }
            remove { RemoveHandlerAtomic(ref dataGridViewClic, value); }
        }
        /// <summary>
        /// lance evenement qui peut etre intercepté par l'agregation ac mefcomposition exantion
        /// </summary>
        public event MefActionEventHandler StartOptimizeCutting
        {
            add { AddHandlerAtomic(ref startOptimizeCutting, value); }
            remove { RemoveHandlerAtomic(ref startOptimizeCutting, value); }
        }
        /// <summary>
        /// démarre l'action d'édition sur l'élément selectionné
        /// </summary>
        public event SelectionActionEventHandler StartEdition
        {
            add { AddHandlerAtomic(ref startEdition, value); }
            remove { RemoveHandlerAtomic(ref startEdition, value); }
        }

        /// <summary>
        /// Double casts through object are needed because T is only constrained to class and cannot
        /// be converted to Delegate directly. Delegate.Combine with a null previous returns the new
        /// handler alone.
        /// </summary>
        private static void AddHandlerAtomic<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                // CompareExchange writes combined only if field still equals previous, and returns
                // the value it found. Example: field holds A, this thread builds A+B, another
                // thread meanwhile stores A+C; the call returns A+C, the loop repeats and builds
                // A+C+B.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same retry loop as the add helper. Delegate.Remove returns previous unchanged when value
        /// is not in its list, and null once the last handler is removed.
        /// </summary>
        private static void RemoveHandlerAtomic<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                // Removal uses the latest snapshot on each retry, so a handler added concurrently
                // by another thread is kept.
                T remaining = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref field, remaining, previous);
            }
            while (current != previous);
        }
    }
}
