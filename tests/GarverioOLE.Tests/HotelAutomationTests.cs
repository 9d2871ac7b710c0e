using System;
using System.Linq;
using Garverio.OLE.HotelAutomationWrap;
using NUnit.Framework;

namespace Garverio.OLE.Tests
{
    [TestFixture]
    public class HotelAutomationTests
    {
        private HotelAutomationObj _ha;

        [SetUp]
        public void Connect()
        {
            HotelDb.Reset();
            _ha = new HotelAutomationObj();
            _ha.Connect();
        }

        [TearDown]
        public void Release()
        {
            OLEUtils.DestroyHotelAutomationOleObject(_ha);
        }

        private string Value(string sql, string field)
        {
            var query = new GenericOLEQuery(_ha, sql);
            query.Open();
            return query.Eof() ? null : query.GetFieldValue(field, "");
        }

        [Test]
        public void Connect_ReadsTheFrontOfficeEnvironment()
        {
            var ha = new HotelAutomationObj();
            object connected = null;
            ha.OnConnect += sender => connected = sender;

            Assert.That(ha.Connect(), Is.True);
            Assert.That(connected, Is.SameAs(ha));
            Assert.That(ha.Connected, Is.True);
            Assert.That(ha.GetCurrentCompanyDBName(), Is.EqualTo("DEMO"));
            Assert.That(ha.GetCurrentUserName(), Is.EqualTo("MARIO"));
            Assert.That(ha.GetCurrentDate(), Is.EqualTo(DateTime.Today));
            Assert.That(ha.GetCurrentCoverCharge(), Is.EqualTo(501));
            Assert.That(ha.GetDefaultPriceList(10), Is.EqualTo(2));
            Assert.That(ha.GetCurrentUserPassword(), Is.EqualTo("mario2026"));
            Assert.That(ha.GetCurrentCompanyDBPassword(), Is.EqualTo("demo!db"));
            Assert.That(ha.AllowedTerminals(GeriTerminalType.P), Is.EqualTo(new[] { "PALM01", "PALM02" }));
            OLEUtils.DestroyHotelAutomationOleObject(ha);
        }

        [Test]
        public void Query_WalksTheRowsAndLocates()
        {
            var query = new GenericOLEQuery(_ha, "SELECT CODICE, DESCRIZIONE, LISTINO, NOTE FROM TAVOLI WHERE ZONA = 2 ORDER BY CODICE");
            query.Open();
            query.First();
            var codes = new System.Collections.Generic.List<int>();
            while (!query.Eof())
            {
                codes.Add(query.GetFieldValue("CODICE", 0));
                query.Next();
            }

            Assert.That(codes, Is.EqualTo(new[] { 10, 11, 12 }));
            Assert.That(query.RecordCount(), Is.EqualTo(3));
            Assert.That(query.Locate("LISTINO;CODICE", new[] { 2, 11 }), Is.True);
            Assert.That(query.GetFieldValue("descrizione", ""), Is.EqualTo("Terrazza 11"));
            Assert.That(query.GetFieldValue("NOTE", "none"), Is.EqualTo(""), "NULL reads as empty text");
            Assert.That(query.GetFieldValue("NOTE", -1), Is.EqualTo(-1), "NULL reads as the default number");
            Assert.That(query.Locate("CODICE", 99), Is.False);

            var users = new SelectOLEQuery(_ha, HotelDBType.Config, "UTENTI", "USERNAME = 'ANNA'");
            users.Open();
            Assert.That(users.GetFieldValue("NOMINATIVO", ""), Is.EqualTo("Anna Bianchi"));
        }

        [Test]
        public void Query_OnTheGlobalDatabaseIsRefused()
        {
            var global = new GenericOLEQuery(_ha, HotelDBType.Global, "SELECT 1");
            Assert.That(() => global.Open(), Throws.Exception.With.Message.EqualTo("Operazione non consentita sul database - QueryObj.Execute() - Global"));
        }

