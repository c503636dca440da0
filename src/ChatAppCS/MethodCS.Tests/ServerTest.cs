/*
 * Starts the server executable under mono as a child process, waits for its ready line, then calls
 * its remoted Factory over TCP. Instances of this class are registered as listeners by reference,
 * so the server calls back into this process, and the test checks which messages reach each one.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Xunit;

namespace csharp_server.Tests
{
	public class ServerTest : MarshalByRefObject, ITestListener
	{
		private ArrayList received = new ArrayList();

		void ITestListener.onMessage(TestMessage testMessage){received.Add(testMessage.Name + ": " + testMessage.Message);}

		[Fact]
		public void sendsEachMessageToRegisteredListeners(){
			Process server = Process.Start(new ProcessStartInfo("mono", "MethodCS.exe"){
				WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true});
			try{
				Assert.Equal("Host is ready to process remote messages.", server.StandardOutput.ReadLine());
				BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
				// Full filter level lets this process's channel deserialize the server's
				// callbacks.
				provider.TypeFilterLevel = TypeFilterLevel.Full;
				// Port 0 lets the system pick any free port for incoming callbacks.
				ChannelServices.RegisterChannel(new TcpChannel(new Hashtable{{"port", 0}}, null, provider), false);
				Factory factory = (Factory)Activator.GetObject(typeof(Factory), "tcp://localhost:8085/Factory");
				ServerTest other = new ServerTest();
				ServerTest gone = new ServerTest();
				factory.addMyEventListener(gone);
				// The server now holds a dead listener; later notifications must still reach the
				// others.
				RemotingServices.Disconnect(gone);
				factory.addMyEventListener(this);
				factory.addMyEventListener(other);
				factory.notifyListeners(new TestMessage("ann", "hi"));
				// An empty message is expected to reach nobody, per the assertions below.
				factory.notifyListeners(new TestMessage("ann", ""));
				factory.removeMyEventListener(other);
				factory.notifyListeners(new TestMessage("bob", "bye"));
				Assert.Equal(new[]{"ann: hi", "bob: bye"}, received.ToArray());
				Assert.Equal(new[]{"ann: hi"}, other.received.ToArray());
				// Closing standard input is the expected signal for the server to exit.
				server.StandardInput.Close();
				Assert.True(server.WaitForExit(10000));
			}finally{
				if(!server.HasExited) server.Kill();
			}
		}
	}
}
