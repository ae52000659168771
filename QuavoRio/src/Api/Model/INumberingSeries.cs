/*
 * Pairs a numbering prefix with the number a series starts from.
 */
namespace QuavoRio.Api.Model;

public interface INumberingSeries : ITekla
{
    string Prefix { get; set; }
    int StartNumber { get; set; }
}
