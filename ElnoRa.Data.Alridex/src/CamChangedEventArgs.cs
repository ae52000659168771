/*
 * Carries an original and a modified cam string plus four selected Element values as an event
 * payload; the constructor stores all six, and each read-only property returns its stored value.
 */
using System;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex
{
    /// <summary>
    /// Derives from EventArgs, so it can serve as the argument type of a standard
    /// EventHandler&lt;T&gt; event.
    /// </summary>
    public class CamChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor, since no setter exists, so handlers see exactly what the
        /// raiser passed.
        /// </summary>
        private string stringCamOriginal;
        
        public string StringCamOriginal
        {
            get
            {
                return stringCamOriginal;
            }
        }

        private string stringCamModif;
        
        public string StringCamModif
        {
            get
            {
                return stringCamModif;
            }
        }
        
        private Element selectedProject;
        
        public Element SelectedProject
        {
            get
            {
                return selectedProject;
            }
        }
        
        private Element selectedDrawing;
        
        public Element SelectedDrawing
        {
            get
            {
                return selectedDrawing;
            }
        }
        
        private Element selectedAssembly;
        
        public Element SelectedAssembly
        {
            get
            {
                return selectedAssembly;
            }
        }
        
        private Element selectedPart;
        
        public Element SelectedPart
        {
            get
            {
                return selectedPart;
            }
        }
 
        /// <summary>
        /// Arguments map in order onto the six properties; none is checked, so null values pass
        /// straight through.
        /// </summary>
        public CamChangedEventArgs(string StringCamOriginal, string StringCamModif, Element SelectedProject, Element SelectedDrawing, Element SelectedAssembly, Element SelectedPart)
        {
            this.stringCamOriginal = StringCamOriginal;
            this.stringCamModif = StringCamModif;
            this.selectedProject = SelectedProject;
            this.selectedDrawing = SelectedDrawing;
            this.selectedAssembly = SelectedAssembly;
            this.selectedPart = SelectedPart;
        }
    }
}