        [Test]
        public void Table_OpenAddPlatesConfirmClose()
        {
            var table = new TableObj(_ha, 1);
            table.Open();
            Assert.That(Value("SELECT LOCKEDBY FROM TAVOLI WHERE CODICE = 1", "LOCKEDBY"), Is.EqualTo("MARIO"));
            table.Cameriere = 4;
            table.Persone = 3;
            table.AvanzaSeq = true;
            table.AddPlate(0, 101, "Bruschetta", 3, 0, 6.5m, PrintLineType.Bold, "", 0, false, "", "");
            table.AddPlate(0, 301, "Tagliata di manzo", 1, 2, 18.5m, PrintLineType.NoPrint, "", 0, false, "", "");
            table.Confirm();
            Assert.That(table.ProgrSeq, Is.EqualTo(1));
            table.Close();

            Assert.That(Value("SELECT COUNT(*) AS N, SUM(QUANT * PREZZO) AS TOT, MAX(CAMERIERE) AS CAM FROM MOVTAV WHERE TAVOLO = 1", "N"), Is.EqualTo("2"));
            Assert.That(Value("SELECT SUM(QUANT * PREZZO) AS TOT FROM MOVTAV WHERE TAVOLO = 1", "TOT"), Does.StartWith("38"));
            Assert.That(Value("SELECT SEQ FROM MOVTAV WHERE TAVOLO = 1 AND PIATTO = 101", "SEQ"), Is.EqualTo("1"));
            Assert.That(Value("SELECT COALESCE(LOCKEDBY, '-') AS L, PERSONE FROM TAVOLI WHERE CODICE = 1", "L"), Is.EqualTo("-"));
            Assert.That(Value("SELECT PERSONE FROM TAVOLI WHERE CODICE = 1", "PERSONE"), Is.EqualTo("3"));
        }

        [Test]
        public void Bill_LinesCustomerPrint()
        {
            var bill = new ContoObj(_ha);
            bill.TableId = 3;
            Assert.That(bill.LinesCount, Is.EqualTo(2));
            Assert.That(bill.GetLineAt(1).Description, Is.EqualTo("Tagliata di manzo"));
            Assert.That(bill.GetLineAt(0).Amount, Is.EqualTo(2.0));
            Assert.That(bill.BillTotal, Is.EqualTo(31.50m));

            Assert.That(bill.AddLine(0, 401, "Acqua minerale", 2, 2.5m, 0, false, ""), Is.EqualTo(2));
            bill.EditLineAt(2, 1);
            Assert.That(bill.BillTotal, Is.EqualTo(34.00m));
            bill.RemoveLineAt(0);
            Assert.That(bill.BillTotal, Is.EqualTo(21.00m));

            bill.DocType = GeriDocumentType.Fattura;
            bill.SetCustomer(1, "Verdi", "Giuseppe", "Via Roma 1", "43100", "Parma", "PR", "IT", "01234567890", "VRDGPP13T10B034Q", "", "", 0, "M");
            int number = bill.Print();

            Assert.That(number, Is.GreaterThan(0));
            Assert.That(bill.DocId, Is.EqualTo(number));
            Assert.That(Value("SELECT CLIENTE FROM DOCUMENTI WHERE NUMDOC = " + number, "CLIENTE"), Is.EqualTo("Verdi Giuseppe"));
            Assert.That(Value("SELECT TOTALE FROM DOCUMENTI WHERE NUMDOC = " + number, "TOTALE"), Does.StartWith("21"));
            Assert.That(Value("SELECT COUNT(*) AS N FROM DOCUMENTI_RIGHE WHERE NUMDOC = " + number, "N"), Is.EqualTo("2"));
            OLEUtils.DestroyBillOleObject(bill);
        }

