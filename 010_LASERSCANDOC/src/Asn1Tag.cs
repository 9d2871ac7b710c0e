/*
 * Parses an ASN.1 BER tag-length-value encoding, given as a string of binary digits with one
 * character per bit, into a tree of nodes. Identifier and length octets are read first; then the
 * content bits are either kept as a primitive value or parsed recursively as children. Lengths are
 * held in bits.
 */
using System;
using System.Collections.Generic;

namespace LASERSCANDOC
{
    public class Asn1Tag
    {
        public string tagClass { get; set; }
        public bool isPrimitive { get; set; }
        public int tagNumber { get; set; }
        public int length { get; set; }
        public int totLength { get; set; }
        public string value { get; set; }
        public List<Asn1Tag> childs { get; set; }

        public Asn1Tag(string s)
        {
            // The first octet holds the class in its top two bits, the constructed flag in the
            // third and the tag number in the low five.
            string cur = Utils.Consume(ref s, 8);
            int curBits = 8;
            tagClass = Utils.Left(cur, 2);
            isPrimitive = cur.Substring(2, 1).Equals("0");
            tagNumber = Convert.ToInt32(cur.Substring(3), 2);
            // Five set bits (31) mark the long form, where each following octet adds seven number
            // bits and a leading 1 means another octet follows.
            if (tagNumber > 30)
            {
                string realTagNumber = "";
                string tmp = Utils.Consume(ref s, 8);
                curBits += 8;
                while (Utils.Left(tmp, 1).Equals("1"))
                {
                    realTagNumber += tmp.Substring(1);
                    tmp = Utils.Consume(ref s, 8);
                    curBits += 8;
                }
                realTagNumber += tmp.Substring(1);
                tagNumber = Convert.ToInt32(realTagNumber, 2);
            }
            cur = Utils.Consume(ref s, 8);
            curBits += 8;
            int calculatedLen = -1;
            int nextBytesCnt = 0;
            // A leading 0 gives the byte length directly, e.g. 00000101 is 5 bytes, 40 bits;
            // otherwise the low seven bits count the length octets, e.g. 10000010 then
            // 0000000100000000 is 256 bytes, 2048 bits; counts of 0 or 127 leave -1.
            switch (Utils.Left(cur, 1))
            {
                case "0":
                    calculatedLen = Convert.ToInt32(cur.Substring(1), 2) * 8;
                    break;
                case "1":
                    nextBytesCnt = Convert.ToInt32(cur.Substring(1), 2);
                    if (nextBytesCnt >= 1 && nextBytesCnt < 127)
                    {
                        cur = Utils.Consume(ref s, nextBytesCnt * 8);
                        curBits += nextBytesCnt * 8;
                        int byteLen = Convert.ToInt32(cur, 2);
                        if (byteLen < 0)
                            throw new FormatException("Invalid ASN.1 length.");
                        calculatedLen = checked(byteLen * 8);
                    }
                    break;
                default:
                    break;
            }
            length = calculatedLen;
            // Header plus content bits, used by the parent to step past this node.
            totLength = checked(calculatedLen + curBits);
            if (isPrimitive)
            {
                this.value = Utils.Consume(ref s, calculatedLen);
            }
            else
            {
                this.childs = new List<Asn1Tag>();
                s = Utils.Consume(ref s, calculatedLen); // the children lie within this tag's length
                // Each child's totLength is cut off before the next child is parsed.
                while (!string.IsNullOrEmpty(s))
                {
                    Asn1Tag next = new Asn1Tag(s);
                    this.childs.Add(next);
                    s = s.Substring(next.totLength);
                }
            }
        }
    }
}
