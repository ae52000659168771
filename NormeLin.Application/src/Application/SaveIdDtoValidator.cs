using FluentValidation;
using GarteVia.Core.SqlData.Dto;

namespace NormeLin.Application;

/// <summary>
/// 保存操作の ID と、それに付随するドメインデータのバリデーションを実行する汎用クラスです。
/// IDとデータの存在整合性（新規作成時はIDなし、更新時はIDあり等）をチェックします。
///
/// * **Id**: ドメインデータのID （`int`）
/// * **Action**: 操作のタイプ （`SaveIdActionDto`）
/// * **Data**: ドメインモデルのデータオブジェクト（`T`）
/// </summary>
/// <typeparam name="T">バリデーション対象の <see cref="ISaveIdData"/> 型。</typeparam>
public class SaveIdDtoValidator<T> : AbstractValidator<ISaveIdDto<T>>, ISaveIdDtoValidator<T>
    where T : ISaveIdData, new()
{
    /// <summary>
    /// <see cref="SaveIdDtoValidator{T}"/> クラスの新しいインスタンスを初期化します。
    /// 指定された <paramref name="dataValidator"/> と統合されます。
    /// </summary>
    /// <param name="dataValidator">バリデーション対象のドメインモデル <typeparamref name="T"/> に適用する <see cref="IValidator{T}"/>。</param>
    public SaveIdDtoValidator(IValidator<T> dataValidator)
    {
        // One rule over the whole object keeps the id/data checks and the action in one place, and
        // every failure returns early so only one group of errors is reported.
        RuleFor(saveId => saveId).Custom((saveId, context) =>
        {
            // --- 更新操作 ---
            if (saveId.Action == SaveIdActionDto.Update)
            {
                // Update は ID とデータが必須
                if (saveId.Id == null || saveId.Data == null)
                {
                    // This message is also used when the id is present but the data is missing.
                    context.AddFailure($"Idの指定がありません。");
                    return;
                }

                // Update時の saveId.Data バリデーション結果
                var dataValidationResult = dataValidator.Validate(saveId.Data);
                if (!dataValidationResult.IsValid)
                {
                    // Inner data errors are copied as they are, keeping their property names and
                    // codes.
                    dataValidationResult.Errors.ForEach(error => context.AddFailure(error));
                    return;
                }
            }
            // --- 削除操作 ---
            else if (saveId.Action == SaveIdActionDto.Keep)
            {
                // Delete は ID が必須で、Data の存在は許可しない
                if (saveId.Id == null || saveId.Data != null)
                {
                    // Delete needs an id and must not carry data; the data validator is never run
                    // here.
                    context.AddFailure($"Delete操作 IDとデータモデルに指定の整合性がありません。");
                    return;
                }
            }
            // --- 作成操作 ---
            else if (saveId.Action == SaveIdActionDto.Add)
            {
                // Create は ID が存在してはならず、Data が必要
                if (saveId.Id != null || saveId.Data == null)
                {
                    // The same message covers missing data, not only an id that was given.
                    context.AddFailure($"Id が存在しています。重複を避けるため存在させてはならない Id です。");
                }
                else
                {
                    var validatedResult = dataValidator.Validate(saveId.Data);
                    if (!validatedResult.IsValid)
                    {
                        validatedResult.Errors.ForEach(error => context.AddFailure(error));
                        return;
                    }
                }
            }
            else
            {
                // Any other action, including a new value added later to the enum, is rejected
                // against the Action property.
                context.AddFailure("Action", $"指定のActionには対応していません。");
            }
        });
    }
}
