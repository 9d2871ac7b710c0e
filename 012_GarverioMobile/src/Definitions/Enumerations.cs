/*
 * Declares the codes the mobile clients share: protocol markers, sender and message types, list
 * and response field indexes, UI modes and option flags. Many enums give a second name to an
 * existing value. Such an alias is the same value, so a switch cannot have case labels for both
 * names, and Enum.ToString on that value may return either name.
 */
using System;

namespace Garverio.Mobile.Definitions
{
    /// <summary>
    /// A higher number means less charge, so a test such as level &gt;= BatteryLevel.Low covers Low
    /// and VeryLow.
    /// </summary>
    public enum BatteryLevel
    {
        VeryHigh = 0,
        High = 1,
        Medium = 2,
        Low = 3,
        VeryLow = 4
    }

    /// <summary>
    /// These are bit flags that combine with |. For example, 0x05 allows RF and SC, and Unknown (0)
    /// allows no document. The aliases reuse the same four bits and add none.
    /// </summary>
    [Flags]
    public enum AllowedDocs
    {
        Unknown = 0,
        RF = 0x01,
        PR = 0x02,
        SC = 0x04,
        PC = 0x08,

        Receipt = RF,
        adReceipt = RF,
        Proforma = PR,
        adInvoice = PR,
        FiscalReceipt = SC,
        adReceiptNoFiscal = SC,
        PreBill = PC,
        adPrintBill = PC
    }

    public enum CardReaderMode
    {
        Desktop,
        Mobile
    }

    public enum ClientMode
    {
        Offline,
        Online,

        cmOffline = Offline,
        cmOnline = Online
    }

    public enum CloseMemorySlotListResponseType
    {
        Result = 0,
        Error = 1
    }

    public enum CloseReservationListRequestType
    {
        RoomId = 0,
        ReservationId = 1,
        OrdersList = 2,
        PrintDest = 3,
        CardCode = 4
    }

    public enum CloseReservationListResponseType
    {
        CloseError = 0
    }

    public enum CloseTableListRequestType
    {
        OrdersList = 0,
        PrintInfo = 1,
        StepSequence = 2,
        Table = 3,
        Waiter = 4,
        PriceList = 5,
        PrintDest = 6,
        EthECRDest = 7,
        BillRef = 8
    }

    public enum CloseTableListResponseType
    {
        CloseError = 0,
        PrintError = 1,
        BTPrintData = 2
    }

    /// <summary>
    /// Members without an initializer count up from Generic, so Connection is 1 and ReceiveResponse
    /// is 4. Both aliases equal Connection.
    /// </summary>
    public enum CommunicationError
    {
        Generic = 0,
        Connection,
        Disconnection,
        SendRequest,
        ReceiveResponse,

        ceConnectionFailed = Connection,
        SocketConnectError = Connection
    }

    public enum CommunicationMark
    {
        StartCom = 2,
        EndCom = 3,
        EndBuffer = 10
    }

    /// <summary>
    /// ComUtils.ExtractSender casts the character at the sender position straight to this type, so
    /// an unlisted code gives an unnamed value rather than Unknown. Unknown comes only from a dump
    /// that is too short.
    /// </summary>
    public enum CommunicationSender
    {
        Unknown = 0,
        GeriHotelHost = 254,
        RetailHost = 250,

        GeriMobile = 253,
        HotelMobile = 252,
        RetailMobile = 251
    }

    /// <summary>
    /// ComUtils.ExtractComType casts one character to this type in the same way and falls back to
    /// ResUnknown for a short dump. Request codes are the even numbers from 254 down to 230, and
    /// response and local codes are below 10.
    /// </summary>
    public enum CommunicationType
    {
        // Requests
        ReqConnection = 254,
        ReqLists = 252,
        ReqSetup = 250,
        ReqOpenObject = 248,
        ReqCloseObject = 246,
        ReqRecipients = 244,
        ReqMessage = 242,
        ReqBill = 240,
        ReqObjectsState = 238,
        ReqFreeTable = 236,
        ReqLogin = 234,
        ReqPlatesStock = 232,
        ReqDisconnection = 230,

        // Responses
        ResHostError = 7,
        ResSocketConnect = 5,
        ResSocketError = 8,
        ResUnknown = 9,

