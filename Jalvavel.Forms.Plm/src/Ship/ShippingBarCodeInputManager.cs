/*
 * Turns keyboard input from a barcode reader, or a barcode typed in by hand, into added detail
 * rows for either one package or one shipment. Key handlers collect the characters between two '*'
 * marks and pass them to ProcessBarCode. ProcessBarCode checks the text against a regex built in
 * the static constructor, reads its item type and identifier groups, and picks a lookup method
 * from the item type, the operating mode, the PackageComponentsView setting and the scanningItem
 * left by earlier scans. Each lookup method finds rows in the tables given to the constructor and,
 * when they are still available, hands them to the AddDetRows subscriber. Outcomes reach the host
 * only through the BeginProcessBarCode, ScanningMessage and EndProcessBarCode events, and ESCAPE
 * outside a scan raises EscapePressed.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Ship.ShipmentDet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship {

    /// <summary>
    /// An instance is built for one mode only. The package constructor leaves every shipment field
    /// null and the shipment constructor leaves every package field null, so each lookup tests
    /// scanningMode before it touches a table.
    /// </summary>
    public class ShippingBarCodeInputManager {

        /// <summary>
        /// Package barcode item type
        /// </summary>
        static readonly string packageBarCodeType;

        /// <summary>
        /// Assembly barcode item type
        /// </summary>
        static readonly string assemblyBarCodeType;

        /// <summary>
        /// Part detailed barcode item type
        /// </summary>
        static readonly string partDetailedBarCodeType;

        /// <summary>
        /// Part undetailed barcode item type
        /// </summary>
        static readonly string partUndetailedBarCodeType;

        /// <summary>
        /// Part component barcode item type
        /// </summary>
        static readonly string partComponentBarCodeType;

        /// <summary>
        /// Component instance barcode item type
        /// </summary>
        static readonly string componentInstanceBarCodeType;

        /// <summary>
        /// My company part component barcode item type
        /// </summary>
        static readonly string myCompanyPartBarCodeType;

        /// <summary>
        ///  Matching Regex
        /// </summary>
        static readonly string matchingPattern;

        /// <summary>
        /// Indicates that a barcode is being read
        /// </summary>
        bool scanning;

        /// <summary>
        /// Built once per instance from matchingPattern. ProcessBarCode reads its item type and
        /// identifier groups by name, and for some item types a revision group as well.
        /// </summary>
        Regex regex;

        /// <summary>
        /// The scaning item
        /// </summary>
        ShippingScanningItem scanningItem;

        /// <summary>
        /// Pauses the barcode scanning input
        /// </summary>
        bool suspended;

        /// <summary>
        /// The KeyDown barcode engine input
        /// </summary>
        KeyEventHandler keyDownEventHandler;

        /// <summary>
        /// The KeyPress barcode engine input
        /// </summary>
        KeyPressEventHandler keyPressEventHandler;

        /// <summary>
        /// The operating mode
        /// </summary>
        ShippingScanningMode scanningMode;

        /// <summary>
        /// The manufacture project
        /// </summary>
        NormeLin.Base.Project.Project_Table projectTable;

        /// <summary>
        /// The target package
        /// </summary>
        NormeLin.Plm.Ship.Package.Package_Row currentPackage;

        /// <summary>
        /// The target package components details
        /// </summary>
        NormeLin.Plm.Ship.PackageDet.PackageDet_Table packageDetTable;

        /// <summary>
        /// The target package undetailed parts
        /// </summary>
        NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table packageMefPartsTable;

        /// <summary>
        /// The target shipment
        /// </summary>
        NormeLin.Plm.Ship.Shipment.Shipment_Row currentShipment;

        /// <summary>
        /// The target shipment details
        /// </summary>
        NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table shipmentDetTable;

        /// <summary>
        /// The shipment assemblies
        /// </summary>
        NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table shipmentAssembliesTable;

        /// <summary>
        /// The shipment detailed parts
        /// </summary>
        NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table shipmentPartsTable;

        /// <summary>
        /// The shipment undetailed parts
        /// </summary>
        NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table shipmentMefPartsTable;

        /// <summary>
        /// The packages view
        /// </summary>
        NormeLin.Plm.Ship.PackageView.PackageView_Table packageViewTable;

        /// <summary>
        /// The instances table
        /// </summary>
        DataTable instancesTable;

        /// <summary>
        /// Event raised when ESCAPE is pressed (process cancelling)
        /// </summary>
        public event EventHandler EscapePressed;


        /// <summary>
        /// Delegate used to notify a barcode processing
        /// </summary>
        /// <param name="barCode">Barcode</param>
        public delegate void ProcessBarCodeEventHandler(string barCode);

        /// <summary>
        /// Event raised when a barcode processing begins
        /// </summary>
        public event ProcessBarCodeEventHandler BeginProcessBarCode;

        /// <summary>
        /// Event raised when a barcode processing ends
        /// </summary>
        public event ProcessBarCodeEventHandler EndProcessBarCode;


        /// <summary>
        /// Delegate used when a scanning process has to display a message
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="messageType">Message type</param>
        /// <param name="state">State</param>
        public delegate void ScanningMessageEventHandler(string message, ShippingScanningMessageType messageType, object state);

        /// <summary>
        /// Event raised when a scanning process has to display a message
        /// </summary>
        public event ScanningMessageEventHandler ScanningMessage;


        /// <summary>
        /// Delegate used when asking to add detailed rows
        /// </summary>
        /// <param name="detRows">Det rows</param>
        /// <param name="qty">Quantity</param>
        /// <returns></returns>
        public delegate bool AddDetRowEventHanler(NormeLin.Plm.Ship.Commons.IDetRow[] detRows, int qty = 1);

        /// <summary>
        /// Event raised when asking to add detailed rows
        /// </summary>
        public event AddDetRowEventHanler AddDetRows;

        /// <summary>
        /// Component id of the package or shipment, copied from its COM_ID by the mode constructor
        /// and -1 before that. LoadInstancesTable uses it to fetch the part instances.
        /// </summary>
        int projectComponentId = -1;
        /// <summary>
        /// Characters collected by OnKeyPress between the opening and closing '*'. It is cleared
        /// when a new scan opens, when ESCAPE is pressed during a scan and by Suspend.
        /// </summary>
        string barCodeBuffer = string.Empty;


        /// <summary>
        /// Private constructor that set regex matching
        /// </summary>
        /// <param name="projectTable">Project table</param>
        ShippingBarCodeInputManager(Project_Table projectTable) {
            // matchingPattern is assigned in the static constructor, which the runtime runs before
            // this first instance use.
            regex = new Regex(matchingPattern);
            keyDownEventHandler = OnKeyDown;
            keyPressEventHandler = OnKeyPress;
            this.projectTable = projectTable;
            // When the caller passes no project table, the company's projects are loaded here
            // instead.
            if (this.projectTable == null) {
                LoadProjectTable();
            }
        }


        /// <summary>
        /// Constructor for a package scanning manager
        /// </summary>
        /// <param name="projectTable">Project table</param>
        /// <param name="currentPackage">Changed package</param>
        /// <param name="packageDetTable">Package components details table</param>
        /// <param name="packageMefPartsTable">Package Equipments undisigned compopnents table</param>
        public ShippingBarCodeInputManager(Project_Table projectTable, NormeLin.Plm.Ship.Package.Package_Row currentPackage, NormeLin.Plm.Ship.PackageDet.PackageDet_Table packageDetTable, NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table packageMefPartsTable = null)
            : this(projectTable) {
            scanningMode = ShippingScanningMode.Package;
            this.packageDetTable = packageDetTable;
            this.packageMefPartsTable = packageMefPartsTable;
            this.currentPackage = currentPackage;
            // The package's COM_ID becomes the component scope for the instances lookup used by
            // the undetailed-part and equipment-part scans.
            projectComponentId = currentPackage.COM_ID.ToInt32();
            // The first existing detail row fixes what the package holds: a row with no PCE_ID
            // counts as an assembly row and any other row as a part row. An empty table leaves
            // scanningItem at its default until the first accepted scan sets it. Later
            // package-mode scans are checked against this value, so a package that started with
            // assemblies refuses undetailed parts and sends detailed part barcodes to assembly
            // lookups.
            if (this.packageDetTable.Count > 0) {
                if (this.packageDetTable[0].PCE_ID.IsNullOrDbNull()) {
                    scanningItem = ShippingScanningItem.Assembly;
                }
                else {
                    scanningItem = ShippingScanningItem.Part;
                }
            }
        }


        /// <summary>
        /// Constructor for a shipment scanning manager
        /// </summary>
        /// <param name="projectTable">Project table</param>
        /// <param name="currentShipment">Changed shipment</param>
        /// <param name="shipmentDetTable">Shipment dtails table</param>
        /// <param name="shipmentAssembliesTable">Shipment assemblies table</param>
        /// <param name="shipmentPartsTable">Shipment detailed parts table</param>
        /// <param name="packageViewTable">Package view</param>
        /// <param name="shipmentMefPartsTable">Shipment Equipments undisigned compopnents table</param>
        public ShippingBarCodeInputManager(Project_Table projectTable, Shipment_Row currentShipment, ShipmentDet_Table shipmentDetTable, ShipmentComponentView_Table shipmentAssembliesTable, ShipmentComponentView_Table shipmentPartsTable, PackageView_Table packageViewTable, ShipmentComponentView_Table shipmentMefPartsTable = null)
            : this(projectTable) {
            // Shipment mode sets no scanningItem, and the packageMode guards in ProcessBarCode
            // never apply here. Each scan still updates scanningItem, and the component-instance
            // branch reads it in both modes.
            scanningMode = ShippingScanningMode.Shipment;
            this.shipmentAssembliesTable = shipmentAssembliesTable;
            this.shipmentPartsTable = shipmentPartsTable;
            this.shipmentDetTable = shipmentDetTable;
            this.shipmentMefPartsTable = shipmentMefPartsTable;
            this.packageViewTable = packageViewTable;
            this.currentShipment = currentShipment;
            projectComponentId = currentShipment.COM_ID.ToInt32();
        }


        /// <summary>
        /// Performs load of the project table
        /// </summary>
        void LoadProjectTable() {
            // Called only from the constructor, and only when no project table was passed.
            projectTable = Project_Factory.GetProjectWithoutStandardWithPri(CurrentCompany.ID);
        }


        /// <summary>
        /// Loads instances table
        /// </summary>
        void LoadInstancesTable() {
            // Loaded lazily and kept for the life of the manager, so later scans reuse the result
            // of the first fetch. A null result is not kept, and the fetch is tried again on the
            // next call.
            if (instancesTable == null) {
                /*Load instances table*/
                instancesTable = Drawing_Factory.GetPartInstancesInfos(projectComponentId);
            }
        }


        /// <summary>
        /// Handles a barcode reading
        /// </summary>
        /// <param name="barCode">Barcode</param>
        void ProcessBarCode(string barCode) {
            /*Announce processing*/
            OnBeginProcessBarCode(barCode);
            // All the work between the begin and end events runs inside try. An exception from a
            // lookup or a conversion becomes an error message carrying ex.Message, and the end
            // event is still raised, also after the early returns in the MyCompany branch.
            try {
                // Stays true unless the regex fails, a group is missing or the item type matches
                // no branch. Only then is the generic not-matching error raised, with the barcode
                // passed as state.
                bool isMatch = true;
                /*Verify conformity*/
                var match = regex.Match(barCode);
                if (match.Success) {
                    // Named groups of the matching pattern. The revision group that some branches
                    // read later is looked up the same way.
                    var itemTypeGroup = match.Groups[global::aps.aicm(324908)];
                    var componentIdGroup = match.Groups[global::aps.aicm(324882)];
                    if (itemTypeGroup != null && componentIdGroup != null) {
                        // Starts at Success, so a branch that only raises a refusal message leaves
                        // it there and the shared NoMoreAvailable warning below stays silent for
                        // that branch.
                        var barCodeProcessReturn = ShippingScanningReturn.Success;
                        var itemType = itemTypeGroup.Value;
                        // In package mode scanningItem acts as a lock on the kind of item the
                        // package holds. Shipment mode skips the checks that depend on this flag.
                        bool packageMode = scanningMode == ShippingScanningMode.Package;

                        // A package barcode sets scanningItem to Package even when the package is
                        // unknown.
                        if (itemType == packageBarCodeType && !packageMode) {
                            scanningItem = ShippingScanningItem.Package;
                            // A package barcode uses packageViewTable, which is assigned only by
                            // the shipment constructor. In package mode the barcode is not handled
                            // and is reported as not matching.
                            barCodeProcessReturn = ProcessPackageBarCode(componentIdGroup.Value.ToInt32());
                            // Only UnknownItem gets its own message here. NoMoreAvailable is
                            // reported by the shared warning below, and Error raises nothing;
                            // Error is also the result when no AddDetRows subscriber is attached.
                            if (barCodeProcessReturn == ShippingScanningReturn.UnknownItem) {
                                OnScanningMessage(global::aps.aicm(324980), ShippingScanningMessageType.Error, null);
                            }
                        }
                        else if (itemType == assemblyBarCodeType) {
                            // An assembly barcode is refused in package mode once the package
                            // holds parts, and in every mode when the setting is Parts. Otherwise
                            // the identifier is read as a decimal component id, and
                            // ProcessAssemblyInstanceBarCode takes one assembly row for it with no
                            // instance filter.
                            if (packageMode && scanningItem == ShippingScanningItem.Part) {
                                OnScanningMessage(global::aps.aicm(324938), ShippingScanningMessageType.Error, null);
                            }
                            else if (Param.PackageComponentsView == PackageComponentsView.Parts) {
                                OnScanningMessage(global::aps.aicm(325035), ShippingScanningMessageType.Error, null);
                            }
                            else {
                                scanningItem = ShippingScanningItem.Assembly;
                                barCodeProcessReturn = ProcessAssemblyInstanceBarCode(componentIdGroup.Value.ToInt32());
                                if (barCodeProcessReturn == ShippingScanningReturn.UnknownItem) {
                                    OnScanningMessage(global::aps.aicm(325013), ShippingScanningMessageType.Error, null);
                                }
                            }
                        }
                        else if (itemType == partDetailedBarCodeType) {
                            // With the Assemblies setting a detailed part barcode is treated as an
                            // assembly component id. Any result other than Success raises this
                            // error, so NoMoreAvailable also brings the shared warning below.
                            if (Param.PackageComponentsView == PackageComponentsView.Assemblies) {
                                scanningItem = ShippingScanningItem.Assembly;
                                barCodeProcessReturn = ProcessAssemblyBarCode(componentIdGroup.Value.ToInt32());
                                if (barCodeProcessReturn != ShippingScanningReturn.Success) {
                                    OnScanningMessage(global::aps.aicm(325093), ShippingScanningMessageType.Error, null);
                                }
                            }
                            else if (packageMode && scanningItem == ShippingScanningItem.Assembly) {
                                scanningItem = ShippingScanningItem.Assembly;
                                barCodeProcessReturn = ProcessAssemblyBarCode(componentIdGroup.Value.ToInt32());
                                if (barCodeProcessReturn != ShippingScanningReturn.Success) {
                                    OnScanningMessage(global::aps.aicm(324938), ShippingScanningMessageType.Error, null);
                                }
                            }
                            else {
                                // In all other cases the scan is a detailed part, and scanningItem
                                // moves to Part for the next scan.
                                scanningItem = ShippingScanningItem.Part;
                                barCodeProcessReturn = ProcessDetailedPartBarCode(componentIdGroup.Value.ToInt32());
                                if (barCodeProcessReturn == ShippingScanningReturn.UnknownItem) {
                                    OnScanningMessage(global::aps.aicm(325013), ShippingScanningMessageType.Error, null);
                                }
                            }
                        }
                        else if (itemType == partUndetailedBarCodeType) {
                            // Undetailed parts are found only through part tables. They are
                            // refused in a package that holds assemblies and under the Assemblies
                            // setting.
                            if (packageMode && scanningItem == ShippingScanningItem.Assembly) {
                                OnScanningMessage(global::aps.aicm(324938), ShippingScanningMessageType.Error, null);
                            }
                            else if (Param.PackageComponentsView == PackageComponentsView.Assemblies) {
                                OnScanningMessage(global::aps.aicm(325093), ShippingScanningMessageType.Error, null);
                            }
                            else {
                                // Starts at UnknownItem, so a missing revision group or a value
                                // that is not positive ends in the unknown-item message without
                                // any lookup.
                                barCodeProcessReturn = ShippingScanningReturn.UnknownItem;
                                scanningItem = ShippingScanningItem.Part;
                                var revisionGroup = match.Groups[global::aps.aicm(325066)];
                                if (revisionGroup != null) {
                                    // Here both the identifier and the revision are base-36 text,
                                    // unlike the decimal identifiers of the other branches. A
                                    // value that decodes to 0 or less is treated as unknown.
                                    var componentCode = ConversionFunctions.FromBase36(componentIdGroup.Value).ToInt32();
                                    var revisionCode = ConversionFunctions.FromBase36(revisionGroup.Value).ToInt32();
                                    if (componentCode > 0 && revisionCode > 0) {
                                        barCodeProcessReturn = ProcessUndetailedPartBarCode(componentCode, revisionCode);
                                    }
                                }
                                if (barCodeProcessReturn == ShippingScanningReturn.UnknownItem) {
                                    OnScanningMessage(global::aps.aicm(325013), ShippingScanningMessageType.Error, null);
                                }
                            }
                        }
                        else if (itemType == myCompanyPartBarCodeType) {
                            // A MyCompany barcode has a fixed layout of 36 characters. Characters
                            // 3 to 17 hold the project number and characters 18 to 32 the
                            // component number, each trimmed, and the first three and last three
                            // characters are not read here. Any other length gets the same message
                            // as a barcode that doesn't match.
                            if (barCode.Length != 36) {
                                OnScanningMessage(global::aps.aicm(325070), ShippingScanningMessageType.Error, null);
                                return;
                            }
                            // For example, a 15-character field of "P100" followed by eleven
                            // spaces gives the project number "P100".
                            var projectNo = barCode.Substring(3, 15).Trim();
                            var componentNo = barCode.Substring(18, 15).Trim();
                            var componentId = 0;
                            // The project is found by name within the current company and the part
                            // by name within that project, and the first hit is taken when several
                            // match. A project or part that isn't found leaves componentId at 0,
                            // and the scan ends with the unknown-item message.
                            var project = Project_Factory.GetByCpyAndNamesWithoutStd(CurrentCompany.ID, new List<string>() { projectNo }).FirstOrDefault();
                            Part_Row part = null;
                            if (project != null) {
                                part = Part_Factory.GetByPceNamAndComId(componentNo, project.COM_ID.ToInt32(), null).FirstOrDefault();
                            }
                            if (part != null) {
                                componentId = part.PCE_ID.ToInt32();
                            }
                            if (componentId == 0) {
                                OnScanningMessage(global::aps.aicm(325013), ShippingScanningMessageType.Error, null);
                                return;
                            }
                            // From here the resolved part id follows the same three-way routing as
                            // a detailed part barcode.
                            if (Param.PackageComponentsView == PackageComponentsView.Assemblies) {
                                scanningItem = ShippingScanningItem.Assembly;
                                barCodeProcessReturn = ProcessAssemblyBarCode(componentId);
                                if (barCodeProcessReturn != ShippingScanningReturn.Success) {
                                    OnScanningMessage(global::aps.aicm(325093), ShippingScanningMessageType.Error, null);
                                }
                            }
                            else if (packageMode && scanningItem == ShippingScanningItem.Assembly) {
                                scanningItem = ShippingScanningItem.Assembly;
                                barCodeProcessReturn = ProcessAssemblyBarCode(componentId);
                                if (barCodeProcessReturn != ShippingScanningReturn.Success) {
                                    OnScanningMessage(global::aps.aicm(324938), ShippingScanningMessageType.Error, null);
                                }
                            }
                            else {
                                scanningItem = ShippingScanningItem.Part;
                                barCodeProcessReturn = ProcessDetailedPartBarCode(componentId);
                                if (barCodeProcessReturn == ShippingScanningReturn.UnknownItem) {
                                    OnScanningMessage(global::aps.aicm(325013), ShippingScanningMessageType.Error, null);
                                }
                            }
                        }
                        else if (itemType == partComponentBarCodeType) {
                            // These barcodes are resolved to the assembly instance that contains
                            // the part, so they follow the assembly rules. They are refused in a
                            // package that holds parts and under the Parts setting.
                            if (packageMode && scanningItem == ShippingScanningItem.Part) {
                                OnScanningMessage(global::aps.aicm(324938), ShippingScanningMessageType.Error, null);
                            }
                            else if (Param.PackageComponentsView == PackageComponentsView.Parts) {
                                OnScanningMessage(global::aps.aicm(325035), ShippingScanningMessageType.Error, null);
                            }
                            else {
                                scanningItem = ShippingScanningItem.Assembly;
                                var componentId = componentIdGroup.Value.ToInt32();
                                // The identifier is read as a decimal part component id, and
                                // ProcessEquipmentPartBarCode maps it to its assembly instance.
                                barCodeProcessReturn = ProcessEquipmentPartBarCode(componentId);
                                if (barCodeProcessReturn == ShippingScanningReturn.UnknownItem) {
                                    OnScanningMessage(global::aps.aicm(325013), ShippingScanningMessageType.Error, null);
                                }
                            }
                        }
                        else if (itemType == componentInstanceBarCodeType) {
                            // separate is true when the setting is Parts, so an instance is
                            // handled as its parts. byKitItem is true when the setting is Both, so
                            // a package that holds parts may still take instance parts. The
                            // Assemblies setting sets neither flag.
                            var separate = Param.PackageComponentsView == PackageComponentsView.Parts;
                            var byKitItem = Param.PackageComponentsView == PackageComponentsView.Both;
                            // In package mode, a package that holds assemblies refuses instances
                            // when they must be split into parts. A package that holds parts
                            // refuses them unless the setting is Both.
                            if (packageMode && scanningItem == ShippingScanningItem.Assembly && separate) {
                                OnScanningMessage(global::aps.aicm(324938), ShippingScanningMessageType.Error, null);
                            }
                            else if (packageMode && scanningItem == ShippingScanningItem.Part && !byKitItem) {
                                OnScanningMessage(global::aps.aicm(324938), ShippingScanningMessageType.Error, null);
                            }
                            else {
                                var instanceId = 0;
                                var componentId = 0;
                                barCodeProcessReturn = ShippingScanningReturn.UnknownItem;
                                var revisionGroup = match.Groups[global::aps.aicm(325066)];
                                if (revisionGroup != null) {
                                    // The identifier group holds the instance id and the revision
                                    // group holds the component id, both in base 36. The two
                                    // lookup methods below take these values in different
                                    // parameter orders.
                                    instanceId = ConversionFunctions.FromBase36(componentIdGroup.Value).ToInt32();
                                    componentId = ConversionFunctions.FromBase36(revisionGroup.Value).ToInt32();
                                }
                                if (instanceId > 0 && componentId > 0) {
                                    // The first instance scan picks Assembly or Part from the
                                    // setting. After that scanningItem decides: under Parts an
                                    // earlier assembly scan blocks instance scans, and under
                                    // Assemblies an earlier part scan blocks them. The qty of -1
                                    // is passed to AddDetRows unchanged.
                                    if (scanningItem == ShippingScanningItem.Undefined) {
                                        if (!separate) {
                                            scanningItem = ShippingScanningItem.Assembly;
                                            barCodeProcessReturn = ProcessAssemblyInstanceBarCode(componentId, instanceId, -1);
                                        }
                                        else {
                                            scanningItem = ShippingScanningItem.Part;
                                            barCodeProcessReturn = ProcessInstancePartsBarCode(instanceId, componentId, -1);
                                        }
                                    }
                                    else if (scanningItem == ShippingScanningItem.Assembly) {
                                        if (!separate) {
                                            scanningItem = ShippingScanningItem.Assembly;
                                            barCodeProcessReturn = ProcessAssemblyInstanceBarCode(componentId, instanceId, -1);
                                        }
                                        else {
                                            OnScanningMessage(global::aps.aicm(324938), ShippingScanningMessageType.Error, null);
                                        }
                                    }
                                    else if (scanningItem == ShippingScanningItem.Part) {
                                        if (separate || byKitItem) {
                                            scanningItem = ShippingScanningItem.Part;
                                            barCodeProcessReturn = ProcessInstancePartsBarCode(instanceId, componentId, -1);
                                        }
                                        else {
                                            OnScanningMessage(global::aps.aicm(324938), ShippingScanningMessageType.Error, null);
                                        }
                                    }
                                }
                                if (barCodeProcessReturn == ShippingScanningReturn.UnknownItem) {
                                    OnScanningMessage(global::aps.aicm(325013), ShippingScanningMessageType.Error, null);
                                }
                            }
                        }
                        else {
                            // An item type that the regex accepted but no branch handles is
                            // reported as not matching.
                            isMatch = false;
                        }

                        // Shared by all branches: a row that was found but is used up raises one
                        // warning, on top of any error a branch already raised for a result other
                        // than Success.
                        if (barCodeProcessReturn == ShippingScanningReturn.NoMoreAvailable) {
                            OnScanningMessage(global::aps.aicm(324724), ShippingScanningMessageType.Warning, null);
                        }
                    }
                    else {
                        isMatch = false;
                    }
                }
                else {
                    isMatch = false;
                }
                if (!isMatch) {
                    OnScanningMessage(global::aps.aicm(325070), ShippingScanningMessageType.Error, barCode);
                }
            }
            catch (Exception ex) {
                OnScanningMessage(ex.Message, ShippingScanningMessageType.Error, null);
            }
            finally {
                /*Announce processing*/
                OnEndProcessBarCode(barCode);
            }
        }


        /// <summary>
        /// Process package barcode
        /// </summary>
        /// <param name="packageId">Package identifier</param>
        ShippingScanningReturn ProcessPackageBarCode(int packageId) {
            // Starts at Error, which is also the result when the package exists and has quantity
            // left but no AddDetRows subscriber is attached.
            ShippingScanningReturn r = ShippingScanningReturn.Error;
            // Looks the package up by primary key in packageViewTable. The local variable hides
            // the currentPackage field, and the field is left unchanged.
            var currentPackage = packageViewTable.FindPrimaryKey(new object[] { packageId });
            if (currentPackage != null) {
                // A QTY_LFT of 0 or less means nothing of this package is left to add.
                if (currentPackage.QTY_LFT.ToInt32() > 0) {
                    if (AddDetRows != null) {
                        r = AddDetRow(currentPackage) ? ShippingScanningReturn.Success : ShippingScanningReturn.Error;
                    }
                }
                else {
                    r = ShippingScanningReturn.NoMoreAvailable;
                }
            }
            else
            r = ShippingScanningReturn.UnknownItem;
            return r;
        }

        /// <summary>
        /// Process assembly barcode
        /// </summary>
        /// <param name="componentId">Component identifier</param>
        /// <returns>Scanning operation result</returns>
        ShippingScanningReturn ProcessAssemblyBarCode(int componentId) {
            ShippingScanningReturn r = ShippingScanningReturn.Error;
            // Every matching assembly row is tried in order. One success makes the whole scan
            // succeed, and otherwise the result of the last row is returned. Because of this, an
            // earlier Error can be hidden by a later NoMoreAvailable, and no matching rows
            // gives Error.
            bool atLeastSuccess = false;
            if (scanningMode == ShippingScanningMode.Package) {
                // Every assembly row matched by the filter built from the component id is tried,
                // not just one as in ProcessAssemblyInstanceBarCode.
                var assemblies = packageDetTable.AssemblyTable.SelectDataRows(global::aps.aicm(323797) + componentId.ToString());
                for (int i = 0; i < assemblies.Length; i++) {
                    var currentAssemblyRow = assemblies[i].ToSpRow<PackageComponentView_Row>();
                    // When AddDetRows has no subscriber, r keeps the value from the previous row,
                    // or Error for the first row.
                    if (currentAssemblyRow.IsAvailable()) {
                        if (AddDetRows != null) {
                            r = AddDetRow(currentAssemblyRow) ? ShippingScanningReturn.Success : ShippingScanningReturn.Error;
                        }
                    }
                    else {
                        r = ShippingScanningReturn.NoMoreAvailable;
                    }
                    if (r == ShippingScanningReturn.Success) {
                        atLeastSuccess = true;
                    }
                }
            } else if (scanningMode == ShippingScanningMode.Shipment) {
                var shipmentAssemblies = shipmentAssembliesTable.SelectDataRows(global::aps.aicm(323797) + componentId.ToString());
                for (int i = 0; i < shipmentAssemblies.Length; i++) {
                    var currentShipmentAssembly = shipmentAssemblies[i].ToSpRow<ShipmentComponentView_Row>();
                    if (currentShipmentAssembly.IsAvailable()) {
                        if (AddDetRows != null) {
                            r = AddDetRow(currentShipmentAssembly) ? ShippingScanningReturn.Success : ShippingScanningReturn.Error;
                        }
                    }
                    else {
                        r = ShippingScanningReturn.NoMoreAvailable;
                    }
                    if (r == ShippingScanningReturn.Success) {
                        atLeastSuccess = true;
                    }
                }
            }
            // For example, rows giving Error, Success and NoMoreAvailable return Success, while
            // rows giving Error then NoMoreAvailable return NoMoreAvailable.
            if (atLeastSuccess) {
                return ShippingScanningReturn.Success;
            }
            return r;
        }

        /// <summary>
        /// Process assembly instance barcode
        /// </summary>
        /// <param name="componentId">Component identifier</param>
        /// <param name="instanceId">Instance identifier</param>
        /// <param name="qty">Quantity</param>
        /// <returns>Scanning operation result</returns>
        ShippingScanningReturn ProcessAssemblyInstanceBarCode(int componentId, int instanceId = -1, int qty = 1) {
            ShippingScanningReturn r = ShippingScanningReturn.Error;
            IDetRow currentRow = null;
            // For component 42 the filter is "COM_ID = 42". With instance 7, a further clause
            // built from 7 is appended, so a positive instance narrows the search. Only one row is
            // taken in either case.
            string filterExpression = "COM_ID = " + componentId.ToString();
            if (instanceId > 0) {
                filterExpression = filterExpression + global::aps.aicm(327341) + instanceId.ToString();
            }
            if (scanningMode == ShippingScanningMode.Package) {
                currentRow = packageDetTable.AssemblyTable.FindRow(filterExpression);
            }
            else if (scanningMode == ShippingScanningMode.Shipment) {
                currentRow = shipmentAssembliesTable.FindRow(filterExpression);
            }
            if (currentRow != null) {
                if (currentRow.IsAvailable()) {
                    if (AddDetRows != null) {
                        // qty is passed on as given. The component-instance branch of
                        // ProcessBarCode passes -1, and the assembly branch uses the default of 1.
                        r = AddDetRow(currentRow, qty) ? ShippingScanningReturn.Success : ShippingScanningReturn.Error;
                    }
                }
                else {
                    r = ShippingScanningReturn.NoMoreAvailable;
                }
            }
            else {
                r = ShippingScanningReturn.UnknownItem;
            }
            return r;
        }

        /// <summary>
        /// Process equipment undesigned part barcode
        /// </summary>
        /// <param name="componentId">Component identifier</param>
        ShippingScanningReturn ProcessEquipmentPartBarCode(int componentId) {
            var r = ShippingScanningReturn.Error;
            IDetRow currentRow = null;
            // The part component id is mapped to its assembly through the instances table. The
            // first selected instances row gives the assembly component id and the instance id,
            // and that assembly instance row is then looked up and added. An empty instances
            // table, no selected row or ids that are not positive return Error, not UnknownItem,
            // so ProcessBarCode raises no message for them.
            LoadInstancesTable();
            if (instancesTable != null && instancesTable.Rows.Count > 0) {
                var componentIdOfAssembly = -1;
                var instances = instancesTable.Select(string.Format(global::aps.aicm(326865), componentId));
                var instanceId = -1;
                // When several instance rows match the part, only the first is used.
                if (instances.Length > 0) {
                    componentIdOfAssembly = instances[0][global::aps.aicm(326438)].ToInt32();
                    instanceId = instances[0][global::aps.aicm(326445)].ToInt32();
                }
                if (componentIdOfAssembly > 0 && instanceId > 0) {
                    var filterExpression = string.Format(global::aps.aicm(326503), componentIdOfAssembly, instanceId);
                    if (scanningMode == ShippingScanningMode.Package) {
                        currentRow = packageDetTable.AssemblyTable.FindRow(filterExpression);
                    }
                    else if (scanningMode == ShippingScanningMode.Shipment) {
                        currentRow = shipmentAssembliesTable.FindRow(filterExpression);
                    }
                    if (currentRow != null) {
                        if (currentRow.IsAvailable()) {
                            if (AddDetRows != null) {
                                r = AddDetRow(currentRow) ? ShippingScanningReturn.Success : ShippingScanningReturn.Error;
                            }
                        }
                        else {
                            r = ShippingScanningReturn.NoMoreAvailable;
                        }
                    }
                    else
                    r = ShippingScanningReturn.UnknownItem;
                }
            }
            return r;
        }

        /// <summary>
        /// Process the parts of an instance barcode
        /// </summary>
        /// <param name="instanceId">Instance identifier</param>
        /// <param name="componentId">Component identifier</param>
        /// <param name="qty">Quantity</param>
        /// <returns>Scanning operation result</returns>
        ShippingScanningReturn ProcessInstancePartsBarCode(int instanceId, int componentId, int qty = 1) {
            var r = ShippingScanningReturn.Error;
            IDetRow[] currentRows = null;
            // The filter is formatted from the instance and component ids. The undetailed parts
            // table is searched instead of the detailed part table when the constructor was given
            // one.
            var filterExpression = string.Format(global::aps.aicm(326319), instanceId, componentId);
            if (scanningMode == ShippingScanningMode.Package) {
                if (packageMefPartsTable != null) {
                    currentRows = packageMefPartsTable.FindRows(filterExpression);
                }
                else {
                    currentRows = packageDetTable.PartTable.FindRows(filterExpression);
                }
            }
            else if (scanningMode == ShippingScanningMode.Shipment) {
                if (shipmentMefPartsTable != null) {
                    currentRows = shipmentMefPartsTable.FindRows(filterExpression);
                }
                else {
                    currentRows = shipmentPartsTable.FindRows(filterExpression);
                }
            }
            if (currentRows != null && currentRows.Length != 0) {
                // Unavailable rows are dropped, but AddDetRows is still called when none are left.
                // The subscriber may then get an empty array, and its answer decides the result,
                // so this method never returns NoMoreAvailable.
                var availableRows = currentRows.Where(pceRow => pceRow.IsAvailable()).ToArray();
                if (AddDetRows != null) {
                    r = AddDetRows(availableRows, qty) ? ShippingScanningReturn.Success : ShippingScanningReturn.Error;
                }
                return r;
            }
            // No matching row at all gives UnknownItem.
            return ShippingScanningReturn.UnknownItem;
        }

        /// <summary>
        /// Process part detailed barcode
        /// </summary>
        /// <param name="componentId">Component identifier</param>
        ShippingScanningReturn ProcessDetailedPartBarCode(int componentId) {
            var r = ShippingScanningReturn.Error;
            IDetRow currentRow = null;
            // Looks up one row with a filter made of a fixed prefix and the component id. The
            // undetailed parts table is used when one was given, and otherwise the detailed part
            // table of the current mode.
            if (scanningMode == ShippingScanningMode.Package) {
                if (packageMefPartsTable != null) {
                    currentRow = packageMefPartsTable.FindRow(global::aps.aicm(296796) + componentId.ToString());
                }
                else {
                    currentRow = packageDetTable.PartTable.FindRow(global::aps.aicm(296796) + componentId.ToString());
                }
            }
            else if (scanningMode == ShippingScanningMode.Shipment) {
                if (shipmentMefPartsTable != null) {
                    currentRow = shipmentMefPartsTable.FindRow(global::aps.aicm(296796) + componentId.ToString());
                }
                else {
                    currentRow = shipmentPartsTable.FindRow(global::aps.aicm(296796) + componentId.ToString());
                }
            }
            if (currentRow != null) {
                if (currentRow.IsAvailable()) {
                    if (AddDetRows != null) {
                        r = AddDetRow(currentRow) ? ShippingScanningReturn.Success : ShippingScanningReturn.Error;
                    }
                }
                else {
                    r = ShippingScanningReturn.NoMoreAvailable;
                }
            }
            else
            r = ShippingScanningReturn.UnknownItem;
            return r;
        }

        /// <summary>
        /// Process detail (part undesigned) barcode
        /// </summary>
        /// <param name="componentId">Component identifier</param>
        /// <param name="revisionId">Revision identifier</param>
        /// <returns>Scanning operation result</returns>
        ShippingScanningReturn ProcessUndetailedPartBarCode(int componentId, int revisionId) {
            var r = ShippingScanningReturn.Error;
            IDetRow currentRow = null;
            LoadInstancesTable();
            if (instancesTable != null && instancesTable.Rows.Count > 0) {
                var componentIdOfAssembly = -1;
                // For example, component 12 with revision 3 selects the rows where PCE_ID = 12 AND
                // RVI_ID = 3.
                var assemblies = instancesTable.Select($"PCE_ID = {componentId} AND RVI_ID = {revisionId}");
                var instanceId = -1;
                var partComponentId = -1;
                // Exactly one row is required. Zero or several matches leave the ids at -1, and
                // the method returns Error, which ProcessBarCode passes on without a message.
                if (assemblies.Length == 1) {
                    componentIdOfAssembly = assemblies[0][global::aps.aicm(296882)].ToInt32();
                    instanceId = assemblies[0][global::aps.aicm(296944)].ToInt32();
                    partComponentId = assemblies[0][global::aps.aicm(296203)].ToInt32();
                }
                if (componentIdOfAssembly > 0 && instanceId > 0 && partComponentId > 0) {
                    // The lookup string joins the assembly component id, the instance id and the
                    // part component id with '|', for example "12|5|40", and is passed to FindRow
                    // as it is.
                    var detKey = $"{componentIdOfAssembly}|{instanceId}|{partComponentId}";
                    if (scanningMode == ShippingScanningMode.Package) {
                        if (packageMefPartsTable != null) {
                            currentRow = packageMefPartsTable.FindRow(detKey);
                        }
                        else {
                            currentRow = packageDetTable.PartTable.FindRow(detKey);
                        }
                    }
                    else if (scanningMode == ShippingScanningMode.Shipment) {
                        if (shipmentMefPartsTable != null) {
                            currentRow = shipmentMefPartsTable.FindRow(detKey);
                        }
                        else {
                            currentRow = shipmentPartsTable.FindRow(detKey);
                        }
                    }
                    if (currentRow != null) {
                        if (currentRow.IsAvailable()) {
                            if (AddDetRows != null) {
                                r = AddDetRow(currentRow) ? ShippingScanningReturn.Success : ShippingScanningReturn.Error;
                            }
                        }
                        else {
                            r = ShippingScanningReturn.NoMoreAvailable;
                        }
                    }
                    else
                    r = ShippingScanningReturn.UnknownItem;
                }
            }
            return r;
        }

        /// <summary>
        /// Adds a row to one of Det tables of Package or Shipment
        /// </summary>
        /// <param name="detRow">Target row</param>
        /// <param name="value">Value</param>
        /// <returns></returns>
        bool AddDetRow(IDetRow detRow, int value = 1) {
            // Wraps one row in an array for AddDetRows. It does not check for a subscriber, so
            // every caller tests AddDetRows for null first.
            return AddDetRows(new IDetRow[] { detRow }, value);
        }


        /// <summary>
        /// Called when barcode processing starts
        /// </summary>
        /// <param name="barCode">Processed barcode</param>
        void OnBeginProcessBarCode(string barCode) {
            // Each raise method checks for subscribers first, so the host may leave any event
            // without a handler.
            if (BeginProcessBarCode != null) {
                BeginProcessBarCode(barCode);
            }
        }


        /// <summary>
        /// Called when barcode processing ends
        /// </summary>
        /// <param name="barCode">Processed barcode</param>
        void OnEndProcessBarCode(string barCode) {
            // Called from the finally block of ProcessBarCode, so it follows every begin event,
            // including after errors and early returns.
            if (EndProcessBarCode != null) {
                EndProcessBarCode(barCode);
            }
        }


        /// <summary>
        /// Called when scanning manager display message
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="messageType">Message type</param>
        /// <param name="state">State</param>
        void OnScanningMessage(string message, ShippingScanningMessageType messageType = ShippingScanningMessageType.Message, object state = null) {
            if (ScanningMessage != null) {
                ScanningMessage(message, messageType, state);
            }
        }

        /// <summary>
        /// Keyboard KeyDown barcode engine processing
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        void OnKeyDown(object sender, KeyEventArgs e) {
            // During a scan only ESCAPE is acted on here. It drops the buffer, ends the scan and
            // suppresses the key, so its KeyPress never reaches OnKeyPress.
            if (scanning) {
                if (e.KeyCode == Keys.Escape) {
                    barCodeBuffer = "";
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    scanning = false;
                    return;
                }
            }
            else {
                // Outside a scan, ESCAPE is passed to EscapePressed subscribers, with this manager
                // as sender and the KeyEventArgs as event args.
                if (e.KeyCode == Keys.Escape)
                if (EscapePressed != null) {
                    EscapePressed(this, e);
                }
            }
            // Every other key, during a scan as well, is left unhandled at KeyDown; its character
            // is captured by OnKeyPress instead.
            e.Handled = false;
        }

        /// <summary>
        /// Keyboard KeyPress barcode engine processing
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        void OnKeyPress(object sender, KeyPressEventArgs e) {
            // '*' both opens and closes a scan. For example, the keys *, A, B, 1, * collect "AB1"
            // and pass it to ProcessBarCode. Every key inside a scan is marked handled, so it
            // doesn't reach the control.
            if (scanning) {
                if (e.KeyChar == '*') {
                    e.Handled = true;
                    // The closing '*' is not added to the buffer, and the buffer is not cleared
                    // here; the next opening '*' clears it.
                    scanning = false;
                    ProcessBarCode(barCodeBuffer);
                    return;
                }
                e.Handled = true;
                barCodeBuffer += e.KeyChar;
                return;
            }
            else {
                // Outside a scan, every character except '*' is left to the control unchanged.
                if (e.KeyChar == '*') {
                    // A suspended manager ignores the opening '*', which then reaches the control
                    // as a normal character. Suspend also ends a scan already in progress and
                    // drops its buffer.
                    if (!suspended) {
                        scanning = true;
                        barCodeBuffer = "";
                        e.Handled = true;
                    }
                }
            }
        }


        /// <summary>
        /// Cancels changes done by scanning manager
        /// </summary>
        public void CancelChanges() {
            // Rejects pending changes on the det table of the current mode only. The other mode's
            // det table is null for this instance.
            switch (scanningMode) {
                case ShippingScanningMode.Shipment:
                shipmentDetTable.RejectChanges();
                break;
                case ShippingScanningMode.Package:
                packageDetTable.RejectChanges();
                break;
            }
        }


        /// <summary>
        /// Processes a manual insertion of barcode
        /// </summary>
        /// <param name="barCode">Barcode</param>
        public void ProcessManualBarCode(string barCode) {
            // A typed barcode skips the '*' framing and the suspended flag and goes straight to
            // ProcessBarCode, which raises the same events.
            ProcessBarCode(barCode);
        }

        /// <summary>
        /// Resumes 
        /// </summary>
        public void Resume() {
            // Resume only lets the opening '*' start a scan again; a scan dropped by Suspend is
            // not restored.
            suspended = false;
        }


        /// <summary>
        /// Pauses
        /// </summary>
        public void Suspend() {
            // Ends any scan in progress and empties its buffer, so characters typed while
            // suspended never become part of a barcode.
            suspended = true;
            scanning = false;
            barCodeBuffer = string.Empty;
        }

        /// <summary>
        /// Indicates whether the barcode scanning input is paused
        /// </summary>
        public bool Suspended {
            get { return suspended; }
        }

        /// <summary>
        /// Keyboard KeyDown barcode engine events processing
        /// </summary>
        public KeyEventHandler KeyDownEventHandler {
            // Holds the delegate that the constructor bound to OnKeyDown. Assigning another
            // delegate changes only what this property returns, not how this manager handles keys.
            get { return keyDownEventHandler; }
            set { keyDownEventHandler = value; }
        }

        /// <summary>
        /// Keyboard KeyPress barcode engine events processing
        /// </summary>
        public KeyPressEventHandler KeyPressEventHandler {
            // Holds the delegate bound to OnKeyPress. Like KeyDownEventHandler, setting it has no
            // effect on the manager's own processing.
            get { return keyPressEventHandler; }
            set { keyPressEventHandler = value; }
        }


        /// <summary>
        /// Package details table
        /// </summary>
        public PackageDet_Table PackageDetTable {
            // Null for a manager built with the shipment constructor.
            get { return packageDetTable; }
        }


        /// <summary>
        /// Dispatch table
        /// </summary>
        public ShipmentDet_Table ShipmentDetTable {
            // Null for a manager built with the package constructor.
            get { return shipmentDetTable; }
        }
        /// <summary>
        /// Scanning mode
        /// </summary>
        public ShippingScanningMode ScanningMode {
            // Fixed by the constructor used, and it decides which tables every lookup searches.
            get { return scanningMode; }
        }


        /// <summary>
        /// Static constructor
        /// </summary>
        static ShippingBarCodeInputManager() {
            // Each item type is the description text of a BarcodeType value. ProcessBarCode
            // compares the regex's item type group with these strings.
            packageBarCodeType = EnumExtensions.GetDescription(BarcodeType.Package);
            assemblyBarCodeType = EnumExtensions.GetDescription(BarcodeType.PartInstance);
            partDetailedBarCodeType = EnumExtensions.GetDescription(BarcodeType.Part);
            partUndetailedBarCodeType = EnumExtensions.GetDescription(BarcodeType.Undet);
            partComponentBarCodeType = EnumExtensions.GetDescription(BarcodeType.Mef);
            componentInstanceBarCodeType = EnumExtensions.GetDescription(BarcodeType.ComponentInstance);
            myCompanyPartBarCodeType = EnumExtensions.GetDescription(BarcodeType.MyCompanyPnMC);
            // The seven item types are joined with a separator and placed in a format string along
            // with one more fixed argument. Adding a barcode type needs a field, an entry in this
            // list and a branch in ProcessBarCode.
            matchingPattern = string.Format(global::aps.aicm(295982), string.Join(global::aps.aicm(296047), new string[] { packageBarCodeType, assemblyBarCodeType, partDetailedBarCodeType, partUndetailedBarCodeType, partComponentBarCodeType, componentInstanceBarCodeType, myCompanyPartBarCodeType }), global::aps.aicm(296049));
        }

    }
}
