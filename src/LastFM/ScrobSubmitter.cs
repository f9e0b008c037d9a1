namespace LastFM
{
	/// <summary>Unmanaged state of one submitter; AudioScrobbler holds it by pointer.</summary>
	public struct ScrobSubmitter
	{
		/// <summary>TCP port of the desktop client on the loopback address.</summary>
		public static int Port = 47300;

		internal int lastReqId;

	}

}
