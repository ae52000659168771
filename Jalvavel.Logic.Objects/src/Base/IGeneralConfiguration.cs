using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Base;

/// <summary>
/// Read-only application-wide settings shared by all companies.
/// </summary>
public interface IGeneralConfiguration : SolveVanBaseConfiguration, ILogicObject
{
    bool ContractsEnabled { get; }
    Unite Unit { get; }
    bool UseDefaultUnit { get; }
    bool Surface { get; }
    bool EdmEnabled { get; }
    string EdmFolderPath { get; }
    bool SubcontractingEnabled { get; }
    string SubcontractingFolderPath { get; }
    bool QRCodeEnabled { get; }
    bool SupervisorAutoRefreshEnabled { get; }
    /// <summary>
    /// A refresh delay that applies only when SupervisorAutoRefreshEnabled is true.
    /// </summary>
    int SupervisorAutoRefreshDelay { get; }
    Unite DefaultStockUnit { get; }
    int DefaultValuationProfileUnit { get; }
    Langue MainLanguage { get; }
    /// <summary>
    /// The message formats of the supplier import's error lines (another version's settings, read by 062's
    /// StockManagementService); no stored parameter of this tree holds them.
    /// </summary>
    string InternalBulkMsg { get; }
    /// <inheritdoc cref="InternalBulkMsg"/>
    string InternalBulkMsgLang2 { get; }
}
