using System;
using System.IO;
using System.Linq;
using System.Xml;
using Garverio.OLE.HotelAutomationWrap;
using Garverio.OLE.Tests;
using NUnit.Framework;

namespace MenuBrowserHost.Tests
{
    [TestFixture]
    public class RequestDispatcherTests
    {
        [SetUp]
        public void ResetHotel()
        {
            HotelDb.Reset();
        }

        private static XmlDocument Request(string request, string parameters = "")
        {
            var doc = new XmlDocument();
            doc.LoadXml(RequestDispatcher.ProcessRequest(request, parameters));
            return doc;
        }

        private static string[] Texts(XmlDocument doc, string xpath)
        {
            return doc.SelectNodes(xpath).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        [Test]
        public void BasicContent_WithSubcategories()
        {
            var doc = Request(AndroidRequests.BASIC_CONTENT);

            Assert.That(doc.DocumentElement.Name, Is.EqualTo("AndroidBasicContent"));
            Assert.That(doc.SelectSingleNode("//error"), Is.Null);
            Assert.That(Texts(doc, "//languages/language/name"), Is.EqualTo(new[] { "it", "en", "de" }));
            Assert.That(Texts(doc, "//categories/category/id"), Is.EqualTo(new[] { "1", "2", "3", "4", "900001", "900002", "900003" }));
            Assert.That(Texts(doc, "//category[id='900003']/linkedid"), Is.EqualTo(new[] { "900002" }));
            Assert.That(Texts(doc, "//articles/article/id"), Is.EqualTo(new[] { "101", "201", "202", "203", "301", "401" }));
            Assert.That(Texts(doc, "//article[id='201']/linkedid"), Is.EqualTo(new[] { "900001" }));
            Assert.That(Texts(doc, "//articleloc[id='301']/language"), Is.EqualTo(new[] { "it", "en", "de" }));
            Assert.That(Texts(doc, "//articleloc[id='301' and language='de']/description"), Is.EqualTo(new[] { "Mit Rucola und Parmesan" }));
            Assert.That(Texts(doc, "//articleprc[id='301']/price"), Is.EqualTo(new[] { "18.50" }));
            Assert.That(Texts(doc, "//articlesprc/articleprc/pricelist").Distinct(), Is.EqualTo(new[] { "1" }));
        }

        [Test]
        public void BasicContent_WithoutSubcategories()
        {
            var doc = Request(AndroidRequests.BASIC_CONTENT_NOSUBCAT);

            Assert.That(Texts(doc, "//categories/category/id"), Is.EqualTo(new[] { "1", "2", "3", "4" }));
            Assert.That(Texts(doc, "//article[id='201']/linkedid"), Is.EqualTo(new[] { "2" }));
        }

        [Test]
        public void ImageContent_AsBase64()
        {
            string images = Path.Combine(TestContext.CurrentContext.TestDirectory, "data", "Immagini");
            var doc = Request(AndroidRequests.IMAGE_CONTENT);

            Assert.That(Texts(doc, "/AndroidImageContent/category/id"), Is.EqualTo(new[] { "1", "2", "900001" }));
            Assert.That(Texts(doc, "/AndroidImageContent/article/name"), Is.EqualTo(new[] { "bruschetta.png", "tagliata.png" }));
            Assert.That(Convert.FromBase64String(doc.SelectSingleNode("//category[id='900001']/filecontent").InnerText),
                Is.EqualTo(File.ReadAllBytes(Path.Combine(images, "Sottocategorie", "mare.png"))));

            var noSubCat = Request(AndroidRequests.IMAGE_CONTENT_NOSUBCAT);
            Assert.That(Texts(noSubCat, "/AndroidImageContent/category/id"), Is.EqualTo(new[] { "1", "2" }));
        }

        [Test]
        public void SendOrders_LandOnTheTable()
        {
            string orders = "<GeriSendOrders><infos><tableid>11</tableid></infos><orders>" +
                "<order><plateid>201</plateid><pricelist>2</pricelist><quant>2</quant><sequence>1</sequence><linkedid>0</linkedid></order>" +
                "<order><plateid>401</plateid><pricelist>2</pricelist><quant>1</quant><sequence>2</sequence><linkedid>0</linkedid></order>" +
                "</orders></GeriSendOrders>";

            Assert.That(Request(GeriRequests.SEND_ORDERS, orders).OuterXml, Is.EqualTo("<GeriResponseSendOrders><message>OK</message></GeriResponseSendOrders>"));

            var ha = new HotelAutomationObj();
            ha.Connect();
            var lines = new GenericOLEQuery(ha, "SELECT PIATTO, QUANT, SEQ, PREZZO, CAMERIERE FROM MOVTAV WHERE TAVOLO = 11 ORDER BY PIATTO");
            lines.Open();
            Assert.That(lines.RecordCount(), Is.EqualTo(2));
            Assert.That(lines.GetFieldValue("PREZZO", 0m), Is.EqualTo(16.00m));
            Assert.That(lines.GetFieldValue("QUANT", 0.0), Is.EqualTo(2.0));
            Assert.That(lines.GetFieldValue("CAMERIERE", 0), Is.EqualTo(3));
            lines.Next();
            Assert.That(lines.GetFieldValue("SEQ", 0), Is.EqualTo(2));
            var table = new GenericOLEQuery(ha, "SELECT LOCKEDBY, LISTINO FROM TAVOLI WHERE CODICE = 11");
            table.Open();
            Assert.That(table.GetFieldValue("LOCKEDBY", ""), Is.EqualTo(""));
            Assert.That(table.GetFieldValue("LISTINO", 0), Is.EqualTo(2));

            string locked = orders.Replace("<tableid>11", "<tableid>12");
            Assert.That(Texts(Request(GeriRequests.SEND_ORDERS, locked), "//message"), Is.EqualTo(new[] { "Il tavolo 12 è aperto da Carla Neri(PALM02)" }));
        }

        [Test]
        public void UnknownRequest_GivesTheErrorResponse()
        {
            Assert.That(RequestDispatcher.ProcessRequest("GetAndroidMenu", ""), Is.EqualTo("<GeriError><message>Richiesta sconosciuta: GetAndroidMenu</message></GeriError>"));
        }
    }
}
