/*
 * Bundles an OM protocol connection and a Hermes channel supplied by the caller and exposes them
 * as the function layer's two channels. Start launches the Hermes channel before the OM
 * connection, and Dispose releases the OM connection before the Hermes channel.
 */
using System;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils.Hermes;
using GALVONIA.WelraNor.FunctionLayer.OMStateMachine;

namespace GALVONIA.WelraNor.FunctionLayer.OMFunctionLayer
{
    [Obsolete]
    internal class FunctionLayerLocalOnly : IFunctionLayer
    {
        private IOMComm _omProt;

        private IHermesComm _hermesComm;

        internal FunctionLayerLocalOnly(IOMComm omNetworkConnection, IHermesComm hermesComm)
        {
            _omProt = omNetworkConnection;
            _hermesComm = hermesComm;
        }

        public IOMComm Comm
        {
            get
            {
                return _omProt;
            }
        }

        public IHermesComm HermesComm
        {
            get
            {
                return _hermesComm;
            }
        }

        /// <summary>
        /// Objects that do not implement IStartable are skipped without error.
        /// </summary>
        public void Start()
        {
            IStartable start = _hermesComm as IStartable;
            if (start != null)
            {
                start.Start();
            }
            start = _omProt as IStartable;
            if (start != null)
            {
                start.Start();
            }
        }

        public void Dispose()
        {
            // The OM connection is disposed only if it implements IDisposable, while a non-null
            // Hermes channel is disposed in any case.
            if (Comm != null && Comm is IDisposable)
            {
                (Comm as IDisposable).Dispose();
            }
            if (_hermesComm != null)
            {
                _hermesComm.Dispose();
            }
        }
    }
}
