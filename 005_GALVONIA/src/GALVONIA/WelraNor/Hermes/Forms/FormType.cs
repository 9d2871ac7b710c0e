namespace GALVONIA.WelraNor.Hermes.Forms
{
	/// <summary>
	/// Specifies the forms type. I.a. this is needed for creation
	/// of the different kinds of forms seen by the user.
	/// </summary>
	internal enum FormType : byte
	{
		/// <summary>
		/// A normal Hermes frontend form.
		/// </summary>
		Form = 0x00,
		/// <summary>
		/// A Hermes messagebox form.
		/// </summary>
		MessageBox = 0x10,
		/// <summary>
		/// A Hermes popup form.
		/// </summary>
		Popup = 0x20
	}
}
