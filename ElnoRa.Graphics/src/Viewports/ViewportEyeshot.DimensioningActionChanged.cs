/*
 * Lets the viewport switch between dimensioning actions and tells subscribers when the action
 * changes. Setting DimensioningAction checks that dimensioning is enabled in the manager options
 * and that the value is new. It then cancels box selection and any draft mode, stores the value
 * and runs the step for that action. Last, it raises DimensioningActionChanged and, for the three
 * interactive actions, one matching click event. Each of the four events keeps its handlers in a
 * private delegate field that is updated with a compare-and-swap loop.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Engines;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        #region Public Packages

        #region Events
        /// <summary>
        /// Holds the handler list for DimensioningActionChanged and is null while nobody is
        /// subscribed, so the setter tests it for null before invoking it.
        /// </summary>
        private EventHandler dimensioningActionChanged;
        public event EventHandler DimensioningActionChanged
        {
            // Reads the current list, builds a combined delegate, and CompareExchange stores it
            // only if the field still holds the list that was read. If another thread changed the
            // field in between, the returned value differs and the loop retries on the newer list.
            // For example, if A is subscribed and two threads add B and C at once, one exchange
            // fails and retries from A+B, giving A+B+C with neither handler lost.
            add
            {
                EventHandler eventHandler = dimensioningActionChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref dimensioningActionChanged, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            // Uses the same retry loop with Delegate.Remove. Removing the last handler leaves the
            // field null again, and removing a handler that was never added leaves the list as it
            // was, ending after one pass.
            remove
            {
                EventHandler eventHandler = dimensioningActionChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref dimensioningActionChanged, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Backing field for LinearDimensioningClicked, which is raised only when the action
        /// becomes Linear. Its accessors use the same compare-and-swap loop as above.
        /// </summary>
        private LinearDimensioningEventHandler linearDimensioningClicked;
        public event LinearDimensioningEventHandler LinearDimensioningClicked
        {
            add
            {
                LinearDimensioningEventHandler linearDimensioningEventHandler = linearDimensioningClicked;
                LinearDimensioningEventHandler linearDimensioningEventHandler2;
                do
                {
                    linearDimensioningEventHandler2 = linearDimensioningEventHandler;
                    linearDimensioningEventHandler = System.Threading.Interlocked.CompareExchange(ref linearDimensioningClicked, (LinearDimensioningEventHandler)Delegate.Combine(linearDimensioningEventHandler2, value), linearDimensioningEventHandler2);
                }
                while ((object)linearDimensioningEventHandler != linearDimensioningEventHandler2);
            }
            remove
            {
                LinearDimensioningEventHandler linearDimensioningEventHandler = linearDimensioningClicked;
                LinearDimensioningEventHandler linearDimensioningEventHandler2;
                do
                {
                    linearDimensioningEventHandler2 = linearDimensioningEventHandler;
                    linearDimensioningEventHandler = System.Threading.Interlocked.CompareExchange(ref linearDimensioningClicked, (LinearDimensioningEventHandler)Delegate.Remove(linearDimensioningEventHandler2, value), linearDimensioningEventHandler2);
                }
                while ((object)linearDimensioningEventHandler != linearDimensioningEventHandler2);
            }
        }

        /// <summary>
        /// Backing field for AngularDimensioningClicked, which is raised only when the action
        /// becomes Angular. Its accessors use the same compare-and-swap loop.
        /// </summary>
        private AngularDimensioningEventHandler angularDimensioningClicked;
        public event AngularDimensioningEventHandler AngularDimensioningClicked
        {
            add
            {
                AngularDimensioningEventHandler angularDimensioningEventHandler = angularDimensioningClicked;
                AngularDimensioningEventHandler angularDimensioningEventHandler2;
                do
                {
                    angularDimensioningEventHandler2 = angularDimensioningEventHandler;
                    angularDimensioningEventHandler = System.Threading.Interlocked.CompareExchange(ref angularDimensioningClicked, (AngularDimensioningEventHandler)Delegate.Combine(angularDimensioningEventHandler2, value), angularDimensioningEventHandler2);
                }
                while ((object)angularDimensioningEventHandler != angularDimensioningEventHandler2);
            }
            remove
            {
                AngularDimensioningEventHandler angularDimensioningEventHandler = angularDimensioningClicked;
                AngularDimensioningEventHandler angularDimensioningEventHandler2;
                do
                {
                    angularDimensioningEventHandler2 = angularDimensioningEventHandler;
                    angularDimensioningEventHandler = System.Threading.Interlocked.CompareExchange(ref angularDimensioningClicked, (AngularDimensioningEventHandler)Delegate.Remove(angularDimensioningEventHandler2, value), angularDimensioningEventHandler2);
                }
                while ((object)angularDimensioningEventHandler != angularDimensioningEventHandler2);
            }
        }

        /// <summary>
        /// Backing field for RadialDimensioningClicked, which is raised only when the action
        /// becomes Radial. Its accessors use the same compare-and-swap loop.
        /// </summary>
        private RadialDimensioningEventHandler radialDimensioningClicked;
        public event RadialDimensioningEventHandler RadialDimensioningClicked
        {
            add
            {
                RadialDimensioningEventHandler radialDimensioningEventHandler = radialDimensioningClicked;
                RadialDimensioningEventHandler radialDimensioningEventHandler2;
                do
                {
                    radialDimensioningEventHandler2 = radialDimensioningEventHandler;
                    radialDimensioningEventHandler = System.Threading.Interlocked.CompareExchange(ref radialDimensioningClicked, (RadialDimensioningEventHandler)Delegate.Combine(radialDimensioningEventHandler2, value), radialDimensioningEventHandler2);
                }
                while ((object)radialDimensioningEventHandler != radialDimensioningEventHandler2);
            }
            remove
            {
                RadialDimensioningEventHandler radialDimensioningEventHandler = radialDimensioningClicked;
                RadialDimensioningEventHandler radialDimensioningEventHandler2;
                do
                {
                    radialDimensioningEventHandler2 = radialDimensioningEventHandler;
                    radialDimensioningEventHandler = System.Threading.Interlocked.CompareExchange(ref radialDimensioningClicked, (RadialDimensioningEventHandler)Delegate.Remove(radialDimensioningEventHandler2, value), radialDimensioningEventHandler2);
                }
                while ((object)radialDimensioningEventHandler != radialDimensioningEventHandler2);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Possibility to activate the dimensioning.
        /// </summary>
        public virtual bool DimensioningActivated => manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Dimensioning;

        /// <summary>
        /// Set the dimensioning action type.
        /// </summary>
        public DimensioningAction DimensioningAction
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return dimensioningAction;
            }
            set
            {
                // When dimensioning is switched off in the options, an assignment is ignored
                // without error. Assigning the current value again reruns nothing and raises no
                // event.
                if (!DimensioningActivated || dimensioningAction == value)
                {
                    return;
                }
                if (value == DimensioningAction.Linear || value == DimensioningAction.Radial || value == DimensioningAction.Angular)
                {
                    // Only the three interactive actions take input focus for the viewport; Clear,
                    // Auto and None do not.
                    Focus();
                }
                // Box selection is ended before the new action is stored, so both modes are never
                // active together. The flag is cleared, the action mode goes back to
                // DefaultActionMode, and selectionByBoxCancelled subscribers are notified.
                if (selectionByBoxEnabled)
                {
                    selectionByBoxEnabled = false;
                    base.ActionMode = DefaultActionMode;
                    if (selectionByBoxCancelled != null)
                    {
                        selectionByBoxCancelled(this, new EventArgs());
                    }
                }
                // Any active draft mode is switched off through the draft interface, and only when
                // drafting is enabled at all.
                if (ActivateDraft && draftMode != DraftMode.None)
                {
                    ((IGraphicDraft)this).EnableDraft(DraftMode.None);
                }
                // The new value is stored before the branches below because they read it back
                // through the property.
                dimensioningAction = value;
                // Clear removes the dimensionings, but the action stays Clear afterwards.
                // Assigning Clear again is therefore ignored by the equality check until another
                // value is set in between.
                if (DimensioningAction == DimensioningAction.Clear)
                {
                    ClearDimensionings();
                }
                // Computer4Dimensioning runs for Linear, Radial and Angular here, and again for
                // None below.
                if (DimensioningAction == DimensioningAction.Linear || DimensioningAction == DimensioningAction.Radial || DimensioningAction == DimensioningAction.Angular)
                {
                    Computer4Dimensioning();
                }
                // Auto calls asv and runs no other mode-specific step.
                if (DimensioningAction == DimensioningAction.Auto)
                {
                    asv();
                }
                if (dimensioningAction == DimensioningAction.None)
                {
                    Computer4Dimensioning();
                }
                // The general change event fires for every accepted value, after the mode-specific
                // work, so handlers see the new state already applied.
                if (dimensioningActionChanged != null)
                {
                    dimensioningActionChanged(this, new EventArgs());
                }
                // Only Linear, Angular and Radial raise a second, specific event, each with fresh
                // empty arguments. Clear, Auto and None raise only the general event.
                switch (dimensioningAction)
                {
                    case DimensioningAction.Linear:
                        if (linearDimensioningClicked != null)
                        {
                            linearDimensioningClicked(this, new LinearDimensioningEventArgs());
                        }
                        break;
                    case DimensioningAction.Angular:
                        if (angularDimensioningClicked != null)
                        {
                            angularDimensioningClicked(this, new AngularDimensioningEventArgs());
                        }
                        break;
                    case DimensioningAction.Radial:
                        if (radialDimensioningClicked != null)
                        {
                            radialDimensioningClicked(this, new RadialDimensioningEventArgs());
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Get the list of the dimensioning blocks on the viewport.
        /// </summary>
        public Dictionary<Guid, BlockReference> DimensioningBlocksReferences
        {
            // Returns the viewport's own dictionary keyed by Guid, not a copy. Changes made
            // through it alter the viewport's collection directly.
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _dimensioningBlocks;
            }
        }
        #endregion
        #endregion
    }
}
