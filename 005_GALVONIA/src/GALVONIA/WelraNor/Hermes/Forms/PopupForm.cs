using System;
using System.Drawing;
using GALVONIA.WelraNor.Hermes.Commands;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// Form type for a windows or dialog box in Hermes.
    /// </summary>
    [FormType(FormType.Popup)]
    public class PopupForm : Form
    {
        /// <summary>
        /// Internal member to specify the default width of the popup. 
        /// </summary>
        internal const int DefaultWidth = 100;

        /// <summary>
        /// Internal member to specify the default height of the popup. 
        /// </summary>
        internal const int DefaultHeight = 100;


        /// <summary>
        /// Event to signal, that the popup has been cancelled.
        /// </summary>
        public event EventHandler PopupCancelled;

        /// <summary>
        /// Constructor of a form on a given Hermes device.
        /// </summary>
        /// <param name="device">Hermes device where this form is located at.</param>
        public PopupForm(IHermesDevice device) : base(device)
        {
        }

        /// <summary>
        /// Constructor of a popup with a specific id and name.
        /// </summary>
        /// <param name="frontend">Hermes device where this form is located at.</param>
        /// <param name="id">Id of the popup.</param>
        /// <param name="name">Name of the popup.</param>
        internal PopupForm(IFrontend frontend, int id, string name)
            : base(frontend, id, name)
        {
        }

        /// <summary>
        /// Internal method to decode a received command block.
        /// </summary>
        /// <param name="data">command block to decode.</param>
        /// <returns>True, if decoding was successful.</returns>
        internal override bool DecodeReceivedCommandBlock(ICommandBlock data)
        {
            if (this.ID != data.ID) { return base.DecodeReceivedCommandBlock(data); } // events of the popup's widgets

            DataPackageView cmdData = data.CommandData;
            byte cmd = cmdData[0];

            switch ((PopupFrontendCommand)cmd)
            {
                default:
                    base.DecodeReceivedCommandBlock(data);
                    break;
                case PopupFrontendCommand.POPUP_CLOSE:
                    OnPopupCancelled();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Internal property to get the initial size of a popup. This is already calculated
        /// based upon the device it is implemented for, in this case the Hermes 300/310.
        /// </summary>
        internal override Size InitialSize
        {
            get
            {
                return new Size(PopupForm.DefaultWidth, PopupForm.DefaultHeight);
            }
        }

        #region user events handling

        /// <summary>
        /// Internal method to raise the "PopupCancelled" event.
        /// </summary>
        private void OnPopupCancelled()
        {
            this.ForceVisible(false);

            if (this.PopupCancelled != null)
            {
                this.PopupCancelled(this, new EventArgs());
            }
        }

        #endregion

    } // class PopupForm
} // namespace
