namespace Resto.Front.Api.Galvonia.Resources
{
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// The plug-in's texts, read from GalvoniaResources.resx in the UI culture of the host terminal.
	/// </summary>
	internal static class GalvoniaResources
	{
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager("Resto.Front.Api.Galvonia.Resources.GalvoniaResources", typeof(GalvoniaResources).Assembly);
				}
				return resourceManager;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static string AddPrintedItemCopyConfirm => ResourceManager.GetString("AddPrintedItemCopyConfirm", Culture);
		internal static string AddProductAnyway => ResourceManager.GetString("AddProductAnyway", Culture);
		internal static string BillFormLblDiscount => ResourceManager.GetString("BillFormLblDiscount", Culture);
		internal static string BillFormLblHeader => ResourceManager.GetString("BillFormLblHeader", Culture);
		internal static string BillFormLblIncrease => ResourceManager.GetString("BillFormLblIncrease", Culture);
		internal static string BillFormLblPayIn => ResourceManager.GetString("BillFormLblPayIn", Culture);
		internal static string BillFormLblPaymentProcess => ResourceManager.GetString("BillFormLblPaymentProcess", Culture);
		internal static string BillFormLblProcessedText => ResourceManager.GetString("BillFormLblProcessedText", Culture);
		internal static string BillFormLblResult => ResourceManager.GetString("BillFormLblResult", Culture);
		internal static string BillFormLblTotal => ResourceManager.GetString("BillFormLblTotal", Culture);
		internal static string CannotAddMixGroup => ResourceManager.GetString("CannotAddMixGroup", Culture);
		internal static string CannotCreateEntityException => ResourceManager.GetString("CannotCreateEntityException", Culture);
		internal static string CannotSplitMixGroup => ResourceManager.GetString("CannotSplitMixGroup", Culture);
		internal static string CantDeletePrintedItem => ResourceManager.GetString("CantDeletePrintedItem", Culture);
		internal static string CommentFormLblHeader => ResourceManager.GetString("CommentFormLblHeader", Culture);
		internal static string ConfigButton => ResourceManager.GetString("ConfigButton", Culture);
		internal static string ConstraintViolationException => ResourceManager.GetString("ConstraintViolationException", Culture);
		internal static string CookedOrderInfoFormat => ResourceManager.GetString("CookedOrderInfoFormat", Culture);
		internal static string DeleteNotEmptyOrderWarning => ResourceManager.GetString("DeleteNotEmptyOrderWarning", Culture);
		internal static string EntityModifiedException => ResourceManager.GetString("EntityModifiedException", Culture);
		internal static string EntityStubUsingException => ResourceManager.GetString("EntityStubUsingException", Culture);
		internal static string EntityUsingException => ResourceManager.GetString("EntityUsingException", Culture);
		internal static string GuestNumberFormLblEnterAmountOfGuests => ResourceManager.GetString("GuestNumberFormLblEnterAmountOfGuests", Culture);
		internal static string GuestNumberFormLblHeader => ResourceManager.GetString("GuestNumberFormLblHeader", Culture);
		internal static string InitMenu => ResourceManager.GetString("InitMenu", Culture);
		internal static string LblAmount => ResourceManager.GetString("LblAmount", Culture);
		internal static string LockFormBtnLoseChanges => ResourceManager.GetString("LockFormBtnLoseChanges", Culture);
		internal static string LockFormBtnRetry => ResourceManager.GetString("LockFormBtnRetry", Culture);
		internal static string LockFormLblAction => ResourceManager.GetString("LockFormLblAction", Culture);
		internal static string LoginFormLblHeader => ResourceManager.GetString("LoginFormLblHeader", Culture);
		internal static string LoginFormLblLogin => ResourceManager.GetString("LoginFormLblLogin", Culture);
		internal static string LoginFormLblPinText => ResourceManager.GetString("LoginFormLblPinText", Culture);
		internal static string LogoutMessage => ResourceManager.GetString("LogoutMessage", Culture);
		internal static string MixGroupSeparator => ResourceManager.GetString("MixGroupSeparator", Culture);
		internal static string MixName => ResourceManager.GetString("MixName", Culture);
		internal static string ModifiersFormLblHeader => ResourceManager.GetString("ModifiersFormLblHeader", Culture);
		internal static string ModifiersWarning => ResourceManager.GetString("ModifiersWarning", Culture);
		internal static string MoreThаnTwo => ResourceManager.GetString("MoreThаnTwo", Culture);
		internal static string MoveGuestToNewOrder => ResourceManager.GetString("MoveGuestToNewOrder", Culture);
		internal static string NoPersonalSession => ResourceManager.GetString("NoPersonalSession", Culture);
		internal static string NotInMix => ResourceManager.GetString("NotInMix", Culture);
		internal static string NotPrinted => ResourceManager.GetString("NotPrinted", Culture);
		internal static string OneByOne => ResourceManager.GetString("OneByOne", Culture);
		internal static string OneGuest => ResourceManager.GetString("OneGuest", Culture);
		internal static string OrderEditExceptionFormat => ResourceManager.GetString("OrderEditExceptionFormat", Culture);
		internal static string OrderFormBillHeader => ResourceManager.GetString("OrderFormBillHeader", Culture);
		internal static string OrderFormHeaderFormat => ResourceManager.GetString("OrderFormHeaderFormat", Culture);
		internal static string OrderFormNewHeaderFormat => ResourceManager.GetString("OrderFormNewHeaderFormat", Culture);
		internal static string OrderLockedCommon => ResourceManager.GetString("OrderLockedCommon", Culture);
		internal static string OrderLockedOnTerminal => ResourceManager.GetString("OrderLockedOnTerminal", Culture);
		internal static string OrderLockedOnTerminalByUser => ResourceManager.GetString("OrderLockedOnTerminalByUser", Culture);
		internal static string OrderSumFormat => ResourceManager.GetString("OrderSumFormat", Culture);
		internal static string OrdersFormMenu => ResourceManager.GetString("OrdersFormMenu", Culture);
		internal static string OrdersFormSearch => ResourceManager.GetString("OrdersFormSearch", Culture);
		internal static string PayInAndChangeMessage => ResourceManager.GetString("PayInAndChangeMessage", Culture);
		internal static string PaymentError => ResourceManager.GetString("PaymentError", Culture);
		internal static string PaymentFormat => ResourceManager.GetString("PaymentFormat", Culture);
		internal static string PaymentTypeConfigurationException => ResourceManager.GetString("PaymentTypeConfigurationException", Culture);
		internal static string PaymentTypeNotSet => ResourceManager.GetString("PaymentTypeNotSet", Culture);
		internal static string PercentFormat => ResourceManager.GetString("PercentFormat", Culture);
		internal static string PermissionDeniedException => ResourceManager.GetString("PermissionDeniedException", Culture);
		internal static string PrintOrdersError => ResourceManager.GetString("PrintOrdersError", Culture);
		internal static string PrintedNotCookingItemFormat => ResourceManager.GetString("PrintedNotCookingItemFormat", Culture);
		internal static string ProductInStopListWarning => ResourceManager.GetString("ProductInStopListWarning", Culture);
		internal static string ReadyOrderItemsFormLblHeader => ResourceManager.GetString("ReadyOrderItemsFormLblHeader", Culture);
		internal static string SearchFormLblHeader => ResourceManager.GetString("SearchFormLblHeader", Culture);
		internal static string SelectSomething => ResourceManager.GetString("SelectSomething", Culture);
		internal static string SlowRadioConnectionWarning => ResourceManager.GetString("SlowRadioConnectionWarning", Culture);
		internal static string SplitMixGroup => ResourceManager.GetString("SplitMixGroup", Culture);
		internal static string SyncLists => ResourceManager.GetString("SyncLists", Culture);
		internal static string SyncResources => ResourceManager.GetString("SyncResources", Culture);
		internal static string TooLargeSumFormat => ResourceManager.GetString("TooLargeSumFormat", Culture);
		internal static string UseRadioConnectionWarning => ResourceManager.GetString("UseRadioConnectionWarning", Culture);
		internal static string UserSessionInvalidException => ResourceManager.GetString("UserSessionInvalidException", Culture);
		internal static string WrongChange => ResourceManager.GetString("WrongChange", Culture);
		internal static string WrongGuestCountError => ResourceManager.GetString("WrongGuestCountError", Culture);
		internal static string WrongPayIn => ResourceManager.GetString("WrongPayIn", Culture);
		internal static string WrongPin => ResourceManager.GetString("WrongPin", Culture);
		internal static string OrdersFormMix => ResourceManager.GetString("OrdersFormMix", Culture);
		internal static string OrdersFormNextCourse => ResourceManager.GetString("OrdersFormNextCourse", Culture);
		internal static string OrdersFormComment => ResourceManager.GetString("OrdersFormComment", Culture);
		internal static string OrdersFormSum => ResourceManager.GetString("OrdersFormSum", Culture);
		internal static string OrdersFormMods => ResourceManager.GetString("OrdersFormMods", Culture);
		internal static string OrdersFormNewOrder => ResourceManager.GetString("OrdersFormNewOrder", Culture);
		internal static string TablesFormLblHeader => ResourceManager.GetString("TablesFormLblHeader", Culture);
		internal static string TablesFormBtnReady => ResourceManager.GetString("TablesFormBtnReady", Culture);
		internal static string TablesFormBtnSection => ResourceManager.GetString("TablesFormBtnSection", Culture);
		internal static string TablesFormBtnLogout => ResourceManager.GetString("TablesFormBtnLogout", Culture);
	}
}
