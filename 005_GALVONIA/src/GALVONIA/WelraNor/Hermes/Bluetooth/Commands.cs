using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;

namespace GALVONIA.WelraNor.Hermes.Bluetooth
{
    public enum BTServiceType
    {
        BELTPRINTER = 0,
        BeltPrinter = BELTPRINTER,
        Printing = BELTPRINTER,
        PORT_BASE = BELTPRINTER,
        UNKNOWN = 0xffff
    }

    internal enum BlueToothBeltPrinterEvent
    {
        PrintOutJobResponse = 2,
        GeneralErrorReponse = 3
    }

    internal enum BluetoothBeltPrinterCommand
    {
        Send                      = 1
    }

    internal enum BluetoothCommand
    {
        GetBluetoothServiceList = 1,
        EnablePrinterProgress    = 2,
        GetBluetoothServiceListExt = 3
    }

    internal enum Barcode1DKind : byte
    {
        Interleaved2of5 = 1, //! Bar/space width from 0.18mm to 0.56mm
        CODE39          = 2, //! Bar/space width from 0.17mm to 0.59mm
        NW7_COBAR       = 3, //! Bar/space width from 0.17mm to 0.59mm
        UPC_EAN_JAN8    = 4, //! Bar/space width from 0.17mm to 0.58mm
        UPC_EAN_JAN13   = 5, //! Bar/space width from 0.17mm to 0.58mm
        CODE128         = 6  //! Bar/space width from 0.22mm to 0.56mm
    }

    internal enum BeltPrinter2DBar : byte
    {
        MaxiCode = 1,
        PDF417 = 2,
        QRCode = 3
    }

    internal enum BeltPrinterBarCodeRotation : byte
    {
        DegreeRotation0 = 0,
    }

    internal enum BeltPrinterBarMaxiCodeErrorCorrection : byte
    {
         MaxiCodeDefault = 0 //! Must be 0
    }

    internal enum BeltPrinterBarMaxiCodeSymbolType : byte
    {
        Mode4 = 0,
        Mode2 = 2
    }

    public enum BeltPrinterBarQRCodeErrorCorrection : byte
    {
        Recovery7  = 0, //! recovery capacity about 7%  of code area
	    Recovery15 = 1, //! recovery capacity about 15% of code area
	    Recovery25 = 2, //! recovery capacity about 25% of code area
	    Recovery30 = 3, //! recovery capacity about 30% of code area
    }

    public enum BeltPrinterBarQRCodeType : byte
    {
        Model1 = 0,
        Model2 = 1
    }

    public enum BeltPrinterBarQRCodeModuleSize : byte
    {
        Dot2 = 2,
        Dot3 = 3,
        Dot4 = 4,
        Dot5 = 5,
        Dot6 = 6,
        Dot7 = 7,
        Dot8 = 8
    }

    internal enum BeltPrinterBarPDF417ErrorCorrection : byte
    {
	    PDF417RecoveryLevel0 = 0, //< Recovery capacity of code area 12.5%
	    PDF417RecoveryLevel1 = 1, //< Recovery capacity of code area  8.88%
	    PDF417RecoveryLevel2 = 2, //< Recovery capacity of code area 23.13%
        PDF417RecoveryLevel3 = 3, //< Recovery capacity of code area 25.13%
        PDF417RecoveryLevel4 = 4, //< Recovery capacity of code area 26.63%
    };

    internal enum BeltPrinterBarPDF417ModuleWidth : byte
    {
        Dot1 = 1,
        Dot2 = 2,
        Dot3 = 3,
    }

    internal enum BeltPrinterBarPDF417ModuleHeight : byte
    {
        Dot1 = 1,
        Dot2 = 2,
        Dot3 = 3,
        Dot4 = 4,
        Dot5 = 5,
        Dot6 = 6,
        Dot7 = 7,
        Dot8 = 8,
        Dot9 = 9
    }
    
    public enum BeltPrinterCodepage : byte
    {
        OEM_850 = 0,
        OEM_852 = 1,
        ANSI_Windows_1250 = 2,
        ANSI_Windows_1251 = 3,
        ANSI_Windows_1252 = 4,
        ANSI_Windows_1253 = 5,
        ANSI_Windows_1257 = 6
        , MicrosoftWindows866 = 7
    }

