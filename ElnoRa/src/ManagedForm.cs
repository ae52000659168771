/*
 * A hosted form that exposes its load state, state text, titles, icon, tools button, ribbon tool
 * panel, Function and a settable ParentForm link to another ManagedForm. Its events report
 * loading, state text changes, the progress steps (start, step, change and end), disposal, closing
 * and a QueryShowMessagerie request. Its methods cover tool menu use, SetDroits with a Function,
 * access to the bar manager and the user control, loading, closing, modal mode, and focusing or
 * filling the Cle0 and Cle1 inputs.
 */
using DevComponents.DotNetBar;

using ValvoNia.Base;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa {
    public interface ManagedForm {
        bool IsLoad { get; }

        string StateString { get; }

        string Titre { get; }

        string Name { get; }

        ButtonItem BtnTools { get; }

        bool HaveTools { get; }

        Icon Icon { get; }

        string TradTitre { get; }

        RibbonToolPanel RibbonToolPanel { get; }

        Function Function { get; }

        ManagedForm ParentForm { get; set; }

        event EventHandler Loaded;
        event EventHandler Disposed;
        event StateStringChangedEventHandler StateStringChanged;
        event StartProgressBarHandler StartProgressBar;
        event EventHandler EndProgressBar;
        event EventHandler PerformStep;
        event EventHandler SpDisposing;
        event ProgressChangedEventHandler ProgressChanged;
        event EventHandler Closed;
        event EventHandler QueryShowMessagerie;

        void SetUseToolsMenu(bool bValue);
        void SetDroits(Function function);
        DotNetBarManager GetBarManager();
        UserControl GetUserControl();
        /// <summary>
        /// Returns a bool, unlike IDisposable.Dispose; this interface does not extend IDisposable.
        /// </summary>
        bool Dispose();
        void Load();
        void DisableDeleteNextInput();
        void CloseAction();
        void SetModal();
        void SetCle0Focus();
        /// <summary>
        /// The SetCle0 and SetCle1 overloads pair the text with an optional integer id and an
        /// optional lockValue flag, giving four forms of each.
        /// </summary>
        void SetCle0(string sText);
        void SetCle0(string sText, bool lockValue);
        void SetCle0(string sText, int iId);
        void SetCle0(string sText, int iId, bool lockValue);
        void SetCle1Focus();
        void SetCle1(string sText);
        void SetCle1(string sText, bool lockValue);
        void SetCle1(string sText, int iId);
        void SetCle1(string sText, int iId, bool lockValue);
    }

    /// <summary>
    /// Handler signature that passes the ManagedForm concerned along with the sender.
    /// </summary>
    public delegate void ManagedFormEventHandler(Object sender, ManagedForm managedForm);
}
