/*
 * Wraps the Hermes MessageBox for one device. The three-argument Show keeps the caller's callback
 * in a field, and each later Show replaces it; the text-only Show clears it.
 */
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using System;

namespace GALVONIA.VO.App.SolFrontend.Logic
{
    public class MessageBoxHelper
    {
        IHermesDevice _device;
        Action<MessageBoxCloseReason> _closedCallback;

        public MessageBoxHelper(IHermesDevice device)
        {
            _device = device;
        }

        public void Show(string texto, MessageBoxButtons buttons, Action<MessageBoxCloseReason> closedCallback)
        {
            _closedCallback = closedCallback;
            MessageBox.Show(_device, texto, buttons, this, mbox_Closed);
        }

        public void Show(string texto)
        {
            _closedCallback = null;
            MessageBox.Show(_device, texto);
        }

        /// <summary>
        /// Close handler for the three-argument Show. It passes only the reason on and ignores the
        /// state argument.
        /// </summary>
        void mbox_Closed(MessageBoxCloseReason reason, object state)
        {
            if (_closedCallback != null)
                _closedCallback.Invoke(reason);
        }
    }
}
