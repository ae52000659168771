/*
 * Relays the wrapped drafter application's IniFileConverted and PartConverted notifications to the
 * proxy's own subscribers. The constructor hooks the wrapped object's events to the two public On
 * methods. Those methods invoke whatever handlers the private fields hold, and the custom
 * accessors maintain those fields. Dispose unhooks the wrapped events before calling the base
 * Dispose.
 */
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Jalvavel.Solrozo.Base.Interfaces {
	public class DrafterApplicationProxy : EventProxy<IDrafterApplication>, IDisposable {
		private IniFileConvertedEventHandler iniFileConvertedHandler;
		private PartConvertedEventHandler partConvertedHandler;

		public event IniFileConvertedEventHandler IniFileConverted
		{
			add
			{
				// Lock-free add: snapshot the field, combine, and let CompareExchange store the
				// result only if the field still equals the snapshot; otherwise retry with the
				// returned value, so concurrent subscribers are never lost.
				var handler = iniFileConvertedHandler;
				IniFileConvertedEventHandler handler2;
				do
				{
					handler2 = handler;
					var newValue = (IniFileConvertedEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange(ref iniFileConvertedHandler, newValue, handler2);
				} while (handler != handler2);
			}
			remove
			{
				// Same retry loop for removal; removing the last handler leaves the field null.
				var handler = iniFileConvertedHandler;
				IniFileConvertedEventHandler handler2;
				do
				{
					handler2 = handler;
					var newValue = (IniFileConvertedEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange(ref iniFileConvertedHandler, newValue, handler2);
				} while (handler != handler2);
			}
		}


		public event PartConvertedEventHandler PartConverted
		{
			add
			{
				var handler = partConvertedHandler;
				PartConvertedEventHandler handler2;
				do
				{
					handler2 = handler;
					var newValue = (PartConvertedEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange(ref partConvertedHandler, newValue, handler2);
				} while (handler != handler2);
			}
			remove
			{
				var handler = partConvertedHandler;
				PartConvertedEventHandler handler2;
				do
				{
					handler2 = handler;
					var newValue = (PartConvertedEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange(ref partConvertedHandler, newValue, handler2);
				} while (handler != handler2);
			}
		}

		public DrafterApplicationProxy(IDrafterApplication obj)
		   : base(obj)
		{
			// The wrapped object keeps references to this proxy until Dispose detaches them.
			Obj.IniFileConverted += OnIniFileConverted;
			Obj.PartConverted += OnPartConvertedEventHandler;
		}
		public void OnIniFileConverted(string iniFilePath)
		{
			// The null-conditional reads the field once, so a concurrent unsubscribe cannot null
			// it between check and call.
			iniFileConvertedHandler?.Invoke(iniFilePath);
		}


		public void OnPartConvertedEventHandler(string partGuid, string partName, ExportPartResult exportPartResult, List<RemoteTool> partTools)
		{
			partConvertedHandler?.Invoke(partGuid, partName, exportPartResult, partTools);
		}

		public void Dispose()
		{
			// With no wrapped object there is nothing to unhook, but base Dispose still runs.
			if (Obj != null)
			{
				Obj.IniFileConverted -= OnIniFileConverted;
				Obj.PartConverted -= OnPartConvertedEventHandler;
			}
			base.Dispose();
		}
	}
}
