/*
 * Base for the register classes, holding two events that subclasses raise through DoOnDataReceived
 * and DoOnDataSent; each call is skipped when no handler is attached or the text is empty, while a
 * null text is still passed on.
 */
namespace Garverio.ECR
{
    public class ECRCore
    {
        public ECRCore()
        {
            this.OnDataReceived = null;
            this.OnDataSent = null;
        }

        protected void DoOnDataReceived(string sData)
        {
            if ((this.OnDataReceived != null) && (sData != ""))
            {
                this.OnDataReceived(sData);
            }
        }

        protected void DoOnDataSent(string sData)
        {
            if ((this.OnDataSent != null) && (sData != ""))
            {
                this.OnDataSent(sData);
            }
        }

        public event DataExchangeEvent OnDataReceived;

        public event DataExchangeEvent OnDataSent;
    }
}
