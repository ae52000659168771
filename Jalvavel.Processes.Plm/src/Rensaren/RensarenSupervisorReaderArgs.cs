using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using WorkstationType = ValvoNia.Base.WorkstationType;

namespace Jalvavel.Processes.Plm.Rensaren;

#region method(s) publique(s)
/// <summary>
/// Paramètres du process de lecture du superviseur des machines
/// </summary>
public class RensarenSupervisorReaderArgs
{
    #region field(s)
    /// <summary>
    /// Stations with WsId of zero or less or a blank address are ignored by the reader.
    /// </summary>
    RensarenSupervisorReaderWsArgs[] _wsArgs;
    /// <summary>
    /// Shared cache of alarm texts keyed by language, station, alarm number and parameter; the
    /// reader fills it in place.
    /// </summary>
    Dictionary<string, string> _dicAlarmMessages = null;
    Langue? _Language;
    #endregion

    #region property(ies)
    /// <summary>
    /// Tableau des arguments pour les différentes stations à mettre à jour
    ///<para>Pour chaque station, on a un ID de WS, l'adresse IP du WS, le type de station</para>
    ///</summary>
    public RensarenSupervisorReaderWsArgs[] WsArgs { get => _wsArgs; set => _wsArgs = value; }
    /// <summary>
    /// Messages d'alarme déjà traduits, par clé
    /// </summary>
    public Dictionary<string, string> DicAlarmMsg { get => _dicAlarmMessages; set => _dicAlarmMessages = value; }

    /// <summary>
    /// Language used to look up alarm texts; null disables the lookup and leaves the tooltip unset.
    /// </summary>
    public Langue? Language { get => _Language; set => _Language = value; }
    #endregion

    public RensarenSupervisorReaderArgs()
    {
        // French is the default, so alarm texts are looked up unless a caller sets Language to
        // null.
        _Language = (Langue?)Langue.FRANCAIS;
    }

}
/// <summary>
/// Paramètres de la workstation à mettre à jour
/// </summary>
public class RensarenSupervisorReaderWsArgs
{
    #region field(s)
    int _wsId;
    string _wsIpAddress;
    WorkstationType.WsType _wsType;
    string _wsNam;
    #endregion

    #region property(ies)
    /// <summary>
    /// ID de la station à mettre à jour
    /// </summary>
    public int WsId { get => _wsId; set => _wsId = value; }
    /// <summary>
    /// Adresse IP de la machine, avec le port si besoin
    /// </summary>
    public string WsIpAddress { get => _wsIpAddress; set => _wsIpAddress=value; }
    /// <summary>
    /// Type de station
    /// </summary>
    public WorkstationType.WsType WsType { get => _wsType; set => _wsType=value; }

    /// <summary>
    /// Only settable inside this assembly.
    /// </summary>
    public string WsNam { get => _wsNam;internal set=> _wsNam =value; }

    #endregion
}
#endregion
