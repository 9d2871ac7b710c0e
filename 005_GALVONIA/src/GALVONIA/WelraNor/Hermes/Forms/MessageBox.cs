/*
 * Implements a message dialog created directly on a device's frontend. The static Show overloads
 * build a box, queue its text (a string or a text ID) and its button set, store the caller's state
 * in Tag, and make it visible. Set commands are kept per command byte until they are sent. When
 * the frontend reports a button click, the box destroys itself and then calls the stored callback
 * with the close reason and the Tag.
 */
using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Devices.Hermes;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Resources;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;
using GALVONIA.Utils;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    [FormType(FormType.MessageBox)]
    public class MessageBox : Widget
    {
        /// <summary>
        /// Set by Show and may be null; in that case a button click only destroys the box.
        /// </summary>
        private MessageBoxClosedCallback _closedCallback;
        private ObjectChangeMonitor<string> _text;
        /// <summary>
        /// -1 means no text ID is assigned, and the Text and TextByID setters use this value to
        /// keep the two mutually exclusive.
        /// </summary>
        private ObjectChangeMonitor<int> _textID;

        public static void Show(IHermesDevice device, string text)
        {
            Show(device, text, MessageBoxButtons.OK, null, null);
        }

        public static void Show(IHermesDevice device, int textID)
        {
            Show(device, textID, MessageBoxButtons.OK, null, null);
        }

        public static void Show(IHermesDevice device, string text,
            MessageBoxButtons buttons, object state, MessageBoxClosedCallback closedCallback)
        {

            MessageBox mb = new MessageBox(device);
            mb.Text = text;
            mb.SetButtons(buttons);
            mb.Tag = state;
            mb.Show(closedCallback);
        }

        public static void Show(IHermesDevice device, int textID,
            MessageBoxButtons buttons, object state, MessageBoxClosedCallback closedCallback)
        {

            MessageBox mb = new MessageBox(device);
            mb.TextByID = textID;
            mb.SetButtons(buttons);
            mb.Tag = state;
            mb.Show(closedCallback);
        }

        #region Construction and Destruction
        /// <summary>
        /// Uses ID 0 and an empty name and registers itself with the device's Frontend through
        /// CreateForm. The device must be a HermesDevice, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        internal MessageBox(IHermesDevice device)
            : base(((HermesDevice)device).Frontend, 0, "")
        {
            Parent.CreateForm(this);

            _text = new ObjectChangeMonitor<string>(OnModifiedObject, string.Empty);
            _textID = new ObjectChangeMonitor<int>(OnModifiedObject, -1);
        }
        #endregion

        /// <summary>
        /// Boxes start hidden and only become visible through Show.
        /// </summary>
        internal override bool GetInitialVisibility()
        {
            return false;
        }

        internal Frontend Parent
        {
            get { return (Frontend)_parent; }
            // Accepts only a Frontend or null; Destroy uses null to mark the box as gone.
            set
            {
                if ((value != null && value is Frontend) || value == null)
                {
                    _parent = value;
                }
                else
                {
                    throw new ArgumentException("The parent's type of a widget must be derived from CompositeWidget.");
                }
            }
        }

        /// <summary>
        /// Commands are stored under their first byte, so a newer command with the same command
        /// byte replaces an older one that has not been sent. For example, setting Text twice keeps
        /// only the last SET_TEXT. Throws once Destroy has cleared Parent.
        /// </summary>
        internal override ICommand AddSetCommand(IList<byte> data)
        {
            if (Parent == null)
            {
                throw new Exception("The widgets parent have been destroyed so any further action can't be done.");
            }

            ICommand result = ProtocolFactory.CreateCommand(data);
            byte key = data[0];
            this._setCommands[key] = result;

            return result;
        }

        #region Object life cycle management

        /// <summary>
        /// Releases the ID through the provider and asks the Frontend to remove the form with a
        /// DESTROY command block. It then clears Parent, so a repeated call does nothing and any
        /// later set command throws.
        /// </summary>
        public override void Destroy()
        {
            if (Parent != null)
            {
                if (IDProvider != null)
                {
                    IDProvider.MarkID(ID);
                }

                Parent.DestroyForm(this, HermesCommandBuilder.CreateCMDBlock(HermesService.FRONTEND, ID,
                    new byte[]
                        {
                            (byte) HermesFrontendCommand.DESTROY
                        }));

                Parent = null;
            }
        }
        #endregion

        internal void SetButtons(MessageBoxButtons buttons)
        {
            AddSetCommand(new byte[] {(byte)HermesFrontendCommand.ADD_BUTTONS, (byte)buttons});
        }

        internal string Text
        {
            get { return _text.Value; }
            // Assigning the current value is ignored. The setter throws if TextByID is set, so a
            // string text never coexists with a text ID.
            set
            {
                if (value != _text.Value)
                {
                    if (_textID.Value != -1)
                        throw new InvalidOperationException("A text as string can only be assigned if the TextByID is not assigned (== -1)");
                    _text.Value = value;

                    SetText(Text);
                }
            }
        }

        public int TextByID
        {
            get { return _textID.Value; }
            set
            {
                if (_textID.Value != value)
                {
                    // The string text must be cleared while _textID is still -1, because the Text
                    // setter would throw afterwards. This queues an empty SET_TEXT before
                    // SET_TEXT_BY_ID.
                    if (Text != string.Empty)
                        Text = "";

                    _textID.Value = value;
                    AddSetCommand(TextWidgetBase.CreateSetTextByIdCommand((ushort)value));
                }
            }
        }

        private void SetText(string text)
        {
            AddSetCommand(TextWidgetBase.CreateSetTextCommand(text));
        }

        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get
            {
                return new HermesFrontendEvent[]
                           { 
                               HermesFrontendEvent.MESSAGEBUTTONCLICKED
                           };
            }
        }


        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
            if (eventType == HermesFrontendEvent.MESSAGEBUTTONCLICKED)
            {
                DataPackageView view = data.CommandData;

                // The box is destroyed before the callback runs, so the callback cannot send
                // further commands to this box.
                Destroy();
                if (_closedCallback != null)
                {
                    // The byte cast keeps only the low eight bits, so the reason equals view[1].
                    // For view[1]=2 and view[2]=1 the expression is 0x0102 and the reason is 2.
                    _closedCallback((MessageBoxCloseReason)(byte)(view[2] << 8 | view[1]), Tag);
                }
            }
        }

        /// <summary>
        /// Stores the callback, replacing any earlier one, then makes the box visible.
        /// </summary>
        internal virtual void Show(MessageBoxClosedCallback closedCallback)
        {
            _closedCallback = closedCallback;
            Visible = true;
        }

        internal override System.Drawing.Size InitialSize
        {
            get { return new System.Drawing.Size(70, 30); }
        }
    }
}
