/*
 * Holds thirteen icons that the constructor copies from the assembly's resources, so each instance
 * owns its own Icon objects. Each read-only property hands out the same stored copy on every call,
 * without copying again. Dispose releases all thirteen copies, so callers must stop using any icon
 * they got from a property once the owner is disposed, and must not dispose those icons
 * themselves.
 */
using System;
using System.Drawing;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public class WorkstationIcon:IDisposable
    {
        /// <summary>
        /// Each field is set once in the constructor and disposed once in Dispose; a new field
        /// needs a matching line in both places.
        /// </summary>
        System.Drawing.Icon document;
        System.Drawing.Icon remove;        
        System.Drawing.Icon elnoRa_Data_LayoutGamme_Down;
        System.Drawing.Icon elnoRa_Data_LayoutGamme_Up;
        System.Drawing.Icon iCONE_Tooling_cycles;
        System.Drawing.Icon editTime;
        System.Drawing.Icon deleteTooling;
        System.Drawing.Icon deleteTooling_Over;
        System.Drawing.Icon elnoRa_Data_LayoutGamme_UpOper;
        System.Drawing.Icon elnoRa_Data_LayoutGamme_DownOver;
        System.Drawing.Icon dotRed;
        System.Drawing.Icon dotOrange;
        System.Drawing.Icon dotGreen;
        /// <summary>
        /// Cloning each resource icon means disposing this object frees only its own copies.
        /// Because the constructor is internal, instances can only be created from within this
        /// assembly.
        /// </summary>
        internal WorkstationIcon()
        {
           
            document = ElnoRa.Data.Alridex.Properties.Resources.Document.Clone() as Icon;
            elnoRa_Data_LayoutGamme_UpOper = ElnoRa.Data.Alridex.Properties.Resources.ElnoRa_Data_LayoutGamme_UpOper.Clone() as Icon;
            // The dot fields come from differently named resources: dotRed from the
            // unselected-error tab icon, dotOrange from the warning icon and dotGreen from the
            // selected icon.
            dotRed = ElnoRa.Data.Alridex.Properties.Resources.LISTS_TABS_Unselected_error.Clone() as Icon;
            editTime = ElnoRa.Data.Alridex.Properties.Resources.EditTime.Clone() as Icon;
            iCONE_Tooling_cycles = ElnoRa.Data.Alridex.Properties.Resources.MENUS_TOOLBARS___DATA_Tooling_cycles.Clone() as Icon;
            deleteTooling = ElnoRa.Data.Alridex.Properties.Resources.DeleteTooling.Clone() as Icon;
            elnoRa_Data_LayoutGamme_Up = ElnoRa.Data.Alridex.Properties.Resources.ElnoRa_Data_LayoutGamme_Up.Clone() as Icon;
            remove = ElnoRa.Data.Alridex.Properties.Resources.Remove.Clone() as Icon;
            elnoRa_Data_LayoutGamme_Down = ElnoRa.Data.Alridex.Properties.Resources.ElnoRa_Data_LayoutGamme_Down.Clone() as Icon;
            deleteTooling_Over = ElnoRa.Data.Alridex.Properties.Resources.DeleteTooling_Over.Clone() as Icon;
            dotOrange = ElnoRa.Data.Alridex.Properties.Resources.LISTS_TABS_Warning.Clone() as Icon;
            elnoRa_Data_LayoutGamme_DownOver = ElnoRa.Data.Alridex.Properties.Resources.ElnoRa_Data_LayoutGamme_DownOver.Clone() as Icon;
            dotGreen = ElnoRa.Data.Alridex.Properties.Resources.LISTS_TABS_Selected.Clone() as Icon;
            

        }
        /// <summary>
        /// Every getter returns the stored field directly, so repeated reads give the same Icon
        /// object, and it stays valid only until Dispose runs.
        /// </summary>
        public Icon Document
        {
            get
            {
                return document;
            }
        }
        public Icon Remove
        {
            get
            {
                return remove;
            }
        }
        public Icon ElnoRa_Data_LayoutGamme_Down
        {
            get
            {
                return elnoRa_Data_LayoutGamme_Down;
            }
        }
        public Icon ElnoRa_Data_LayoutGamme_Up
        {
            get
            {
                return elnoRa_Data_LayoutGamme_Up;
            }

        }
        /// <summary>
        /// The property name matches its resource name, but the value comes from the
        /// iCONE_Tooling_cycles field.
        /// </summary>
        public Icon MENUS_TOOLBARS___DATA_Tooling_cycles
        {
            get
            {
                return iCONE_Tooling_cycles;
            }
        }
        public Icon EditTime
        {
            get
            {
                return editTime;
            }
        }
        public Icon DeleteTooling
        {
            get
            {
                return deleteTooling;
            }
        }
        public Icon DeleteTooling_Over
        {
            get
            {
                return deleteTooling_Over;
            }
        }
        public Icon ElnoRa_Data_LayoutGamme_UpOper
        {
            get
            {
                return elnoRa_Data_LayoutGamme_UpOper;
            }
        }
        public Icon ElnoRa_Data_LayoutGamme_DownOver
        {
            get
            {
                return elnoRa_Data_LayoutGamme_DownOver;
            }
        }
        public Icon DotRed
        {
            get
            {
                return dotRed;
            }
        }
        public Icon DotOrange
        {
            get
            {
                return dotOrange;
            }

        }
        public Icon DotGreen
        {
            get
            {
                return dotGreen;
            }

        }
        /// <summary>
        /// Disposal order differs from construction order but covers the same thirteen fields. Each
        /// field is dereferenced without a null check, so this relies on the constructor having set
        /// every field.
        /// </summary>
        public void Dispose()
        {
            document.Dispose();
            elnoRa_Data_LayoutGamme_UpOper.Dispose();
            dotOrange.Dispose();
            editTime.Dispose();
            iCONE_Tooling_cycles.Dispose();
            deleteTooling.Dispose();
            elnoRa_Data_LayoutGamme_Up.Dispose();
            remove.Dispose();
            elnoRa_Data_LayoutGamme_Down.Dispose();
            deleteTooling_Over.Dispose();
            dotRed.Dispose();
            elnoRa_Data_LayoutGamme_DownOver.Dispose();
            dotGreen.Dispose();
          
        }
    }
}
