namespace GALVONIA.WelraNor.Hermes.Forms
{
	/// <summary>
	/// Manages IDs. No two objects may have the same ID.
	/// </summary>
	internal interface IIDProvider
	{
		/// <summary>
		/// Gets or sets the language used for ID generation.
		/// A given ID exists once per language.
		/// </summary>
		string Language
		{
			get;
			set;
		}
		
		/// <summary>
		/// Assigns some currently not used ID.
		/// </summary>
		int AllocateID();
		/// <summary>
		/// Tries to assign the given ID.
		/// </summary>
		/// <returns>
		/// True if the ID is free and can be assigned.
		/// False if the ID is already in use.
		/// </returns>
		bool AllocateID(int id);
		/// <summary>
		/// Checks if the given ID is free.
		/// </summary>
		/// <returns>
		/// True if the ID is assignable, otherwise false.
		/// </returns>
		bool CheckIDAvailable(int id);
	
		/// <summary>
		/// Marks an ID as in use. The method does not check
		/// if the ID is actually assigned - the method can
		/// be used when IDs are assigned manually by the
		/// caller in order to make sure that they are not
		/// assigned to anyone else.
		/// </summary>
		void MarkID(int id);
		/// <summary>
		/// Releases all IDs that have been marked using
		/// MarkID().
		/// </summary>
		void ReleaseMarkedIDs();

	}
}
