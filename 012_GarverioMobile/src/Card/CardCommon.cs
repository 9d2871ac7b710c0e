namespace Garverio.Mobile.Card{

    public class CardCommon
    {
        public static string[] GetCardReadersType()
        {
            return new string[]{CardReaderType.EZ100.ToString(), CardReaderType.ACS.ToString(), CardReaderType.IN4U.ToString()};
        }

        public const CardReaderType DEF_CARDREADER_TYPE = CardReaderType.EZ100;
    }
}
