using System;
using System.Collections.Generic;
using System.Threading;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.Utils
{
    /// <summary>
    /// Runs the handling of received data on one thread, in the order it arrived.
    /// </summary>
    public interface IInputDataSynchronizationContext : IDisposable
    {
        void Post(Action action);

        /// <summary>
        /// A handler failed.
        /// </summary>
        event EventHandler<ErrorProviderEventArgs> ErrorProvider;
    }
}

namespace GALVONIA.WelraNor.ProtocolLayer
{
    public class InputDataSynchronizationContext : IInputDataSynchronizationContext
    {
        private readonly Queue<Action> _queue = new Queue<Action>();
        private readonly Thread _thread;
        private bool _disposed;

        public InputDataSynchronizationContext()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "InputDataSynchronizationContext" };
            _thread.Start();
        }

        public event EventHandler<ErrorProviderEventArgs> ErrorProvider;

        public void Post(Action action)
        {
            lock (_queue)
            {
                if (_disposed)
                    return;
                _queue.Enqueue(action);
                Monitor.Pulse(_queue);
            }
        }

        private void Run()
        {
            while (true)
            {
                Action next;
                lock (_queue)
                {
                    while (_queue.Count == 0 && !_disposed)
                        Monitor.Wait(_queue);
                    if (_disposed)
                        return;
                    next = _queue.Dequeue();
                }
                try
                {
                    next();
                }
                catch (Exception ex)
                {
                    if (ErrorProvider != null)
                        ErrorProvider(this, new ErrorProviderEventArgs(ex));
                }
            }
        }

        public void Dispose()
        {
            lock (_queue)
            {
                _disposed = true;
                _queue.Clear();
                Monitor.Pulse(_queue);
            }
            if (Thread.CurrentThread != _thread)
                _thread.Join(2000);
        }
    }
}

namespace GALVONIA.WelraNor
{
    using GALVONIA.WelraNor.ProtocolLayer;

    /// <summary>
    /// Builds the links to the terminals from a configuration.
    /// </summary>
    public static class Builder
    {
        /// <summary>
        /// One TCP link (ProtocolFramer20Rubicon on the configured port) serves the classic
        /// telegrams and the Hermes command blocks; received data is handled on the context's thread.
        /// </summary>
        public static void BuildComm(OMConfig config, out IOMComm omComm, out Utils.Hermes.IHermesComm hermesComm, IInputDataSynchronizationContext context)
        {
            if (config.EnableRadio)
                throw new NotSupportedException("No radio base link in this SDK build (" + config.ComPort + "); use EnableEthernet");
            HermesComm comm = new HermesComm(config.ServerPort, context);
            omComm = comm;
            hermesComm = comm;
        }
    }
}
