/*
 * Declares a user lookup by name in a given context that returns success, alongside read-only Id,
 * UserName and the underlying IUser.
 */
using System;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamUser : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	long Id { get; }

	string UserName { get; }

	IUser User { get; }

	bool FindUser(ISolrozoCamContext solrozoCamContext, string userName);
}
