/*
 * Defines a progress bar widget whose only state is a value from 0 to 100 held in a change
 * monitor. Setting Value queues a SET_VALUE command that carries the value as one byte.
 * ParseCommand applies SET_VALUE commands read from a byte stream through the same setter, so
 * parsed values pass the same range check. The bar is 100 by 20 by default and accepts no frontend
 * events.
 */
using System.Collections.Generic;
using System;
using GALVONIA.WelraNor.Hermes.Resources;
using GALVONIA.WelraNor.Utils;
using GALVONIA.Utils;
using System.Drawing;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Hermes.Commands;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    [WidgetType(WidgetType.PROGRESSBAR)]
    public class ProgressBar : Widget
    {
        internal const int DefaultWidth = 100;
        internal const int DefaultHeight = 20;
        /// <summary>
        /// Current value, starting at 0.
        /// </summary>
        private ObjectChangeMonitor<int> _value;
        #region Construction
        public ProgressBar(IWidgetContainer parent)
            : base(parent)
        {
            _value = new ObjectChangeMonitor<int>(OnModifiedObject, 0);
        }

        internal ProgressBar(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
            _value = new ObjectChangeMonitor<int>(OnModifiedObject, 0);
        }
        #endregion

        internal override Size InitialSize
        {
            get
            {
                return new Size(ProgressBar.DefaultWidth, ProgressBar.DefaultHeight);
            }
        }

        public int Value
        {
            get
            {
                return _value.Value;
            }
            set
            {
                // DefaultWidth (100) also serves as the upper bound, so the allowed range is 0 to
                // 100 inclusive. The later byte cast therefore never loses bits.
                if (value < 0 || value > ProgressBar.DefaultWidth)
                    throw new ArgumentOutOfRangeException("ProgressBar.Value", "Allowed values are from 0 to 100.");

                // A command is queued only when the value changes; assigning the current value
                // does nothing.
                if (value != _value.Value)
                {
                    _value.Value = value;
                    SetValue((byte)Value);
                }
            }
        }

        /// <summary>
        /// The base class is tried first, then one command byte is read here, and endPos is rewound
        /// on an unknown command. A SET_VALUE byte above 100 makes the setter throw. That error
        /// surfaces as a ParseWidgetException whose message includes the original exception's text.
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
                        case HermesFrontendCommand.SET_VALUE:
                            Value = data[endPos++];
                            result = true;
                            break;

                        default:
                            endPos = endPos - 1;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw new ParseWidgetException(this, "The command cannot be parsed --> UNKNOWN. ex=" + ex);
                }
            }

            return result;
        }

        private void SetValue(byte value)
        {
            AddSetCommand(CreateSetValueCommand(value));
        }

        /// <summary>
        /// Two bytes, SET_VALUE followed by the value; for example, 42 gives [SET_VALUE, 42].
        /// </summary>
        internal static IList<byte> CreateSetValueCommand(byte value)
        {
            List<byte> data = new List<byte>();

            data.Add((byte)HermesFrontendCommand.SET_VALUE);
            data.Add(value);

            return data;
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
