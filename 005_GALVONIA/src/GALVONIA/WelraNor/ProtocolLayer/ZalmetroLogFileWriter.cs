/*
 * Writes ASCII log text to a stream passed to Open, flushing after every write. Write only does
 * anything while _logFileEnabled is set; Open sets it for a non-null stream and Dispose clears it.
 * Close flushes and closes the stream, while the parameterless Dispose and the finalizer only drop
 * the reference.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace GALVONIA.WelraNor.ProtocolLayer
{
    class ZalmetroLogFileWriter : ZalmetroTeleLogfileWriterImpl
    {
        #region DataMembers
        private Stream _logStream = null;
        #endregion 

        #region Constructor
        ~ZalmetroLogFileWriter()
        {
            Dispose();
        }

        public ZalmetroLogFileWriter()
        {
        }
        #endregion

		#region Public Methods
	
		public void Open(Stream logFileStream)
		{
			_logStream = logFileStream;

			if( _logStream != null)
				_logFileEnabled = true;
	
			Write("DATA LOGGING OPENED ............\r\n");
		}

		public void Close()
		{
            // The check outside the lock avoids locking on null; the check inside covers a
            // concurrent Close.
            if (_logStream == null)
                return;

            lock (_logStream)
            {
                if (_logStream != null)
                {
                    _logStream.Flush();
                    _logStream.Close();
                    _logStream = null;
                }
            }
		}

        public bool LogFileEnabled
        {
            get { return _logFileEnabled; }
            set { _logFileEnabled = value; }
        }

		/// <summary>
		/// Synchronized serialises writes on this instance; the stream lock coordinates with Close
		/// and Dispose.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void Write(string data)
		{
			Stream logStream = _logStream;
			if(_logFileEnabled && logStream != null)
			{
				lock (logStream) 
				{
					if (_logStream != logStream)
						return;

					byte[] ptr = Encoding.ASCII.GetBytes(data);
				
					_logStream.Write(ptr, 0, ptr.Length);
					_logStream.Flush();
				}
			}
		}

		public void Dispose(bool disposing)
		{
            _logFileEnabled = false;
            // When disposing is false, the stream is released without Flush or Close.
            if (disposing && (_logStream != null)) 
			{		
				Close();
			}
			else
			{
				if(_logStream != null)
				{
					lock (_logStream) 
					{
						_logStream = null;	
                    }
                }
            }

            System.GC.SuppressFinalize(this);
		}

        public override void Dispose()
        {
            Dispose(false); // We need to close this file, but only when the file is closed by the framework, not ourselves.
        }

		#endregion
	}
}
