/*
 * Marks a property to be serialized as its referenced object's primary key.
 */
using System;

namespace GALVONIA.Runtime.Serialization
{
	public class PrimKeyRefAttribute : Attribute
	{
		public PrimKeyRefAttribute()
		{
		}
	}
}