        // Local values
        None = 0,
        NoMessage = 1,
        // Other spellings of the same types
        ctResponseConnection = ResSocketConnect,
        SocketConnectResponse = ResSocketConnect,
        ctConnect = ReqConnection,
        ConnectResponse = ReqConnection,
        ctProductsList = ReqLists,
        ListsResponse = ReqLists,
        ctPreSetup = ReqSetup,
        SetupResponse = ReqSetup,
        ctOpenObject = ReqOpenObject,
        OpenReservation = ReqOpenObject,
        GetSingleObject = ReqOpenObject,
        ctCloseObject = ReqCloseObject,
        CloseReservationResponse = ReqCloseObject,
        ctOrderAccepted = ReqCloseObject,
        CHARGEOFF = ReqCloseObject,
        ctRecipientsList = ReqRecipients,
        RecipientsResponse = ReqRecipients,
        GetMsg = ReqRecipients,
        ctMessage = ReqMessage,
        MessageResponse = ReqMessage,
        SendMsg = ReqMessage,
        ctBill = ReqBill,
        BILLREQUEST = ReqBill,
        ctObjsState = ReqObjectsState,
        ReservationsResponse = ReqObjectsState,
        RequestStatus = ReqObjectsState,
        ctFreeObject = ReqFreeTable,
        SendFreeTable = ReqFreeTable,
        ctPlatesStock = ReqPlatesStock,
        STOCKREQUEST = ReqPlatesStock,
        ctDisconnect = ReqDisconnection,
        DisconnectResponse = ReqDisconnection,
        Exit = ReqDisconnection
    }

    public enum ConnectionStatus
    {
        Unknown = 0,
        Disconnected,
        NetOnly,
        Connected
    }

    public enum FreeTableListResponseType
    {
        Error = 0
    }

    /// <summary>
    /// Values run 0 to 14 without gaps, and the Number... aliases add no new list types.
    /// </summary>
    public enum GeriMobileListType
    {
        Waiters = 0,
        Tables = 1,
        CatPlates = 2,
        NumPlates = 3,
        NumVar = 4,
        NumPoolMenu = 5,
        NumPlatesPM = 6,
        CoverCharge = 7,
        SubCategories = 8,
        Pricelists = 9,
        Parameters = 10,
        Destinations = 11,
        MapZones = 12,
        ECRHostDests = 13,
        FavPages = 14,

        NumberOfCatPlates = NumPlates,
        NumberOfPlatesVariants = NumVar,
        NumberOfPoolMenus = NumPoolMenu,
        NumberOfPoolMenusPlatesAssociations = NumPlatesPM

    }

    public enum GridButtonType
    {
        Plate = 0,
        Category,
        SubCategory
    }

    /// <summary>
    /// Values are implicit, 0 through 6 in declared order, so inserting a member shifts every later
    /// one.
    /// </summary>
    public enum HotelMobileListType
    {
        Reservations,
        CatPlates,
        NumPlates,
        Users,
        Destinations,
        SubCategories,
        Parameters
    }

    public enum MapInputSearchMode
    {
        Description = 0,
        TCode,

        KeyboardInput = Description,
        SerialPortInput = TCode
    }

    /// <summary>
    /// Free is another name for Unlocked (0), not a fourth state.
    /// </summary>
    public enum MemorySlotState
    {
        Unlocked = 0,
        LockedByTerminal,
        LockedByOther,

        Free = Unlocked
    }

    public enum MemorySlotsListViewMode
    {
        Number = 0,
        Description = 1,
        NumberAndDescription = 2,

        Name = Description,
        NumberAndName = NumberAndDescription
    }

    public enum OpenMemorySlotListResponseType
    {
        Result = 0,
        Error = 1,
        Content = 2
    }

    public enum OpenReservationListResponseType
    {
        Error = 0
    }

    public enum OpenTableListResponseType
    {
        Error = 0,
        OrdersList = 1,
        SoldsOut = 2,
        StepSequence = 3,
        ProgSequence = 4
    }

    /// <summary>
    /// None is -1, outside the 0 to 4 range of the panels.
    /// </summary>
    public enum OrdersFormPanels
    {
        Orders = 0,
        Menu = 1,
        Plates = 2,
        Variations = 3,
        PlateCode = 4,

        None = -1,
        formOrdersGrid = Orders,
        formCategoriesView = Plates,
        formVariantsView = Variations,
        PLATES = Variations,
        formPlatesInput = PlateCode
    }

    /// <summary>
    /// Unknown is -1, and all alias names map onto the same eight modes, 0 to 7.
    /// </summary>
    public enum OrdersFormUIMode
    {
        Unknown = -1,
        Standard = 0,
        StandardLH = 1,
        NoOrdersList = 2,
        PlateCode = 3,
        StandardNoVar = 4,
        StandardLHNoVar = 5,
        ButtonsGrid = 6,
        ButtonsGridFullOrders = 7,

        Normal = Standard,
        CodeInput = StandardLH,
        HideVar = StandardNoVar,
        CodeInputHideVar = StandardLHNoVar,
        Buttons = ButtonsGrid,
        GridInput = ButtonsGrid,
        GridCodeInput = ButtonsGridFullOrders
    }

