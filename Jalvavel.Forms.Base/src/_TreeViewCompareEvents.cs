using Jalvavel.Forms.Base;
using VelviLor;
using Jalvavel.Processes.Api;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Delegate for the cell formatting event of the tree view comparison.
    /// </summary>
    /// <param name="sender">The object which raised the event.</param>
    /// <param name="args">Additional event information.</param>
    public delegate void TreeViewCompareCellFormattingEventHandler(object sender, TreeViewCompareCellFormattingEventArgs args);

    /// <summary>
    /// Delegate for the column header event of the tree view comparison.
    /// </summary>
    /// <param name="sender">The object which raised the event.</param>
    /// <param name="e">Additional event information.</param>
    public delegate void TreeViewCompareColumnHeaderEventHandler(object sender, TreeViewCompareColumnHeaderEventArgs e);

}
