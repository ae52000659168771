/*
 * Declares five public events, four for the mouse and one for drag-and-drop, on this partial grid
 * control, with attributes that list them in the Visual Studio designer's Properties window under
 * two custom categories with French descriptions.
 */
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, SOLVEVANReadOnly
    {
        [Category("SP_Souris")]
        [Description("Se produit lorsque le pointeur de la souris se trouve sur le contrôle et qu'un bouton de la souris est enfoncé")]
        [Browsable(true)]
        public event MouseEventHandler MouseDown;
        
        [Category("SP_Souris")]
        [Description("Se produit lorsque le pointeur de la souris se trouve sur le contrôle et qu'un bouton de la souris est relâché")]
        [Browsable(true)]
        public event MouseEventHandler MouseUp;
        
        /// <summary>
        /// Uses plain EventHandler, so subscribers get no pointer position or button state, unlike
        /// the other mouse events.
        /// </summary>
        [Category("SP_Souris")]
        [Description("Se produit lorsque le pointeur de la souris s'écarte du contrôle")]
        [Browsable(true)]
        public event EventHandler MouseLeave;
        
        [Category("SP_Souris")]
        [Description("Se produit lorsque le pointeur de la souris est placé sur le contrôle")]
        [Browsable(true)]
        public event MouseEventHandler MouseMove;
        
        /// <summary>
        /// DragEventArgs gives handlers the dropped data, screen coordinates and allowed effects.
        /// </summary>
        [Category("SP_Glisser_deplacer")]
        [Description("Se produit lors d'une opération de glisser-déplacer")]
        [Browsable(true)]
        public event DragEventHandler DragDrop;
    }
}