    public enum ParameterField
    {
        Name = 0,
        Value = 1
    }

    /// <summary>
    /// Unset is 0, which is also the default of an enum field that is never assigned.
    /// </summary>
    public enum PlateMixMode
    {
        Unset = 0,
        Proportional = 1,
        HigherPrice = 2,
        FixedPrice = 3
    }

    /// <summary>
    /// For RF, PR, SC and PC, 1 &lt;&lt; (int)value gives the matching AllowedDocs bit; for SC, 1
    /// &lt;&lt; 2 = 4. RF_BT and PR_BT (4 and 5) have no AllowedDocs bit.
    /// </summary>
    public enum PrintType
    {
        Unknown = -1,
        RF = 0,
        PR = 1,
        SC = 2,
        PC = 3,
        RF_BT = 4,
        PR_BT = 5,

        None = Unknown,
        Undefined = Unknown,
        ptUnknown = Unknown,
        Receipt = RF,
        pcReceipt = RF,
        Proforma = PR,
        pcProforma = PR,
        FiscalReceipt = SC,
        pcReceiptNoFiscal = SC,
        PreBill = PC,
        pcPrintBill = PC
    }

    /// <summary>
    /// Each alias maps onto one of the three client kinds, 1 to 3. These are not the
    /// CommunicationSender codes (GeriMobile is 253 there), so a cast between the two enums does
    /// not convert one into the other.
    /// </summary>
    public enum ProgramClientType
    {
        Unknown = 0,
        GeriMobile,
        HotelMobile,
        RetailMobile,

        // Restaurant
        Waiter = GeriMobile,
        Receipt = GeriMobile,
        GestioneMenu = GeriMobile,
        pctEnhanced = GeriMobile,
        Garçon = GeriMobile,
        Bar = GeriMobile,
        ptMM = GeriMobile,
        ptMMLite = GeriMobile,
        Left = GeriMobile,
        // Hotel
        Desk = HotelMobile,
        HotelManager = HotelMobile,
        HomeCuisine = HotelMobile,
        Hotel = HotelMobile,
        pctHandy = HotelMobile,
        Reception = HotelMobile,
        Palo = HotelMobile,
        PaloPtt = HotelMobile,
        // Retail
        Cameriera = RetailMobile,
        RetailManager = RetailMobile,
        RoomManager = RetailMobile,
        Riorder = RetailMobile,
        pctRetail = RetailMobile,
        CassaProvvisoria = RetailMobile,
        Retail = RetailMobile
    }

    /// <summary>
    /// CloseReservation is an alias of Queued, not a separate request kind.
    /// </summary>
    public enum RequestType
    {
        Unknown = 0,
        Direct,
        Queued,

        rtNone = Unknown,
        CloseReservation = Queued
    }

    public enum ReservationsListViewMode
    {
        Number = 0,
        Name = 1,
        NumberAndName = 2
    }

    public enum RetailMobileListType
    {
        Sellers = 0,
        Pricelists = 1,
        Articles = 2
    }

    /// <summary>
    /// The separator codes descend from 31 to 24 as the level number rises from 1 to 8.
    /// </summary>
    public enum Separators
    {
        Sep1 = 31,
        Sep2 = 30,
        Sep3 = 29,
        Sep4 = 28,
        Sep5 = 27,
        Sep6 = 26,
        Sep7 = 25,
        Sep8 = 24
    }

    /// <summary>
    /// Program and Step are second names for Inserted and Served.
    /// </summary>
    public enum SequenceMode
    {
        Inserted = 0,
        Served = 1,

        Program = Inserted,
        Step = Served
    }

    public enum SetupListResponseType
    {
        Company = 0,
        PrintDate = 1,
        UpdateInfo = 2
    }

    public enum SignaturePrintType
    {
        PrintDest = 0,
        PDF,
        PrintDestAndPDF
    }

    public enum TableImageIndex
    {
        GreenTable = 0,
        RedTable = 1,
        GreenBed = 2,
        RedBed = 3,
        YellowTable = 4,
        BlueTable = 5,
        OrangeTable = 6,
        LightBlueTable = 7,
        PurpleTable = 8
    }

    public enum TablesListViewMode
    {
        Number = 0,
        Position = 1,
        NumberAndPosition = 2
    }

    /// <summary>
    /// These are bit flags like AllowedDocs: CanEditAmount | CanFreeTable is 0x09, and Unknown (0)
    /// grants no right.
    /// </summary>
    [Flags]
    public enum WaiterRights
    {
        Unknown = 0x00,
        CanEditAmount = 0x01,
        CanEditPrice = 0x02,
        CanPrintAndRecover = 0x04,
        CanFreeTable = 0x08
    }
}
