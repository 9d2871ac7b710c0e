/*
 * Base for device forms: it ties the localization step into loading, gives access to per-device
 * user options, the logged-in user and the device's form manager, and handles navigation between
 * forms. Derived forms run API calls through ExecuteChangesWithApiSafe or
 * TryGetOrderByIdOrShowError, so Front API errors are logged and shown on the device instead of
 * propagating. SubscribeToEvents and UnsubscribeFromEvents bracket the form's life, and the
 * power-off handler unsubscribes on its own.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;

using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Helpers.Nomenclature;
using Resto.Front.Api.Exceptions;

using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Devices;
using System.Linq;

namespace Resto.Front.Api.Galvonia.Forms
{
    internal abstract class BaseForm : Form
    {
        public abstract void Localize();

        protected BaseForm(IHermesDevice device) : base(device)
        {
        }

        /// <summary>
        /// Localize runs after the base load, so a derived form's texts are applied once the base
        /// has finished loading.
        /// </summary>
        protected override void OnLoad()
        {
            base.OnLoad();
            Localize();
        }

        /// <summary>
        /// Возвращает пользовательские опции для текушего устройства.
        /// </summary>
        protected UserOptions UserOptions
        {
            get
            {
                // The options object is created on first access and stored in the device data
                // under "Options", so each later call for the same device returns that same
                // instance; a value of another type under that key makes the cast throw
                // InvalidCastException.
                var deviceData = Device.GetDeviceData();
                if (!deviceData.ContainsKey("Options"))
                {
                    UserOptions ret = new UserOptions();
                    deviceData.Add("Options", ret);
                    return ret;
                }
                return (UserOptions)deviceData["Options"];
            }
        }
        /// <summary>
        /// Возвращает текущего пользователя.
        /// </summary>
        protected IUser GetLoggedInUser()
        {
            var creds = GetLoggedInCredentials();
            // With no logged-in credentials the result is null and GetUser is not called.
            if (creds == null)
                return null;

            return PluginContext.Operations.GetUser(creds);
        }
        /// <summary>
        /// Возвращает текущий пользовательские данные для аутентификации.
        /// </summary>
        protected ICredentials GetLoggedInCredentials()
        {
            return Device.GetLoggedInCredentials();
        }
        /// <summary>
        /// Возвращает DeviceFormManager текущего устройства.
        /// </summary>
        protected DeviceFormManager FormManager
        {
            get { return GalvoniaPlugin.Instance.Devices[Device]; }
        }
        /// <summary>
        /// Подписка на события.
        /// </summary>
        public virtual void SubscribeToEvents()
        {
            // An override that does not call the base method leaves the power-off handler
            // unattached.
            EventsHelper.DevicePowerOff += Events_DevicePowerOff;
        }
        /// <summary>
        /// Отписка от событий.
        /// </summary>
        public virtual void UnsubscribeFromEvents()
        {
            EventsHelper.DevicePowerOff -= Events_DevicePowerOff;
        }

        private void Events_DevicePowerOff(object sender, EventArgs<ISol> e)
        {
            // Power-off events for other devices, or ones arriving when the form has no Parent,
            // are ignored; otherwise the form detaches its handlers through the virtual
            // UnsubscribeFromEvents.
            if (Parent == null || e.Value != Device) return;
            PluginContext.Log.LogExt("[action] [{0}] Device powerOff up.", Device.SerialNumber);
            UnsubscribeFromEvents();
        }
        /// <summary>
        /// Проверяет, доступна ли русская раскладка; если нет, устанавливает на клавиатуре формы английскую.
        /// </summary>
        /// <param name="keyboard">Клавиатура формы.</param>
        protected bool VerifyRussianKeyboard(Keyboard keyboard)
        {
            // Only the exact culture name "ru-RU" keeps the current layout and returns true; "ru"
            // or "ru-UA" fall into the English branch.
            if (GalvoniaPlugin.Instance.HostTerminalCulture.Name != "ru-RU")
            {
                PluginContext.Log.InfoFormat("Russian keyboard disabled. Host Terminal Culture: '{0}'", GalvoniaPlugin.Instance.HostTerminalCulture.Name);
                keyboard.Definition = Device.Resources.KeyboardDefinitions["en_qwert"];

                // If no enabled layer named "alphaLow" exists, the null-conditional call selects
                // nothing and the new definition still stands.
                keyboard.Layers.FirstOrDefault(l => l.Enabled && (l.Name == "alphaLow"))?.Select();

                return false;
            }
            return true;
        }
        /// <summary>
        /// Переход на новую форму.
        /// </summary>
        /// <typeparam name="T">Тип целевой формы.</typeparam>
        protected T NavigateTo<T>() where T : BaseForm
        {
            // The manager receives this form as the source of the navigation.
            return FormManager.NavigateTo<T>(this);
        }
        /// <summary>
        /// Переход на форму работы с заказом.
        /// </summary>
        protected void OpenOrder(IOrder order)
        {
            if (order == null)
                throw new ArgumentNullException("order");
            OrdersForm opf = NavigateTo<OrdersForm>();
            // Init is passed through Device.Invoke only after navigation, so the target form
            // already exists when it receives the order.
            Device.Invoke(() => opf.Init(order));
        }

        private void FrontApiExceptionHandling(FrontApiException ex)
        {
            PluginContext.Log.Error("Api Exception On Galvonia", ex);
            GalvoniaMessagesHelper.ShowExceptionMessage(Device, ex);
        }

        private void AggregateExceptionHandling(AggregateException ex)
        {
            // Only the first FrontApiException among the inner exceptions is shown; an aggregate
            // without one is logged and rethrown to the caller.
            var innerFrontApiException = ex.InnerExceptions.OfType<FrontApiException>().FirstOrDefault();

            if (innerFrontApiException == null)
            {
                PluginContext.Log.Error("Exception On Galvonia", ex);
                throw ex;
            }
            FrontApiExceptionHandling(innerFrontApiException);
        }

        /// <summary>
        /// Runs func and returns its result; a FrontApiException, or an AggregateException wrapping
        /// one, is logged and shown on the device and default(T) is returned, e.g. false for a
        /// Func&lt;bool&gt; or null for a reference type, while any other exception is logged and
        /// rethrown.
        /// </summary>
        protected T ExecuteChangesWithApiSafe<T>(Func<T> func)
        {
            try
            {
                return func();
            }

            catch (FrontApiException ex)
            {
                FrontApiExceptionHandling(ex);
            }
            catch (AggregateException ex)
            {
                AggregateExceptionHandling(ex);
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error("Exception On Galvonia", ex);
                // The bare throw keeps the original stack trace.
                throw;
            }
            return default(T);
        }

        /// <summary>
        /// Same handling as ExecuteChangesWithApiSafe for a single GetOrderById call; on a handled
        /// API error null is returned after the message has been shown.
        /// </summary>
        protected IOrder TryGetOrderByIdOrShowError(IOperationService service, Guid id)
        {
            try
            {
                return service.GetOrderById(id);
            }
            catch (FrontApiException ex)
            {
                FrontApiExceptionHandling(ex);
            }
            catch (AggregateException ex)
            {
                AggregateExceptionHandling(ex);
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error("Exception On Galvonia", ex);
                throw;
            }
            return null;
        }
        /// <summary>
        /// Переход на разделенный и неразделенный счета.
        /// </summary>
        /// <param name="currentOrder">Заказ.</param>
        /// <param name="nextOrders">Разделенный заказ.</param>
        protected void NavigateToBillForm(IOrder currentOrder, IList<IOrder> nextOrders)
        {
            // The arguments are checked before logging, which reads currentOrder.Id.
            if (currentOrder == null)
                throw new ArgumentNullException("currentOrder");
            if (nextOrders == null)
                throw new ArgumentNullException("nextOrders");
            PluginContext.Log.LogExt("[action] [{0}] Go to bill form for order {1}.", Device.SerialNumber, currentOrder.Id);
            NavigateTo<BillForm>().Init(currentOrder, nextOrders);
        }
    }
}
