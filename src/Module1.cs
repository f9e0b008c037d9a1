/*
 * Sends the desktop client its control commands over loopback TCP at ScrobSubmitter.Port: each
 * command goes as one line, and one line is read back. The answer, or the failure, becomes a
 * numbered StatusEventArgs raised through the static status event. The block helpers copy one
 * native block over another by value, and xn clears one.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AudioScrobbler;
using LastFM;
using NativeRuntime;

internal static class Module1
{
	/// <summary>
	/// uk discards the request id that the other command methods return.
	/// </summary>
	internal unsafe static void uk(ScrobSubmitter* s)
	{
		Send(s, "TERM");
	}

	internal unsafe static int uo(ScrobSubmitter* s)
	{
		return Send(s, "STOP");
	}

	internal unsafe static int up(ScrobSubmitter* s)
	{
		return Send(s, "PAUSE");
	}

	internal unsafe static int uq(ScrobSubmitter* s)
	{
		return Send(s, "RESUME");
	}

	internal unsafe static void xm(NativeCopyBlock* b, NativeCopyBlock* p)
	{
		*b = *p;
	}

	/// <summary>
	/// Resets every field of the block to its default value.
	/// </summary>
	internal unsafe static void xn(NativeCopyBlock* b)
	{
		*b = default(NativeCopyBlock);
	}

	internal unsafe static void vq(NativeHandleBlock* b, NativeHandleBlock* p)
	{
		*b = *p;
	}

	internal unsafe static void sg(NativeMoveBlock* b, NativeMoveBlock* p)
	{
		*b = *p;
	}

	internal unsafe static void xv(NativeStringBlock* b, NativeStringBlock* p)
	{
		*b = *p;
	}

	/// <summary>Sends command to the desktop client; its answer is this request's status.</summary>
	private unsafe static int Send(ScrobSubmitter* s, string command)
	{
		StatusEventArgs sea = new StatusEventArgs();
		// The id rises before connecting, so a failed request still uses up an id.
		sea.reqId = ++s->lastReqId;
		try
		{
			using (TcpClient client = new TcpClient())
			{
				client.Connect(IPAddress.Loopback, ScrobSubmitter.Port);
				StreamWriter writer = new StreamWriter(client.GetStream());
				writer.WriteLine(command);
				writer.Flush();
				// A null answer means the client closed early, and throwing lets the catch below
				// report it as an error.
				sea.Message = new StreamReader(client.GetStream()).ReadLine() ?? throw new IOException("The desktop client closed without answering.");
			}
			// Any answer but exactly "OK", such as "BUSY", is an error whose message is that
			// answer.
			sea.isError = sea.Message != "OK";
		}
		catch (Exception e) when (e is IOException || e is SocketException)
		{
			// Only I/O and socket failures become error statuses; any other exception propagates
			// and no event fires.
			sea.isError = true;
			sea.Message = e.Message;
		}
		// Fires once per call on success and failure alike, before the id is returned.
		AudioScrobbler.AudioScrobbler.FireStatusEvent(sea);
		return sea.reqId;
	}

}
