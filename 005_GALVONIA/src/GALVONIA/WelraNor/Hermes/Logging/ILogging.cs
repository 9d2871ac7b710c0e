/*
 * Declares a single event whose arguments carry log data received from Hermes.
 */
using System;

namespace GALVONIA.WelraNor.Hermes.Logging
{
	internal interface ILogging
	{		
		event EventHandler<LogDataFromHermesLoggingReceivedEventArgs> LogDataFromHermesLoggingReceived;
	}
}
