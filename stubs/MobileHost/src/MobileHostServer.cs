// Stand-in for the host server of the handheld terminals (GeriMobile restaurant, HotelMobile hotel):
// a TCP server that speaks the terminals' frame protocol (STX, sender, type, SNR, data, CRC, ETX) and
// answers each request from the data it is seeded with and the state it keeps (busy tables, stored
// orders, stock, hotel charges). Frames are 8-bit (one byte per char).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Garverio.Mobile.Communications;
using Garverio.Mobile.Definitions;

namespace MobileHost
{
    public class StoredOrder
    {
        public int IdMovTav;
        public int PlateId;
        public string Amount;
        public string Description;
        public int Sequence;
        public int IdMainPMix;
        public string BillRef;
    }

    public class TableStatus
    {
        public bool Busy;
        public int CurrentSequence = 1;
        public int InsertedSequence = 1;
        public List<StoredOrder> Orders = new List<StoredOrder>();
    }

    public class HostCharge
    {
        public int ReservationId;
        public int PlateId;
        public string Amount;
        public string Description;
    }

    public class MobileHostServer
    {
        private const char FS = (char)31, RS = (char)30, GS = (char)29;

        private readonly HostData _data;
        private readonly object _stateLock = new object();
        private readonly Dictionary<int, TableStatus> _tables = new Dictionary<int, TableStatus>();
        private readonly Dictionary<int, int> _stock = new Dictionary<int, int>();
        private readonly Dictionary<string, int> _lastSerials = new Dictionary<string, int>();
        private int _nextIdMovTav = 1;
        private TcpListener _listener;
        private Thread _acceptThread;
        private volatile bool _running;
        private readonly List<TcpClient> _clients = new List<TcpClient>();

        public readonly List<HostCharge> Charges = new List<HostCharge>();
        public readonly List<string> Messages = new List<string>();
        public TextWriter Log = TextWriter.Null;

        public MobileHostServer(HostData data)
        {
            _data = data;
            foreach (string[] row in _data.Rows("tables"))
                _tables[HostData.IntField(row, 0)] = new TableStatus();
            foreach (string[] row in _data.Rows("plates"))
                if (HostData.Field(row, 7) != "")
                    _stock[HostData.IntField(row, 0)] = HostData.IntField(row, 7);
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _running = true;
            _acceptThread = new Thread(AcceptLoop);
            _acceptThread.IsBackground = true;
            _acceptThread.Start();
        }

        public void Stop()
        {
            _running = false;
            _listener.Stop();
            lock (_clients)
            {
                foreach (TcpClient client in _clients)
                    client.Close();
                _clients.Clear();
            }
        }

        public TableStatus GetTable(int id)
        {
            lock (_stateLock)
            {
                TableStatus table;
                return _tables.TryGetValue(id, out table) ? table : null;
            }
        }

        private void AcceptLoop()
        {
            while (_running)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch
                {
                    return;
                }
                lock (_clients)
                    _clients.Add(client);
                Thread thread = new Thread(Serve);
                thread.IsBackground = true;
                thread.Start(client);
            }
        }

