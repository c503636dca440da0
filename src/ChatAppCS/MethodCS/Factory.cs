using System;
using System.Collections;

namespace csharp_server
{
	/// <summary>
	/// Remote object that keeps the registered listeners and passes messages on to them
	/// </summary>
	public class Factory : MarshalByRefObject
	{
		#region Private Members
		/// <summary>
		/// List of listeners that are registered with this source
		/// </summary>
		private ArrayList listeners;
		#endregion

		#region Constructors
		public Factory(){
			Console.WriteLine("Factory Created...");
			// Synchronized wrapper serializes the add and remove calls that arrive concurrently
			// from remoting clients.
			listeners = ArrayList.Synchronized(new ArrayList());
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Add a new MyEventListener to be notified that an event happened.
		/// </summary>
		/// <param name="l">The event listener to add to the list.</param>
		public void addMyEventListener(ITestListener l){listeners.Add(l);}

		/// <summary>
		/// Remove the listener from the list of notified listeners.
		/// </summary>
		/// <param name="l">A MyListener object to remove to the list of event listeners.</param>
		public void removeMyEventListener(ITestListener l){listeners.Remove(l);}

		/// <summary>
		/// Notify all event listeners that an event has happened.
		/// </summary>
		/// <param name="message">The message to send to the listeners.</param>
		public void notifyListeners(TestMessage message){
			if(!message.Message.Equals("")){
				Console.WriteLine("Sending \"" + message.Message + "\" from \"" + message.Name + "\" to " + listeners.Count + " clients.");
				// Iterate over a snapshot so listeners added or removed during callbacks cannot
				// invalidate the enumerator.
				IEnumerator list = listeners.ToArray().GetEnumerator();
				list.Reset();
				while(list.MoveNext()){
					ITestListener listener = (ITestListener)list.Current;
					// A listener whose onMessage throws is dropped. Counting down keeps RemoveAt
					// from shifting unvisited indices and removes every duplicate registration.
					// SyncRoot holds off concurrent changes meanwhile.
					try{listener.onMessage(message);}catch(Exception){lock(listeners.SyncRoot){for(int i = listeners.Count; i-- > 0;)if(listeners[i] == listener)listeners.RemoveAt(i);}}
				}
			}
		}
		#endregion
	}
}
