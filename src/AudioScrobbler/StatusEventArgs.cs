/*
 * Carries one status report for AudioScrobbler's status event. The copy constructor and op_Assign
 * both copy only the three instance fields and leave the static isEventDataPresent untouched.
 */
namespace AudioScrobbler
{
	using System;
	using Microsoft.VisualC;
	using System.Runtime;
	using System.Runtime.CompilerServices;

	public class StatusEventArgs : System.EventArgs
	{
		public int reqId;
		public bool isError;
		public string Message;
		public static bool isEventDataPresent;

		public StatusEventArgs(StatusEventArgs b)
		{
			this.reqId = (b.reqId);
			this.isError = (b.isError);
			this.Message = (b.Message);
		}

		public StatusEventArgs()
		{
		}

		[SpecialName]
		public StatusEventArgs op_Assign(StatusEventArgs rhs)
		{
			this.reqId = (rhs.reqId);
			this.isError = (rhs.isError);
			this.Message = (rhs.Message);
			// Returning this lets assignments be chained.
			return this;
		}

	}

}
