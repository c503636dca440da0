using System;

namespace csharp_server
{
	/// <summary>
	/// Message sent by a client, passed by value to every listener
	/// </summary>
	[Serializable]
	public class TestMessage
	{
		#region Private Members
		/// <summary>
		/// Name of the client that sent the message
		/// </summary>
		private string name;
		/// <summary>
		/// Text of the message
		/// </summary>
		private string message;
		#endregion

		#region Constructors
		/// <summary>
		/// Both values are stored as given, with no null or empty check; the server decides what to
		/// deliver.
		/// </summary>
		public TestMessage(string name, string message){
			this.name = name;
			this.message = message;
		}
		#endregion

		#region Properties
		public string Name{get{return name;}}
		public string Message{get{return message;}}
		#endregion
	}
}
