namespace Jalvavel.Analysis.Application;

/// <summary>
/// Маркерный тип сборки (для DI, MediatR).
/// </summary>
public class AssemblyRef
{
}