        private void Serve(object state)
        {
            TcpClient client = (TcpClient)state;
            string terminal = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
            try
            {
                NetworkStream stream = client.GetStream();
                Send(stream, CommunicationType.ResSocketConnect, 0, "");

                StringBuilder sb = new StringBuilder();
                byte[] buffer = new byte[4096];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    sb.Append(ComCore.FrameEncoding.GetString(buffer, 0, read));
                    string frame;
                    while ((frame = ComCore.ExtractFrame(sb)) != null)
                    {
                        CommunicationType type = ComUtils.ExtractComType(frame);
                        int serial = ComUtils.ExtractSerial(frame);
                        if (!ComCore.CheckFrame(frame))
                        {
                            Log.WriteLine("{0}: CRC error, SNR {1}", terminal, serial);
                            Send(stream, CommunicationType.ResHostError, serial, "CRC error");
                            continue;
                        }
                        CommunicationSender sender = ComUtils.ExtractSender(frame);
                        string reply = Answer(terminal, sender, type, serial, ComUtils.ExtractData(frame));
                        Log.WriteLine("{0}: {1} {2} SNR {3}", terminal, sender, type, serial);
                        Send(stream, type, serial, reply);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                lock (_clients)
                    _clients.Remove(client);
                client.Close();
            }
        }

        private static void Send(NetworkStream stream, CommunicationType type, int serial, string data)
        {
            byte[] bytes = ComCore.FrameEncoding.GetBytes(
                BaseRequest.BuildFrame(CommunicationSender.GeriHotelHost, type, serial, data) + (char)CommunicationMark.EndBuffer);
            stream.Write(bytes, 0, bytes.Length);
        }

        public string Answer(string terminal, CommunicationSender sender, CommunicationType type, int serial, string data)
        {
            bool hotel = sender == CommunicationSender.HotelMobile;
            lock (_stateLock)
            {
                if (type != CommunicationType.ReqConnection && serial != 0)
                    _lastSerials[terminal] = serial;

                switch (type)
                {
                    case CommunicationType.ReqConnection:
                        int last;
                        return _lastSerials.TryGetValue(terminal, out last) ? last.ToString() : "0";
                    case CommunicationType.ReqLists:
                        return hotel ? HotelLists() : RestaurantLists();
                    case CommunicationType.ReqSetup:
                        return Setup();
                    case CommunicationType.ReqObjectsState:
                        return hotel ? ReservationsState() : TablesState(data);
                    case CommunicationType.ReqOpenObject:
                        return hotel ? OpenReservation(data) : OpenTable(data);
                    case CommunicationType.ReqCloseObject:
                        return hotel ? ChargeReservation(data) : CloseTable(data);
                    case CommunicationType.ReqBill:
                        return Bill(data);
                    case CommunicationType.ReqPlatesStock:
                        return Stock(data);
                    case CommunicationType.ReqFreeTable:
                        return FreeTable(data);
                    case CommunicationType.ReqRecipients:
                        return Recipients();
                    case CommunicationType.ReqMessage:
                        return Message(terminal, data);
                    case CommunicationType.ReqDisconnection:
                        return "OK";
                    default:
                        return "Richiesta non gestita";
                }
            }
        }

        #region Lists and setup

        private string Join(string section, params int[] fields)
        {
            List<string> rows = new List<string>();
            foreach (string[] row in _data.Rows(section))
            {
                string[] values = new string[fields.Length];
                for (int i = 0; i < fields.Length; i++)
                    values[i] = HostData.Field(row, fields[i]);
                rows.Add(string.Join(GS.ToString(), values));
            }
            return string.Join(RS.ToString(), rows.ToArray());
        }

        private string CategoriesAndPlates(bool hotel)
        {
            List<string> categories = new List<string>();
            foreach (string[] cat in _data.Rows("categories"))
            {
                List<string> plates = new List<string>();
                foreach (string[] p in _data.Rows("plates"))
                {
                    if (HostData.IntField(p, 3) != HostData.IntField(cat, 0))
                        continue;
                    string price = HostData.Field(p, 6);
                    // id, name, variation, pool menus, print destination, MU, mix mode, mix count, price, colours, style
                    plates.Add(string.Join("\u001B", new string[] { HostData.Field(p, 0), HostData.Field(p, 1), HostData.Field(p, 2),
                        "", HostData.Field(p, 4), HostData.Field(p, 5), "0", "0", price, "FFFFFF", "000000", "0" }));
                }
                if (plates.Count == 0)
                    continue;
                string header = string.Join("\u001C", new string[] { HostData.Field(cat, 0), HostData.Field(cat, 1), HostData.Field(cat, 2),
                    HostData.Field(cat, 3), HostData.Field(cat, 4), HostData.Field(cat, 5) });
                categories.Add(header + GS + string.Join("\u001C", plates.ToArray()));
            }
            return string.Join(RS.ToString(), categories.ToArray());
        }

        private string RestaurantLists()
        {
            int plates = 0, variations = 0;
            foreach (string[] p in _data.Rows("plates"))
            {
                if (HostData.Field(p, 2) == "1")
                    variations++;
                else
                    plates++;
            }

            string[] lists = new string[15];
            lists[(int)GeriMobileListType.Waiters] = Join("waiters", 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12);
            lists[(int)GeriMobileListType.Tables] = Join("tables", 0, 1, 2, 3);
            lists[(int)GeriMobileListType.CatPlates] = CategoriesAndPlates(false);
            lists[(int)GeriMobileListType.NumPlates] = plates.ToString();
            lists[(int)GeriMobileListType.NumVar] = variations.ToString();
            lists[(int)GeriMobileListType.NumPoolMenu] = "0";
            lists[(int)GeriMobileListType.NumPlatesPM] = "0";
            lists[(int)GeriMobileListType.CoverCharge] = Join("covercharges", 0, 1);
            lists[(int)GeriMobileListType.SubCategories] = "";
            lists[(int)GeriMobileListType.Pricelists] = Join("pricelists", 0, 1);
            lists[(int)GeriMobileListType.Parameters] = Join("parameters", 0, 1);
            lists[(int)GeriMobileListType.Destinations] = Join("destinations", 0, 1);
            lists[(int)GeriMobileListType.MapZones] = Join("zones", 0, 1);
            lists[(int)GeriMobileListType.ECRHostDests] = Join("ecrhosts", 0, 1);
            lists[(int)GeriMobileListType.FavPages] = "";
            return string.Join(FS.ToString(), lists);
        }

        private string HotelLists()
        {
            string[] lists = new string[7];
            lists[(int)HotelMobileListType.Reservations] = Reservations(GS, "\u001C");
            lists[(int)HotelMobileListType.CatPlates] = CategoriesAndPlates(true);
            lists[(int)HotelMobileListType.NumPlates] = _data.Rows("plates").Count.ToString();
            lists[(int)HotelMobileListType.Users] = Join("users", 0, 1);
            lists[(int)HotelMobileListType.Destinations] = Join("destinations", 0, 1);
            lists[(int)HotelMobileListType.SubCategories] = "";
            lists[(int)HotelMobileListType.Parameters] = Join("parameters", 0, 1);
            return string.Join(FS.ToString(), lists);
        }

        private string Setup()
        {
            string[] c = _data.Rows("company").Count > 0 ? _data.Rows("company")[0] : new string[0];
            string company = string.Join(RS.ToString(), new string[] { HostData.Field(c, 0), HostData.Field(c, 1),
                HostData.Field(c, 2).PadRight(5).Substring(0, 5) + HostData.Field(c, 3), HostData.Field(c, 4), HostData.Field(c, 5) });
            string update = HostData.Field(c, 6) + RS + "127.0.0.1" + RS + Port;
            return company + FS + DateTime.Now.ToString("dd/MM/yyyy") + FS + update;
        }

        #endregion

        #region Restaurant

        private TableStatus Table(string id)
        {
            int tableId;
            TableStatus table;
            if (int.TryParse(id, out tableId) && _tables.TryGetValue(tableId, out table))
                return table;
            return null;
        }

        private string TablesState(string data)
        {
            List<string> states = new List<string>();
            foreach (string id in data.Split(FS))
            {
                TableStatus table = Table(id);
                if (table == null)
                {
                    states.Add(string.Join(RS.ToString(), new string[] { "", "", id, "0", "0" }));
                    continue;
                }
                string info = table.Orders.Count > 0 ? " " + Total(table.Orders, null).ToString("0.00", HostData.Italian) : "";
                states.Add(string.Join(RS.ToString(), new string[] { table.Busy ? "*" : "", info, id,
                    table.CurrentSequence.ToString(), table.InsertedSequence.ToString() }));
            }
            return string.Join(FS.ToString(), states.ToArray());
        }

        private string OpenTable(string data)
        {
            string[] fields = data.Split(FS);
            TableStatus table = Table(fields[0]);
            if (table == null)
                return "Tavolo " + fields[0] + " inesistente" + FS + FS + FS + "1" + FS + "1";

            table.Busy = true;
            List<string> orders = new List<string>();
            foreach (StoredOrder o in table.Orders)
                orders.Add(string.Join(GS.ToString(), new string[] { o.Amount, o.Description, o.Sequence.ToString(),
                    o.IdMovTav.ToString(), o.IdMainPMix.ToString(), o.BillRef }));
            List<string> soldOut = new List<string>();
            foreach (KeyValuePair<int, int> stock in _stock)
                if (stock.Value <= 0)
                    soldOut.Add(stock.Key.ToString());

            return "" + FS + string.Join(RS.ToString(), orders.ToArray()) + FS + string.Join(RS.ToString(), soldOut.ToArray()) +
                FS + table.CurrentSequence + FS + table.InsertedSequence;
        }

        private string CloseTable(string data)
        {
            // orders, print type, step sequence, table, waiter, price list, print and ECR destinations, bill reference
            string[] fields = data.Split(FS);
            if (fields.Length < 8)
                return "Richiesta incompleta" + FS + FS;
            TableStatus table = Table(fields[(int)CloseTableListRequestType.Table]);
            if (table == null)
                return "Tavolo " + fields[(int)CloseTableListRequestType.Table] + " inesistente" + FS + FS;

            string ordersField = fields[(int)CloseTableListRequestType.OrdersList];
            List<string[]> orders = new List<string[]>();
            if (ordersField != "")
                foreach (string item in ordersField.Split(RS))
                {
                    string[] o = item.Split(GS);
                    int plateId = HostData.IntField(o, 0);
                    if (HostData.IntField(o, 5) == 0 && _data.FindRow("plates", plateId) == null)
                        return "Piatto " + plateId + " inesistente" + FS + FS;
                    orders.Add(o);
                }

            foreach (string[] o in orders)
            {
                int idMovTav = HostData.IntField(o, 5);
                int sequence = HostData.IntField(o, 2);
                if (idMovTav > 0)
                {
                    StoredOrder stored = table.Orders.Find(delegate(StoredOrder s) { return s.IdMovTav == idMovTav; });
                    if (stored != null)
                    {
                        stored.Amount = HostData.Field(o, 1);
                        stored.Description = HostData.Field(o, 3);
                        if (Amount(stored.Amount) == 0 && !IsVariationAmount(stored.Amount))
                            table.Orders.Remove(stored);
                    }
                    continue;
                }
                StoredOrder order = new StoredOrder();
                order.IdMovTav = _nextIdMovTav++;
                order.PlateId = HostData.IntField(o, 0);
                order.Amount = HostData.Field(o, 1);
                order.Sequence = sequence;
                order.Description = HostData.Field(o, 3);
                order.IdMainPMix = HostData.IntField(o, 6);
                order.BillRef = HostData.Field(o, 7);
                table.Orders.Add(order);
                if (sequence > table.InsertedSequence)
                    table.InsertedSequence = sequence;
                int stock;
                if (_stock.TryGetValue(order.PlateId, out stock))
                    _stock[order.PlateId] = stock - (int)Math.Ceiling(Math.Max(Amount(order.Amount), 0));
            }

            if (fields[(int)CloseTableListRequestType.StepSequence] == "1")
                table.CurrentSequence++;

            string printType = fields[(int)CloseTableListRequestType.PrintInfo];
            if (printType != "" && printType != PrintTypeDesc.PC)
            {
                // Receipt, proforma or fiscal receipt: the bill is printed and the table is closed
                table.Orders.Clear();
                table.Busy = false;
                table.CurrentSequence = 1;
                table.InsertedSequence = 1;
            }
            else
                table.Busy = table.Orders.Count > 0 || table.Busy;

            return "" + FS + "" + FS + "";
        }

        private static bool IsVariationAmount(string amount)
        {
            return amount.StartsWith("+") || amount.StartsWith("-");
        }

        private static decimal Amount(string amount)
        {
            decimal value;
            string text = amount.Trim().TrimStart('+').Replace('.', ',');
            return decimal.TryParse(text, NumberStyles.Number, HostData.Italian, out value) ? value : 0;
        }

        private decimal Price(int plateId)
        {
            string[] plate = _data.FindRow("plates", plateId);
            return plate == null ? 0 : HostData.DecimalField(plate, 6);
        }

        private decimal Total(List<StoredOrder> orders, List<string[]> newOrders)
        {
            decimal total = 0;
            foreach (StoredOrder o in orders)
                if (!IsVariationAmount(o.Amount))
                    total += Amount(o.Amount) * Price(o.PlateId);
            if (newOrders != null)
                foreach (string[] o in newOrders)
                    if (!IsVariationAmount(HostData.Field(o, 0)))
                        total += Amount(HostData.Field(o, 0)) * Price(HostData.IntField(o, 1));
            return total;
        }

        private string Bill(string data)
        {
            string[] fields = data.Split(FS);
            TableStatus table = Table(fields[0]);
            if (table == null)
                return "";

            // Orders not sent yet (no IdMovTav) are added to the stored ones
            List<string[]> newOrders = new List<string[]>();
            if (fields.Length > 2 && fields[2] != "")
                foreach (string item in fields[2].Split(RS))
                {
                    string[] o = item.Split(GS);
                    if (HostData.IntField(o, 2) == 0)
                        newOrders.Add(o);
                }

            decimal total = Total(table.Orders, newOrders);
            decimal covers = 0;
            foreach (string[] cover in _data.Rows("covercharges"))
            {
                int coverId = HostData.IntField(cover, 0);
                foreach (StoredOrder o in table.Orders)
                    if (o.PlateId == coverId)
                        covers += Amount(o.Amount);
                foreach (string[] o in newOrders)
                    if (HostData.IntField(o, 1) == coverId)
                        covers += Amount(HostData.Field(o, 0));
            }
            decimal perCover = covers > 0 ? total / covers : 0;
            return total.ToString("0.00", HostData.Italian) + FS + perCover.ToString("0.00", HostData.Italian) + FS + ((int)covers);
        }

        private string Stock(string data)
        {
            int categoryId;
            int.TryParse(data, out categoryId);
            List<string> items = new List<string>();
            foreach (string[] p in _data.Rows("plates"))
            {
                int plateId = HostData.IntField(p, 0);
                int stock;
                if ((categoryId == 0 || HostData.IntField(p, 3) == categoryId) && _stock.TryGetValue(plateId, out stock))
                    items.Add(plateId.ToString() + RS + stock);
            }
            return string.Join(FS.ToString(), items.ToArray());
        }

        private string FreeTable(string data)
        {
            TableStatus table = Table(data.Trim());
            if (table == null)
                return "Tavolo " + data + " inesistente";
            if (!table.Busy && table.Orders.Count == 0)
                return "Il tavolo " + data + " non è occupato";

            table.Busy = false;
            table.Orders.Clear();
            table.CurrentSequence = 1;
            table.InsertedSequence = 1;
            return "OK";
        }

        #endregion

        #region Messages

        private string Recipients()
        {
            List<string> items = new List<string>();
            foreach (string[] r in _data.Rows("recipients"))
                items.Add(HostData.Field(r, 0) + RS + HostData.Field(r, 1) + RS + HostData.Field(r, 2));
            return string.Join(FS.ToString(), items.ToArray());
        }

        private string Message(string terminal, string data)
        {
            string[] fields = data.Split(FS);
            string[] recipient = _data.FindRow("recipients", HostData.IntField(fields, 0), 2);
            if (recipient == null)
                return "Destinatario inesistente";

            string text = HostData.Field(fields, 1);
            Messages.Add(HostData.Field(recipient, 1) + ": " + text);
            Log.WriteLine("Message to {0}: {1}", HostData.Field(recipient, 1), text);

            int port = HostData.IntField(recipient, 3);
            if (port > 0)
            {
                string error = PushMessage(port, terminal, text);
                if (error != "")
                    return error;
            }
            return "OK";
        }

        /// <summary>
        /// Sends a message to the listener of a terminal (sender, time, text); true when the terminal acknowledges it.
        /// </summary>
        public string PushMessage(int port, string from, string text)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    client.ReceiveTimeout = 5000;
                    NetworkStream stream = client.GetStream();
                    Send(stream, CommunicationType.ReqMessage, 1, from + FS + DateTime.Now.ToString("HH:mm") + FS + text);

                    StringBuilder sb = new StringBuilder();
                    byte[] buffer = new byte[1024];
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        sb.Append(ComCore.FrameEncoding.GetString(buffer, 0, read));
                        string frame = ComCore.ExtractFrame(sb);
                        if (frame != null)
                            return ComUtils.ExtractComType(frame) == CommunicationType.ReqMessage ? "" : "Risposta del palmare non valida";
                    }
                    return "Nessuna risposta dal palmare";
                }
            }
            catch (Exception ex)
            {
                return "Palmare non raggiungibile (" + ex.Message + ")";
            }
        }

        #endregion

        #region Hotel

        private string Reservations(char fieldSep, string cardSep)
        {
            List<string> rows = new List<string>();
            foreach (string[] r in _data.Rows("reservations"))
                rows.Add(string.Join(fieldSep.ToString(), new string[] { HostData.Field(r, 0), HostData.Field(r, 1), HostData.Field(r, 2),
                    HostData.Field(r, 3).Replace(",", cardSep), HostData.Field(r, 4) }));
            return string.Join((fieldSep == GS ? RS : FS).ToString(), rows.ToArray());
        }

        private string ReservationsState()
        {
            return Reservations(RS, GS.ToString());
        }

        private string[] FindReservation(string room, string reservationId)
        {
            foreach (string[] r in _data.Rows("reservations"))
                if (HostData.Field(r, 0) == room.Trim() && HostData.Field(r, 1) == reservationId.Trim())
                    return r;
            return null;
        }

        private string OpenReservation(string data)
        {
            string[] fields = data.Split(FS);
            if (FindReservation(HostData.Field(fields, 0), HostData.Field(fields, 1)) == null)
                return "Prenotazione inesistente";
            return "";
        }

        private string ChargeReservation(string data)
        {
            string[] fields = data.Split(FS);
            if (fields.Length < 5)
                return "Richiesta incompleta";
            string[] reservation = FindReservation(fields[(int)CloseReservationListRequestType.RoomId],
                fields[(int)CloseReservationListRequestType.ReservationId]);
            if (reservation == null)
                return "Prenotazione inesistente";

            string cardCode = fields[(int)CloseReservationListRequestType.CardCode].Trim();
            if (cardCode != "" && Array.IndexOf(HostData.Field(reservation, 3).Split(','), cardCode) < 0)
                return "Tessera non valida per la camera " + HostData.Field(reservation, 0);

            string ordersField = fields[(int)CloseReservationListRequestType.OrdersList];
            List<HostCharge> charges = new List<HostCharge>();
            if (ordersField != "")
                foreach (string item in ordersField.Split(RS))
                {
                    string[] o = item.Split(GS);
                    if (_data.FindRow("plates", HostData.IntField(o, 0)) == null)
                        return "Articolo " + HostData.Field(o, 0) + " inesistente";
                    HostCharge charge = new HostCharge();
                    charge.ReservationId = HostData.IntField(reservation, 1);
                    charge.PlateId = HostData.IntField(o, 0);
                    charge.Amount = HostData.Field(o, 1);
                    charge.Description = HostData.Field(o, 2);
                    charges.Add(charge);
                }
            Charges.AddRange(charges);
            return "OK";
        }

        #endregion
    }
}
