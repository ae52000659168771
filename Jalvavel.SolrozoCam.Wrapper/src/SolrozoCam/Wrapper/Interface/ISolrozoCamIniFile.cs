/*
 * Declares a service that receives configuration as string keys mapped to string values through
 * SetConfig.
 */
using System;
using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamIniFile : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	void SetConfig(Dictionary<string, string> configValues);
}
