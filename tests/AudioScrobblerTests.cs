/*
 * xUnit tests for the scrobbler's command round trip, its static status event, StatusEventArgs
 * copying and NativeCopyBlock copying and clearing. Client stands in for the desktop client on a
 * loopback port, and each test reads the statuses its list collected through Statuses.
 */
namespace AudioScrobbler.Tests
{
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading.Tasks;
	using LastFM;
	using NativeRuntime;
	using Xunit;

	// One class, since the status event is static: its tests run one at a time.
	public class AudioScrobblerTests
	{
		/// <summary>
		/// Receives every status the static event raises while this instance is subscribed.
		/// </summary>
		private readonly List<StatusEventArgs> statuses = new List<StatusEventArgs>();

		public AudioScrobblerTests()
		{
			AudioScrobbler.OnStatusEvent += this.statuses.Add;
		}

		private string Statuses()
		{
			// Formats each status as "id isError message;", e.g. "1 False OK;".
			return string.Concat(this.statuses.Select(s => $"{s.reqId} {s.isError} {s.Message};"));
		}

		// Plays the desktop client: answers count connections with reply; returns the lines read.
		private static Task<string> Client(string reply, int count)
		{
			// Port 0 lets the system pick a free port, and publishing it through
			// ScrobSubmitter.Port points Send here.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			// Starting before returning means connections are accepted before the test sends
			// anything.
			listener.Start();
			ScrobSubmitter.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			return Task.Run(() =>
			{
				string lines = "";
				while (count-- > 0)
				{
					using (TcpClient connection = listener.AcceptTcpClient())
					using (StreamWriter writer = new StreamWriter(connection.GetStream()))
					{
						// Reads the command before replying, matching Send's write-then-read
						// order.
						lines += new StreamReader(connection.GetStream()).ReadLine() + ";";
						writer.WriteLine(reply);
					}
				}
				// After the last expected connection, later sends find no listener.
				listener.Stop();
				return lines;
			});
		}

		[Fact]
		public async Task PauseResumeStopAndTerm_SendTheirWordsAndReportTheAnswer()
		{
			Task<string> client = Client("OK", 4);
			AudioScrobbler scrobbler = new AudioScrobbler();
			// Each call takes the next id, so the ids are 1, 2 and 3, and Term then gets id 4.
			Assert.Equal(new[] { 1, 2, 3 }, new[] { scrobbler.Pause(), scrobbler.Resume(), scrobbler.Stop() });
			scrobbler.Term();
			Assert.Equal("PAUSE;RESUME;STOP;TERM;", await client);
			Assert.Equal("1 False OK;2 False OK;3 False OK;4 False OK;", this.Statuses());
		}

		[Fact]
		public async Task OtherAnswerAndNoClient_ReportErrorsWithoutThrowing()
		{
			Task<string> client = Client("BUSY", 1);
			AudioScrobbler scrobbler = new AudioScrobbler();
			scrobbler.Stop();
			await client;
			// With no listener, Pause returns id 2 instead of throwing, and its message is the
			// socket error text.
			Assert.Equal(2, scrobbler.Pause());
			Assert.Matches("^1 True BUSY;2 True .+;$", this.Statuses());
		}

		[Fact]
		public void OnStatusEvent_ReachesEverySubscriberUntilRemoved()
		{
			// Subscribing the same handler again delivers id 7 twice, and one removal leaves one
			// delivery for id 8.
			AudioScrobbler.OnStatusEvent += this.statuses.Add;
			AudioScrobbler.FireStatusEvent(new StatusEventArgs { reqId = 7 });
			AudioScrobbler.OnStatusEvent -= this.statuses.Add;
			AudioScrobbler.FireStatusEvent(new StatusEventArgs { reqId = 8 });
			Assert.Equal("7 False ;7 False ;8 False ;", this.Statuses());
		}

		[Fact]
		public void StatusEventArgs_CopiesEachField()
		{
			StatusEventArgs a = new StatusEventArgs { reqId = 5, isError = true, Message = "x" };
			this.statuses.Add(new StatusEventArgs(a));
			// Both the copy constructor and op_Assign must carry over all three fields of a.
			this.statuses.Add(new StatusEventArgs().op_Assign(a));
			Assert.Equal("5 True x;5 True x;", this.Statuses());
		}

		[Fact]
		public unsafe void NativeCopyBlock_CopiesAll28BytesAndReleaseClearsThem()
		{
			// Bytes 1 to 28 make any missed or misplaced byte show up in the comparison.
			byte[] p = Enumerable.Range(1, 28).Select(i => (byte)i).ToArray(), b = new byte[28];
			// Pinning keeps both arrays in place while they are used through raw pointers.
			fixed (byte* pb = b, pp = p)
			{
				NativeCopyBlock.CopyBlock((NativeCopyBlock*)pb, (NativeCopyBlock*)pp);
				Assert.Equal(p, b);
				NativeCopyBlock.ReleaseBlock((NativeCopyBlock*)pb);
			}
			// After ReleaseBlock, all 28 bytes must be zero.
			Assert.Equal(new byte[28], b);
		}

	}

}
