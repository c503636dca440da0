namespace csharp_server
{
	/// <summary>
	/// Interface that declares what methods the listeners should have to listen to the server.
	/// </summary>
	public interface ITestListener
	{
		#region Public Methods
		/// <summary>
		/// Throwing from here makes the Factory unregister this listener.
		/// </summary>
		void onMessage(TestMessage testMessage);
		#endregion
	}
}
