using System;
using System.Collections.Generic;
using GALVONIA.Hermes.Basic;
using GALVONIA.WelraNor.Hermes.Commands;

namespace GALVONIA.WelraNor.Hermes.Bluetooth
{
    internal static class BeltprinterCommandBuilder
    {
        private const int MAX_NUMBER_TABS = 10;

        /// <summary>
        /// Clears printer buffer (e.g. before sending new text to print)
        /// </summary>
        internal static List<byte> ClearBuffer()
        {
            List<byte> l = new List<byte>();
            l.Add((byte)1);
            return l;
        }

        /// <summary>
        /// Moves printer to next tear point (index, marker) and feeds "distance" millimeters. [mm]. Possible range: 0 - 63
        /// </summary>
        /// <param name="distance"></param>
        /// <returns></returns>
        internal static List<byte> MarkerFeed(byte distance)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)22);
            l.Add(distance);
            return l;
        }

        /// <summary>
        /// Paper feed. Distance is given in points (1/1200 of an inch)
        /// </summary>
        /// <param name="distance"></param>
        /// <returns></returns>
        internal static List<byte> PaperFeed(short distance)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)27);
            l.AddRange(FromToBytes.Int16ToBytes(distance));
            return l;
        }

        /// <summary>
        /// print with lines between tickets
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        internal static List<byte> PrintModeSetup(PrintMode mode, byte distance)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)9);
            l.Add((byte)mode);
            l.Add(distance);
            return l;
        }

        /// <summary>
        /// Initiate printing
        /// </summary>
        /// <returns></returns>
        internal static List<byte> PrintOutJob()
        {
            List<byte> l = new List<byte>();
            l.Add((byte)2);
            return l;
        }

        /// <summary>
        /// Print image, that is saved in printer
        /// </summary>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <param name="imageNo"></param>
        /// <returns></returns>
        internal static List<byte> PrintStoredImage(short xPos, short yPos, int imageNo)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)25);
            l.AddRange(FromToBytes.Int16ToBytes(xPos));
            l.AddRange(FromToBytes.Int16ToBytes(yPos));
            l.Add((byte)imageNo);
            return l;
        }

        /// <summary>
        /// Print text
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static List<byte> PrintText(string text)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)3);
            l.AddRange(FromToBytes.StringToBytes(text));
            return l;
        }

        /// <summary>
        /// Print text from local text file
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static List<byte> PrintTextFile(string path)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)28);
            l.AddRange(FromToBytes.StringToBytes(path));
            return l;
        }

        /// <summary>
        /// Select a font.
        /// </summary>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="fontType"></param>
        /// <param name="rotation"></param>
        /// <param name="spacing"></param>
        /// <returns></returns>
        internal static List<byte> SelectFont(short xPos, short yPos, BeltPrinterFontSize width,
            BeltPrinterFontSize height, BeltPrinterFontType fontType, BeltPrinterFontRotation rotation, byte spacing)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)5);
            l.AddRange(FromToBytes.Int16ToBytes(xPos));
            l.AddRange(FromToBytes.Int16ToBytes(yPos));
            l.Add((byte)width);
            l.Add((byte)height);
            l.Add((byte)fontType);
            l.Add((byte)rotation);
            l.Add(spacing);
            return l;
        }

        /// <summary>
        /// After a print job the Bluetooth link can be released by the printer
        /// </summary>
        /// <param name="on"></param>
        /// <returns></returns>
        internal static List<byte> SetBTLinkReleaseTimeout(bool on)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)0x87);
            l.Add((byte)(on ? 0x01 : 0x00));
            return l;
        }

        /// <summary>
        /// TAB positions for BLL translator
        /// </summary>
        /// <param name="tabs"></param>
        /// <returns></returns>
        internal static List<byte> SetTabs(byte[] tabs)
        {
            if (tabs.Length > MAX_NUMBER_TABS)
            {
                throw new ArgumentException("Cannot send more than " + MAX_NUMBER_TABS + " tabs to printer!");
            }
            List<byte> l = new List<byte>();
            l.Add((byte)0x83);
            l.Add((byte)tabs.Length);
            l.AddRange(tabs);
            return l;
        }

        /// <summary>
        /// Codepage (ANSI alphabets) for BLL translator
        /// </summary>
        /// <param name="codepage"></param>
        /// <returns></returns>
        internal static List<byte> SetCodepage(BeltPrinterCodepage codepage)
        {
            List<byte> l = new List<byte>();
            l.Add(0x86);        // cmd
            l.Add((byte)codepage);
            return l;
        }

        /// <summary>
        /// Loads Windows bitmap file into BeltPrinter
        /// </summary>
        /// <param name="remoteFile"></param>
        /// <returns></returns>
        internal static List<byte> DownloadBitmapImage(string remoteFile, int imageIndex)
        {
            List<byte> l = new List<byte>();
            l.Add(0x85);        // cmd
            l.Add((byte)imageIndex);
            l.AddRange(FromToBytes.StringToBytes(remoteFile));
            return l;
        }

        /// <summary>
        /// Defines 1D barcode
        /// </summary>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <param name="kind"></param>
        /// <param name="barcodeSettings1"></param>
        /// <param name="barcodeSettings2"></param>
        /// <param name="barcodeHeight"></param>
        /// <param name="rotation"></param>
        /// <param name="hri"></param>
        /// <returns></returns>
        internal static List<byte> SelectBarcode1D(short xPos, short yPos, byte kind, byte barcodeSettings1, 
            byte barcodeSettings2, short barcodeHeight, byte rotation, byte hri, byte reserved = 0)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)0x88);      // MLCMD_BCODE1D
            l.AddRange(FromToBytes.Int16ToBytes(xPos));
            l.AddRange(FromToBytes.Int16ToBytes(yPos));
            l.Add(kind);
            l.Add(barcodeSettings1);
            l.Add(barcodeSettings2);
            l.AddRange(FromToBytes.Int16ToBytes(barcodeHeight));
            l.Add(rotation);
            l.Add(hri);
            l.Add(reserved);
            return l;
        }

        /// <summary>
        /// Defines 2D barcode
        /// </summary>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <param name="kindOf2DBarcode"></param>
        /// <param name="errorCorrection"></param>
        /// <param name="barcodeSettings1"></param>
        /// <param name="barcodeSettings2"></param>
        /// <param name="barcodeSettings3"></param>
        /// <param name="rotation"></param>
        /// <param name="reserved"></param>
        /// <returns></returns>
        internal static List<byte> SelectBarcode2D(short xPos, short yPos, byte kindOf2DBarcode, byte errorCorrection,
            byte barcodeSettings1, byte barcodeSettings2, byte barcodeSettings3, byte rotation, byte reserved = 0)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)0x89);      // MLCMD_BCODE2D
            l.AddRange(FromToBytes.Int16ToBytes(xPos));
            l.AddRange(FromToBytes.Int16ToBytes(yPos));
            l.Add(kindOf2DBarcode);
            l.Add(errorCorrection);
            l.Add(barcodeSettings1);
            l.Add(barcodeSettings2);
            l.Add(barcodeSettings3);
            l.Add(rotation);
            l.Add(reserved);
            return l;
        }

        /// <summary>
        /// Print barcode with data (Flags byte = 0)
        /// </summary>
        /// <param name="barCodeType"></param>
        /// <param name="barcodeData"></param>
        /// <returns></returns>
        internal static List<byte> PrintBarcode(byte barCodeType, string barcodeData)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)0x8A);      // MLCMD_PRINT_BCODE
            l.Add(barCodeType);
            l.AddRange(FromToBytes.StringToBytes(barcodeData));
            return l;
        }

        /// <summary>
        /// Print barcode with data (Flags byte = 1)
        /// </summary>
        /// <param name="barCodeType"></param>
        /// <param name="barcodeData"></param>
        /// <returns></returns>
        internal static List<byte> PrintBarcode(byte barCodeType, byte flags, byte[] barcodeData)
        {
            List<byte> l = new List<byte>();
            l.Add((byte)0x8B);      // MLCMD_PRINT_BCODE2
            l.Add(barCodeType);
            l.Add(flags);
            l.AddRange(barcodeData);
            return l;
        }
    }
}