    internal enum BeltPrinterCommand : byte
    {
        ClearBuffer = 1, // Clear buffer
        PrintOutJob = 2, //Sprintout Job ausfhren (Kseiten auswerfen)
        PrintText = 3, // Print Text
        SelectFont = 5, //SelectFont / Text-Grafik Schriftart einstellen
        PrintModeSetup = 9, // Drucker Einstellungen
        MarkerFeed = 0x16, //Page Feed BackFeed-Schieben bis contiuous/marker
        PrintStoredImage = 0x19, //Bitmap-Daten drucken
        PaperFeed = 0x1B, //Papiervorschub
        PrintTextFile = 0x1C, //Text/Conrol-String aus terminal reingeben und drucken
        SetTabs = 0x83, //Printerindividuelles MaximalMenge der Tab-Zeichen vor un ingesetzten Text einstellen
        DownloadBitmapImage = 0x85, //Bitmap runterladen
        SetCodepage = 0x86, //Codepage waehlen
        SetBTLinkReleaseTimeout = 0x87, //Long Link Release switch on/off.
        SelectBarcode1d = 0x88, //! Barcode definieren
        SelectBarcode2d = 0x89, //! DataMatrix Barcode definieren
        PrintBarcode = 0x8A, //! Print barcode (limited to approx. 56 character)
        PrintLongBarcode = 0x8B //! Print any barcode (extended to max length of barcode)
    }

    public enum BeltPrinterFontRotation : byte
    {
        NoRotation = 0,
        Rotation0 = NoRotation,
        Orientation0 = NoRotation,
        Degrees90 = 1,
        Degrees180 = 2,
        Degrees270 = 3
    }

    public enum BeltPrinterFontSize : byte
    {
        HalfCharacter = 1,
        SameScale = 2,
        OneAndHalfCharacter = 3,
        TwoCharacters = 4,
        TwoAndHalfCharacters = 5,
        ThreeCharacters = 6,
        ThreeAndHalfCharacters = 7,
        FourCharacters = 8
        , FourTimesEnlarged = FourCharacters,
        Size16 = TwoCharacters
    }

    public enum BeltPrinterFontType : byte
    {
        NormalSizeCharacters = 1,
        NormalSizeExternalCharacters = 8
        , B = NormalSizeExternalCharacters
    }

    public enum BeltPrinterGeneralErrorCode
    {
        OMBT_NO_ERROR = 0,
        OMBT_COMMUNICATION_ERROR = 257,
        OMBT_MODULE_ERROR,
        OMBT_MODULE_POWERED_DOWN_NOT_POSSIBLE,
        OMBT_TTY_ERROR,

        OMBT_TRANSPONDER_DATA_ERROR = 513,
        OMBT_NOREACH_OF_RDEV,
        OMBT_NO_OM_RDEV,
        OMBT_NO_SPP_RDEV,
        OMBT_NO_RFCOMM_RDEV,
        OMBT_SECURITY_ERROR,
        OMBT_SDAP_LINK_ERROR,
        OMBT_KEY_LINK_MEMORY_FULL,

        OMBT_INITIALIZATION_ERROR = 769,

        OMBT_SEARCH_FRIENDLYNAME_ERROR = 1025,
        OMBT_PIN_ERROR,
        OMBT_TESTDATA_BUFFER_OVERFLOW,
        OMBT_PRINT_OUT_JOB_ACTIVE,

        OMBT_LINK_LOST = 1281,
        OMBT_REMOTE_DEV_NOT_CONNECTABLE,

        OMBT_WRONG_CONNECTION_DATA = 0x01,
        OMBT_AUTH_MISSING,
        OMBT_INIT_MISSING,
        OMBT_UNKNOWN_COMMAND,

        OMBT_CPRINTER_DATA_ERROR = 0xFC00,
        OMBT_CPRINTER_UNDEFINED_DATA,
        OMBT_CPRINTER_FLASH_OVERFLOW,
        OMBT_CPRINTER_SOL_BUFFER_OVERFLOW,

        OMBT_BITMAP_NOT_OPEN = 0x1010,
        OMBT_BITMAP_NOT_READ,
        OMBT_BITMAP_NOT_CLOSE,
        OMBT_BITMAP_NO_BITMAP,
        OMBT_BITMAP_TOO_WIDE,
        OMBT_BITMAP_TOO_HIGH,
        OMBT_BITMAP_WRONG_COLOR_DEPTH,

        OMBT_FONT_NOT_OPEN = 0x1030,
        OMBT_FONT_NOT_READ,
        OMBT_FONT_NOT_CLOSE,
        OMBT_FONT_NO_FONT,

