/*
 * Serializer test type with int, float, string and untyped object properties backed by fields that
 * start at fixed defaults. Equals compares all four values, checking ObjectVal by reference first
 * and then by its own Equals, so nested objects compare by value.
 */
using System;

namespace GALVONIA.Runtime.Serialization.Tests
{
	public class SimpleObject {
		
		private int _intVal = 1;
		private float _floatVal = 1.27f;
		/// <summary>
		/// Default text shared by every instance unless StringVal is set.
		/// </summary>
		private string _stringVal = "Serialisierungs Testi ... not named HUGO :)";
		private object _objVal = null;
		
		public SimpleObject(){}
		
		public SimpleObject(int intVal){
			IntVal = intVal;
		}
		
		/// <summary>
		/// ObjectVal accepts any value, such as a nested SimpleObject or a boxed enum.
		/// </summary>
		public SimpleObject(int intVal, object objVal){
			IntVal = intVal;
			ObjectVal = objVal;
		}
		
		public int IntVal{
			get { 
				return _intVal; 
			}
			set { 
				_intVal = value;
			}
		}
		
		public float FloatVal{
			get { 
				return _floatVal; 
			}
			set { 
				_floatVal = value;
			}
		}
		
		public string StringVal{
			get { 
				return _stringVal; 
			}
			set { 
				_stringVal = value;
			}
		}
		
		public object ObjectVal{
			get { 
				return _objVal; 
			}
			set { 
				_objVal = value;
			}
		}
		
		public override bool Equals (object obj) {
			// Arguments that are not a SimpleObject fall back to Object.Equals, which is reference
			// equality.
			if (obj is SimpleObject){
				SimpleObject o = (SimpleObject)obj;
				if (o.FloatVal != this.FloatVal)
					return false;
				else if (o.IntVal != this.IntVal)
					return false;
				else if (o.StringVal != this.StringVal)
					return false;
				else if (o.ObjectVal != this.ObjectVal){
					if (o.ObjectVal == null)
						return false;
					if (this.ObjectVal == null)
						return false;
					if (!this.ObjectVal.Equals(o.ObjectVal))
						return false;
				}
				return true;
			}
			else
				return base.Equals (obj);
		}

		public override int GetHashCode () {
			try {
				// Starts from the identity hash; when _objVal is null its GetHashCode call throws,
				// and the catch returns the identity hash XOR the exception's hash instead.
				return base.GetHashCode() ^ 
					(_floatVal.GetHashCode()) ^
					(_intVal.GetHashCode()) ^
					(_objVal.GetHashCode()) ^
					(_stringVal.GetHashCode());
			}
			catch (Exception e){
				return base.GetHashCode() ^ e.GetHashCode();
			}
		}
	}
}
