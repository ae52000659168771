/*
 * Declares a parameterless, void-returning delegate type for an internal event.
 */
namespace VelviLor;

internal delegate void AddOrRemoveProtectManagerEvent();
