using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Plm.Rensaren;
/// <summary>
/// Rsultat du reader
/// </summary>
public class RensarenSupervisorReaderResult
{
    #region field(s)
    /// <summary>
    /// Set only when at least one station produced an item.
    /// </summary>
    MonitoringWorkstationItem[] _wsItems;
    #endregion

    #region property(ies)
    /// <summary>
    /// Tabkleau des MonitoringWorkstationItems
    /// </summary>
    public MonitoringWorkstationItem[] WsItems { get { return _wsItems; } set { _wsItems = value; } }
    #endregion
}
