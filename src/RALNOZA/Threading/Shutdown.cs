/*
 * Holds one process-wide manual-reset event, which is set when the process exits, when a
 * non-default AppDomain unloads, or when SignalShutdown is called. Once set, it stays set.
 */
using System;
using System.Threading;


namespace RALNOZA.Threading
{
	public class Shutdown
	{
		#region Construction
		/// <summary>
		/// Creating the instance in the static initializer registers the exit handlers when the
		/// class is first used.
		/// </summary>
		private static Shutdown singleton = new Shutdown();
		private static EventWaitHandle waitHandle = new ManualResetEvent(false);
		
		private Shutdown()
		{
			AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_ProcessExit);
			if( !AppDomain.CurrentDomain.IsDefaultAppDomain() )
			{
				AppDomain.CurrentDomain.DomainUnload += new EventHandler(CurrentDomain_DomainUnload);
			}
		}
		
		void CurrentDomain_DomainUnload(object sender, EventArgs e)
		{
			SignalShutdown();
		}

		void CurrentDomain_ProcessExit(object sender, EventArgs e)
		{
			SignalShutdown();
		}
		#endregion
		
		public static EventWaitHandle WaitHandle
		{
			get { return waitHandle; }
		}

		public static bool IsSignaled
		{
			get { return waitHandle.WaitOne(0, false); }
		}

		public static void SignalShutdown()
		{
			WaitHandle.Set();
		}
	}

}
