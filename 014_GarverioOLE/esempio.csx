// Esempio: mono stubs/HotelAutomation/bin/Debug/HotelAutomationServer.exe /regserver, poi
// cd 014_GarverioOLE/bin/Debug && csharp -r:./Garverio.OLE.dll -r:./Interop.Hotel.dll ../../esempio.csx
using Garverio.OLE.HotelAutomationWrap;

var ha = new HotelAutomationObj();
ha.Connect();
Console.WriteLine("{0} {1} {2:d} coperto {3} listino tav.10 {4}", ha.GetCurrentCompanyDBName(), ha.GetCurrentUserName(), ha.GetCurrentDate(), ha.GetCurrentCoverCharge(), ha.GetDefaultPriceList(10));
var q = new GenericOLEQuery(ha, "SELECT CODICE, DESCRIZIONE FROM TAVOLI ORDER BY CODICE");
q.Open();
for (q.First(); !q.Eof(); q.Next()) Console.WriteLine(q.GetFieldValue("CODICE", 0) + " " + q.GetFieldValue("DESCRIZIONE", ""));
var t = new TableObj(ha, 1);
t.Open();
t.Cameriere = 4;
t.AddPlate(0, 101, "Bruschetta", 2, 1, 6.5m, PrintLineType.Standard, "", 0, false, "", "");
t.Confirm();
t.Close();
var conto = new ContoObj(ha);
conto.TableId = 1;
Console.WriteLine("righe {0} totale {1} documento {2}", conto.LinesCount, conto.BillTotal, conto.Print());
ha.MoveTable(1, 2);
Console.WriteLine(ha.GetMapObjectString());
try { ha.MoveTable(1, 2); } catch (Exception ex) { Console.WriteLine(ex.Message); }