        OMBT_UTF8_ASCII_UNKNOWN_CODEPAGE = 0x1050,
        OMBT_UTF8_ASCII_CONV_ERROR,

        OMBT_LONG_LINK_RELEASE_NOT_SUPP = 0x1070
    }

    public enum BeltPrinterJobResultCode
    {
        OKAY = 0xAAFF,
        Success = OKAY,
        PRINTER_NOT_FOUND = 0x01,
        USER_ABORTED = 0x02,
        PRINTER_COVER_OPEN = 0xFE01,
        OUT_OF_PAPER = 0xFE02,
        START_MARKER_OF_PAPER_NOT_FOUND = 0xFE03,
        THERMAL_HEAD_TEMPERATURE_ABNORMAL = 0xFE04,
        MEMORY_ERROR = 0xFE05,
        LOW_BATTERY = 0xFE06,
        GENERAL_ERROR = 0xFE07,
        UnknownError = GENERAL_ERROR,
        MCU_ERROR = 0xFE08,


        NO_RESPONSE = 0xFE10,
    }

    /// <summary>
    /// Job results as the print spooler names them.
    /// </summary>
    public static class JobError
    {
        /// <summary>The printer took the job (further jobs may follow in its queue).</summary>
        public const BeltPrinterJobResultCode FurtherJobInPrinterQueue = BeltPrinterJobResultCode.OKAY;
    }

    public enum PrintMode
    {
        NoPaperFeedPaperWithoutMarker = 0, //! No paper feed/paper without marker
        PaperFeedAtPowerOnAndOpenClosePaperWithMarker = 2, //! Paper feed/power on and open close/paper with marker
        PaperFeedAtOpenClosePaperWithMarker = 0x82 //! Paper feed/open close/paper with marker
    }

    internal enum BluetoothEvent
    {
        BluetoothDeviceListReceived = 2,
        BluetoothDeviceListExtReceived = 3
    }

    public delegate void BluetoothServiceListReceived();

    public interface IBTService
    {
        BTServiceType BTServiceType { get; }
        bool HasExtendedInformation { get; }
        string DeviceName { get; }
    }

    public interface IBeltPrinter : IBTService
    {
        [Obsolete("Use GALVONIA.WelraNor.Hermes.Bluetooth.IBeltPrinter.CreateBeltPrinterMacro2 instead", false)]
        IBeltPrinterMacro CreateBeltPrinterMacro();
        IBeltPrinterMacro2 CreateBeltPrinterMacro2();
        IBeltPrinterJob CreateBeltPrinterJob();
        bool SupportsQRCodes { get; }
    }

    public interface IBeltPrinterCommands
    {
        void MarkerFeed(byte distance);
        void PaperFeed(short distance);
        void PrintModeSetup(PrintMode mode, byte distance);
        void PrintOutJob();
        void PrintStoredImage(short xPos, short yPos, int imageNo);
        void PrintText(string text);
        void PrintTextFile(string path);
        [Obsolete("Parameter <fontType> is ignored!")]
        void SelectFont(short xPos, short yPos, BeltPrinterFontSize width, BeltPrinterFontSize height, BeltPrinterFontType fontType, BeltPrinterFontRotation rotation, byte spacing);
        void SelectFont(short xPos, short yPos, BeltPrinterFontSize width, BeltPrinterFontSize height, BeltPrinterFontRotation rotation, byte spacing);
        void SetTabs(byte[] tabs);
        void SetCodepage(BeltPrinterCodepage codepage);
        void RunMacro(int id);
        void SetBTLinkReleaseTimeout(bool on);
        void DownloadBitmapImage(int imageNo);
        void PrintBarcodeQRCode(string barcodeData, short xPos, short yPos, BeltPrinterBarQRCodeErrorCorrection errorCorrection, BeltPrinterBarQRCodeType type, BeltPrinterBarQRCodeModuleSize moduleSize);
    }

    public interface IBeltPrinterJob
    {
        IBeltPrinterCommands Commands { get; }
        void Close();
        event EventHandler<BeltprinterEventArgs> Completed;
    }

    public interface IBluetooth
    {
        IList<IBTService> BTServices { get; }
        bool PrinterProgressEnabled { get; set; }
        void GetBTServices(BluetoothServiceListReceived callback);
    }

    [Obsolete("Use GALVONIA.WelraNor.Hermes.IMacro<...> instead", false)]
    public interface IMacro<CMD_TYPE_IF>
    {
        CMD_TYPE_IF Commands { get; }
        void Write(int macroId);
    }
}
