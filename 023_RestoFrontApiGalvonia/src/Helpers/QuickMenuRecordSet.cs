/*
 * Wraps the RecordSet passed to its constructor and returns that same reference through RecordSet.
 * The readonly field keeps the wrapper bound to that one set, and a null argument is stored as is.
 */
namespace Resto.Front.Api.Galvonia.Helpers
{
    using GALVONIA.WelraNor.Hermes.Data;

    internal sealed class QuickMenuRecordSet
    {
        #region Fields

        private readonly RecordSet recordSet;

        #endregion

        #region Constructors and Destructors

        public QuickMenuRecordSet(RecordSet recordSet)
        {
            this.recordSet = recordSet;
        }

        #endregion

        #region Public Properties

        public RecordSet RecordSet
        {
            get
            {
                return this.recordSet;
            }
        }

        #endregion
    }
}
