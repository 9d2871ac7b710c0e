/*
 * Folder names and file suffixes shared by the three collections. Folders nest as
 * root\FOLDER\hotel, with PROCESSED as a subfolder of each hotel folder. The suffixes are appended
 * to the whole file name, so x.xml becomes x.xml.reading while being parsed and then
 * x.xml.processed. Neither of those ends in .xml, so Import never picks them up again.
 */
namespace XmlDataExchangeManager
{
    public static class Constants
    {
        /// <summary>
        /// Cartella in cui si trovano tutti i file delle disponibilità;
        /// </summary>
        public const string DIR_AVAILABILITIES = "AVAILABILITIES";
        /// <summary>
        /// Cartella in cui si trovano tutti i file delle prenotazioni;
        /// </summary>
        public const string DIR_BOOKING = "BOOKINGS";
        /// <summary>
        /// Cartella in cui si trovano tutti i file degli extra.
        /// </summary>
        public const string DIR_EXTRAS = "EXTRAS";
        /// <summary>
        /// Cartella in cui vengono messi i file spostati (XMLDataExchangeAvailabilityHotel per esempio),
        /// dopo queste vengono cancellate dal servizio di appoggio.
        /// </summary>
        public const string DIR_PROCESSED = "PROCESSED";
        /// <summary>
        /// estenzione del file che il servizio sta leggendo.
        /// </summary>
        public const string EXT_READING = ".reading";
        /// <summary>
        /// estenzione del file che viene inserito nella casella XMLDataExchangePendingDataHotel 
        /// prima di essere cancellato
        /// </summary>
        public const string EXT_PROCESSED = ".processed";
    }
}
