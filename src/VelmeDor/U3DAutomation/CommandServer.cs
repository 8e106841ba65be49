/*
 * On each read notification, accepts a connection through the inherited socket, wraps it in a
 * CommandChannel and registers it with the shared CommandDispatcher.
 */
using System.Net.Sockets;

namespace VelmeDor.U3DAutomation
{
	/// <summary>
	/// 命令端socket
	/// </summary>
	class CommandServer : AsyncSocket
	{
		public CommandServer ()
		{
			
		}

		public override void OnRead ()
		{
			Socket connectSocket = this.s.Accept ();
			if (connectSocket != null) {
				CommandChannel commandChannel = new CommandChannel (connectSocket);
				CommandDispatcher.INSTANCE.AddCommandChannel (commandChannel);
			}
		}
	}
}
