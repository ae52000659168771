/*
 * Draws an icon or image in a grid cell in place of its text, picking it from the cell's value
 * according to the owning SP_ImageColumn's TypeColumn. Paint blanks the text and builds a
 * CellValueInfo from the column and value. SingleImageData then hands it to the handler for that
 * column type, and Paint reads Ico, Image and ToolTipText back from it. An icon wins over an
 * image, and whichever is drawn is sized to 16x16 (or kept for 32x32 columns), scaled for DPI and
 * drawn a few pixels in from the cell's top-left corner. Separately, SetTooltip converts the
 * library's SuperTooltipInfo into a DevComponents tooltip and registers it on the column through a
 * lazily created provider, rebuilding it only when a different object is passed.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

using ImageExtensions = ValvoNia.Base.Extensions.ImageExtensions;

namespace ElnoRa
{
    public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip
    {
        /// <summary>
        /// Created on first read of Provider and released in Dispose; it is the key under which
        /// this cell's tooltip is registered on the column's SuperTooltip.
        /// </summary>
        private CellSuperTooltipProvider _Provider;
        /// <summary>
        /// Last tooltip object passed to SetTooltip, kept so the same object is not converted and
        /// registered again. It is compared by reference, not by content.
        /// </summary>
        private Core.Base.Controls.SuperTooltipInfo _PreviousSuperTooltipInfo;
        /// <summary>
        /// Body image of the last converted tooltip, or null once SetTooltip has been given null;
        /// SetTooltip returns this value.
        /// </summary>
        private Image _PreviousImage;
        private Dictionary<int, object> _ImageCache = new Dictionary<int, object>();


        public SP_ImageCell()
        {
        }

        /// <summary>
        /// A null edit type means the grid creates no editing control for this cell, so the cell
        /// only displays.
        /// </summary>
        public override Type EditType => null;

        /// <summary>
        /// Values are treated as strings, which matches the handlers below comparing StringValue
        /// against fixed codes.
        /// </summary>
        public override Type ValueType => typeof(string);

        /// <summary>
        /// New rows start with an empty string rather than null. Paint only treats null or DBNull
        /// as 'no value', so an empty string still reaches the handlers.
        /// </summary>
        public override object DefaultNewRowValue => "";


        /// <summary>
        /// Lazily creates the provider with this cell as its owner, so SetTooltip and Dispose
        /// always work with a single instance per cell.
        /// </summary>
        public CellSuperTooltipProvider Provider {
            get
            {
                if (this._Provider == null)
                {
                    this._Provider = new CellSuperTooltipProvider(this);
                }
                return this._Provider;
            }
        }

        /// <summary>
        /// Registers a tooltip for this cell on the owning SP_ImageColumn and returns the tooltip's
        /// body image. When the cell is not in an SP_ImageColumn, nothing is registered and the
        /// previously cached image is returned unchanged.
        /// </summary>
        private Image SetTooltip(Core.Base.Controls.SuperTooltipInfo superToolTip)
        {
            if (OwningColumn is SP_ImageColumn dataGridImageColumn)
            {
                // Skipping an identical reference avoids allocating a new DevComponents tooltip
                // and a new bitmap on every repaint. Passing null twice in a row is therefore also
                // a no-op.
                if (!ReferenceEquals(_PreviousSuperTooltipInfo, superToolTip))
                {
                    this._PreviousSuperTooltipInfo = superToolTip;
                    if (this._PreviousSuperTooltipInfo != null)
                    {
                        // The converted tooltip owns a freshly created body bitmap, and that
                        // bitmap is cached here so the caller can reuse it.
                        var superTooltipInfo = SuperTooltipInfo(_PreviousSuperTooltipInfo);
                        _PreviousImage = superTooltipInfo.BodyImage;
                        dataGridImageColumn.SuperTooltip.SetSuperTooltip(Provider, superTooltipInfo);
                    }
                    else
                    {
                        _PreviousImage = null;
                        // Passing null to the column unregisters this cell's tooltip, so a cell
                        // that loses its value no longer shows a stale one.
                        dataGridImageColumn.SuperTooltip.SetSuperTooltip(Provider, null);
                    }
                }
            }
            return _PreviousImage;
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {

        }

        /// <summary>
        /// Paints background and borders through the base text cell, then draws the chosen picture
        /// on top. When an icon is drawn, the method returns early from inside nested try/finally
        /// blocks, and both finally blocks still release the temporary bitmaps.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Blanking the formatted value makes the base text cell paint only background,
            // selection and borders, so the raw code string never appears under the icon.
            formattedValue = "";
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            // Taken from the Graphics being painted, so the sizes and offsets below follow that
            // surface's DPI.
            DpiManager dpiManager = DpiManager.GetFrom(graphics);
            // A null or DBNull value draws nothing and clears any tooltip that was registered for
            // this cell earlier.
            if (CompareFunctions.NullOrDbNull(value))
            {
                SetTooltip(null);
                return;
            }
            try
            {
                // The grid's placeholder new row stays empty unless it is the current row, so a
                // default value does not show an icon on the blank line at the bottom.
                if (this.DataGridView.Rows[rowIndex].IsNewRow && this.DataGridView.CurrentRow != this.DataGridView.Rows[rowIndex])
                {
                    return;
                }
                // Cleared before the handlers run so a tooltip from a previous value does not
                // survive when the new value sets none.
                this.ToolTipText = String.Empty;
                if (OwningColumn is SP_ImageColumn imageColumn)
                {
                    // Gap in pixels (before DPI scaling) between the cell's top-left corner and
                    // the picture. It drops to 2 for 32x32 columns so the larger picture fits.
                    int offset = 3;
                    CellValueInfo imageCellVariables = new CellValueInfo(imageColumn, value);
                    // Dispatches on the column's TypeColumn. Types that match no handler, or
                    // values a handler does not recognise, leave both Ico and Image null, so only
                    // the background is painted.
                    SingleImageData(imageCellVariables);
                    this.ToolTipText = imageCellVariables.ToolTipText;
                    // The icon path runs first and returns, so a handler that sets both Ico and
                    // Image only ever gets its icon drawn.
                    if (imageCellVariables.Ico != null)
                    {
                        Icon ico = imageCellVariables.Ico;
                        bool resized = false;
                        // For 32x32 columns the icon keeps whatever size it has. Otherwise any
                        // icon that is not exactly 16x16 is scaled to 16x16, for example a 32x32
                        // or 24x24 resource.
                        if (imageCellVariables.ImageColumn.ImageIn32x32)
                        {
                            offset = 2;
                        }
                        else if (imageCellVariables.Ico.Height != 16 || imageCellVariables.Ico.Width != 16)
                        {
                            ico = imageCellVariables.Ico.ResizeIcon(new Size(16, 16));
                            // Marks that ico is a new icon owned by this method, which must be
                            // destroyed. When this flag is false, ico is the handler's own icon
                            // and is left untouched.
                            resized = true;
                        }
                        // The GDI+ bitmap is built from the icon before the icon may be destroyed
                        // below, so drawing no longer depends on the icon handle.
                        Image tempToDrawEvt = ico.ToBitmap();
                        try
                        {
                            // Scales the bitmap from its logical size to the device size given by
                            // the DpiManager for this Graphics.
                            Image imageToDrawEvt = tempToDrawEvt.ResizeImage(dpiManager.Get(new SizeF(ico.Width, ico.Height)));
                            try
                            {
                                if (resized)
                                {
                                    // Frees the native handle of the resized copy and then the
                                    // managed wrapper. This is safe at this point because both
                                    // bitmaps already exist.
                                    WinApi.DestroyIcon(ico.Handle);
                                    ico.Dispose();
                                }
                                // The offset is scaled per axis with GetX and GetY so the gap
                                // grows together with the picture on high-DPI surfaces.
                                graphics.DrawImage(imageToDrawEvt, cellBounds.Location.X + dpiManager.GetX(offset), cellBounds.Location.Y + dpiManager.GetY(offset));
                            }
                            finally
                            {
                                if (imageToDrawEvt != null)
                                {
                                    ((IDisposable)imageToDrawEvt).Dispose();
                                }
                            }
                            return;
                        }
                        finally
                        {
                            if (tempToDrawEvt != null)
                            {
                                ((IDisposable)tempToDrawEvt).Dispose();
                            }
                        }
                    }
                    // Used only when no icon was set.
                    if (imageCellVariables.Image != null)
                    {
                        // Image sizing: 32x32 columns force 32x32. Otherwise a source strictly
                        // between 10 and 16 pixels wide keeps its width and is stretched to 16
                        // high, and any other width becomes 16. For example, 12x12 becomes 12x16,
                        // while 10x10 or 20x20 becomes 16x16.
                        int width = 16;
                        int height = 16;
                        if (imageCellVariables.ImageColumn.ImageIn32x32)
                        {
                            width = 32;
                            height = 32;
                            offset = 2;
                        }
                        else if (imageCellVariables.Image.Width > 10 && imageCellVariables.Image.Width < 16)
                        {
                            width = imageCellVariables.Image.Width;
                        }
                        // Draws from a resized copy so the handler's Image is never scaled or
                        // disposed here.
                        Image img = new Bitmap(imageCellVariables.Image, new Size(width, height));
                        try
                        {
                            // As with icons, the logical-size copy is scaled again for DPI before
                            // drawing, and both copies are disposed afterwards.
                            Image imageToDrawEvt2 = img.ResizeImage(dpiManager.Get(new SizeF(img.Width, img.Height)));
                            try
                            {
                                graphics.DrawImage(imageToDrawEvt2, cellBounds.Location.X + dpiManager.GetX(offset), cellBounds.Location.Y + dpiManager.GetY(offset));
                            }
                            finally
                            {
                                imageToDrawEvt2.Dispose();
                            }
                        }
                        finally
                        {
                            ((IDisposable)img)?.Dispose();
                        }
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// The base cell is disposed first, then the provider is released and nulled, so a second
        /// Dispose call finds nothing to release and the next Provider read would create a fresh
        /// provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (this._Provider != null)
            {
                _Provider.Dispose();
                _Provider = null;
            }
        }

        /// <summary>
        /// Routes the value to the handler for the column's TypeColumn. Each handler sets Ico,
        /// Image or ToolTipText on the shared CellValueInfo instead of returning a result. A
        /// missing column returns before the switch, and an enum value with no case is silently
        /// ignored.
        /// </summary>
        private void SingleImageData(CellValueInfo columnVariables)
        {
            if (columnVariables.ImageColumn == null) return;
            switch (columnVariables.ImageColumn.TypeColumn)
            {
                case SP_ImageColumnType.SuperToolTipInfo:
                    DictionnaryImageUrlSuperTootip(columnVariables);
                    break;
                case SP_ImageColumnType.MasterPart:
                    ApplyMasterPartImage(columnVariables);
                    break;
                case SP_ImageColumnType.PartWithCam:
                    SetMasterHtmlIcon(columnVariables);
                    break;
                case SP_ImageColumnType.ProjectWithPhase:
                    ApplyPhaseIcon(columnVariables);
                    break;
                case SP_ImageColumnType.UserTranslate:
                    ApplyUserTranslateIcon(columnVariables);
                    break;
                case SP_ImageColumnType.MefStatus:
                    MefStatus(columnVariables);
                    break;
                case SP_ImageColumnType.Product:
                    ApplyProductIcon(columnVariables);
                    break;
                // the nesting state handler: its first code shows the lock icon
                case SP_ImageColumnType.NestdetLock:
                    ApplyNestingStateIcon(columnVariables);
                    break;
                case SP_ImageColumnType.Guid:
                    ApplyGuidManagedIcon(columnVariables);
                    break;
                // the handler that reads the stock-type collection, which the column loads for StockState alone
                case SP_ImageColumnType.StockState:
                    ApplyStockTypeIcon(columnVariables);
                    break;
                case SP_ImageColumnType.Locked:
                    ApplyProjectLockedIcon(columnVariables);
                    break;
                case SP_ImageColumnType.Activate:
                    SetLogoEtatIcon(columnVariables);
                    break;
                case SP_ImageColumnType.CutToLength:
                    ApplyCutTypeIcon(columnVariables);
                    break;
                case SP_ImageColumnType.Warning:
                    ApplyWarningIcon(columnVariables);
                    break;
                case SP_ImageColumnType.StdProject:
                    ApplyProjectTypeIcon(columnVariables);
                    break;
                case SP_ImageColumnType.PartCheckState:
                    PartCheckState(columnVariables);
                    break;
                case SP_ImageColumnType.InProduction:
                    ApplyProductionImage(columnVariables);
                    break;
                // the master part handler ("Définit l'icône du masterPart")
                case SP_ImageColumnType.MasterOrFinishedPart:
                    SetMasterPartIcon(columnVariables);
                    break;
                case SP_ImageColumnType.FinishedPart:
                    ApplyFabricationImage(columnVariables);
                    break;
                case SP_ImageColumnType.Finished:
                    Finished(columnVariables);
                    break;
                case SP_ImageColumnType.MefChecking:
                    MefChecking(columnVariables);
                    break;
                case SP_ImageColumnType.PackageComposition:
                    PackageComposition(columnVariables);
                    break;
                // Carriage, shipment and package check states share one handler, so the same
                // values give the same icons in all three kinds of column.
                case SP_ImageColumnType.CarriageCheckState:
                case SP_ImageColumnType.ShipmentCheckState:
                case SP_ImageColumnType.PackageCheckState:
                    ApplyPackageCheckImage(columnVariables);
                    break;
                case SP_ImageColumnType.PackageStatus:
                    ApplyPackageStatusImage(columnVariables);
                    break;
                case SP_ImageColumnType.ShipmentElement:
                    ShipmentElement(columnVariables);
                    break;
                case SP_ImageColumnType.Delayed:
                    Delayed(columnVariables);
                    break;
                case SP_ImageColumnType.PlanningProjectHasTaskItem:
                    PlanningProjectHasTaskItem(columnVariables);
                    break;
                case SP_ImageColumnType.ShipmentWs:
                    ShipmentWs(columnVariables);
                    break;
                case SP_ImageColumnType.AlarmOrMessage:
                    AlarmOrMessage(columnVariables);
                    break;
                case SP_ImageColumnType.PlanningChecking:
                    PlanningChecking(columnVariables);
                    break;
                case SP_ImageColumnType.Connected:
                    Connected(columnVariables);
                    break;
                case SP_ImageColumnType.FeedbackItemType:
                    FeedbackItemType(columnVariables);
                    break;
                case SP_ImageColumnType.Standard3ColorsDot:
                    SetButtonStateImage(columnVariables);
                    break;
                case SP_ImageColumnType.ArcState:
                    SetArchiveIcon(columnVariables);
                    break;
                // the nesting handler: its icons are those of the stages Nester, PathFinder and DocViewer
                case SP_ImageColumnType.NestingStage:
                    SetNestingIconText(columnVariables);
                    break;
                case SP_ImageColumnType.BarNeedRecalc:
                    BarNeedRecalc(columnVariables);
                    break;
                case SP_ImageColumnType.MefState:
                    MefState(columnVariables);
                    break;
                case SP_ImageColumnType.ReusableScrap:
                    ReusableScrap(columnVariables);
                    break;
                case SP_ImageColumnType.NestingType:
                    DictImageTypeNestingType(columnVariables);
                    break;
                case SP_ImageColumnType.PlanningProjectState:
                    PlanningProjectState(columnVariables);
                    break;
                case SP_ImageColumnType.CommercialLengths:
                    DictImageTypeMarginValue(columnVariables);
                    break;
                case SP_ImageColumnType.BookingError:
                    BookingError(columnVariables);
                    break;
                case SP_ImageColumnType.BeamCuttingWorkstation:
                    DictImageBeamNest(columnVariables);
                    break;
                case SP_ImageColumnType.PlateCuttingWorkstation:
                    DictImagePlateNest(columnVariables);
                    break;
                case SP_ImageColumnType.DelayWeightWarning:
                    DelayWeightWarning(columnVariables);
                    break;
                case SP_ImageColumnType.CheckingState:
                    DictionnaryImageCheckingState(columnVariables);
                    break;
                case SP_ImageColumnType.CheckingMultiUser:
                    CheckingMultiUser(columnVariables);
                    break;
                case SP_ImageColumnType.FeedbackBarSrc:
                    FeedbackBarSrc(columnVariables);
                    break;
                case SP_ImageColumnType.Expiry:
                    Expiry(columnVariables);
                    break;
                case SP_ImageColumnType.PartCheckStateSuperToolTip:
                    PartCheckStateSuperToolTip(columnVariables);
                    break;
                case SP_ImageColumnType.CountryFlag:
                    SetLanguageIcon(columnVariables);
                    break;
                case SP_ImageColumnType.InformationSourceType:
                    SetInformationSourceIcon(columnVariables);
                    break;
                case SP_ImageColumnType.FeedbackErrorItemType:
                    FeedbackErrorItemType(columnVariables);
                    break;
                case SP_ImageColumnType.PartCheckImport:
                    ApplyImportImage(columnVariables);
                    break;
                case SP_ImageColumnType.PartCheckImportSuperToolTip:
                    PartCheckImportSuperToolTip(columnVariables);
                    break;
                case SP_ImageColumnType.RefreshStock:
                    SetRefreshStockIconText(columnVariables);
                    break;
                case SP_ImageColumnType.MessagePriority:
                    SetPriorityIcon(columnVariables);
                    break;
                case SP_ImageColumnType.FeedbackItemType32:
                    FeedbackItemType32(columnVariables);
                    break;
                case SP_ImageColumnType.CncSent:
                    ApplySelectionImage(columnVariables);
                    break;
                case SP_ImageColumnType.Attachment:
                    SetAttachmentIcon(columnVariables);
                    break;
                case SP_ImageColumnType.HasFeedback:
                    SetFeedbackIcon(columnVariables);
                    break;
                case SP_ImageColumnType.Blueprint:
                    SetBlueprintIcon(columnVariables);
                    break;
                case SP_ImageColumnType.BlueprintProcess:
                    SetBlueprintEventIcon(columnVariables);
                    break;
                case SP_ImageColumnType.MefNesTyp:
                    MefNesTyp(columnVariables);
                    break;
                case SP_ImageColumnType.ItemRet:
                    ItemRet(columnVariables);
                    break;
                case SP_ImageColumnType.ProductionEntityType:
                    SetProductionEntityTypeImage(columnVariables);
                    break;
                case SP_ImageColumnType.FeedbackValid:
                    FeedbackValid(columnVariables);
                    break;
                case SP_ImageColumnType.TransmittalStatus:
                    SetTransmittalStatusImage(columnVariables);
                    break;
                case SP_ImageColumnType.TransmittalEntityType:
                    SetTransmittalEntityTypeImage(columnVariables);
                    break;
                case SP_ImageColumnType.BluePrintHold:
                    SetBlueprintHoldImage(columnVariables);
                    break;
                case SP_ImageColumnType.AutoControle:
                    AutoControle(columnVariables);
                    break;
                case SP_ImageColumnType.ActivityStatus:
                    ActivityStatus(columnVariables);
                    break;
                case SP_ImageColumnType.PartContractorType:
                    SetSubcontractTypeImage(columnVariables);
                    break;
                case SP_ImageColumnType.TubeCutFileStatus:
                    SetCutting3DFileStatusImage(columnVariables);
                    break;
                case SP_ImageColumnType.ImportStatus:
                    SetImportStatusImage(columnVariables);
                    break;
                case SP_ImageColumnType.EmpMood:
                    SetEmployeeMoodImage(columnVariables);
                    break;
                case SP_ImageColumnType.InventoryError:
                    InventoryError(columnVariables);
                    break;
                case SP_ImageColumnType.ChamferType:
                    SetChamferImage(columnVariables);
                    break;
                case SP_ImageColumnType.HasCertificate:
                    HasCertificate(columnVariables);
                    break;
                case SP_ImageColumnType.StatusSemaphore:
                    StatusSemaphore(columnVariables);
                    break;
                case SP_ImageColumnType.ReadOnly:
                    ReadOnlyState(columnVariables);
                    break;
                case SP_ImageColumnType.FluxDirection:
                    LogIO(columnVariables);
                    break;
                case SP_ImageColumnType.PartialProduction:
                    IsPartial(columnVariables);
                    break;
                case SP_ImageColumnType.NstLock:
                    NeststkLock(columnVariables);
                    break;
                case SP_ImageColumnType.WsSubTypeMachine:
                    WsSubTypeMachine(columnVariables);
                    break;
                case SP_ImageColumnType.HasThresholds:
                    SetThresholdImage(columnVariables);
                    break;
                case SP_ImageColumnType.OrderDetailProjectProductionChange:
                    ProductionChangePipeStockEvent(columnVariables);
                    break;
                case SP_ImageColumnType.OrderDetailProductionChange:
                    ProductionChangeStockEvent(columnVariables);
                    break;
                case SP_ImageColumnType.OrderProductionChange:
                    OrderProductionChangeEvent(columnVariables);
                    break;
                case SP_ImageColumnType.CarriageType:
                    CarriageType(columnVariables);
                    break;
                case SP_ImageColumnType.PurchaseRequestProductionChange:
                    PurchaseRequestProductionChangeEvent(columnVariables);
                    break;
                case SP_ImageColumnType.PurchaseRequestDetailProductionChange:
                    PurchaseRequestDetailProductionChangeEvent(columnVariables);
                    break;
                case SP_ImageColumnType.PriceEnquiryProductionChange:
                    PriceEnquiryProductionChangeEvent(columnVariables);
                    break;
                case SP_ImageColumnType.PriceEnquiryDetailProductionChange:
                    PriceEnquiryDetailProductionChangeEvent(columnVariables);
                    break;
                case SP_ImageColumnType.AnyPartialQty:
                    IsBatch(columnVariables);
                    break;
                case SP_ImageColumnType.NonConformance:
                    NonConformance(columnVariables);
                    break;
                case SP_ImageColumnType.PartExport3DStatus:
                    ProductionChange(columnVariables);
                    break;
                case SP_ImageColumnType.Part3DCutting:
                    Part3DCutting(columnVariables);
                    break;
            }
        }

        /// <summary>
        /// Builds a new DevComponents tooltip from the library's own tooltip description. The tip
        /// type picks a body image and a colour, and the text, custom size and header settings are
        /// copied as they are. A tip type not listed here leaves the body image null and the colour
        /// at the DevComponents default.
        /// </summary>
        private static DevComponents.DotNetBar.SuperTooltipInfo SuperTooltipInfo(Core.Base.Controls.SuperTooltipInfo notreSuperTooltip)
        {
            var result = new DevComponents.DotNetBar.SuperTooltipInfo();
            switch (notreSuperTooltip.TipType)
            {
                case Core.Base.Controls.SuperTooltipInfo.TooltipType.Error:
                    {
                        // ToBitmap creates a new bitmap on each call. The result is kept in
                        // _PreviousImage by SetTooltip and placed in the tooltip as its body
                        // image.
                        result.BodyImage = Properties.Resources.Error16x16.ToBitmap();
                        result.Color = DevComponents.DotNetBar.eTooltipColor.Red;
                        break;
                    }
                case Core.Base.Controls.SuperTooltipInfo.TooltipType.Warning:
                    {
                        result.BodyImage = Properties.Resources.Warning16x16.ToBitmap();
                        result.Color = DevComponents.DotNetBar.eTooltipColor.Lemon;
                        break;
                    }
                case Core.Base.Controls.SuperTooltipInfo.TooltipType.Success:
                    {
                        result.BodyImage = Properties.Resources.Ok16x16.ToBitmap();
                        result.Color = DevComponents.DotNetBar.eTooltipColor.Green;
                        break;
                    }
                case Core.Base.Controls.SuperTooltipInfo.TooltipType.OkUser:
                    {
                        result.BodyImage = Properties.Resources.OkUser16x16.ToBitmap();
                        result.Color = DevComponents.DotNetBar.eTooltipColor.Green;
                        break;
                    }
                case Core.Base.Controls.SuperTooltipInfo.TooltipType.ErrorImport:
                    {
                        result.BodyImage = Properties.Resources.Error_Import.ToBitmap();
                        result.Color = DevComponents.DotNetBar.eTooltipColor.Lemon;
                        break;
                    }
                case Core.Base.Controls.SuperTooltipInfo.TooltipType.ErrorImportChecked:
                    {
                        result.BodyImage = Properties.Resources.Error_Import_OK.ToBitmap();
                        result.Color = DevComponents.DotNetBar.eTooltipColor.Green;
                        break;
                    }
            }
            // Copied after the switch so these fields are set for every tip type, including ones
            // the switch does not match.
            result.BodyText = notreSuperTooltip.BodyText;
            result.CustomSize = notreSuperTooltip.Size;
            result.HeaderText = notreSuperTooltip.HeaderText;
            result.HeaderVisible = notreSuperTooltip.HeaderVisible;
            return result;
        }

        /// <summary>
        /// Shows the planning-checking icon only for the exact, case-sensitive code "CHECKED". Any
        /// other value leaves the cell without an icon or tooltip.
        /// </summary>
        private static void PlanningChecking(CellValueInfo columnVariables)
        {
            if (columnVariables.StringValue == "CHECKED")
            {
                columnVariables.Ico = Properties.Resources.PlanningChecking16;
                columnVariables.ToolTipText = Traduction.TradWord("CONTROLE");
            }
        }
        /// <summary>
        /// Maps three exact codes to error, warning and information icons, each with its own
        /// translated tooltip. The codes are tested in order and compared case-sensitively, and any
        /// other value sets nothing.
        /// </summary>
        private static void AlarmOrMessage(CellValueInfo columnVariables)
        {
            if (columnVariables.StringValue == "OVER")
            {
                columnVariables.Ico = Properties.Resources.Error16x16;
                columnVariables.ToolTipText = Traduction.TradWord("Objectif en retard");
            }
            else if (columnVariables.StringValue == "CELEBRATION")
            {
                columnVariables.Ico = Properties.Resources.Warning16x16;
                columnVariables.ToolTipText = Traduction.TradWord("anniversaire");
            }
            else if (columnVariables.StringValue == "ANNIVERSAIRE")
            {
                columnVariables.Ico = Properties.Resources.Information16x16;
                columnVariables.ToolTipText = Traduction.TradWord("Celebrer");
            }
        }
        /// <summary>
        /// Unlike the code-matching handlers, this shows the site icon for any value that is not
        /// blank. The tooltip is the raw value itself, untranslated, so whitespace-only values show
        /// nothing.
        /// </summary>
        private static void ShipmentWs(CellValueInfo columnVariables)
        {
            if (!string.IsNullOrWhiteSpace(columnVariables.StringValue))
            {
                columnVariables.Ico = Properties.Resources.site;
                columnVariables.ToolTipText = columnVariables.StringValue;
            }
        }

        /// <summary>
        /// Only the string "1" shows the Gantt icon, so values such as "0" or "true" leave the cell
        /// empty.
        /// </summary>
        private static void PlanningProjectHasTaskItem(CellValueInfo columnVariables)
        {
            if (columnVariables.StringValue == "1")
            {
                columnVariables.Ico = Properties.Resources.Diagrammede_gantt;
                columnVariables.ToolTipText = Traduction.TradWord("Diagramme des tâches");
            }
        }

        /// <summary>
        /// Shows the delayed icon with a translated tooltip only for the exact code "USE". Every
        /// other value leaves Ico and ToolTipText as Paint left them.
        /// </summary>
        private static void Delayed(CellValueInfo columnVariables)
        {
            if (columnVariables.StringValue == "USE")
            {
                columnVariables.Ico = Properties.Resources.Delayed;
                columnVariables.ToolTipText = Traduction.TradWord("Utiliser pour le découpage");
            }
        }
    }
}
