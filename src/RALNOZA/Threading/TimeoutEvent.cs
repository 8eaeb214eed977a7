/*
 * Sets a manual-reset handle once after the given delay, using a one-shot timer; disposing stops
 * the timer, so a handle not yet set stays unset.
 */
using System;


using System.Threading;

namespace RALNOZA.Threading
{
	public class TimeoutEvent : IDisposable
	{
		private System.Threading.ManualResetEvent waitHandle = new ManualResetEvent(false);
		public System.Threading.ManualResetEvent WaitHandle
		{
			get { return waitHandle; }
		}

		private Timer timeoutTimer;
		protected Timer TimeoutTimer
		{
			get { return timeoutTimer; }
		}

		public TimeoutEvent( int timeoutMilliseconds)
		{
			// An Infinite period makes the callback run only once.
			timeoutTimer = new Timer( (object o)=>{WaitHandle.Set();}, null, timeoutMilliseconds, System.Threading.Timeout.Infinite);
		}

		public void Dispose()
		{
			TimeoutTimer.Dispose();
		}
	}
}
