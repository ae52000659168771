/*
 * Carries the on/off settings for a stock import as serializable properties on top of
 * FsApiBaseOptions; each property just reads or writes its own private field.
 */
using System;
using System.Runtime.Serialization;
namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import {
  [Serializable]
  public class ImportOptions:FsApiBaseOptions {
    public bool UseFSDeliverableLengths { get => this.useFSDeliverableLengths; set => this.useFSDeliverableLengths=value; }
    public bool UseFSDeliverableLengthsOnly { get => this.useFSDeliverableLengthsOnly; set => this.useFSDeliverableLengthsOnly=value; }
    public bool DisplayHeatNoWarning { get => this.displayHeatNoWarning; set => this.displayHeatNoWarning=value; }
    public bool WarningInsteadOfDelete { get => this.warningInsteadOfDelete; set => this.warningInsteadOfDelete = value; }
    public bool SendBarPreviews { get => this.sendBarPreviews; set => this.sendBarPreviews = value; }
    public bool SendInventoryIdIfAvailable { get => this.sendInventoryIdIfAvailable; set => this.sendInventoryIdIfAvailable = value; }

    bool useFSDeliverableLengths, useFSDeliverableLengthsOnly, displayHeatNoWarning, warningInsteadOfDelete, sendInventoryIdIfAvailable;
    /// <summary>
    /// This is the only setting that starts true. The five fields above start false, so a new
    /// instance sends bar previews unless it is told otherwise.
    /// </summary>
    private bool sendBarPreviews = true;


    public void SetDefaultValues(){

    }



  }
}
