using System;
using System.Collections.Generic;
using System.Drawing;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Resources;
using GALVONIA.WelraNor.Exceptions;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Utils;
using GALVONIA.Utils;
using Image = GALVONIA.WelraNor.Hermes.Resources.Image;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// Represents a ToggleButton widget.
    /// </summary>
    [WidgetType(WidgetType.TOGGLEBUTTON)]
    public class ToggleButton : TextWidgetBase
    {
        /// <summary>
        /// The button icon.
        /// </summary>
        ObjectChangeMonitor<Image> _icon;
        /// <summary>
        /// The button state.
        /// </summary>
        ObjectChangeMonitor<bool> _state;

        #region constructors ---------------------------------------------
        /// <summary>
        /// Returns the ToggleButton's preferred width.
        /// </summary>
        internal const Int32 DefaultWidth = 20;
        /// <summary>
        /// Returns the ToggleButton's preferred height.
        /// </summary>
        internal const Int32 DefaultHeight = 20;

        /// <summary>
        /// Creates a new ToggleButton instance.
        /// </summary>
        /// <param name="parent">The ToggleButton's parent.</param>
        public ToggleButton(IWidgetContainer parent)
            : base(parent)
        {
            _state = new ObjectChangeMonitor<bool>(this.OnModifiedObject);
            _icon = new ObjectChangeMonitor<Image>(this.OnModifiedObject);
        }

        /// <summary>
        /// Only called from the framework internally.
        /// </summary>
        /// <param name="parent">The ToggleButton's parent.</param>
        /// <param name="id">The ToggleButton's resource ID in hermes.</param>
        /// <param name="name">The ToggleButton's logical name - used by hermes only.</param>
        internal ToggleButton(IWidgetContainer parent, Int32 id, String name)
            : base(parent, id, name)
        {
            _state = new ObjectChangeMonitor<bool>(this.OnModifiedObject);
            _icon = new ObjectChangeMonitor<Image>(this.OnModifiedObject);
        }
        #endregion

        #region internals -------------------------------------------------

        /// <summary>
        /// Control over the initial size of the item.
        /// </summary>
        internal override Size InitialSize
        {
            get { return new Size(DefaultWidth, DefaultHeight); }
        }

        #endregion

        #region properties ------------------------------------------------

        /// <summary>
        /// Gets or sets the check state.
        /// </summary>
        public Boolean Checked
        {
            get { return _state.Value; }
            set { _state.Value = value; }
        }

        /// <summary>
        /// Gets or sets the button icon.
        /// </summary>
        public Image Icon
        {
            get { return _icon.Value; }
            set { _icon.Value = value; }
        }
        #endregion


        #region Events -------------------------------------------------
        /// <summary>
        /// Fired when the ToggleButton is clicked.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Lists event types which are handled by the parser.
        /// </summary>
        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get { return new HermesFrontendEvent[] { HermesFrontendEvent.CLICKED }; }
        }

        /// <summary>
        /// The actual event parser. Updates the widget's state if necessary.
        /// </summary>
        /// <param name="data">The event data to be parsed.</param>
        /// <param name="eventType">Type of the event.</param>
        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
            Commands.DataPackageView pkg = data.CommandData;
            switch (eventType)
            {
                case HermesFrontendEvent.CLICKED:
                    // if the button got pressed, chances are, the state changed!
                    // we directly modify the original value set - no event, no action on this one!
                    Boolean state = pkg[1] != 0;
                    _state.ForceValue(state);
                    // fire event
                    if (Click != null)
                        Click(this, EventArgs.Empty);
                    break;
            }
        }
        #endregion

        #region commands --------------------------------------------------
        /// <summary>
        /// Handles incoming configuration commands.
        /// </summary>
        /// <param name="data">The command data to be processed.</param>
        /// <param name="startPos">The position where the command starts.</param>
        /// <param name="endPos">The position where the command ends. i.e. begins next command</param>
        /// <param name="res">The resources object</param>
        /// <returns>returns True of the command has been parsed successfully, else false if the
        /// command is unkown, or hermes is currently out of sync with the host.</returns>
        internal override bool ParseCommand(IList<byte> data, int startPos, out int endPos, Resources.IResources res)
        {
            // let base handle this one
            Boolean done = base.ParseCommand(data, startPos, out endPos, res);
            if (!done)
            {
                endPos = startPos;
                try
                {
                    switch ((HermesFrontendCommand)(data[endPos++]))
                    {
                        case HermesFrontendCommand.SET_ICON:
                            Icon = new Image(CommandBlock.GetUShort(data, ref endPos));
                            done = true;
                            break;
                        case HermesFrontendCommand.CLEAR_ICON:
                            Icon = null;
                            done = true;
                            break;
                        case HermesFrontendCommand.CHECK:
                            Checked = data[endPos++] == 0 ? false : true;
                            done = true;
                            break;
                        default:
                            endPos--;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw new ParseWidgetException(this, "The command cannot be parsed --> HToggleButton", ex);
                }
            }
            return done;
        }


        /// <summary>
        /// Provides easier access to the ToggleButton's StateChangedCommand.
        /// </summary>
        /// <remarks>If a client application requires resetting
        /// the state changed flag, it can use this attribute to find, suppress,
        /// and re-enable the actual Command.</remarks>
        internal class StateChangedCommand : ICommand, ISerialization
        {
            private const Byte _clickedCmd = 1;
            private Byte[] _rawData = new byte[] { _clickedCmd };

            #region ICommand Members

            /// <summary>
            /// Handles the command's sensitive property. StateChangedCommands
            /// are always set to false.
            /// </summary>
            public Boolean Sensitive
            {
                get { return false; }
                set { }
            }

            /// <summary>
            /// Handles the command binary serialization.
            /// </summary>
            public Byte[] RawData
            {
                get { return _rawData; }
                set { throw new NotSupportedException(); }
            }

            /// <summary>
            /// Handles the command's binary serialization length.
            /// </summary>
            public Int32 RawDataLength
            {
                get { return _rawData.Length; }
            }

            /// <summary>
            /// Handles the command's serialization from XML.
            /// </summary>
            /// <param name="node">The XML structure.</param>
            /// <returns>Never returns; the command cannot be
            /// XML-deserialized and always throws.</returns>
            public bool InitFromXmlNode(System.Xml.XmlElement node)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            /// <summary>
            /// Handles the command's XML serialization; not supported, always throws.
            /// </summary>
            /// <param name="bEncodeBinToBase64">XML serialize to base64.</param>
            /// <returns>The resulting XML structure.</returns>
            public System.Xml.XmlElement ToXmlNode(bool bEncodeBinToBase64)
            {
                throw new Exception("The method or operation is not implemented.");
            }
            #endregion
        }

        /// <summary>
        /// Creates the "check" command which sets the button's check state on the frontent.
        /// </summary>
        /// <param name="state">The new check state - either pressed or unpressed.</param>
        /// <returns>The checked command.</returns>
        internal static IList<Byte> CreateCheckCommand(Boolean state)
        {
            List<byte> res = new List<byte>();
            res.Add((Byte)HermesFrontendCommand.CHECK);
            res.Add((Byte)(state ? 1 : 0));
            return res;
        }
        /// <summary>
        /// Creates the "set icon" command.
        /// </summary>
        /// <param name="idIcon">The ID of the new icon resource.</param>
        /// <returns>The set icon command.</returns>
        internal static IList<Byte> CreateSetIconCommand(UInt16 idIcon)
        {
            List<Byte> res = new List<byte>();
            res.Add((Byte)HermesFrontendCommand.SET_ICON);
            CommandBlock.AddShort(idIcon, res);
            return res;
        }
        /// <summary>
        /// Creates the "clear icon" command.
        /// </summary>
        /// <returns>The clear icon command.</returns>
        IList<Byte> CreateClearIconCommand()
        {
            return new byte[] { (Byte)HermesFrontendCommand.CLEAR_ICON };
        }
        #endregion

        #region misc -------------------------------------------------

        EventActions _clickedActions = null;
        internal EventActions OnClickedActions
        {
            get
            {
                if (_clickedActions == null)
                {
                    _clickedActions = new EventActions(
                        HermesFrontendCommand.RESET_CLICKED_EVENT,
                        HermesFrontendCommand.ADD_CLICKED_EVENT_BLOCK);
                }
                return _clickedActions;
            }

        }

        internal override ICommandList GetCommandsInternal(bool clear)
        {
            ICommandList result = base.GetCommandsInternal(clear);
            ICommandList eventActionList = this.OnClickedActions.GetCommands(clear);
            if (eventActionList != null)
                result.Add(eventActionList);
            // add local commands
            if (_state.IsChanged || !clear)
            {
                if (clear || _state.Value)
                    result.Add(ProtocolFactory.CreateCommand(CreateCheckCommand(_state.Value)));
                if (clear)
                    _state.AcceptChanges();
            }

            if (_icon.IsChanged || !clear)
            {
                if (this._icon.Value != null)
                {
                    result.Add(ProtocolFactory.CreateCommand(CreateSetIconCommand((UInt16)this._icon.Value.ID)));
                }
                else if (clear)
                {
                    result.Add(ProtocolFactory.CreateCommand(CreateClearIconCommand()));
                }
                if (clear)
                    _icon.AcceptChanges();
            }
            return result;
        }
            #endregion
    }
}
