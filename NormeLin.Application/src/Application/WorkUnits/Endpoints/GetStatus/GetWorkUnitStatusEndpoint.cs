using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;

namespace NormeLin.Application.WorkUnits.Endpoints.GetStatus;

/// <summary>
/// ワークユニットの状態を取得するエンドポイント
/// </summary>
public class GetWorkUnitStatusEndpoint : GarteVia.Core.Endpoints.WorkUnit.GetStatus.GetWorkUnitStatusEndpoint
{

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="backend">バックエンドのコア設定情報。</param>
    /// <param name="logger">ロガー。</param>
    /// <param name="httpContextAccessor">HTTP コンテキストへのアクセサ。</param>
    public GetWorkUnitStatusEndpoint(
        IBackend backend,
        ILogger<GarteVia.Core.Endpoints.WorkUnit.GetStatus.GetWorkUnitStatusEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor) { }
}
