using System;
using System.IO;
using NUnit.Framework;

namespace XmlDataExchangeManager.Tests
{
    // Export writes root\KIND\hotel with backslashes: the test command runs Mono with MONO_IOMAP=all.
    [TestFixture]
    public class XmlDataExchangeTests
    {
        private string _root;

        [SetUp]
        public void SetUp()
        {
            _root = Path.Combine(Path.GetTempPath(), "xdx" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_root);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(_root, true);
        }

        private static XmlDataExchangeSchemaDateRange Range()
        {
            var range = new XmlDataExchangeSchemaDateRange();
            range.StartDate = new DateTime(2026, 12, 24);
            range.EndDate = new DateTime(2026, 12, 27);
            return range;
        }

        [Test]
        public void BookingsExportThenImport()
        {
            var bookings = new BookingsCollection();
            for (int i = 1; i <= 2; i++)
            {
                var booking = new XmlDataExchangeSchemaBooking();
                booking.Id = "B" + i;
                booking.SiglaHotel = "ROM1";
                booking.PortalName = "WEB";
                booking.Note = "note " + i;
                booking.CreatedDate = new DateTime(2026, 12, 1, 10, 30, 0);
                bookings.Add(booking);
            }
            bookings.Export(_root, "ROM1");
            Assert.IsFalse(bookings.HasErrors, string.Join(";", bookings.Logs));
            Assert.AreEqual(0, bookings.GetBookingsArray.Length, "exported bookings leave the list");
            Assert.AreEqual(2, Directory.GetFiles(Path.Combine(_root, "BOOKINGS", "ROM1"), "WEB_ROM1_*.xml").Length);
            foreach (string file in Directory.GetFiles(Path.Combine(_root, "BOOKINGS", "ROM1"), "WEB_ROM1_*.xml"))
                Assert.That(DateTime.ParseExact(Path.GetFileName(file).Substring(9, 14), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture),
                    Is.EqualTo(DateTime.Now).Within(TimeSpan.FromMinutes(1)), "names hold the hour, so they sort in time order");

            var imported = new BookingsCollection();
            imported.Import(_root, "ROM1");
            Assert.IsFalse(imported.HasErrors, string.Join(";", imported.Logs));
            XmlDataExchangeSchemaBooking[] read = imported.GetBookingsArray;
            Assert.AreEqual(2, read.Length);
            CollectionAssert.AreEquivalent(new[] { "B1", "B2" }, new[] { read[0].Id, read[1].Id });
            Assert.AreEqual("note 1", Array.Find(read, b => b.Id == "B1").Note);
            StringAssert.StartsWith("WEB_ROM1_", read[0].FileXmlName);
            Assert.AreEqual(0, Directory.GetFiles(Path.Combine(_root, "BOOKINGS", "ROM1"), "*.xml").Length, "imported files move to PROCESSED");
            Assert.AreEqual(2, Directory.GetFiles(Path.Combine(_root, "BOOKINGS", "ROM1", "PROCESSED"), "*.processed").Length);

            var again = new BookingsCollection();
            again.Import(_root, "ROM1");
            Assert.AreEqual(0, again.GetBookingsArray.Length, "processed files are not read twice");
        }

        [Test]
        public void AvailabilitiesExportThenImport()
        {
            var availabilities = new AvailabilitiesCollection();
            var availability = new XmlDataExchangeSchemaAvailability();
            availability.SiglaHotel = "ROM1";
            availability.UniqueId = "A1";
            availability.SiglaTipoCamera = "DBL";
            availability.DateRange = Range();
            availability.TotalAvailability = 12;
            availability.WebAvailability = 4;
            availabilities.Add(availability);
            availabilities.Export(_root, "ROM1");
            Assert.IsFalse(availabilities.HasError, string.Join(";", availabilities.Logs));

            var imported = new AvailabilitiesCollection();
            Assert.AreEqual(1, imported.GetFileToImportCount(_root, "ROM1"));
            imported.Import(_root, "ROM1");
            Assert.IsFalse(imported.HasError, string.Join(";", imported.Logs));
            XmlDataExchangeSchemaAvailability read = imported.GetAvailabilitiesArray[0];
            Assert.AreEqual("DBL", read.SiglaTipoCamera);
            Assert.AreEqual(4, read.WebAvailability);
            Assert.AreEqual(new DateTime(2026, 12, 27), read.DateRange.EndDate);
            Assert.AreEqual(0, imported.GetFileToImportCount(_root, "ROM1"));
        }

        [Test]
        public void ExtrasAmountsExportThenImport()
        {
            var extras = new ExtrasAmountCollection();
            var extra = new XmlDataExchangeSchemaExtraAmount();
            extra.Id = 7;
            extra.SiglaHotel = "ROM1";
            extra.SiglaTipoExtra = "BRK";
            extra.DateRange = Range();
            extra.Amount = 15;
            extras.Add(extra);
            extras.Export(_root, "ROM1");
            Assert.IsFalse(extras.HasError, string.Join(";", extras.Logs));

            var imported = new ExtrasAmountCollection();
            imported.Import(_root, "ROM1");
            Assert.IsFalse(imported.HasError, string.Join(";", imported.Logs));
            Assert.AreEqual(1, imported.GetExtrasAmountArray.Length);
            Assert.AreEqual("BRK", imported.GetExtrasAmountArray[0].SiglaTipoExtra);
            Assert.AreEqual(15, imported.GetExtrasAmountArray[0].Amount);
        }

        [Test]
        public void ImportOfAMissingFolderIsLogged()
        {
            var bookings = new BookingsCollection();
            bookings.Import(_root, "NONE");
            Assert.IsTrue(bookings.HasErrors);
            Assert.AreEqual(0, bookings.GetBookingsArray.Length);
        }

        [Test]
        public void ImportOfAnInvalidBookingIsLoggedAndSkipped()
        {
            string folder = Path.Combine(_root, "BOOKINGS", "ROM1");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "bad.xml"), "<nope/>");

            var bookings = new BookingsCollection();
            bookings.Import(_root, "ROM1");
            Assert.IsTrue(bookings.HasErrors);
            Assert.AreEqual(0, bookings.GetBookingsArray.Length, "no null entry for the bad file");
            Assert.IsTrue(File.Exists(Path.Combine(folder, "PROCESSED", "bad.xml.processed")));
        }
    }
}
