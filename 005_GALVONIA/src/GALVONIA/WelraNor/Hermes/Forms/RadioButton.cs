using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Exceptions;
using GALVONIA.Utils;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// Represents a RadioButton Widget.
    /// </summary>
    [WidgetType(WidgetType.RADIOBUTTON)]
    public class RadioButton : Widget
    {
        #region internal definitions

        /// <summary>
        /// Returns the RadioButton's preferred size.
        /// </summary>
        internal const int DefaultWidth = 20;

        /// <summary>
        /// Returns the RadioButton's preferred size.
        /// </summary>
        internal const int DefaultHeight = 20;

        #endregion

        /// <summary>
        /// Property backing the change monitored RadioButton state.
        /// </summary>
        ObjectChangeMonitor<bool> _checked;

        #region constructors

        /// <summary>
        /// Creates a new RadioButton.
        /// </summary>
        /// <param name="parent">The application in which the item is to be placed.</param>
        public RadioButton(IWidgetContainer parent)
            : base(parent)
        {
            _checked = new ObjectChangeMonitor<bool>(this.OnModifiedObject);
        }

        /// <summary>
        /// Only called from the framework internally.
        /// </summary>
        /// <param name="parent">The application in which the item is to be placed.</param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        internal RadioButton(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
            _checked = new ObjectChangeMonitor<bool>(this.OnModifiedObject);
        }

        #endregion

        #region internals

        /// <summary>
        /// Control over the initial size of the item.
        /// </summary>
        internal override Size InitialSize
        {
            get { return new Size(DefaultWidth, DefaultHeight); }
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets/Sets checked state of the RadioButton.
        /// </summary>
        public bool Checked
        {
            get { return _checked.Value; }
            set
            {
                if (value != _checked.Value)
                {
                    _checked.Value = value;
                    if (value)
                    {
                        // HACK: check-radiobutton send TELEGRAM 


                        SetChecked(Checked);
                        UncheckOtherRadioButtons();
                    }
                    else
                    {
                        // HACK: uncheck-radiobutton send NO TELEGRAM 

                        if (_setCommands.ContainsKey(0x54))
                            _setCommands.Remove(0x54);
                    }
                }
            }
        }

        /// <summary>
        /// Iteratest through the siblings of the RadioButton and unchecks
        /// all but the current RadioButton.
        /// </summary>
        private void UncheckOtherRadioButtons()
        {
            // are we in a parent which has children we can enumerate?
            if (!(Parent is CompositeWidget))
                return;
                // go through all siblings of our radio buttons, and unset them
            foreach (Widget child in ((CompositeWidget)Parent).ChildWidgets)
            {
                // found one, and its not us --> clear it
                if (child is RadioButton && child != this)
                {
                    RadioButton other = (RadioButton)child;
                    other.Checked = false;
                }
            }
        }

        /// <summary>
        /// Checks or unchecks the RadioButton.
        /// </summary>
        /// <param name="check">True for checked, else false.</param>
        private void SetChecked(Boolean check)
        {
            AddSetCommand(CreateSetCheckedCommand(check));
        }

        #endregion

        #region commands

        /// <summary>
        /// Creates the command for setting the check state of the RadioButton.
        /// </summary>
        /// <param name="check">The new state of the RadioButton.</param>
        /// <returns>A command representing the set check command.
        /// The actual check state (0 or 1) is provided on the frontend.</returns>
        static IList<byte> CreateSetCheckedCommand(Boolean check)
        {
            var res = new List<byte>();
            res.Add((Byte)HermesFrontendCommand.RADIOBUTTON_SET_CHECK);
            return res;
        }

        /// <summary>
        /// Defines the events accepted by the RadioButton.
        /// </summary>
        /// <remarks>This includes only the CHECK_CHANGED event.</remarks>
        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get { return new HermesFrontendEvent[] { HermesFrontendEvent.CHECK_CHANGED }; }
        }

        /// <summary>
        /// Processes incoming events.
        /// </summary>
        /// <remarks>Uses the first value in the command data as
        /// new checked state.</remarks>
        /// <param name="data">The command data.</param>
        /// <param name="eventType">The type of event to process.</param>
        internal override void ExecuteEvent(Commands.ICommandBlock data, HermesFrontendEvent eventType)
        {
            Commands.DataPackageView pkg = data.CommandData;
            switch (eventType)
            {
                case HermesFrontendEvent.CHECK_CHANGED:
                    _checked.Value = pkg[1] == 1;
                    _checked.AcceptChanges();
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Parses a command according to the widgets semantics.
        /// Provides the implementation for handling set commands.
        /// </summary>
        /// <param name="data">Raw data command buffer.</param>
        /// <param name="startPos">Command buffer position where the command starts.</param>
        /// <param name="endPos">[out] Command buffer position where the command ends.</param>
        /// <param name="res">Provides access to the resources.</param>
        /// <returns>True if this is a known command of this widget, else false.</returns>
        internal override bool ParseCommand(IList<byte> data, int startPos, out int endPos, Resources.IResources res)
        {
            // first let the base class try to parse the command
            bool done = base.ParseCommand(data, startPos, out endPos, res);
            if (!done)
            {
                endPos = startPos;
                try
                {
                    // try to convert it to a known command - throws if this is not possible
                    HermesFrontendCommand cmdType = (HermesFrontendCommand)data[endPos++];
                    switch (cmdType)
                    {
                        case HermesFrontendCommand.RADIOBUTTON_SET_CHECK:
                            Checked = true;
                            done = true;
                            break;
                        default:
                            // we are unable to handle the command
                            endPos = endPos - 1;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw new ParseWidgetException(this, "The command cannot be parsed --> HRadioButton", ex);
                }
            }
            return done;
        }

        #endregion
    }
}
