/*
 * Holds extra amount records and exchanges them as XML files under root\EXTRAS\hotel. Export
 * writes each record to a file named from the hotel code and the current time. It then empties the
 * list, also when an exception ends the export early. Import moves each top-level .xml file into
 * PROCESSED as .reading, parses it through Serializer, appends the result and renames the file to
 * .processed. The logs are cleared near the start of each run and collect one message per failing
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace XmlDataExchangeManager
{
    public class ExtrasAmountCollection : IExtrasCollectionAmount
    {
        private List<XmlDataExchangeSchemaExtraAmount> _extraAmountCollection;
        private List<string> _logs;

        public string[] Logs
        {
            // Returns a copy, so changes to the array do not reach the log list.
            get
            { return _logs.ToArray(); }
        }

        public string ErrorsList
        {
            // Always the empty string; error text is only available through Logs.
            get { return ""; }
        }

        public bool HasError
        {
            get { return _logs.Count > 0; }
        }

        public XmlDataExchangeSchemaExtraAmount[] GetExtrasAmountArray
        {
            // A new array on each call, sharing the record objects with the collection.
            get { return _extraAmountCollection.ToArray(); }
        }

        public ExtrasAmountCollection()
        {
            _logs = new List<string>();
            _extraAmountCollection = new List<XmlDataExchangeSchemaExtraAmount>();
        }

        /// <summary>
        /// Aggiungi una struttura extraAmount.
        /// </summary>
        /// <param name="extraAmountSchema"></param>
        public void Add(XmlDataExchangeSchemaExtraAmount extraAmountSchema)
        {
            _extraAmountCollection.Add(extraAmountSchema);
        }

        /// <summary>
        /// Rimuovi una struttura extraAmount.
        /// </summary>
        /// <param name="extraAmountSchema"></param>
        public void Remove(XmlDataExchangeSchemaExtraAmount extraAmountSchema)
        {
            _extraAmountCollection.Remove(extraAmountSchema);
        }

        /// <summary>
        /// Esporta le strutture extraAmount.
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="siglaHotel"></param>
        public void Export(string directory, string siglaHotel)
        {
            try
            {
                // Example: root C:\data and hotel ROM1 give C:\data\EXTRAS\ROM1.
                directory = directory + "\\" + Constants.DIR_EXTRAS + "\\" + siglaHotel;

                createDirectoryIfNotExists(directory);

                // Any message logged while creating the folder is removed by this clear.
                _logs.Clear();

                if (_extraAmountCollection.Count > 0)
                {

                    foreach (XmlDataExchangeSchemaExtraAmount xmlDataExchange in _extraAmountCollection)
                    {
                        try
                        {
                            string error = "";

                            // Unlike bookings and availabilities, the name is not stored in the
                            // record, so the file content does not name its file.
                            string newFileName = getNewFileName(siglaHotel);

                            Serializer serializer = new Serializer();
                            string xml = serializer.GetSerializedValue(xmlDataExchange, null, out error);

                            // If serialization fails, the error is logged and save receives the
                            // null result, which gives an empty file.
                            if (error != "")
                                _logs.Add(error);

                            serializer.save(directory + "\\" + newFileName, xml);

                            // The pause keeps the time-based name of the next file different from
                            // this one.
                            System.Threading.Thread.Sleep(200);
                        }
                        catch (Exception ex)
                        {
                            _logs.Add(ex.Message);
                        }
                    }

                    // The list is emptied after every export that reaches this point, failed items
                    // included.
                    _extraAmountCollection.Clear();

                }
            }
            catch (Exception ex)
            {
                _logs.Add(ex.Message);

                // An unexpected failure also empties the list, so no record survives an export
                // attempt.
                if (_extraAmountCollection != null)
                    _extraAmountCollection.Clear();

            }
        }

        private void createDirectoryIfNotExists(string directory)
        {
            // A creation failure is logged rather than thrown; Export continues, and each save
            // then fails and logs on its own.
            if (!System.IO.Directory.Exists(directory))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
                catch (Exception ex)
                {
                    _logs.Add(ex.Message);
                }
            }
        }

        /// <summary>
        /// Importa le strutture extraAmount.
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="siglaHotel"></param>
        public void Import(string directory, string siglaHotel)
        {
            try
            {
                directory = directory + "\\" + Constants.DIR_EXTRAS + "\\" + siglaHotel;

                _logs.Clear();

                // Only top-level files are listed, so PROCESSED is never rescanned; a missing
                // folder throws and is logged by the outer catch.
                string[] files = System.IO.Directory.GetFiles(directory);

                if (files.Length > 0)
                {
                    foreach (string fileName in files)
                    {
                        try
                        {
                            System.IO.FileInfo fi = new System.IO.FileInfo(fileName);

                            // The case-insensitive check accepts a.XML as well as a.xml and skips
                            // the .reading and .processed files.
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

                                using (System.IO.StreamReader sr = new System.IO.StreamReader(fileNameSource))
                                {
                                    xml = sr.ReadToEnd();
                                }

                                string error = "";
                                XmlDataExchangeSchemaExtraAmount booking = (XmlDataExchangeSchemaExtraAmount)serializer.GetDeserializedValue(xml, typeof(XmlDataExchangeSchemaExtraAmount), out error);

                                if (error != "")
                                    _logs.Add(error);

                                // Records are appended to existing ones; nothing after a parse
                                // failure.
                                if (error == "")
                                    Add(booking);

                                // Example: PROCESSED\x.xml.reading becomes
                                // PROCESSED\x.xml.processed.
                                System.IO.File.Move(fileNameSource, fileNameSource.Replace(Constants.EXT_READING, Constants.EXT_PROCESSED));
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
        /// Genera il nuovo nome di file in base al siglaHotel viene costruito un nome tipo:
        /// siglaHotel_yyyyMMddHHmmssfffff.xml
        /// </summary>
        /// <param name="siglaHotel"></param>
        /// <returns></returns>
        private string getNewFileName(string siglaHotel)
        {
            // Gives 19 digits: yyyyMMdd, then hour, minutes, seconds and five fractional digits,
            // appended to the hotel code and an underscore; names sort in time order.
            string fileName = siglaHotel + "_" + string.Format("{0:yyyyMMddHHmmssfffff}", DateTime.Now);

            return fileName + ".xml";
        }
    }
}
