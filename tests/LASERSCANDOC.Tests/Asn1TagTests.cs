using System;
using System.IO;
using System.Text;
using LASERSCANDOC;
using NUnit.Framework;

namespace LASERSCANDOC.Tests
{
    [TestFixture]
    public class Asn1TagTests
    {
        static string Bits(params byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
                sb.Append(Convert.ToString(b, 2).PadLeft(8, '0'));
            return sb.ToString();
        }

        [Test]
        public void ShortTagAndShortLength()
        {
            Asn1Tag tag = new Asn1Tag(Bits(0x81, 0x02, 0x41, 0x42, 0xFF));
            Assert.That(tag.tagClass, Is.EqualTo("10"));
            Assert.That(tag.isPrimitive, Is.True);
            Assert.That(tag.tagNumber, Is.EqualTo(1));
            Assert.That(tag.length, Is.EqualTo(16));
            Assert.That(tag.totLength, Is.EqualTo(32));
            Assert.That(tag.value, Is.EqualTo(Bits(0x41, 0x42)));
        }

        [TestCase(new byte[] { 0x5F, 0x20 }, 32)]
        [TestCase(new byte[] { 0x5F, 0x81, 0x00 }, 128)]
        public void LongTagNumbers(byte[] tagBytes, int number)
        {
            Asn1Tag tag = new Asn1Tag(Bits(tagBytes) + Bits(0x01, 0x7A));
            Assert.That(tag.tagClass, Is.EqualTo("01"));
            Assert.That(tag.tagNumber, Is.EqualTo(number));
            Assert.That(tag.value, Is.EqualTo(Bits(0x7A)));
            Assert.That(tag.totLength, Is.EqualTo(8 * (tagBytes.Length + 2)));
        }

        [Test]
        public void LongLength()
        {
            byte[] data = new byte[300];
            data[0] = 0x04; data[1] = 0x82; data[2] = 0x01; data[3] = 0x28;   // 296 bytes
            data[299] = 0x55;
            Asn1Tag tag = new Asn1Tag(Bits(data));
            Assert.That(tag.length, Is.EqualTo(296 * 8));
            Assert.That(tag.totLength, Is.EqualTo(300 * 8));
            Assert.That(tag.value.EndsWith(Bits(0x55)), Is.True);
        }

        [Test]
        public void NestedTagsKeepTheirSiblings()
        {
            // SEQUENCE { [0] 'A', [1] { [2] 'B' }, [3] 'C' } followed by a sibling [4] 'D'
            string bits = Bits(0x30, 0x0B, 0x80, 0x01, 0x41, 0xA1, 0x03, 0x82, 0x01, 0x42, 0x83, 0x01, 0x43, 0x84, 0x01, 0x44);
            Asn1Tag seq = new Asn1Tag(bits);
            Assert.That(seq.isPrimitive, Is.False);
            Assert.That(seq.totLength, Is.EqualTo(13 * 8));
            Assert.That(seq.childs.ConvertAll(t => t.tagNumber), Is.EqualTo(new[] { 0, 1, 3 }));
            Assert.That(seq.childs[1].childs.Count, Is.EqualTo(1));
            Assert.That(seq.childs[1].childs[0].value, Is.EqualTo(Bits(0x42)));
        }

        [Test]
        public void LengthBeyondTheDataIsAFormatError()
        {
            Assert.Throws<FormatException>(() => new Asn1Tag(Bits(0x80, 0x05, 0x41)));
            Assert.Throws<FormatException>(() => new Asn1Tag(Bits(0x30, 0x80, 0x80, 0x00, 0x00, 0x00)));   // indefinite length
        }

        [Test]
        public void ControllerDecodesTheSampleFile()
        {
            string sample = Path.Combine(TestContext.CurrentContext.TestDirectory, "samples", "documents.ber");
            var docs = LauncherController.Decode(sample, 2);
            Assert.That(docs.Count, Is.EqualTo(2));
            Assert.That(docs[0].totLength + docs[1].totLength, Is.EqualTo(new FileInfo(sample).Length * 8));
            Assert.That(docs[1].childs.ConvertAll(t => t.tagNumber), Is.EqualTo(new[] { 32, 0, 1, 2, 46 }));
            Assert.That(docs[1].childs[4].length, Is.EqualTo(144 * 8));
            Assert.That(docs[0].childs[3].childs.Count, Is.EqualTo(2));
        }

        [Test]
        public void ControllerRejectsAFileThatIsNotBerTlv()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "using System;\nnamespace LASERSCANDOC { }\n");
                Assert.Throws<FormatException>(() => LauncherController.Decode(file, 1));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
