/*
 * Compile-time constants shared by the Galvonia helpers: string keys, template and layout names,
 * integer indices and screen geometry. Among them, MaxMessageSize serves as the default length cap
 * for GalvoniaMessagesHelper.TrimStringSize.
 */
namespace Resto.Front.Api.Galvonia.Helpers
{
	using System;

	internal static class GalvoniaConsts
	{
		/// <summary>
		/// Default cap on message length for TrimStringSize and SplitStringWithTrimmingSize; longer
		/// text is cut to its first 113 characters.
		/// </summary>
		public const int MaxMessageSize = 113;
		public const int DefaultTemlateWidth = 24;

		public const string TemplateNameOptionalModifier = "OptionalModifier";

		public const string TemplateNameModifier = "Modifier";

		public const string TemplateNameGroup = "Group";

		public const int ImgList = 32;

		public const string Options = "Options";

		public const string RsetName = "RecordSets";

		/// <summary>
		/// Composite format with one placeholder, so string.Format(SectionTablesListFormat, 5)
		/// gives "SectionTables_5".
		/// </summary>
		public const string SectionTablesListFormat = "SectionTables_{0}";

		public const string ManyModifierList = "braratroManyModifierList";

		
		public const string TableFastMenu = "TableFastMenu";

		public const string LoggedInUserName = "Users";

		public const string ProductsList = "braratroProductsList";

		public const string RsetItemGroups = "Groups";

		public const string PreloadedForms = "PRELOADED_FORMS";

		public const string DeviceSpooler = "DEVICE_SPOOLER";

		public const string OrdersSub = "ORDERS_SUB";

		public const string TemplateNameDefault = "Default";

		public const string RussianKeyboard = "ru_qwert";

		public const string EnglishKeyboard = "en_qwert";

		public const string DefaultKeyboardLayer = "alphaLow";

		public const int TableTextCell = 1;

		public const int TableIconCell = 0;

		public const string TablesDef = "TABLES";

		/// <summary>
		/// ImgTable holds the same value, 92, as ImgDelivered, so the two cannot be told apart by
		/// value.
		/// </summary>
		public const int ImgTable = 92;

		public const int ScreenWidth = 272;

		public const string RootList = "ROOT_LIST";

		public const string TemplateNameCommitted = "Committed";

		public const string TemplateNamePrinted = "Printed";

		public const string TemplateNameMarked = "Marked";

		public const string TemplateNameGuest = "Guest";

		public const string TemplateNameGuestMarked = "GuestSelected";

		public const string TemplateNameGuestBill = "GuestBill";

		/// <summary>
		/// The course values are not contiguous: 3 to 6 for the VIP course and courses one to
		/// three, 44 to 46 for courses four to six, and 93 to 96 for courses seven to ten. A value
		/// therefore cannot be computed by adding a course number to one base.
		/// </summary>
		public const int ImgVipCourse = 3;

		public const int Img1Course = 4;

		public const int Img2Course = 5;

		public const int Img3Course = 6;

		public const int Img4Course = 44;

		public const int Img5Course = 45;

		public const int Img6Course = 46;

		public const int Img7Course = 93;

		public const int Img8Course = 94;

		public const int Img9Course = 95;

		public const int Img10Course = 96;

		public const int ImgPreparation = 41;

		public const int ImgDelivered = 92;

		public const int ImgMix = 42;

		public const int ImgNextCourse = 7;

		public const int ImgComment = 39;

		public const int ImgSum = 50;

		public const int ImgMods = 81;

		public const int ImgAdd = 21;

		/// <summary>
		/// The DdmEntry values run from 0 to 5 with no gaps, in the order mix, next course,
		/// comment, sum, modifiers, new order.
		/// </summary>
		public const int DdmEntryMix = 0;

		public const int DdmEntryNextCourse = 1;

		public const int DdmEntryAddComment = 2;

		public const int DdmEntrySum = 3;

		public const int DdmEntryMods = 4;

		public const int DdmEntryNewOrder = 5;

		public const int ListPosition = 29;

		public const int MaxMenuTabTitle = 36;

		public const int MenuTabsCount = 4;

		public const int QuickMenuStartTabIndex = 2;

		public const string SelectedTabItem = "Flat";

		public const string TabItemLeft = "SplitScreenBar_Default_2";

		public const int EntryHeight = 40;

		public const int ScreenHeight = 480;

		public const int ButtonWidth = 10;

		public const int ListInitialPosition = 22;

		public const int ListHeight = 408;

		/// <summary>
		/// ListInitialPosition 22 plus ListHeight 408 ends at 430, one below ControlPanelPos 431,
		/// and all of these lie within ScreenHeight 480.
		/// </summary>
		public const int ControlPanelPos = 431;

		public const string DisabledTemlate = "Disabled";

		public const int OrdersTemplateRows = 3;

		public const int OrdersTemplateRowsForQuantityForm = 4;

		public const string BillTemplate = "Bill";

		/// <summary>
		/// DefaultTemplate holds the same "Default" text as TemplateNameDefault.
		/// </summary>
		public const string DefaultTemplate = "Default";

		public const string OpenTemplate = "Open";

		/// <summary>
		/// The separator is a fixed comma and does not depend on the current culture's decimal
		/// separator.
		/// </summary>
		public const string DecimalSeparator = ",";

		public const string UpperFolderString = "...";

        //Additional description for orders, that can be used for ordering food from others area (like a terminal in braratroWaiter)
	    internal const string OrderOriginName = "Galvonia";

	    /// <summary> Количество заказов, при большем кол-ве заказов официанта обновление происходит с асинщронно </summary>
	    internal const int WaiterOrderCountAsyncUpdate = 10;

	    /// <summary> Таймаут на передачу информации о заказах официанта в клиент (если превысить таймаут - у клиента появится новое сообщение с информацией) </summary>
	    internal static readonly TimeSpan WaiterOrderAsyncUpdateTransmitTimeout = TimeSpan.FromSeconds(3); 
    }
}
