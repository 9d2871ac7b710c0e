/*
 * Defines a label widget that adds an optional icon to the text handling inherited from
 * TextWidgetBase. The icon is held in a change monitor. ParseCommand sets it from incoming
 * SET_ICON and CLEAR_ICON commands. GetCommandsInternal turns a pending icon change into outgoing
 * commands, placed after the base class's own. Labels default to 80 by 20 with left-aligned text
 * and accept no frontend events.
 */
using System.Collections.Generic;
using System.Drawing;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Resources;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;
using System;
using GALVONIA.Utils;
using Image = GALVONIA.WelraNor.Hermes.Resources.Image;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    [WidgetType(WidgetType.LABEL)]
    public class Label : TextWidgetBase
    {
        /// <summary>
        /// Starts as null, meaning no icon; OnModifiedObject is passed to the monitor as its
        /// callback.
        /// </summary>
        private ObjectChangeMonitor<Image> _icon;
        internal const int DefaultWidth = 80;
        internal const int DefaultHeight = 20;

        #region Construction

        public Label(IWidgetContainer parent)
            : base(parent)
        {
            _icon = new ObjectChangeMonitor<Image>(OnModifiedObject, null);
        }

        internal Label(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
            _icon = new ObjectChangeMonitor<Image>(OnModifiedObject, null);
        }
        #endregion

        internal override HorizontalAlignment GetInitialTextAlign()
        {
            return HorizontalAlignment.LEFT;
        }

        public Image Icon
        {
            get
            {
                return _icon.Value;
            }
            set
            {
                this._icon.Value = value;
            }
        }

        internal override Size InitialSize
        {
            get
            {
                return new Size(DefaultWidth, DefaultHeight);
            }
        }

        /// <summary>
        /// The base class is tried first; a command byte is read here only when the base does not
        /// recognise the command at startPos. On success endPos points past the consumed bytes. On
        /// an unknown command endPos is rewound to startPos and false is returned. Any exception
        /// while reading, such as running past the end of data, is rethrown as
        /// ParseWidgetException.
        /// </summary>
        internal override bool ParseCommand(System.Collections.Generic.IList<byte> data, int startPos, out int endPos, GALVONIA.WelraNor.Hermes.Resources.IResources res)
        {
            bool result = base.ParseCommand(data, startPos, out endPos, res);
            if (!result)
            {
                endPos = startPos;

                try
                {
                    switch ((HermesFrontendCommand) data[endPos++])
                    {
                        case HermesFrontendCommand.SET_ICON:
                            // Reads the icon ID as an unsigned 16-bit value after the command
                            // byte; GetUShort advances endPos past it.
                            Icon = new Image(CommandBlock.GetUShort(data, ref endPos));
                            result = true;
                            break;

                        case HermesFrontendCommand.CLEAR_ICON:
                            Icon = null;
                            result = true;
                            break;
                        
                        default:
                            // Undoes the read of the command byte so endPos equals startPos again.
                            endPos = endPos - 1;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw new ParseWidgetException(this, "The command cannot be parsed --> Label", ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Base commands come first in the list. With clear false, an icon change is reported but
        /// stays pending, so it appears again on the next call. A change to null produces
        /// CLEAR_ICON only when clear is true. With clear true the change is accepted, so it is not
        /// emitted a second time.
        /// </summary>
        internal override ICommandList GetCommandsInternal(bool clear)
        {
            ICommandList outList = ProtocolFactory.CreateCommandList();
            ICommandList inheritedCommands = base.GetCommandsInternal(clear);
            if (inheritedCommands != null)
            {
                outList.Add(inheritedCommands);
            }

            if (this._icon.IsChanged)
            {
                if (_icon.Value != null)
                {
                    outList.Add(ProtocolFactory.CreateCommand(CreateSetIconCommand((ushort)_icon.Value.ID)));
                }
                else if (clear)
                {
                    outList.Add(ProtocolFactory.CreateCommand(CreateClearIconCommand()));
                }

                if (clear)
                    _icon.AcceptChanges();
            }

            return outList;
        }

        /// <summary>
        /// Builds the SET_ICON sequence: the command byte followed by the icon ID as written by
        /// CommandBlock.AddShort.
        /// </summary>
        internal static IList<byte> CreateSetIconCommand(ushort idIcon)
        {
            List<byte> data = new List<byte>();

            data.Add((byte)HermesFrontendCommand.SET_ICON);
            CommandBlock.AddShort(idIcon, data);

            return data;
        }

        private IList<byte> CreateClearIconCommand()
        {
            return new byte[]
                       {
                           (byte) HermesFrontendCommand.CLEAR_ICON
                       };
        }

        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get
            {
                return new HermesFrontendEvent[]
                           { 
                           };
            }
        }

        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
        }
    }
}
