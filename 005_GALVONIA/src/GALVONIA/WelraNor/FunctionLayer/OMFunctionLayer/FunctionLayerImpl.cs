/*
 * Acts as a function layer whose communication channel is an OM data client, alongside an OM data
 * server that it disposes together with the client; it offers no Hermes channel. Two private
 * handlers re-raise the client's connection and error events with this object as the sender.
 */
namespace GALVONIA.WelraNor.FunctionLayer.OMFunctionLayer
{
    using System;
    using GALVONIA.WelraNor.DataLayer;
    using GALVONIA.WelraNor.Utils;
    using GALVONIA.WelraNor.Utils.Hermes;

    [Obsolete("Only local version FunctionLayerLocalOnly used now")]
    internal class FunctionLayerImpl : IFunctionLayer
    {
        private IDataClient _omClient;
        private IDataServer _omServer;
        public event EventHandler Connected;
        public event EventHandler<ErrorProviderEventArgs> ErrorProvider;

        public IOMComm Comm
        {
            get
            {
                return this._omClient;
            }
        }
        /// <summary>
        /// Always null here, so callers must check it before using the Hermes channel.
        /// </summary>
        public IHermesComm HermesComm
        {
            get { 
                return null;
            }
        }
        private void _omClient_Connected(object sender, EventArgs e)
        {
            if (this.Connected != null)
            {
                this.Connected(this, e);
            }
        }

        private void _omClient_ErrorProvider(object sender, ErrorProviderEventArgs e)
        {
            if (this.ErrorProvider != null)
            {
                this.ErrorProvider(this, e);
            }
        }
        public void Start()
        {
        }

        public void Dispose()
        {
            this._omClient.Dispose();
            this._omServer.Dispose();
        }
    }
}
