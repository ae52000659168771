/*
 * Defines an AutoMapper profile whose single map turns a SaveIdActionDto into a DomainAction.
 */
using AutoMapper;
using GarteVia.Core.SqlData.Dto;

namespace NormeLin.Application;

/// <summary>
/// モデル間のマッピングを定義するプロファイルクラス。
/// </summary>
public class DomainActionMapper : Profile
{
    /// <summary>
    /// DomainActionMapperのデフォルトコンストラクタ。
    /// マッピングのカスタム設定を行います。
    /// </summary>
    public DomainActionMapper()
    {
        // ConvertUsing skips member mapping, so the result comes wholly from AsEnum and any
        // destination object is ignored.
        CreateMap<SaveIdActionDto, DomainAction>()
                        .ConvertUsing((src, _) => src.AsEnum<DomainAction>());

    }
}
