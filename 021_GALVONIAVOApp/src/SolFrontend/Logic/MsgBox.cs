/*
 * Wraps MessageBox.Show so each device shows at most one message box at a time. A static
 * per-device flag is set before showing and cleared in the close callback. A Show call made while
 * the flag is set returns without showing anything, so that message is dropped.
 */
using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes;

namespace GALVONIA.VO.App.SolFrontend.Logic
{
	class Msgbox
	{
		/// <summary>
		/// Keyed by device; a device with no entry counts as having no box visible.
		/// </summary>
		private static Dictionary<IHermesDevice, bool> devicesMsgBoxVisible = new Dictionary<IHermesDevice, bool>();
		
		public static bool EstaMsgboxVisibleEnDevice(IHermesDevice device)
		{
			if(devicesMsgBoxVisible.ContainsKey(device))
				return devicesMsgBoxVisible[device];
			return false;
		}
		
		private static void setMsgboxVisible(IHermesDevice device, bool visible)
		{
			if(devicesMsgBoxVisible.ContainsKey(device))
				devicesMsgBoxVisible[device] = visible;
			else
				devicesMsgBoxVisible.Add(device, visible);
		}
		
		public static void Show(IHermesDevice device, string text)
		{
			if(EstaMsgboxVisibleEnDevice(device))
				return;
			
			MessageBoxClosedCallback closeCallback = delegate(MessageBoxCloseReason reason, object obj)
			{
				setMsgboxVisible(device, false);
			};
			setMsgboxVisible(device, true);
			// Every ".." is removed from the text, and the result is passed through
			// Helpers.LimitaTexto with 190 before display.
			MessageBox.Show(device, Helpers.LimitaTexto(text.Replace("..", ""), 190), MessageBoxButtons.Ok, null, closeCallback);
		}

        public static void Show(IHermesDevice device, string text, MessageBoxButtons buttons, object state, MessageBoxClosedCallback closedCallback)
        {
			if(EstaMsgboxVisibleEnDevice(device))
				return;
			
			MessageBoxClosedCallback closeCallback = delegate(MessageBoxCloseReason reason, object obj)
			{
				setMsgboxVisible(device, false); // first, so the callback may show the next box
				closedCallback(reason, obj);
			};
			setMsgboxVisible(device, true);
            MessageBox.Show(device, Helpers.LimitaTexto(text.Replace("..", ""), 190), buttons, state, closeCallback);
        }
	}
}
