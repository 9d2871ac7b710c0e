/*
 * Keeps one process-wide counter that packs cycle, terminal and serial, and advances it under a
 * lock. It also converts numbers to and from a four-character base-250 text form. Initialize must
 * set the start value and the terminal id before GetNext, because both live in shared static
 * fields.
 */
using System;

using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Communications
{
	public class SerialNumber
	{
        private static object _snrGenLock = new object();
        private static int    _currentSerialNumber;
        private static int    _terminalId;

        public static void Initialize(int startSNR, int terminalId)
        {
            _currentSerialNumber = startSNR;
            _terminalId = terminalId;
        }

		public static int GetNext()
		{
			byte[] bytSNR;
			
			int nCycle;
			int nSerial;
            int nTerminal;
            
            // The lock makes the read, advance and write of the shared counter a single step for
            // concurrent callers.
            lock (_snrGenLock)
            {
                try
                {
                    // Convert SNR to byte array
                    bytSNR = BitConverter.GetBytes(_currentSerialNumber);

                    // Decode SNR
                    nCycle = bytSNR[Constants.SNR_CYCLE_IDX];

                    if (nCycle == 0)
                        nCycle = SNRCycleLimit.MIN;

                    nSerial = bytSNR[Constants.SNR_SERIAL1_IDX] | (bytSNR[Constants.SNR_SERIAL2_IDX] << 8);

                    // At the serial limit the serial restarts at its minimum and the cycle
                    // advances, and the cycle itself wraps to its minimum once it passes its
                    // maximum.
                    if (nSerial >= SNRLimit.MAX)
                    {
                        nSerial = SNRLimit.MIN;                        
                        nCycle++;
                        if (nCycle > SNRCycleLimit.MAX)
                            nCycle = SNRCycleLimit.MIN;
                    }
                    else
                        nSerial++;

                    nTerminal = bytSNR[Constants.SNR_IDTERM_IDX];

                    // A stored terminal of 0 takes the configured id. A different nonzero id makes
                    // cycle and serial restart at their minimums under this terminal.
                    if (nTerminal == 0)
                        nTerminal = _terminalId;
                    else
                        if (nTerminal != _terminalId)
                        {
                            nCycle = SNRCycleLimit.MIN;
                            nTerminal = _terminalId;
                            nSerial = SNRLimit.MIN;
                        }
                    // Recompose SNR
                    _currentSerialNumber = (nCycle << 24) | (nTerminal << 16) | nSerial;

                    // The returned value has the cycle in the top byte, the terminal in the next
                    // byte and the serial in the low 16 bits.
                    return _currentSerialNumber;
                }
                catch (Exception ex)
                {
                    throw (new Exception("Error generating SNR. (" + _currentSerialNumber.ToString() + ")", ex));
                }
            }
		}

		/// <summary>
		/// Writes base-250 digits most significant first, each as character code digit+5. Example
		/// 300: 300 % 250 = 50 gives code 55, and 300 / 250 = 1 gives code 6, so the result after
		/// padding is 5, 5, 6, 55. Zero or negative input gives four characters of code 5.
		/// </summary>
		public static string Encode(int nSNR)
		{
			byte by;
			string _sSNR = "";

			while (nSNR > 0)
			{
				by = (byte)(nSNR % 250);
				_sSNR = (char)(by + 5) + _sSNR;
				nSNR /= 250;
			}

			// PadLeft to complete left 0 value to reach 4 bytes
			_sSNR = _sSNR.PadLeft(4, (char)5);

			if (_sSNR.Length != 4)
				throw (new Exception("Invalid SNR"));

			return _sSNR;
		}

		/// <summary>
		/// Reverses Encode. Each character's low byte must be 5..254 and adds (code-5)*250^k,
		/// counting k from the right. The codes 5, 5, 6, 55 give 1*250 + 50 = 300. An empty string
		/// throws.
		/// </summary>
		public static int Decode(string sSNR)
		{
			byte by;
			
            int nSNR = 0;			

			if (sSNR.Length == 0)
				throw (new Exception("Invalid SNR"));

			int nIndex;
			int nLen = sSNR.Length;
			for (nIndex = nLen - 1; nIndex >= 0; nIndex--)
			{
				by = (byte)sSNR[nIndex];
				if ((by > 4) && (by < 255))
					nSNR += ((by - 5) * (int)Math.Pow((double)250, (double)(nLen - (nIndex + 1))));
				else
					throw (new Exception("Invalid SNR"));
			}

			return nSNR;
		}		
	}
}
