namespace GALVONIA.WelraNor.Hermes.Forms
{
	/// <summary>
	/// Specifies the widget type.
	/// </summary>
	internal enum WidgetType 
	{		
		/// <summary>
		/// Corresponds to the Label class.
		/// </summary>
		LABEL = 0x00,
		/// <summary>
		/// Corresponds to the Button class.
		/// </summary>
		BUTTON = 0x01,
		/// <summary>
		/// Corresponds to the ToggleButton class.
		/// </summary>		
		TOGGLEBUTTON = 0x02,
		/// <summary>
		/// Corresponds to the Panel class.
		/// </summary>
		PANEL = 0x03,
		/// <summary>
		/// Corresponds to the Keyboard class.
		/// </summary>
		KEYBOARD = 0x04,
		/// <summary>
		/// Corresponds to the RadioButton class.
		/// </summary>
		RADIOBUTTON = 0x05,
		/// <summary>
		/// Corresponds to the Checkbox class.
		/// </summary>
		CHECKBOX = 0x06,
		/// <summary>
		/// Corresponds to the TabWidget class.
		/// </summary>
		TABWIDGET = 0x07,
		//Corresponds to the DropDownMenu class.
		DROP_DOWN_MENU = 0x40,
		/// <summary>
		/// Corresponds to theList class.
		/// </summary>
		LIST = 0x44,
		/// <summary>
		/// Corresponds to the Textbox class.
		/// </summary>
		TEXTBOX = 0x45,
		/// <summary>
		/// Corresponds to the Progressbar class.
		/// </summary>
		PROGRESSBAR = 0x46,
		/// <summary>
		/// Corresponds to the PaintAndTouch class.
		/// </summary>
		PAINT_AND_TOUCH = 0x50,
		FAX = 0x51
	};
}
