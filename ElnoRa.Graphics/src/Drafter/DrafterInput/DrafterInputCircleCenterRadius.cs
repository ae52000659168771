/*
 * Collects the centre and radius of a circle for drafting. Filled X and Y entries become a Point3D
 * added to the shared draftingPoints list. A separate radius entry is stored in Radius only when
 * it is committed. Typing a radius shows the OK button; committing hides it and shows the re-entry
 * button, which clears the radius and hides both buttons until a new value is typed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using ElnoRa.Graphics.Tools;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
        

namespace ElnoRa.Graphics.Drafter.DrafterInput
{
    public partial class DrafterInputCircleCenterRadius : DrafterInputBase
    {
    #region Attributes
        /// <summary>
        /// Committed radius: it stays 0 until a commit, and goes back to 0 on re-entry or when the
        /// radius box is empty at commit time.
        /// </summary>
        private double _RadiusValue;
        private System.ComponentModel.IContainer components;
    #endregion  // Attributes

    #region Properties
        /// <summary>
        /// Gives the last committed value, not whatever is currently typed in the radius box.
        /// </summary>
        public double Radius
        {
            get { return _RadiusValue; }
        }
    #endregion // Properties

    #region Methods Ctor and Dtor

        public DrafterInputCircleCenterRadius(
            DraftMode draftMode,
            BindingList<Point3D> draftingPoints, 
            BindingEntityList selectedEntities,
            ValvoNia.Base.Enums.Unite unit)
            : base(draftMode, draftingPoints, selectedEntities, unit)
        {
            // The controls exist only after InitializeComponent, so the unit must be assigned
            // after this call.
            this.InitializeComponent();
            _TextBoxXInput.Unit = unit;
            _TextBoxYInput.Unit = unit;
            _TextBoxRadiusInput.Unit = unit;
        } // ctor


        protected override void HandleEvents()
        {
            base.HandleEvents();
            _ButtonRadiusOk.Click += HandlerOk_Clicked;
            _ButtonRadiusInput.Click += HandlerRadiusInput_Clicked;
            _TextBoxXInput.KeyEnterPressed += HandlerInput_EnterPressed;
            _TextBoxYInput.KeyEnterPressed += HandlerInput_EnterPressed;
            // Pressing Enter in the radius box commits through the same handler as the OK button.
            _TextBoxRadiusInput.KeyEnterPressed += HandlerOk_Clicked;
            // The point button shares the Enter handler, so clicking it adds the point just as
            // Enter does.
            _ButtonPointInput.Click += HandlerInput_EnterPressed;
            _TextBoxRadiusInput.PropertyChanged += TextBoxRadius_PropertyChanged;
        } // HandleEvents()
    

        protected override void UnHandleEvents()
        {
            base.UnHandleEvents();
            _ButtonRadiusOk.Click -= HandlerOk_Clicked;
            _TextBoxXInput.KeyEnterPressed -= HandlerInput_EnterPressed;
            _TextBoxYInput.KeyEnterPressed -= HandlerInput_EnterPressed;
            _TextBoxRadiusInput.PropertyChanged -= TextBoxRadius_PropertyChanged ;
            _TextBoxRadiusInput.KeyEnterPressed -= HandlerOk_Clicked; 
            _ButtonPointInput.Click -= HandlerInput_EnterPressed;
        } // UnHandleEvents()


        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)  
            { 
                if(components != null) 
                { 
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    #endregion // Methods Ctor and Dtor

    #region Methods Private
        void TextBoxRadius_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a Value change swaps the buttons, for example typing 25 shows OK and hides
            // re-entry; other property notifications are ignored.
            if (e.PropertyName == "Value")
            {
                _ButtonRadiusOk.Visible = true;
                _ButtonRadiusInput.Visible = false;
            }
        } // TextBoxRadius_PropertyChanged (..)


        private void HandlerRadiusInput_Clicked(object sender, EventArgs e)
        {
            // Discards the committed radius so Radius reads 0 until the next commit.
            _RadiusValue = 0;
            _TextBoxRadiusInput.Value = null;
            _ButtonRadiusInput.Visible = false;
            _ButtonRadiusOk.Visible = false;
            _TextBoxRadiusInput.Focus();
        } // HandlerRadiusInput_Clicked(..)


        private void HandlerOk_Clicked(object sender, EventArgs e)
        {
            _ButtonRadiusOk.Visible = false;
            _ButtonRadiusInput.Visible = true;
            // An empty box commits 0; a box holding 12.5 makes Radius return 12.5.
            if (_TextBoxRadiusInput.Value == null) _RadiusValue = 0;
            else _RadiusValue = _TextBoxRadiusInput.Value.Value;
        } // HandlerOk_Clicked(..)


        private void HandlerInput_EnterPressed(object sender, EventArgs e)
        {
            // Both coordinates are required; if either is empty, nothing is added and the typed
            // value is kept.
            if (_TextBoxXInput.Value != null && _TextBoxYInput.Value != null)
            {
                var newPoint = new Point3D(_TextBoxXInput.Value.Value, _TextBoxYInput.Value.Value);
                // For x 10 and y 5 this appends the point (10, 5) to the list given to the
                // constructor.
                draftingPoints.Add(newPoint);
                ClearPointInputs();
            }
        } // HandlerInput_EnterPressed(..)


        private void ClearPointInputs()
        {
            _TextBoxXInput.Value = null;
            _TextBoxYInput.Value = null;
            // Focus returns to X so the next point can be typed at once.
            _TextBoxXInput.Focus();
        } // ClearPointInputs()
    #endregion // Methods Private

    } // DrafterInputCircleCenterRadius
} // ElnoRa.Graphics.Drafter.DrafterInput
