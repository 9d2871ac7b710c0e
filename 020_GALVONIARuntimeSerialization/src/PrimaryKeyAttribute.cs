using System;

namespace GALVONIA.Runtime.Serialization
{
	/// <summary>
	/// Defines the primary key property
	/// </summary>
	public class PrimaryKeyAttribute : Attribute
	{
		public PrimaryKeyAttribute()
		{
		}
	}
}
