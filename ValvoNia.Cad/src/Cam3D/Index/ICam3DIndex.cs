using ValvoNia.Base;
using System;

namespace ValvoNia.Cad.Cam3D.Index
{
	/// <summary>
	/// Disposable index that raises Disposed when it is disposed.
	/// </summary>
	public interface ICam3DIndex: IDisposable
	{
		/// <summary>
		/// <para>
		/// Event raised when the IDisposable.Dispose() method is called.
		/// </para>
		/// </summary>
		event EventHandler Disposed;
	}
}
