namespace GarteVia.Core.Messaging;

/// <summary>
/// Marks a request that only reads, so the transaction behavior runs it without a transaction.
/// </summary>
public interface IQueryRequest
{
}
