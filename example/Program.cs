// The caller's part: prints each status, then pauses, resumes, stops and closes.
using System;
using Scrobbler = AudioScrobbler.AudioScrobbler;

Scrobbler.OnStatusEvent += sea => Console.WriteLine("reqId {0} isError {1} {2}", sea.reqId, sea.isError, sea.Message);
Scrobbler scrobbler = new Scrobbler();
scrobbler.Pause();
scrobbler.Resume();
scrobbler.Stop();
scrobbler.Term();
