/*
 * Holds a ScrobSubmitter in unmanaged memory and a process-wide status event. Term, Stop, Pause
 * and Resume pass that pointer to Module1 routines, and the last three return their int results.
 * FireStatusEvent lets any caller raise the event to every current subscriber.
 */
namespace AudioScrobbler
{
	using Microsoft.VisualC;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using LastFM;

	public class AudioScrobbler
	{
		private static AudioScrobbler.StatusEventHandler onStatusEvent;
		private unsafe ScrobSubmitter* _submitter;

		public unsafe AudioScrobbler()
		{
			// AllocHGlobal returns uninitialized memory, so the next line writes a newly
			// constructed ScrobSubmitter into it before any other method uses the pointer.
			this._submitter = (ScrobSubmitter*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ScrobSubmitter));
			*this._submitter = new ScrobSubmitter();
		}

		public static event AudioScrobbler.StatusEventHandler OnStatusEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Synchronized on a static accessor locks the type, so concurrent add and remove
				// calls cannot lose a handler while delegates are combined.
				onStatusEvent = onStatusEvent + value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onStatusEvent = onStatusEvent - value;
			}
		}

		[SpecialName]
		protected static void raise_OnStatusEvent(StatusEventArgs sea)
		{
			// Reading the field once into a local means the handler checked for null is the one
			// invoked, even if another thread removes handlers meanwhile. With no subscribers,
			// nothing happens.
			AudioScrobbler.StatusEventHandler handler = onStatusEvent;
			if (handler != null)
			{
				handler(sea);
			}
		}

		public unsafe void Term()
		{
			Module1.uk(this._submitter);
		}

		public unsafe int Stop()
		{
			return Module1.uo(this._submitter);
		}

		public unsafe int Pause()
		{
			return Module1.up(this._submitter);
		}

		public unsafe int Resume()
		{
			return Module1.uq(this._submitter);
		}

		public static void FireStatusEvent(StatusEventArgs sea)
		{
			AudioScrobbler.raise_OnStatusEvent(sea);
		}

		public delegate void StatusEventHandler(StatusEventArgs sea);

	}

}
