/*
 * Test data types for the serializer: a struct with one int property and a SimpleObject subclass
 * that adds an untyped ArrayList and a typed List<SimpleObject>. The subclass constructor fills
 * both lists with fixed contents, and its Equals builds on SimpleObject.Equals, then compares the
 * ArrayList element by element.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GALVONIA.Runtime.Serialization.Tests{
	/// <summary>
	/// A user-defined value type stored inside an ArrayList; its equality is the default
	/// field-by-field ValueType.Equals.
	/// </summary>
	public struct testStruct{
		int _intVal;
		public int IntVal {
			get {
				return _intVal;
			} 
			set {
				_intVal = value;
			}
		}
	}
	
	public class SerializationTestObject : SimpleObject {
		ArrayList _subObjects;
		List<SimpleObject> _simpleSubObjects = null;
		
		/// <summary>
		/// SubObjects gets a boxed 1 and a testStruct holding 12123, and SimpleSubObjects gets
		/// SimpleObject(1), (2) and (3); the inherited fields keep SimpleObject's defaults.
		/// </summary>
		public SerializationTestObject () {
			SubObjects = new ArrayList();
			SubObjects.Add(1);
			testStruct t = new testStruct();
			t.IntVal = 12123;
			SubObjects.Add(t);

			_simpleSubObjects  = new List<SimpleObject>();
			_simpleSubObjects.Add(new SimpleObject(1));
			_simpleSubObjects.Add(new SimpleObject(2));
			_simpleSubObjects.Add(new SimpleObject(3));
		}
		
		public ArrayList SubObjects{
			get {
				return _subObjects;
			} 
			set {
				_subObjects = value;
			}
		}
		
		public List<SimpleObject> SimpleSubObjects{
			get{
				return _simpleSubObjects;
			} 
			set{
				_simpleSubObjects = value;
			}
		}
		
		public override bool Equals (object obj) {
			// Inherited fields are compared first, and SimpleSubObjects is never compared.
			if (!base.Equals(obj))
				return false;
			else if (!(obj is SerializationTestObject))
				return false;
			else {
				SerializationTestObject o = (SerializationTestObject)obj;
				if (o.SubObjects.Count != this.SubObjects.Count)
					return false;
				else {
					for (int i = 0; i < this.SubObjects.Count; i++){
						// A null element in the other list counts as unequal, even if this list
						// also holds null at that position.
						if (o.SubObjects[i] == null)
							return false;
						if (!o.SubObjects[i].Equals(this.SubObjects[i]))
							return false;
					}
					return true;
				}
			}
		}

		public override int GetHashCode () {
			// XOR of the hash codes of the two list objects.
			return _subObjects.GetHashCode() ^ _simpleSubObjects.GetHashCode();
		}		
	}




}
