/*
 * Sets the wrapped wait handle on Dispose, so a using block signals it on exit.
 */
using System;

using System.Threading;

namespace RALNOZA.Threading
{
	public class AutoSignalEvent : IDisposable
	{
		EventWaitHandle handle;

		public AutoSignalEvent(EventWaitHandle eventWaitHandle)
		{
			handle = eventWaitHandle;
		}

		public void Dispose()
		{
			handle.Set();
		}
	}
}
