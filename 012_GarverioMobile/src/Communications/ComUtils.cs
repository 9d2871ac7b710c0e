/*
 * Reads fields out of a received message string at fixed positions taken from Constants. Sender
 * and type are single characters cast to enums, the serial goes through SerialNumber.Decode, and
 * the data is the remaining middle part. Each method returns a fallback value when the string is
 * too short.
 */
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Communications
{
    public class ComUtils
    {
        #region static methods

        public static CommunicationSender ExtractSender(string dump)
        {
            CommunicationSender sender = CommunicationSender.Unknown;

            // The length must be strictly greater than the index so that dump[index] exists;
            // otherwise the result stays Unknown.
            if (dump.Length > Constants.COMDUMP_SENDER)
                sender = (CommunicationSender)dump[Constants.COMDUMP_SENDER];

            return sender;
        }

        public static CommunicationType ExtractComType(string dump)
        {
            CommunicationType comType = CommunicationType.ResUnknown;

            if (dump.Length > Constants.COMDUMP_TYPE)
                comType = (CommunicationType)dump[Constants.COMDUMP_TYPE];

            return comType;
        }

        public static int ExtractSerial(string dump)
        {
            // Returns -1 when the serial field is incomplete. A complete field containing a
            // character code outside 5..254 still makes Decode throw.
            if (dump.Length >= Constants.COMDUMP_SNR_START + Constants.COMDUMP_SNR_LENGTH)
            {
                string snr = dump.Substring(Constants.COMDUMP_SNR_START, Constants.COMDUMP_SNR_LENGTH);

                return SerialNumber.Decode(snr);
            }
            else
                return -1;
        }

        public static string ExtractData(string dump)
        {
            // The data length is the total length minus the non-data overhead, so a dump of
            // exactly that overhead gives an empty string.
            if (dump.Length >= Constants.COMDUMP_NODATA_LENGTH)
                return dump.Substring(Constants.COMDUMP_DATA_START, dump.Length - Constants.COMDUMP_NODATA_LENGTH);
            else
                return "";
        }

        #endregion
    }
}
