using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Hermes;

namespace GALVONIA.WelraNor.Special.Interop.Observer
{
    /// <summary>
    /// Told by the CommServer when its link to the terminals is built, torn down, connected or lost.
    /// </summary>
    internal interface ICommInfoObserver
    {
        void CommSetUp(IHermesComm hermesComm, IOMComm classicComm);
        void CommTearDown();
        void OMNetworkConnected();
        void OMNetworkConnectionLost();
    }

    /// <summary>
    /// The comm server's link state, passed on to the remoting servers that observe it.
    /// </summary>
    internal class CommInfoSubject
    {
        private readonly List<ICommInfoObserver> _observers = new List<ICommInfoObserver>();

        public IHermesComm HermesComm { get; private set; }
        public IOMComm ClassicComm { get; private set; }
        public bool IsNetworkConnected { get; private set; }

        public bool IsSetUp
        {
            get { return HermesComm != null || ClassicComm != null; }
        }

        public void Attach(ICommInfoObserver observer)
        {
            lock (_observers)
            {
                _observers.Add(observer);
            }
            if (IsSetUp)
                observer.CommSetUp(HermesComm, ClassicComm);
        }

        public void Detach(ICommInfoObserver observer)
        {
            lock (_observers)
            {
                _observers.Remove(observer);
            }
        }

        private ICommInfoObserver[] Observers
        {
            get
            {
                lock (_observers)
                {
                    return _observers.ToArray();
                }
            }
        }

        public void SetUp(IHermesComm hermesComm, IOMComm classicComm)
        {
            HermesComm = hermesComm;
            ClassicComm = classicComm;
            foreach (ICommInfoObserver observer in Observers)
                observer.CommSetUp(hermesComm, classicComm);
        }

        public void TearDown()
        {
            foreach (ICommInfoObserver observer in Observers)
                observer.CommTearDown();
            HermesComm = null;
            ClassicComm = null;
            IsNetworkConnected = false;
        }

        public void OMNetworkConnected()
        {
            IsNetworkConnected = true;
            foreach (ICommInfoObserver observer in Observers)
                observer.OMNetworkConnected();
        }

        public void OMNetworkConnectionLost()
        {
            IsNetworkConnected = false;
            foreach (ICommInfoObserver observer in Observers)
                observer.OMNetworkConnectionLost();
        }
    }
}
