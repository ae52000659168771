/*
 * Declares a readable Version and a settable ModelName over the shared base.
 */
using System;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamUtil : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	Version Version { get; }

	string ModelName { get; set; }
}
