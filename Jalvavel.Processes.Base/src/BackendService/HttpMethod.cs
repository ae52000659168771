/*
 * Enumerates five HTTP verbs, Get through Patch, with default values zero to four.
 */
namespace Jalvavel.Processes.Base.BackendService;

public enum HttpMethod
{
    Get,
    Post,
    Put,
    Delete,
    Patch
}
