/*
 * Declares enabling, sending and two events for incoming messages and acknowledgements; the
 * string-pair SendMessage is obsolete, so compiling against it warns in favour of
 * SendMessage(Message).
 */
using System;

namespace GALVONIA.WelraNor.Hermes.Messaging
{
	public interface IMessaging
	{	
		void EnableMessaging();
		
		[Obsolete("Use SendMessage(Message)")]
		void SendMessage(string from, string message);
		void SendMessage(Message message);
		
		event EventHandler<ReceivedMessageEventArgs>		ReceivedMessage;
		event EventHandler<MessageAcknowledgedEventArgs>	MessageAcknowledged;
	}
}
