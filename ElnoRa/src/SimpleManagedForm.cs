/*
 * A smaller form contract than ManagedForm that gives a name, a Disposed event, access to the
 * underlying Form, and load, show, modal show, close, dispose and title setting.
 */
using DevComponents.DotNetBar;

using System;
using System.Windows.Forms;

namespace ElnoRa {
    public interface SimpleManagedForm {
        string Name { get; }

        event EventHandler Disposed;

        Form GetForm();
        void Load();
        void Show();
        DialogResult ShowDialog();
        void Close();
        void Dispose();
        void SetTitle(string text);
    }
}
