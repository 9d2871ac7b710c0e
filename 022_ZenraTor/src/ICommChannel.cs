/*
 * Contract for a disposable channel opened from an RS232 port, baud rate and Hermes port, exposing
 * its Hermes and OM links and logging settings.
 */
using System;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Hermes;

namespace ZenraTor
{
	internal interface ICommChannel : IDisposable
	{
		void Open(string rs232Port, string baudRate, int hermesPort, bool enableNet175);
		IHermesComm HermesComm { get; }
		IOMComm OMComm { get; }

		void SetLogging(LogType logType);

		string LogDirectory { get; set; }
		void Log(string message);
	}
}
