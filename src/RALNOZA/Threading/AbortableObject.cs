using System;

using System.Threading;


namespace RALNOZA.Threading
{
	/// <summary>
	/// Base for worker objects that are asked to stop through AbortEvent and report back through
	/// AbortCompleteEvent. Both events stay set until ResetAbort is called.
	/// </summary>
	[System.CLSCompliant( true )]
	public class AbortableObject : DisposableObject
	{
		#region "Members and Properties"
		private ManualResetEvent abortEvent = new ManualResetEvent(false);
		public ManualResetEvent AbortEvent
		{
			get { return abortEvent; }
		}

		private ManualResetEvent abortCompleteEvent = new ManualResetEvent(false);
		public ManualResetEvent AbortCompleteEvent
		{
			get { return abortCompleteEvent; }
		}
		
		public bool IsAbortSignaled
		{
			get{ return AbortEvent.WaitOne(0, false); }
		}

		public bool IsAbortCompleteSignaled
		{
			get{ return AbortCompleteEvent.WaitOne(0, false); }
		}

		#endregion
		
		#region "Construction"
		public AbortableObject()
		{
			try
			{
				// Hooks process exit (and domain unload outside the default domain) so a worker is
				// told to abort when the host goes away, even if Dispose is never called.
				AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_ProcessExit);
				if( !AppDomain.CurrentDomain.IsDefaultAppDomain() )
				{
					AppDomain.CurrentDomain.DomainUnload += new EventHandler(CurrentDomain_DomainUnload);
				}
			}
			// Its possible the domain has already been unloaded or the process is already exiting, in which case add will thrown an exception.
			catch
			{
			}
		}

		private bool alreadyDisposed = false;
		
		void CurrentDomain_DomainUnload(object sender, EventArgs e)
		{
			Abort();
		}

		void CurrentDomain_ProcessExit(object sender, EventArgs e)
		{
			Abort();
		}
		#endregion

		#region "Methods"


		public virtual void Abort()
		{
			AbortEvent.Set();
		}

		/// <summary>
		/// This is called after asking a thread to abort.
		/// Will wait for millisecondsTimeout milseconds to be signaled of the abort event is signaled or teh application is shutting down.
		/// </summary>
		public virtual void AbortAndWait(int millisecondsTimeout)
		{
			AbortEvent.Set();
			// Returns when the worker sets AbortCompleteEvent, when shutdown is signaled, or when
			// the timeout passes, whichever comes first. The caller cannot tell which one
			// happened.
			WaitHandle.WaitAny( new WaitHandle[]{Shutdown.WaitHandle, AbortCompleteEvent}, millisecondsTimeout, false); // Wait for millisecondsTimeout milliseconds or signal we have finished our call or the app is shutting down.
		}

		/// <summary>
		/// Call this if you are going to reuse a thread owning this class
		/// </summary>
		public virtual void ResetAbort()
		{
			// The completion event is cleared before the abort event. After both are reset, a new
			// run starts from the not-aborted state.
			AbortCompleteEvent.Reset();
			AbortEvent.Reset();
		}
		#endregion

		#region Overrides
		protected override void Dispose(bool isDisposing)
		{
			if(!alreadyDisposed)
			{
				if( isDisposing )
				{
					// Removing with a new delegate works because delegate equality compares the
					// target and the method. Without this, the domain event would keep this object
					// alive.
					AppDomain.CurrentDomain.ProcessExit -= new EventHandler(CurrentDomain_ProcessExit);

					if( !AppDomain.CurrentDomain.IsDefaultAppDomain() )
					{
						AppDomain.CurrentDomain.DomainUnload -= new EventHandler(CurrentDomain_DomainUnload);
					}

					// Disposing also aborts, so a thread still waiting on AbortEvent is released.
					Abort();
					alreadyDisposed = true;
				}
			}
			base.Dispose (isDisposing);
		}
		#endregion
	}
}
