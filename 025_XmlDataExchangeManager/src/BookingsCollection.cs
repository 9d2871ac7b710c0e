/*
 * Keeps an in-memory list of bookings that is either filled from XML files in root\BOOKINGS\hotel
 * or written out there, one file per booking. Export builds each file name from the portal, the
 * hotel code and the current time, stores that name in the booking, serializes the booking through
 * Serializer and then empties the list. Import walks the folder and moves each .xml file into a
 * PROCESSED subfolder as .reading. It then parses the file, appends the result and renames the
 * file to .processed. Errors are logged per file, so one bad file does not stop the others.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;

namespace XmlDataExchangeManager
{
    public class BookingsCollection : IBookingsCollection
    {
        private List<XmlDataExchangeSchemaBooking> _bookingsCollection;
        /// <summary>
        /// Messages from the latest Export or Import; any entry makes HasErrors true.
        /// </summary>
        private List<string> _logs;

        public string[] Logs
        {
            // ToArray returns a copy, so callers cannot change the log list through this property.
            get { return _logs.ToArray(); }
        }

        public string ErrorsList
        {
            // Always empty; messages are only available through Logs.
            get { return ""; }
        }

        public bool HasErrors
        {
            get
            { return _logs.Count > 0; }
        }

        /// <summary>
        /// A new array on each call; the bookings in it are the same objects the collection holds.
        /// </summary>
        public XmlDataExchangeSchemaBooking[] GetBookingsArray
        {
            get { return _bookingsCollection.ToArray(); }
        }

        public BookingsCollection()
        {
            _logs = new List<string>();
            _bookingsCollection = new List<XmlDataExchangeSchemaBooking>();
        }

        /// <summary>
        /// Aggiungi una prenotazione.
        /// </summary>
        /// <param name="bookingSchema"></param>
        public void Add(XmlDataExchangeSchemaBooking bookingSchema)
        {
            _bookingsCollection.Add(bookingSchema);
        }

        /// <summary>
        /// Rimuovi una prenotazione.
        /// </summary>
        /// <param name="bookingSchema"></param>
        public void Remove(XmlDataExchangeSchemaBooking bookingSchema)
        {
            _bookingsCollection.Remove(bookingSchema);
        }

        /// <summary>
        /// Esporta le prenotazioni.
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="siglaHotel"></param>
        public void Export(string directory, string siglaHotel)
        {
            try
            {
                // Example: root C:\data and hotel ROM1 give C:\data\BOOKINGS\ROM1.
                directory = directory + "\\" + Constants.DIR_BOOKING + "\\" + siglaHotel;

                createDirectoryIfNotExists(directory);

                // The logs are cleared only after the folder step, so a message logged while
                // creating the folder is discarded here.
                _logs.Clear();

                if (_bookingsCollection.Count > 0)
                {

                    foreach (XmlDataExchangeSchemaBooking xmlDataExchangeSchemaBooking in _bookingsCollection)
                    {
                        try
                        {
                            string error = "";

                            string newFileName = getNewFileName(siglaHotel, xmlDataExchangeSchemaBooking.PortalName);

                            // The booking records its own file name, without the .xml suffix,
                            // before it is serialized, so the file content names its file.
                            xmlDataExchangeSchemaBooking.FileXmlName = newFileName.Replace(".xml", "");

                            Serializer serializer = new Serializer();
                            string xml = serializer.GetSerializedValue(xmlDataExchangeSchemaBooking, null, out error);

                            // On failure xml is null and the save below still runs, producing an
                            // empty file.
                            if (error != "")
                                _logs.Add(error);

                            serializer.save(directory + "\\" + newFileName, xml);

                            // File names carry the time down to five fractional second digits, so
                            // this pause gives the next booking a different name.
                            Thread.Sleep(200);
                        }
                        catch (Exception ex)
                        {
                            _logs.Add(ex.Message);
                        }
                    }

                    // All bookings are dropped after the loop, including any whose file failed, so
                    // this list cannot be used to retry.
                    _bookingsCollection.Clear();

                }
            }
            catch (Exception ex)
            {
                _logs.Add(ex.Message);

                if (_bookingsCollection != null)
                    _bookingsCollection.Clear();

            }
        }

        private void createDirectoryIfNotExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                try
                {
                    Directory.CreateDirectory(directory);
                }
                catch (Exception ex)
                {
                    _logs.Add(ex.Message);
                }
            }
        }

		/// <summary>
		/// Importa le prenotazioni.
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="siglaHotel"></param>
		public void Import(string directory, string siglaHotel)
		{
			try
			{
				directory = directory + "\\" + Constants.DIR_BOOKING + "\\" + siglaHotel;

                _logs.Clear();

				// Only the top level is listed, so files already moved into PROCESSED are not
				// picked up again; a missing folder throws and is logged by the outer catch.
				string[] files = System.IO.Directory.GetFiles(directory);

				if (files.Length > 0)
				{
					foreach (string fileName in files)
					{
						try
						{
							FileInfo fi = new FileInfo(fileName);

							// The comparison ignores case: a.XML and a.xml both qualify, while
							// a.xml.reading has the extension .reading and is skipped.
							if (fi.Extension.ToUpper() == ".XML")
							{
								string directoryName = System.IO.Path.GetDirectoryName(fileName);
								string fileNameRead = System.IO.Path.GetFileName(fileName) + Constants.EXT_READING;
								string fileNameSource = directoryName + "\\" + Constants.DIR_PROCESSED + "\\" + fileNameRead;

								if (!System.IO.Directory.Exists(directoryName + "\\" + Constants.DIR_PROCESSED))
									System.IO.Directory.CreateDirectory(directoryName + "\\" + Constants.DIR_PROCESSED);

								// File.Move throws if the .reading name already exists; the file
								// then stays in place and the error is logged.
								System.IO.File.Move(fileName, fileNameSource);

								Serializer serializer = new Serializer();
								string xml = "";

								using (StreamReader sr = new StreamReader(fileNameSource))
								{
									xml = sr.ReadToEnd();
								}

								string error = "";
								XmlDataExchangeSchemaBooking booking = (XmlDataExchangeSchemaBooking)serializer.GetDeserializedValue(xml, typeof(XmlDataExchangeSchemaBooking), out error);

								// A parse failure is logged and nothing is appended for that file.
								if (error != "")
                                    _logs.Add(error);

								// Imported bookings are appended to whatever the list already
								// held; only the logs were cleared.
								if (error == "")
									Add(booking);

								// Example: PROCESSED\x.xml.reading becomes
								// PROCESSED\x.xml.processed; if that name already exists, the file
								// keeps its .reading name.
								string fileNameDest = fileNameSource.Replace(Constants.EXT_READING, Constants.EXT_PROCESSED);

								if (!System.IO.File.Exists(fileNameDest))
									System.IO.File.Move(fileNameSource, fileNameDest);
							}
						}
						catch (Exception ex)
						{
                            _logs.Add(ex.Message);
						}
					}
				}
			}
			catch (Exception ex)
			{
                _logs.Add(ex.Message);
			}
		}

        /// <summary>
        /// Genera il nuovo nome di file in base al portalName e al siglaHotel viene costruito un nome tipo:
        /// portalName_siglaHotel_yyyyMMddHHmmssfffff.xml
        /// </summary>
        /// <param name="siglaHotel"></param>
        /// <returns></returns>
        private string getNewFileName(string siglaHotel, string portalName)
        {
            // The format gives 8 date digits, then hour, minutes, seconds and five fractional digits,
            // 19 digits in all, so names sort in time order. Example: portal WEB and hotel ROM1 give WEB_ROM1_ followed by those
            // digits.
            string fileName = portalName + "_" + siglaHotel + "_" + string.Format("{0:yyyyMMddHHmmssfffff}", DateTime.Now);

            return fileName + ".xml";
        }
    }
}
