// Stand-in for the desktop client, a host program that isn't here: on the submitter's default
// port, it prints each command and answers OK.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

TcpListener listener = new TcpListener(IPAddress.Loopback, 47300);
listener.Start();
while (true)
{
	using (TcpClient connection = listener.AcceptTcpClient())
	using (StreamWriter writer = new StreamWriter(connection.GetStream()))
	{
		Console.WriteLine(new StreamReader(connection.GetStream()).ReadLine());
		writer.WriteLine("OK");
	}
}
