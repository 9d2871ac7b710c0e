/*
 * Turns raw response dumps from the communication layer into typed values and lists. BaseParser's
 * constructor pulls the response type and the payload out of the dump through ComUtils. Each
 * derived constructor then sets the type it expects and calls CheckComTypeMatch, which throws
 * ComException on a mismatch, so a parser object exists only for a matching response. Payloads are
 * split in up to three levels: FieldsList for sections or records, FieldsItem for the fields of
 * one record, and FieldsSubItem inside a field. Read methods write through ref parameters, and the
 * list readers clear the caller's list before adding to it.
 */
using System;
using System.Collections.Generic;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Utilities;
using Garverio.Mobile.Exceptions;
using Garverio.Mobile.Metadata;
using System.Globalization;

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// Holds the payload and the two response types that CheckComTypeMatch compares.
    /// </summary>
    public abstract class BaseParser
    {
        /// <summary>
        /// Payload as returned by ComUtils.ExtractData; every Read method splits this string.
        /// </summary>
        protected string _data;
        protected CommunicationType _respComType;
        /// <summary>
        /// Type the concrete parser accepts. It stays ResUnknown until a derived constructor
        /// assigns it, and that happens only after this base constructor has run.
        /// </summary>
        protected CommunicationType _bindComType;

        public BaseParser(string dump)
        {
            _respComType = ComUtils.ExtractComType(dump);
            _bindComType = CommunicationType.ResUnknown;
            _data = ComUtils.ExtractData(dump);
        }

        /// <summary>
        /// Derived constructors call this right after assigning _bindComType; calling it any
        /// earlier would compare against ResUnknown.
        /// </summary>
        protected void CheckComTypeMatch()
        {
            if (_respComType != _bindComType)
                throw new ComException("Incorrect Response Data");
        }

        /// <summary>
        /// Any failure of the lookup, such as an index past the end, yields an empty string, so
        /// optional trailing fields read as "" instead of throwing.
        /// </summary>
        protected string TryGetValue(string[] sValues, int nIndex)
        {
            try
            {
                return sValues[nIndex];
            }
            catch
            {
                return "";
            }   
        }
    }

    /// <summary>
    /// Reads the answer to a socket connect, a flat list of three fields.
    /// </summary>
    public class SocketConnectionParser : BaseParser
    {
        public SocketConnectionParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ResSocketConnect;
            CheckComTypeMatch();
        }

        /// <summary>
        /// Field 0 equal to "1" means success, field 1 is the error text and field 2 the CRC lists
        /// string, passed on as is. A response with fewer than three fields throws.
        /// </summary>
        public void ReadComponents(ref bool result, ref string errorMessage, ref string crcLists)
        {
            string[] values = _data.Split((char)CommunicationSeparator.FieldsList);
            result = values[0] == "1";
            errorMessage = values[1];
            crcLists = values[2];
        }
    }

    /// <summary>
    /// Binds ReqObjectsState, the same type that ReservationsParser and MemorySlotsStateParser
    /// bind, so one such response can be read by each of them.
    /// </summary>
    public class TablesStateParser : BaseParser
    {
        public TablesStateParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqObjectsState;
            CheckComTypeMatch();
        }

        /// <summary>
        /// Builds one table per FieldsList record. Fields 0 and 1 are passed as strings and fields
        /// 2 to 4 as integers with fallback 0. A record with fewer than five fields throws.
        /// </summary>
        public void ReadTablesState(ref TablesStateList tablesStateList)
        {
            tablesStateList.Clear();
            
            string[] tablesData = _data.Split((char)CommunicationSeparator.FieldsList);
            for (int i = 0; i < tablesData.Length; i++)
            {
                String[] tableData = tablesData[i].Split((char)CommunicationSeparator.FieldsItem);

                bool bTableHasReservations = false;
                bool bTableHasCovercharges = false;
                bool bTableHasDisabledPhases = false;
                bool bHideRmData = false;
                bool bHideOlData = false;

                // The five flags are optional and are read only when the record has all ten
                // fields; a value counts as true only when it parses to 1. A record of nine fields
                // keeps every flag false.
                if (tableData.Length >= 10)
                {
                    bTableHasReservations = (Convertions.StringToIntDef(tableData[5], 0) == 1);
                    bTableHasCovercharges = (Convertions.StringToIntDef(tableData[6], 0) == 1);
                    bTableHasDisabledPhases = (Convertions.StringToIntDef(tableData[7], 0) == 1);
                    bHideRmData = (Convertions.StringToIntDef(tableData[8], 0) == 1);
                    bHideOlData = (Convertions.StringToIntDef(tableData[9], 0) == 1);
                }

                TableState tableState = new TableState(
                    tableData[0],
                    tableData[1],
                    Convertions.StringToIntDef(tableData[2], 0),
                    Convertions.StringToIntDef(tableData[3], 0),
                    Convertions.StringToIntDef(tableData[4], 0),
                    bTableHasReservations,
                    bTableHasCovercharges,
                    bTableHasDisabledPhases,
                    bHideRmData,
                    bHideOlData
                );

                tablesStateList.Add(tableState);
            }
        }
    }

    /// <summary>
    /// Reads per-table reservation data out of a ReqObjectsState response.
    /// </summary>
    public class ReservationsParser : BaseParser
    {
        public ReservationsParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqObjectsState;
            CheckComTypeMatch();
        }

        /// <summary>
        /// Each usable record has at least four fields: field 3 is a FieldsSubItem list and field 4
        /// is an optional note.
        /// </summary>
        public void ReadReservations(ref ReservationsList reservationsList)
        {
            reservationsList.Clear();
            string[] tablesData = _data.Split((char)CommunicationSeparator.FieldsList);
            foreach (string tableData in tablesData)
            {
                string[] reservationsData = tableData.Split((char)CommunicationSeparator.FieldsItem);
                // Records too short to hold the sub-list are skipped rather than raising an error.
                if (reservationsData.Length < 4)
                    continue;
                List<string> reservationList = new List<string>();
                // A blank field 3 gives an empty list; otherwise each sub-item is kept as a
                // string, so two sub-items give two entries.
                if (reservationsData[3].Trim() != "")
                {
                    string[] reservationListData = reservationsData[3].Split((char)CommunicationSeparator.FieldsSubItem);
                    for (int i = 0; i < reservationListData.Length; i++)
                        reservationList.Add(reservationListData[i]);
                }

                string sReservationNote = "";
                if (reservationsData.Length >= 5)
                    sReservationNote = reservationsData[4];
                
                // Note the order: field 1 is passed before field 0, and both are converted to
                // integers with fallback 0.
                Reservation reservation = new Reservation(
                    Convertions.StringToIntDef(reservationsData[1], 0),
                    Convertions.StringToIntDef(reservationsData[0], 0),
                    reservationsData[2],
                    sReservationNote,
                    reservationList);

                reservationsList.Add(reservation);
            }
        } 
    }

    /// <summary>
    /// Reads memory slot records out of a ReqObjectsState response.
    /// </summary>
    public class MemorySlotsStateParser : BaseParser
    {
        public MemorySlotsStateParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqObjectsState;
            CheckComTypeMatch();
        }

        /// <summary>
        /// Every record needs five fields: a numeric id, a name, "1" for empty, a state number and
        /// the last-modified text. Field 0 goes through Convert.ToInt32, so a non-numeric id throws
        /// instead of defaulting.
        /// </summary>
        public void ReadMemorySlots(ref MemorySlotsList memorySlotList)
        {
            memorySlotList.Clear();
            string[] memorySlotsData = _data.Split((char)CommunicationSeparator.FieldsList);
            foreach (string memorySlotData in memorySlotsData)
            {
                string[] memorySlotsParams = memorySlotData.Split((char)CommunicationSeparator.FieldsItem);
                MemorySlot memorySlot = new MemorySlot(Convert.ToInt32(memorySlotsParams[0]), memorySlotsParams[1]);
                memorySlot.Empty = memorySlotsParams[2] == "1";
                memorySlot.MemorySlotState = (MemorySlotState)Convertions.StringToIntDef(memorySlotsParams[3], 0);
                // A blank timestamp leaves LastModify as the MemorySlot constructor set it.
                if (memorySlotsParams[4].Trim() != "")
                {
                    try
                    {
                        // Reads fixed positions: day at 0-1, month at 3-4, four-digit year at 6-9,
                        // hour at 11-12, minute at 14-15 and second at 17-18. The separators
                        // between them are not checked, and any short or invalid text falls back
                        // to the current time.
                        memorySlot.LastModify = new DateTime(
                            Convert.ToInt32(memorySlotsParams[4].Substring(6, 4)),
                            Convert.ToInt32(memorySlotsParams[4].Substring(3, 2)),
                            Convert.ToInt32(memorySlotsParams[4].Substring(0, 2)),
                            Convert.ToInt32(memorySlotsParams[4].Substring(11, 2)),
                            Convert.ToInt32(memorySlotsParams[4].Substring(14, 2)),
                            Convert.ToInt32(memorySlotsParams[4].Substring(17, 2)));
                    }
                    catch { memorySlot.LastModify = DateTime.Now; }
                }
                memorySlotList.Add(memorySlot);
            }
        }
    }

    /// <summary>
    /// Reads the bill totals returned for a ReqBill request.
    /// </summary>
    public class BillParser : BaseParser
    {
        public BillParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqBill;
            CheckComTypeMatch();
        }
        
        /// <summary>
        /// All three outputs are zeroed first, so any response without exactly three fields leaves
        /// zeros.
        /// </summary>
        public void ReadBill(ref float fTotal, ref float fTotalPerCover, ref int nCoverCharges)
        {
            fTotal = 0;
            fTotalPerCover = 0;
            nCoverCharges = 0;

            string[] bill = _data.Split((char)CommunicationSeparator.FieldsList);

            if (bill.Length == 3)
            {
                // Dots become commas before conversion, so "12.50" reaches StringToFloatDef as
                // "12,50". Field 1 gets the same treatment.
                string strTotal = bill[0].Replace('.', ',').Trim();
                fTotal = Convertions.StringToFloatDef(strTotal, 0);

                string strTotalPerCover = bill[1].Replace('.', ',').Trim();
                fTotalPerCover = Convertions.StringToFloatDef(strTotalPerCover, 0);

                nCoverCharges = Convertions.StringToIntDef(bill[2], 0);
            }
        }
    }

    /// <summary>
    /// Reads stock per plate for a ReqPlatesStock response.
    /// </summary>
    public class PlatesStockParser : BaseParser
    {
        public PlatesStockParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqPlatesStock;
            CheckComTypeMatch();
        }

        public void ReadPlatesStock(ref PlatesStockList platesStockList)
        {
            platesStockList.Clear();

            string[] platesStockData = _data.Split((char)CommunicationSeparator.FieldsList);

            if (platesStockData.Length == 0)
                return;

            for (int i = 0; i < platesStockData.Length; i++)
            {
                string[] plateStockData = platesStockData[i].Split((char)CommunicationSeparator.FieldsItem);
                // Only records of exactly two fields, a numeric id and a text, are kept; all
                // others are dropped silently.
                if (plateStockData.Length == 2)
                {
                    PlateStock plateStock = new PlateStock(Convertions.StringToIntDef(plateStockData[0], 0), plateStockData[1]);
                    platesStockList.Add(plateStock);
                }
            }
        }
    }

    /// <summary>
    /// Reads the recipients list for a ReqRecipients response.
    /// </summary>
    public class RecipientsParser : BaseParser
    {
        public RecipientsParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqRecipients;
            CheckComTypeMatch();
        }
        public void ReadRecipients(ref RecipientsList recipientsList)
        {
            recipientsList.Clear();

            string[] recipientsData = _data.Split((char)CommunicationSeparator.FieldsList);

            // Splitting an empty payload still gives one empty record, so the check on _data is
            // what stops an empty response from being parsed.
            if (recipientsData.Length == 0 || _data == "")
                return;

            for (int i = 0; i < recipientsData.Length; i++)
            {
                // Each record needs three fields; the third is converted to an integer with
                // fallback 0.
                string[] recipientData = recipientsData[i].Split((char)CommunicationSeparator.FieldsItem);
                Recipient recipient = new Recipient(recipientData[0], recipientData[1], Convertions.StringToIntDef(recipientData[2], 0));
                recipientsList.Add(recipient);
            } 
        }
    }

    /// <summary>
    /// Reads the setup response, whose FieldsList sections are addressed by SetupListResponseType.
    /// </summary>
    public class PreSetupParser : BaseParser
    {
        /// <summary>
        /// Sections of the payload, split once in the constructor after the type check.
        /// </summary>
        private string[] _lists;

        public PreSetupParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqSetup;
            CheckComTypeMatch();
            _lists = _data.Split((char)CommunicationSeparator.FieldsList);
        }

        /// <summary>
        /// The enum value is used as the section index, so the enum order must match the section
        /// order in the response.
        /// </summary>
        private string[] ExtractList(SetupListResponseType stlListType)
        {
            return _lists[(int)stlListType].Split((char)CommunicationSeparator.FieldsItem);
        }

        /// <summary>
        /// Fields missing from the record become "" through TryGetValue. Field 2 holds zip code and
        /// locality joined together: "12345Town" gives "12345" and "Town". If that field is shorter
        /// than five characters, or anything else throws, the error is swallowed and the fields
        /// already assigned stay set.
        /// </summary>
        public void ReadCompanyInfo(ref CompanyInfo companyInfo)
        {
            try
            {
                string[] value = ExtractList(SetupListResponseType.Company);
                companyInfo.Heading = TryGetValue(value, 0);
                companyInfo.Address = TryGetValue(value, 1);
                companyInfo.PIva = TryGetValue(value, 3);
                companyInfo.TaxCode = TryGetValue(value, 4);
                companyInfo.ZipCode = value[2].Substring(0, 5);
                companyInfo.Locality = value[2].Substring(5);
            }
            catch { }
        }

        /// <summary>
        /// The first field is parsed with Italian culture settings. A missing section or unparsable
        /// text gives the current time.
        /// </summary>
        public void ReadPrintDate(ref DateTime printDate)
        {
            try
            {
                string[] value = ExtractList(SetupListResponseType.PrintDate);
                IFormatProvider culture = new CultureInfo("it-IT", true);
                printDate = DateTime.Parse(value[0], culture);
            }
            catch { printDate = DateTime.Now; }
        }

        /// <summary>
        /// Missing fields read as "", and a missing port passes fallback 0; any other failure
        /// leaves updateInfo partly filled.
        /// </summary>
        public void ReadUpdateInfo(ref UpdateInfo updateInfo)
        {
            try
            {
                string[] value = ExtractList(SetupListResponseType.UpdateInfo);
                updateInfo.CurrentVersion = TryGetValue(value, 0);
                updateInfo.ServerIP = TryGetValue(value, 1);
                updateInfo.ServerPort = Convertions.StringToIntDef(TryGetValue(value, 2), 0);
            }
            catch {}
        }
    }

    /// <summary>
    /// Reads the answer to opening a table; its sections are addressed by
    /// OpenTableListResponseType.
    /// </summary>
    public class OpenTableParser : BaseParser
    {
        private string[] _lists;

        public OpenTableParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqOpenObject;
            CheckComTypeMatch();
            _lists = _data.Split((char)CommunicationSeparator.FieldsList);
        }

        /// <summary>
        /// An empty section becomes an empty array, so the Read methods see no items instead of one
        /// empty item.
        /// </summary>
        private string[] ExtractList(OpenTableListResponseType otlListType)
        {
            if (_lists[(int)otlListType] == "") return new string[] { };
            return _lists[(int)otlListType].Split((char)CommunicationSeparator.FieldsItem);
        }

        /// <summary>
        /// Returns the first item of the error section, or "" when that section is empty.
        /// </summary>
        public void ReadError(ref string sError)
        {
            string[] value = ExtractList(OpenTableListResponseType.Error);
            if (value.Length > 0)
            {
                sError = value[0];
                return;
            }
            sError = "";
        }

        /// <summary>
        /// Each order record is a FieldsSubItem list of at least six parts. Parts 0 and 1 are
        /// strings passed second and fourth, parts 2 to 4 are integers and part 5 is a string. The
        /// first and fifth arguments are a fixed 0 and the last is false.
        /// </summary>
        public void ReadOrdersList(ref OrdersList ordersList)
        {
            ordersList.Clear();
            string[] listOrders = ExtractList(OpenTableListResponseType.OrdersList);
            if (listOrders.Length == 0)
                return;
            
            for (int i = 0; i < listOrders.Length; i++)
            {
                string[] orderItems = listOrders[i].Split((char)CommunicationSeparator.FieldsSubItem);
                Order order = new Order(0, orderItems[0],
                    Convertions.StringToIntDef(orderItems[2], 0),
                    orderItems[1], 0,
                    Convertions.StringToIntDef(orderItems[3], 0),
                    Convertions.StringToIntDef(orderItems[4], 0),
                    orderItems[5],
                    false);
                ordersList.Add(order);
            }
        }

        /// <summary>
        /// Each id in the sold-out section is matched against platesList by Id, and whatever Find
        /// returns is added to soldsOut.
        /// </summary>
        public void ReadSoldsOut(ref PlatesList soldsOut, PlatesList platesList)
        {
            soldsOut.Clear();
            string[] soldsOutIds = ExtractList(OpenTableListResponseType.SoldsOut);

            for (int i = 0; i < soldsOutIds.Length; i++)
            {
                // The id text is converted inside the predicate, so the conversion runs once for
                // each plate compared.
                Plate plate = platesList.Find(
                    delegate(Plate p) { return p.Id == Convertions.StringToIntDef(soldsOutIds[i], 0); }
                );
                soldsOut.Add(plate);
            }
        }

        /// <summary>
        /// An empty section makes TryGetValue return "", which reaches StringToIntDef with fallback
        /// 0; ReadProgSequence works the same way.
        /// </summary>
        public void ReadStepSequence(ref int stepSequence)
        {
            string[] value = ExtractList(OpenTableListResponseType.StepSequence);
            stepSequence = Convertions.StringToIntDef(TryGetValue(value, 0), 0);
        }

        public void ReadProgSequence(ref int progSequence)
        {
            string[] value = ExtractList(OpenTableListResponseType.ProgSequence);
            progSequence = Convertions.StringToIntDef(TryGetValue(value, 0), 0);
        }
    }

    /// <summary>
    /// Reads the answer to opening a reservation; only the error section is read.
    /// </summary>
    public class OpenReservationResponseParser : BaseParser
    {
        private string[] _lists;

        public OpenReservationResponseParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqOpenObject;
            CheckComTypeMatch();
            _lists = _data.Split((char)CommunicationSeparator.FieldsList);
        }

        private string[] ExtractList(OpenReservationListResponseType orlListType)
        {
            if (_lists[(int)orlListType] == "") return new string[] { };
            return _lists[(int)orlListType].Split((char)CommunicationSeparator.FieldsItem);
        }

        public void ReadError(ref string sError)
        {
            string[] value = ExtractList(OpenReservationListResponseType.Error);
            if (value.Length > 0)
            {
                sError = value[0];
                return;
            }
            sError = "";
        }
    }

    /// <summary>
    /// Reads the answer to opening a memory slot: a result flag, an error text and the stored
    /// orders.
    /// </summary>
    public class OpenMemorySlotParser : BaseParser
    {
        private string[] _lists;

        public OpenMemorySlotParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqOpenObject;
            CheckComTypeMatch();
            _lists = _data.Split((char)CommunicationSeparator.FieldsList);
        }

        private string[] ExtractList(OpenMemorySlotListResponseType omlListType)
        {
            if (_lists[(int)omlListType] == "") return new string[] { };
            return _lists[(int)omlListType].Split((char)CommunicationSeparator.FieldsItem);
        }

        /// <summary>
        /// Sets true only when the first item is "1"; an empty section gives false.
        /// </summary>
        public void ReadResult(ref bool result)
        {
            string[] value = ExtractList(OpenMemorySlotListResponseType.Result);
            if (value.Length > 0)
            {
                result = (value[0] == "1");
                return;
            }
            result = false;
        }

        public void ReadError(ref string error)
        {
            string[] value = ExtractList(OpenMemorySlotListResponseType.Error);
            if (value.Length > 0)
            {
                error = value[0];
                return;
            }
            error = "";
        }

        /// <summary>
        /// Each content item is a FieldsSubItem pair of order text and plate id. The plate name is
        /// looked up through rmDataManager.GetPlateById, and the remaining constructor arguments
        /// are fixed values.
        /// </summary>
        public void ReadContent(ref OrdersList ordersList, RMDataManager rmDataManager)
        {
            ordersList.Clear();
            string[] content = ExtractList(OpenMemorySlotListResponseType.Content);
            if (content.Length > 0)
            {
                for (int i = 0; i < content.Length; i++)
                {
                    string[] orderData = content[i].Split((char)CommunicationSeparator.FieldsSubItem);
                    int nPlateId = Convertions.StringToIntDef(orderData[1], 0);
                    Order order = new Order(nPlateId, orderData[0], 
                        0, rmDataManager.GetPlateById(nPlateId).Name, 0, 
                        1, 0, "", false);
                    ordersList.Add(order);
                }
            }
        }
    }

    /// <summary>
    /// Reads the answer to closing a table.
    /// </summary>
    public class CloseTableResponseParser : BaseParser
    {
        private string[] _lists;

        public CloseTableResponseParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqCloseObject;
            CheckComTypeMatch();
            _lists = _data.Split((char)CommunicationSeparator.FieldsList);
        }

        /// <summary>
        /// Unlike the open parsers, this also returns an empty array when the response has fewer
        /// sections than the requested index, so trailing sections may be left out of the response.
        /// </summary>
        private string[] ExtractList(CloseTableListResponseType ctlListType)
        {
            if (_lists.Length - 1 < (int)ctlListType) return new string[] { };
            if (_lists[(int)ctlListType] == "") return new string[] { };
            return _lists[(int)ctlListType].Split((char)CommunicationSeparator.FieldsItem);
        }

        /// <summary>
        /// The ref value is set only for a non-blank first item; otherwise the caller's value is
        /// kept. ReadPrintError follows the same rule.
        /// </summary>
        public void ReadCloseError(ref string sCloseError)
        {
            string[] value = ExtractList(CloseTableListResponseType.CloseError);
            if ((value.Length > 0) && (value[0].Trim() != ""))
                sCloseError = value[0];
        }

        public void ReadPrintError(ref string sPrintError)
        {
            string[] value = ExtractList(CloseTableListResponseType.PrintError);
            if ((value.Length > 0) && (value[0].Trim() != ""))
                sPrintError = value[0];
        }
    }

    /// <summary>
    /// Reads a close-table request payload, whose sections are addressed by
    /// CloseTableListRequestType.
    /// </summary>
    public class CloseTableRequestParser : BaseParser
    {
        private string[] _lists;

        public CloseTableRequestParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqCloseObject;
            CheckComTypeMatch();
            _lists = _data.Split((char)CommunicationSeparator.FieldsList);
        }

        private string[] ExtractList(CloseTableListRequestType rctlListType)
        {
            if (_lists.Length - 1 < (int)rctlListType) return new string[] { };
            if (_lists[(int)rctlListType] == "") return new string[] { };
            return _lists[(int)rctlListType].Split((char)CommunicationSeparator.FieldsItem);
        }

        /// <summary>
        /// tableId changes only for a non-blank first item, and non-numeric text sets it to the
        /// fallback 0.
        /// </summary>
        public void ReadTable(ref int tableId)
        {
            string[] value = ExtractList(CloseTableListRequestType.Table);
            if ((value.Length > 0) && (value[0].Trim() != ""))
                tableId = Convertions.StringToIntDef(value[0].ToString(), 0);
        }

        public void ReadPrintInfo(ref string sPrintInfo)
        {
            string[] value = ExtractList(CloseTableListRequestType.PrintInfo);
            if ((value.Length > 0) && (value[0].Trim() != ""))
                sPrintInfo = value[0];
        }

        /// <summary>
        /// Each record is a FieldsSubItem list of at least eight parts, used in order. Parts 1, 3
        /// and 7 are strings and the rest are integers with fallback 0; fewer parts throw.
        /// </summary>
        public void ReadOrdersList(ref OrdersList ordersList)
        {
            ordersList.Clear();
            string[] listOrders = ExtractList(CloseTableListRequestType.OrdersList);
            if (listOrders.Length == 0)
                return;

            for (int i = 0; i < listOrders.Length; i++)
            {
                string[] orderItems = listOrders[i].Split((char)CommunicationSeparator.FieldsSubItem);
                Order order = new Order(
                    Convertions.StringToIntDef(orderItems[0], 0),
                    orderItems[1],
                    Convertions.StringToIntDef(orderItems[2], 0),
                    orderItems[3],
                    Convertions.StringToIntDef(orderItems[4], 0),
                    Convertions.StringToIntDef(orderItems[5], 0),
                    Convertions.StringToIntDef(orderItems[6], 0),
                    orderItems[7],
                    false);
                ordersList.Add(order);
            }
        }

        /// <summary>
        /// Like the other single-value readers here, a blank or missing section leaves sBillRef
        /// unchanged.
        /// </summary>
        public void ReadBillRef(ref string sBillRef)
        {
            string[] value = ExtractList(CloseTableListRequestType.BillRef);
            if ((value.Length > 0) && (value[0].Trim() != ""))
                sBillRef = value[0];
        }
    }
}
