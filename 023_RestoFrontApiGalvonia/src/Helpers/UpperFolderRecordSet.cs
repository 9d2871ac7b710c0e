using GALVONIA.WelraNor.Hermes.Data;

namespace Resto.Front.Api.Galvonia.Helpers
{
    /// <summary>
    /// Represent gui objects containing data for upper navigation extension to record set data
    /// </summary>
    internal sealed class UpperFolderRecordSet
    {
        private readonly RecordSet recordSet;

        public UpperFolderRecordSet(RecordSet recordSet)
        {
            this.recordSet = recordSet;
            Home = false;
        }

        public RecordSet RecordSet
        {
            get { return recordSet; }
        }

        public bool Home { get; set; }
    }
}
