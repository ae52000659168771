/*
 * Wraps a profile as a single settable profile string.
 */
namespace QuavoRio.Api.Model;

public interface IProfile : ITekla
{
    string ProfileString { get; set; }
}
