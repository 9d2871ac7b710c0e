using System;

namespace Garverio.Mobile.Definitions
{
    public static class Constants
    {
        #region Communication dump layout
        // STX | sender | type | SNR (4) | data | CRC (3) | ETX
        public const int COMDUMP_SENDER = 1;
        public const int COMDUMP_TYPE = 2;
        public const int COMDUMP_SNR_START = 3;
        public const int COMDUMP_SNR_LENGTH = 4;
        public const int COMDUMP_DATA_START = 7;
        public const int COMDUMP_CRC_LENGTH = 3;
        public const int COMDUMP_NODATA_LENGTH = COMDUMP_DATA_START + COMDUMP_CRC_LENGTH + 1;
        #endregion

        #region Serial number bytes
        public const int SNR_SERIAL1_IDX = 0;
        public const int SNR_SERIAL2_IDX = 1;
        public const int SNR_IDTERM_IDX = 2;
        public const int SNR_CYCLE_IDX = 3;
        #endregion

        #region Defaults
        public const int DEF_HOSTPORT = 9100;
        public const int DEF_LISTENERPORT = 9101;
        public const int DEF_COMRETRYSEND_SECS = 30;
        public const int DEF_COMEXPIRED_SECS = 3600;
        public const int DEF_GRIDCOLUMNSCOUNT = 3;
        public const int DEF_GRIDBUTTONSHEIGHT = 40;
        public const float DEF_PLATESFONTSIZE = 9F;
        public const string DEF_MAINBILLREF_DESC = "Conto principale";
        #endregion
    }

    public static class SNRLimit
    {
        public const int MIN = 1;
        public const int MAX = 0xFFFF;
    }

    public static class SNRCycleLimit
    {
        // The cycle is the highest byte of the SNR: kept below 128 so that the SNR stays positive
        public const int MIN = 1;
        public const int MAX = 127;
    }

    public static class ProgramClientTypeShortDesc
    {
        public const string LG = "LG";
        public const string LH = "LH";
        public const string LR = "LR";
        public const string Unknown = "";
    }

    public static class PrintTypeDesc
    {
        public const string RF = "RF";
        public const string PR = "PR";
        public const string SC = "SC";
        public const string PC = "PC";
        public const string Unknown = "";
    }

    public static class MeasurementUnitDesc
    {
        public const string kg = "KG";
        public const string hg = "HG";
        public const string g = "G";
        public const string lt = "LT";
        public const string l = "L";
    }

    public enum CommunicationSeparator
    {
        FieldsList = 31,
        FieldsItem = 30,
        FieldsSubItem = 29
    }
}
