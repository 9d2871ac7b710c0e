/*
 * Converts between enum values, display text, bytes and numbers. The byte/string methods treat
 * each char as one byte holding its low 8 bits, so they round-trip only text whose characters are
 * all below U+0100. The ...Def parsers return a caller default instead of throwing.
 */
using System;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Utilities
{
    public static class Convertions
    {
        /// <summary>
        /// Unlisted enum values map to ProgramClientTypeShortDesc.Unknown, just as
        /// PrintTypeToString maps them to PrintTypeDesc.Unknown.
        /// </summary>
        public static String ClientTypeToString(ProgramClientType pcType)
        {
            switch (pcType)
            {
                case ProgramClientType.GeriMobile:
                    return ProgramClientTypeShortDesc.LG;
                case ProgramClientType.HotelMobile:
                    return ProgramClientTypeShortDesc.LH;
                case ProgramClientType.RetailMobile:
                    return ProgramClientTypeShortDesc.LR;
                default:
                    return ProgramClientTypeShortDesc.Unknown;

            }
        }

        public static String PrintTypeToString(PrintType printType)
        {
            switch (printType)
            {
                case (PrintType.RF):
                    return PrintTypeDesc.RF;
                case (PrintType.PR):
                    return PrintTypeDesc.PR;
                case (PrintType.SC):
                    return PrintTypeDesc.SC;
                case (PrintType.PC):
                    return PrintTypeDesc.PC;
                default:
                    return PrintTypeDesc.Unknown;
            }
        }

        /// <summary>
        /// Unlike FullClientTypeToString, which falls back to an empty string, the fallback here is
        /// the short PrintTypeDesc.Unknown code.
        /// </summary>
        public static String FullPrintTypeToString(PrintType printType)
        {
            switch (printType)
            {
                case (PrintType.RF):
                    return "Ricevuta";
                case (PrintType.PR):
                    return "Proforma";
                case (PrintType.SC):
                    return "Scontrino";
                case (PrintType.PC):
                    return "Preconto";
                default:
                    return PrintTypeDesc.Unknown;
            }
        }

        public static String FullClientTypeToString(Garverio.Mobile.Definitions.ProgramClientType pcType)
        {
            switch (pcType)
            {
                case Garverio.Mobile.Definitions.ProgramClientType.GeriMobile:
                    return "GerìMobile";
                case Garverio.Mobile.Definitions.ProgramClientType.HotelMobile:
                    return "HotelMobile";
                case Garverio.Mobile.Definitions.ProgramClientType.RetailMobile:
                    return "RetailMobile";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The explicit cast keeps only the low byte of each char: "é" (U+00E9) becomes 0xE9, but
        /// "€" (U+20AC) becomes 0xAC. A null string throws when s.Length is read.
        /// </summary>
        public static byte[] StringToByteArray(string s)
        {
            try
            {
                int i = 0;
                byte[] ByteArray = new byte[s.Length];
                for (i = 0; i < s.Length; i++)
                {
                    ByteArray[i] = (byte)s[i];
                }
                return ByteArray;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the slice through ArrayUtils.SubArray first, so an out-of-range index or count
        /// throws before any text is built.
        /// </summary>
        public static String ByteArrayToString(byte[] b, int index, int count) 
        {
            return Convertions.ByteArrayToString(ArrayUtils.SubArray(b, index, count));
        }

        /// <summary>
        /// Each byte becomes the char with the same code, 0 to 255, which inverts StringToByteArray
        /// for such text. An empty array yields an empty string.
        /// </summary>
        public static String ByteArrayToString(byte[] b)
        {
            try
            {
                int i = 0;
                string s = "";
                for (i = 0; i < b.Length; i++)
                {
                    s += (char)b[i];
                }
                return s;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes each byte as a decimal number with sSep only between values: {1, 20, 255} with
        /// "-" gives "1-20-255", and an empty array gives an empty string.
        /// </summary>
        public static String ByteArrayToStrings(byte[] b, String sSep)
        {
            try
            {
                int i = 0;
                String s = "";
                for (i = 0; i < b.Length; i++)
                {
                    s += b[i];

                    if (i < b.Length - 1)
                    {
                        s += sSep;
                    }
                }
                return s;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Convert.ToInt32 parses with the current culture and returns 0 for a null string, so null
        /// yields 0 rather than nDef. Text such as "12.5", "abc" or an out-of-range number yields
        /// nDef.
        /// </summary>
        public static int StringToIntDef(string sStr, int nDef)
        {
            try
            {
                return System.Convert.ToInt32(sStr);
            }
            catch
            {
                return nDef;
            }
        }

        /// <summary>
        /// Parsing follows the current culture's decimal separator, so "1,5" and "1.5" can read
        /// differently depending on the device locale. Null yields 0.
        /// </summary>
        public static double StringToDoubleDef(string sStr, double dDef)
        {
            try
            {
                return System.Convert.ToDouble(sStr);
            }
            catch
            {
                return dDef;
            }
        }

        public static float StringToFloatDef(string sStr, float fDef)
        {
            try
            {
                return (float)System.Convert.ToDouble(sStr);
            }
            catch
            {
                return fDef;
            }
        }

        /// <summary>
        /// Accepts "True" or "False" in any case and with surrounding spaces. "1", "si" and other
        /// text yield bDefValue, and null yields false.
        /// </summary>
        public static bool StringToBooleanDef(string sStr, bool bDefValue)
        {
            try
            {
                return System.Convert.ToBoolean(sStr);
            }
            catch
            {
                return bDefValue;
            }
        }
    }
}