        [Test]
        public void Tables_MoveLinkUnlinkFreeAndMoveOrder()
        {
            _ha.MoveTable(3, 2);
            Assert.That(Value("SELECT COUNT(*) AS N FROM MOVTAV WHERE TAVOLO = 2", "N"), Is.EqualTo("2"));
            Assert.That(Value("SELECT PERSONE FROM TAVOLI WHERE CODICE = 2", "PERSONE"), Is.EqualTo("2"));
            Assert.That(() => _ha.MoveTable(3, 1), Throws.Exception.With.Message.EqualTo("Impossibile spostare il tavolo: Tavolo 3 vuoto"));

            _ha.LinkTables(1, 2);
            Assert.That(Value("SELECT TAVPRINC FROM TAVOLI WHERE CODICE = 2", "TAVPRINC"), Is.EqualTo("1"));
            Assert.That(() => _ha.LinkTables(1, 2), Throws.Exception.With.Message.StartsWith("Impossibile collegare i tavoli"));
            _ha.UnlinkTable(2);
            Assert.That(() => _ha.UnlinkTable(2), Throws.Exception.With.Message.EqualTo("Impossibile scollegare il tavolo: Tavolo 2 non collegato"));

            int order = int.Parse(Value("SELECT ID FROM MOVTAV WHERE TAVOLO = 2 AND PIATTO = 101", "ID"));
            _ha.MoveOrder(order, 1, 1, true, "B");
            Assert.That(Value("SELECT TAVOLO FROM MOVTAV WHERE ID = " + order, "TAVOLO"), Is.EqualTo("1"));
            Assert.That(Value("SELECT RIFCONTO FROM MOVTAV WHERE ID = " + order, "RIFCONTO"), Is.EqualTo("B"));
            Assert.That(() => _ha.MoveOrder(order, 12, 1), Throws.Exception.With.Message.EqualTo("Impossibile spostare il piatto: Tavolo 12 aperto da PALM02"));

            _ha.FreeTable(2);
            Assert.That(Value("SELECT COUNT(*) AS N FROM MOVTAV WHERE TAVOLO = 2", "N"), Is.EqualTo("0"));
            Assert.That(Value("SELECT COALESCE(LOCKEDBY, '-') AS L FROM TAVOLI WHERE CODICE = 2", "L"), Is.EqualTo("-"));
            Assert.That(() => _ha.FreeTable(12), Throws.Exception.With.Message.StartsWith("Impossibile liberare il tavolo"));

            _ha.UnlockTable(12, false);
            Assert.That(Value("SELECT COALESCE(LOCKEDBY, '-') AS L FROM TAVOLI WHERE CODICE = 12", "L"), Is.EqualTo("-"));
        }

        [Test]
        public void Parameters_BoolStringInt()
        {
            Assert.That(_ha.GetHABoolParameter("R_StampaComande"), Is.True);
            Assert.That(_ha.GetHABoolParameter("R_ModalitaSelf", true), Is.False);
            Assert.That(_ha.GetHABoolParameter("R_Missing", true), Is.True);
            Assert.That(_ha.GetHAStringParameter("R_MB_DescLingua"), Is.EqualTo("Italiano"));
            Assert.That(_ha.GetHAStringParameter("R_Missing", "x"), Is.EqualTo("x"));
            Assert.That(_ha.GetHAIntParameter("R_MaxCoperti"), Is.EqualTo(120));
            Assert.That(_ha.GetHAIntParameter("R_MB_DescLingua", 7), Is.EqualTo(7));
        }

        [Test]
        public void MapZonesAndDestinations()
        {
            var zones = _ha.GetMapObject().GetMapZoneList();
            Assert.That(zones.Select(z => z.GetId() + " " + z.GetDescription()), Is.EqualTo(new[] { "1 Sala interna", "2 Terrazza" }));
            Assert.That(_ha.GetTableZone(10), Is.EqualTo(2));
            Assert.That(_ha.GetTableZone(99), Is.EqualTo(-1));
            Assert.That(_ha.GetMapObjectString(), Is.EqualTo("1;Sala interna;1,2,3\r\n2;Terrazza;10,11,12"));

            var destinations = _ha.GetDestinations();
            Assert.That(destinations.GetCount(), Is.EqualTo(4));
            Assert.That(destinations.GetItem(1).GetDescription(), Is.EqualTo("Cucina"));
            Assert.That(destinations.GetItem(3).GetDestinationType(), Is.EqualTo(GeriDestinationType.Cameriere));
        }

        [Test]
        public void SendMessage_ReachesItsDestination()
        {
            _ha.SendMessage(GeriDestinationType.Stampante, 2, 4, "Tavolo 3: via i secondi", false);
            Assert.That(Value("SELECT TESTO FROM MESSAGGI WHERE TIPODEST = 2 AND IDDEST = 2 AND IDMITT = 4", "TESTO"), Is.EqualTo("Tavolo 3: via i secondi"));
        }
    }
}
