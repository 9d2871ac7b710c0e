namespace Garverio.ECR
{
    public delegate void DataExchangeEvent(string sData);  
    
    /// <summary>
    /// ECRCore provides basic support for Events on Send and Receive Data
    /// </summary>
    public class ECRCore
    {
        #region Events
        /// <summary>
        /// DataExchangeEvent will be called each time a packet is received; it's useful to 
        /// have a complete log track
        /// </summary>
        public event DataExchangeEvent OnDataReceived;

        /// <summary>
        /// DataExchangeEvent will be called each time a packet is sent; it's useful to 
        /// have a complete log track
        /// </summary>
        public event DataExchangeEvent OnDataSent;
        
        #endregion

        #region C'tor
        public ECRCore()
        {
            //Set events blank
            OnDataReceived = null;
            OnDataSent = null;
        }
        #endregion

        #region Protected Methods to invoke Events
        /// <summary>
        /// Invokes the OnDataReceived event
        /// </summary>
        /// <param name="sData"></param>
        protected void DoOnDataReceived(string sData)
        {
            if(OnDataReceived != null && sData != "")
                OnDataReceived(sData);
        }

        /// <summary>
        /// Invokes the OnDataSent event
        /// </summary>
        /// <param name="sData"></param>
        protected void DoOnDataSent(string sData)
        {
            if(OnDataSent != null && sData != "")
                OnDataSent(sData);
        }
        #endregion
    }
}
