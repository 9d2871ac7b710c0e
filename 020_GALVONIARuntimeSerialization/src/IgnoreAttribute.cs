/*
 * Declares an empty marker attribute class that carries no data of its own.
 */
using System;

namespace GALVONIA.Runtime.Serialization{
	public class IgnoreAttribute : System.Attribute{
		public IgnoreAttribute () {}
	}			
}
