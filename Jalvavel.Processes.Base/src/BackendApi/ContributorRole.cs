namespace Jalvavel.Processes.Base.BackendApi;

/// <summary>
/// Kind of contributor reported by the backend API.
/// </summary>
public enum ContributorRole
{
    Employee,
    User,
    // another version's role (FeedbackProcess's service call to the stock back-end); value chosen
    Owner = 2,
    // another version's role (143's FormStandardManager builds its BackendApiCallerBaseInfo with it); value chosen
    System = 3,
    // another version's role (143's PLM main window builds its BackendApiCallerDiagnostic with it to test the diagnostic rights); value chosen
    Supervision = 4,
    // another version's role (060's ProAlpha import builds its BackendApiCallerImportData with it); value chosen
    COMPANY = 5,
    // another version's role (093's stock file import builds its BackendApiCallerImportData with it); value chosen
    Service = 6,
    // another version's role (053's WebviewHelper tells the web page an Admin from a User by it); value chosen
    Admin = 7,
    // another version's role (143's services screen reads a service's local parameters through BackendApiCallerDiagnostic with it); value chosen
    Backend = 8,
    // Other-version role that 082's message checkers (MessageCheckers) ask the backend's local parameters under; own value (chosen).
    DIAGNOSTICOBJECTS = 9,
    // another version's role (117's stock import builds its BackendApiCallerImportData with it to send its orders and deliveries); value chosen
    Deliveries = 10,
    // another version's role (132's supplier import builds its BackendApiCallerStockMgr with it to send its supplier file); value chosen
    Reader = 11,
    // another version's role (053's StockInterfaceHelper builds its BackendApiCallerStockMgr with it when none is given; 085's LabelsManager too); value chosen
    None = 12,
    // Another version's role (053's base nesting manager builds its BackendApiCallerNesting with it); value chosen
    BuilderForNesting = 13
}
