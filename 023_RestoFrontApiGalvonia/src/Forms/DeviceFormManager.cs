using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes;

namespace Resto.Front.Api.Galvonia.Forms
{
	/// <summary>
	/// The screens of one terminal: each form is made once, on first use, and kept; navigation hides the
	/// screen left and shows the next one, moving the event subscriptions with it.
	/// </summary>
	internal sealed class DeviceFormManager : IDisposable
	{
		private readonly IHermesDevice device;
		private readonly Dictionary<Type, BaseForm> forms = new Dictionary<Type, BaseForm>();
		private readonly HashSet<BaseForm> subscribed = new HashSet<BaseForm>();
		private BaseForm current;

		public DeviceFormManager(IHermesDevice device)
		{
			this.device = device;
		}

		/// <summary>
		/// The form of the given type, ready to fill: its widgets are loaded and its events handled.
		/// Used for the popups that show over the current screen.
		/// </summary>
		public T GetForm<T>() where T : BaseForm
		{
			var form = GetOrCreate<T>();
			Subscribe(form);
			return form;
		}

		public T NavigateTo<T>(BaseForm from) where T : BaseForm
		{
			var form = GetOrCreate<T>();
			PluginContext.Log.InfoFormat("[{0}] {1} -> {2}", device.SerialNumber, from == null ? "none" : from.GetType().Name, typeof(T).Name);

			Leave(from, form);
			if (current != null && current != from)
			{
				Leave(current, form);
			}

			current = form;
			form.Show();
			Subscribe(form);
			return form;
		}

		private void Leave(BaseForm form, BaseForm next)
		{
			if (form == null || form == next)
			{
				return;
			}
			form.UnsubscribeFromEvents();
			subscribed.Remove(form);
			form.Hide();
		}

		private void Subscribe(BaseForm form)
		{
			if (subscribed.Add(form))
			{
				form.SubscribeToEvents();
			}
		}

		private T GetOrCreate<T>() where T : BaseForm
		{
			BaseForm form;
			if (!forms.TryGetValue(typeof(T), out form))
			{
				form = (T)Activator.CreateInstance(typeof(T), device);
				// loading binds the form's widgets, which its callers fill before showing it
				form.Show();
				form.Hide();
				forms.Add(typeof(T), form);
			}
			return (T)form;
		}

		public void Dispose()
		{
			foreach (var form in forms.Values)
			{
				if (subscribed.Remove(form))
				{
					form.UnsubscribeFromEvents();
				}
				form.Destroy();
			}
			forms.Clear();
			current = null;
		}
	}
}
