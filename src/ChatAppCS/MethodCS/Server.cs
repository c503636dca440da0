using System;
using System.Runtime.Remoting;

namespace csharp_server
{
	/// <summary>
	/// Server Class that just get the remoting config and waits for Events to be sent from the clients.
	/// </summary>
	class Server
	{
		#region Constructors
		[STAThread]
		static void Main(string[] args){
			// Relative path, so the config file must be in the working directory.
			RemotingConfiguration.Configure("remoting_tcp.config");			// Configure the events for the remoting
			Console.WriteLine("Host is ready to process remote messages.");
			Console.WriteLine("Press ENTER to exit");
			// Blocking here keeps the process, and its remoting channels, alive until ENTER.
			Console.ReadLine();
		}
		#endregion
	}
}
