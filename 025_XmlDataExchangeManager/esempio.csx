// Esempio: cd 025_XmlDataExchangeManager/bin/Debug && MONO_IOMAP=all csharp -r:./XmlDataExchangeManager.dll ../../esempio.csx
using XmlDataExchangeManager;

var cartella = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "scambio");
var prenotazioni = new BookingsCollection();
foreach (var id in new[] { "B1", "B2" })
{
    var p = new XmlDataExchangeSchemaBooking();
    p.Id = id; p.SiglaHotel = "ROM1"; p.PortalName = "WEB"; p.CreatedDate = DateTime.Now;
    prenotazioni.Add(p);
}
prenotazioni.Export(cartella, "ROM1");
var disponibilita = new AvailabilitiesCollection();
var d = new XmlDataExchangeSchemaAvailability();
d.SiglaHotel = "ROM1"; d.UniqueId = "A1"; d.SiglaTipoCamera = "DBL"; d.TotalAvailability = 12; d.WebAvailability = 4;
d.DateRange = new XmlDataExchangeSchemaDateRange { StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(3) };
disponibilita.Add(d);
disponibilita.Export(cartella, "ROM1");

var lette = new BookingsCollection();
lette.Import(cartella, "ROM1");
foreach (var p in lette.GetBookingsArray) Console.WriteLine("prenotazione {0} da {1}", p.Id, p.FileXmlName);
var lette2 = new AvailabilitiesCollection();
lette2.Import(cartella, "ROM1");
foreach (var a in lette2.GetAvailabilitiesArray) Console.WriteLine("disponibilità {0}: {1} camere, {2} sul web", a.SiglaTipoCamera, a.TotalAvailability, a.WebAvailability);
