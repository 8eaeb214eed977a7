/*
 * Raises EventSignaled on a new thread when the given wait handle is signaled, passing the current
 * args. If the inherited abort event fires first, it sets AbortCompleteEvent instead. Reset starts
 * a new wait after a signal; while a wait is pending, it only replaces the args.
 */
using System;


using System.Threading;

namespace RALNOZA.Threading
{
	public class EventOnSignal<TEventArgs> : AbortableObject where TEventArgs : EventArgs
	{
		TEventArgs args;
		EventWaitHandle waitHandle = null;
		bool waiting = false;

		public event EventHandler<TEventArgs> EventSignaled;

		

		public EventOnSignal(EventWaitHandle signalWaitHandle, TEventArgs argsToPass)
		{
			args = argsToPass;
			waitHandle = signalWaitHandle;
			Reset(); // Set Up
		}
		
		public void Reset()
		{
			Reset(args);
		}

		public void Reset(TEventArgs newArgs)
		{
			args = newArgs;
			if(!waiting)
			{
				ResetAbort();
				waiting = true;
				Thread thread = new Thread( new ThreadStart( WaitForSignal ) );
				thread.Start();
			}
		}

		protected void WaitForSignal()
		{
			// Index 0 means the watched handle fired and index 1 means the abort event fired; if
			// both are set, WaitAny reports the lower index.
			int handle = WaitHandle.WaitAny(new WaitHandle[]{waitHandle, AbortEvent});

			waiting = false;

			if( handle == 0)
			{
				EventHandler<TEventArgs> handler = EventSignaled;
				if( handler != null )
				{
					handler( this, args );
				}
			}
			else if( handle == 1)
			{
				AbortCompleteEvent.Set();
			}

		}



	}
}
