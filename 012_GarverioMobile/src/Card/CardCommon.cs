/*
 * Names the supported card reader types as strings and makes EZ100 the default.
 */
namespace Garverio.Mobile.Card{

    public class CardCommon
    {
        public static string[] GetCardReadersType()
        {
            // nameof keeps each string equal to its enum member name.
            return new string[]{nameof(CardReaderType.EZ100), nameof(CardReaderType.ACS), nameof(CardReaderType.IN4U)};
        }

        public const CardReaderType DEF_CARDREADER_TYPE = CardReaderType.EZ100;
    }
}
