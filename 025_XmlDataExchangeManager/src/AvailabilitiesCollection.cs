/*
 * Exchanges room availabilities in the same way as bookings, but under root\AVAILABILITIES\hotel,
 * and stores each file name in UniqueId. Unlike the bookings export, Export leaves the items in
 * the list after writing them. Import handles at most 30 directory entries per call. It moves
 * files without first checking the destination, so a name clash fails that file only.
 * GetFileToImportCount lets a caller see how many entries are waiting before importing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace XmlDataExchangeManager
{
	public class AvailabilitiesCollection : IAvailabilitiesCollection
	{
		private List<XmlDataExchangeSchemaAvailability> _availabilitiesCollection;
        private List<string> _logs;

        public string[] Logs
        {
            get { return _logs.ToArray(); }
        }

        public bool HasError
		{
			get { return _logs.Count > 0; }
		}

        public XmlDataExchangeSchemaAvailability[] GetAvailabilitiesArray
		{
			get { return _availabilitiesCollection.ToArray(); }
		}

		public AvailabilitiesCollection()
		{
			_logs = new List<string>();
			_availabilitiesCollection = new List<XmlDataExchangeSchemaAvailability>();
		}

		/// <summary>
		/// Aggiungi una disponibailità.
		/// </summary>
		/// <param name="bookingSchema"></param>
		public void Add(XmlDataExchangeSchemaAvailability bookingSchema)
		{
			_availabilitiesCollection.Add(bookingSchema);
		}

		/// <summary>
		/// Rimuovi una disponibilità.
		/// </summary>
		/// <param name="bookingSchema"></param>
		public void Remove(XmlDataExchangeSchemaAvailability bookingSchema)
		{
			_availabilitiesCollection.Remove(bookingSchema);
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
		/// Esporta le disponibilità.
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="siglaHotel"></param>
		public void Export(string directory, string siglaHotel)
		{
			try
			{
				// The logs are cleared before the folder is created, so a folder creation failure
				// stays in Logs.
				_logs.Clear();

				directory = directory + "\\" + Constants.DIR_AVAILABILITIES + "\\" + siglaHotel;

				createDirectoryIfNotExists(directory);

				if (_availabilitiesCollection.Count > 0)
				{

					foreach (XmlDataExchangeSchemaAvailability xmlDataExchangeSchemaAvailability in _availabilitiesCollection)
					{
						try
						{
							string error = "";

							string newFileName = getNewFileName(siglaHotel);

							// UniqueId takes the file name without .xml, so each written record
							// carries the name of its own file.
							xmlDataExchangeSchemaAvailability.UniqueId = newFileName.Replace(".xml", "");

							Serializer serializer = new Serializer();
							string xml = serializer.GetSerializedValue(xmlDataExchangeSchemaAvailability, null, out error);

							if (error != "")
                                _logs.Add(error);

							serializer.save(directory + "\\" + newFileName, xml);

							// 100 ms is far above the resolution of the five fractional digits in
							// the name, so consecutive files get distinct timestamps.
							Thread.Sleep(100);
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

		public int GetFileToImportCount(string directory, string siglaHotel)
		{
			try
			{
				directory = directory + "\\" + Constants.DIR_AVAILABILITIES + "\\" + siglaHotel;

				// Counts every top-level file, XML or not, and leaves out the PROCESSED subfolder.
				// On failure, such as a missing folder, the message is logged and -1 is returned.
				// The logs are not cleared first.
				string[] files = System.IO.Directory.GetFiles(directory);

				return files.Length;
            }
            catch (Exception ex)
            {
                _logs.Add(ex.Message);
                return -1;
            }
		}

		/// <summary>
		/// Importa le disponibilità.
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="siglaHotel"></param>
		public void Import(string directory, string siglaHotel)
		{
			try
			{
				_logs.Clear();

				directory = directory + "\\" + Constants.DIR_AVAILABILITIES + "\\" + siglaHotel;

				string[] files = System.IO.Directory.GetFiles(directory);

				if (files.Length > 0)
				{
					for (int i = 0; i < files.Length; i++)
					{
						// Caps one call at 30 entries in GetFiles order, and non-XML files count
						// toward the cap. Example: with 45 files, the last 15 wait for a later
						// call.
						if (i == 30)
							break;

						string fileName = files[i];

						try
						{
							FileInfo fi = new FileInfo(fileName);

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
								XmlDataExchangeSchemaAvailability availability = (XmlDataExchangeSchemaAvailability)serializer.GetDeserializedValue(xml, typeof(XmlDataExchangeSchemaAvailability), out error);

								if (error != "")
                                    _logs.Add(error);

								// After a parse failure has been logged, nothing is appended; the
								// file still goes to processed.
								if (error == "" && availability != null)
								{
									Add(availability);
								}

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
			// Gives 19 digits: the date as yyyyMMdd, then hour, minutes, seconds and five fractional
			// digits, so names sort in time order. Hotel ROM1 gives ROM1_ plus those digits plus .xml.
			string fileName = siglaHotel + "_" + string.Format("{0:yyyyMMddHHmmssfffff}", DateTime.Now);

			return fileName + ".xml";
		}


	}
}
