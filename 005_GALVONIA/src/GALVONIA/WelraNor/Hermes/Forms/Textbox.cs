/*
 * Defines an editable text box widget that keeps its text, text ID, input mode, postback behaviour
 * and maximum length in change monitors. Changing one of them through its setter queues a set
 * command. ParseCommand replays the same settings from a byte stream through those setters. In the
 * other direction, TEXT events from the frontend arrive in one or more packages, which are
 * collected in a byte buffer and decoded as UTF-8 when the last one arrives. SetFocus queues a
 * focus command and then asks the nearest Frontend ancestor to gather its fixed outgoing commands.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Resources;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;
using GALVONIA.Utils;
using EventArgs = System.EventArgs;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    [WidgetType(WidgetType.TEXTBOX)]
    public class Textbox : TextWidgetBase
    {
        /// <summary>
        /// Bit flags read from byte 1 of a TEXT event; a package may carry both flags when the
        /// whole text fits in it.
        /// </summary>
        private enum TextPackage : byte
        {
            FIRST = 0x01,   // First package - clear the Edit-Buffer and overwrite it with the inherited data
            LAST  = 0x02,    // Last package - notify the app and display the inherited buffer
        }

        internal const int DefaultWidth = 70;
        internal const int DefaultHeight = 20;
        /// <summary>
        /// _text and _textId are alternatives, and each setter clears the other.
        /// </summary>
        private ObjectChangeMonitor<string> _text;
        private ObjectChangeMonitor<ushort?> _textId;
        private ObjectChangeMonitor<TextboxMode> _mode;
        private ObjectChangeMonitor<TextboxPostbackBehavior> _postbackBehavior;
        /// <summary>
        /// The MaxLength setter limits this to 0 through 255.
        /// </summary>
        private ObjectChangeMonitor<int> _maxLength;
        /// <summary>
        /// Collects the raw bytes of a TEXT event from the FIRST package up to the LAST one.
        /// </summary>
        private List<byte> _buffer = new List<byte>();



        #region Construction
        public Textbox(IWidgetContainer parent)
            : base(parent)
        {
            _mode = new ObjectChangeMonitor<TextboxMode>(TextboxMode.NORMAL);
            _postbackBehavior = new ObjectChangeMonitor<TextboxPostbackBehavior>(TextboxPostbackBehavior.CHANGE);
            // MaxLength starts at 20, the value of DefaultHeight.
            _maxLength = new ObjectChangeMonitor<int>(DefaultHeight);
            _text = new ObjectChangeMonitor<string>("");
            _textId = new ObjectChangeMonitor<ushort?>(null);
        }

        internal Textbox(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
            _mode = new ObjectChangeMonitor<TextboxMode>(TextboxMode.NORMAL);
            _postbackBehavior = new ObjectChangeMonitor<TextboxPostbackBehavior>(TextboxPostbackBehavior.CHANGE);
            _maxLength = new ObjectChangeMonitor<int>(DefaultHeight);
            _text = new ObjectChangeMonitor<string>("");
            _textId = new ObjectChangeMonitor<ushort?>(null);

        }
        #endregion

        internal override HorizontalAlignment GetInitialTextAlign()
        {
            return HorizontalAlignment.RIGHT;
        }
        internal override Size InitialSize
        {
            get
            {
                return new Size(Textbox.DefaultWidth, Textbox.DefaultHeight);
            }
        }

        /// <summary>
        /// Same pattern as the other widgets: the base class first, then one command byte here,
        /// with endPos rewound on an unknown command. APPEND_TEXT concatenates onto the current
        /// Text, and string concatenation treats a null Text as empty. SET_MAXLENGTH reads a 16-bit
        /// value, which the MaxLength setter rejects above 255.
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
                        case HermesFrontendCommand.APPEND_TEXT:
                            Text += CommandBlock.GetText(data, endPos, out endPos);
                            result = true;
                            break;

                        case HermesFrontendCommand.SET_TEXT:
                            Text = CommandBlock.GetText(data, endPos, out endPos);
                            result = true;
                            break;

                        case HermesFrontendCommand.CLEAR:
                            Text = "";
                            result = true;
                            break;

                        case HermesFrontendCommand.SET_MAXLENGTH:
                            MaxLength = CommandBlock.GetShort(data, ref endPos);
                            result = true;
                            break;

                        case HermesFrontendCommand.SET_MODE:
                            Mode = (TextboxMode)data[endPos++];
                            result = true;
                            break;

                        case HermesFrontendCommand.SET_POSTBACK_BEHAVIOR:
                            PostbackBehavior = (TextboxPostbackBehavior)data[endPos++];
                            result = true;
                            break;

                        default:
                            endPos = endPos - 1;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw new ParseWidgetException(this, "The command cannot be parsed --> Textbox", ex);
                }
            }

            return result;
        }


        #region Text
        /// <summary>
        /// Always queues SET_TEXT, even when the value is unchanged, and drops any text ID.
        /// </summary>
        public override string Text
        {
            get { return _text.Value; }
            set
            {
                _textId.Value = null;
                AddSetCommand(CreateSetTextCommand(value));
                _text.Value = value;
            }
        }

        public override int? TextId
        {
            get
            {
                var textId = _textId.Value;
                return textId.HasValue ? (int?)textId.Value : null;
            }
            set
            {
                // The string text is cleared before the range check, so it stays null even when
                // the check throws. A null value fails the lifted comparison and also throws.
                _text.Value = null;

                if (0 <= value && value <= 0xFFFF)
                {

                    _textId.Value = (ushort)value.Value;
                    AddSetCommand(CreateSetTextByIdCommand((ushort)value.Value));
                }
                else
                    throw new ArgumentOutOfRangeException("TextIt must be between 0 and 65535");
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override AutowrapMode AutowrapMode
        {
            get { return Forms.AutowrapMode.NONE; }
            set { /* has no meaning here, since AutowrapMode == AutowrapMode.NONE */ }
        }

        /// <summary>
        /// The SET_TEXT command byte followed by the text as written by CommandBlock.AddText.
        /// </summary>
        internal static IList<byte> CreateSetTextCommand(string text)
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.SET_TEXT);
            CommandBlock.AddText(data, text);
            return data;
        }

        internal static IList<byte> CreateSetTextByIdCommand(ushort idText)
        {
            List<byte> data = new List<byte>();

            data.Add((byte)HermesFrontendCommand.SET_TEXT_BY_ID);
            CommandBlock.AddShort(idText, data);

            return data;
        }

        internal static IList<byte> CreateClearCommand()
        {
            List<byte> data = new List<byte>();

            data.Add((byte)HermesFrontendCommand.CLEAR);

            return data;
        }

        internal static IList<byte> CreateAppendTextCommand(string text)
        {
            List<byte> data = new List<byte>();

            data.Add((byte)HermesFrontendCommand.APPEND_TEXT);
            CommandBlock.AddText(data, text);

            return data;
        }
        #endregion

        #region Mode
        public TextboxMode Mode
        {
            get
            {
                return _mode.Value;
            }
            set
            {
                // SET_MODE is queued only on a change, and the enum value is sent as one byte.
                if (_mode.Value != value)
                {
                    _mode.Value = value;

                    AddSetCommand(CreateSetModeCommand((byte)value));
                }
            }
        }

        internal static IList<byte> CreateSetModeCommand(byte mode)
        {
            List<byte> data = new List<byte>();

            data.Add((byte)HermesFrontendCommand.SET_MODE);
            data.Add(mode);

            return data;
        }
        #endregion

        #region PostbackBehavior
        public TextboxPostbackBehavior PostbackBehavior
        {
            get
            {
                return _postbackBehavior.Value;
            }
            set
            {
                if (_postbackBehavior.Value != value)
                {
                    _postbackBehavior.Value = value;

                    AddSetCommand(CreateSetPostbackBehaviorCommand((byte)value));
                }
            }
        }

        internal static IList<byte> CreateSetPostbackBehaviorCommand(byte postbackBehavior)
        {
            List<byte> data = new List<byte>();

            data.Add((byte)HermesFrontendCommand.SET_POSTBACK_BEHAVIOR);
            data.Add(postbackBehavior);

            return data;
        }
        #endregion

        #region MaxLength
        public int MaxLength
        {
            get
            {
                return _maxLength.Value;
            }
            set
            {
                // Values from 0 to 255 are accepted. The value is cast to byte and then widened to
                // ushort for the command, so 200 is sent as the short 200.
                if (value > 0xFF || value < 0)
                {
                    throw new ArgumentOutOfRangeException("MaxLength", "Min=0, max=0xFF");
                }

                if (_maxLength.Value != value)
                {
                    AddSetCommand(CreateSetMaxLengthCommand((byte)value));
                    _maxLength.Value = value;
                }
            }
        }

        /// <summary>
        /// SET_MAXLENGTH followed by the length written with CommandBlock.AddShort, which matches
        /// the GetShort read in ParseCommand.
        /// </summary>
        internal static IList<byte> CreateSetMaxLengthCommand(ushort length)
        {
            List<byte> data = new List<byte>();

            data.Add((byte)HermesFrontendCommand.SET_MAXLENGTH);
            CommandBlock.AddShort(length, data);

            return data;
        }
        #endregion

        #region FocusManagement

        /// <summary>
        /// Queues SET_FOCUS and then walks up the Parent chain to the first Frontend. When no
        /// Frontend ancestor exists, only the command is queued.
        /// </summary>
        public void SetFocus()
        {
            AddSetCommand(CreateSetFocusCommand());

            // This is a hack trying to make the focus clearly on top :)
            IWidgetContainer parentFrontend = Parent;
            while (parentFrontend != null && !(parentFrontend is Frontend))
            {
                parentFrontend = parentFrontend.Parent;
            }

            if (parentFrontend != null)
            {
                Frontend top = (Frontend)parentFrontend;
                top.GatherFixedOutCommands();
            }
        }

        internal static IList<byte> CreateSetFocusCommand()
        {
            List<byte> data = new List<byte>();

            data.Add((byte)HermesFrontendCommand.SET_FOCUS);

            return data;
        }
        #endregion

        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get
            {
                return new HermesFrontendEvent[]
                           { 
                               HermesFrontendEvent.TEXT
                           };
            }
        }

        /// <summary>
        /// Only TEXT events are handled. In CommandData, byte 1 holds the FIRST and LAST flags,
        /// byte 2 holds the payload length, and the payload starts at byte 3. For a single package
        /// with flags 0x03 and length 5, the buffer is cleared, five bytes are added, and they are
        /// decoded at once.
        /// </summary>
        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
            if (eventType == HermesFrontendEvent.TEXT)
            {
                DataPackageView view = data.CommandData;
                byte flags = view[1];
                if ((flags & (byte)TextPackage.FIRST) != 0)
                {
                    _buffer.Clear();
                }

                // A package without FIRST appends to whatever the earlier packages left in the
                // buffer.
                _buffer.AddRange(view.GetSubView(3, view[2]));

                if ((flags & (byte)TextPackage.LAST) != 0)
                {
                    UTF8Encoding encoding = new UTF8Encoding();
                    // Decodes the whole buffer. The buffer is not cleared here; only the next
                    // FIRST package clears it.
                    _text.Value = encoding.GetString(_buffer.ToArray(), 0, _buffer.Count);
                    // The decoded text is written to the monitor and accepted directly, bypassing
                    // the Text setter, so no SET_TEXT is queued and _textId keeps its value.
                    _text.AcceptChanges();
                }
            }
        }
    }
}
