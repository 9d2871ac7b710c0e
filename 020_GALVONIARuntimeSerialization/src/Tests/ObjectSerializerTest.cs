/*
 * NUnit fixture that checks ObjectSerializer against expected XML samples embedded as manifest
 * resources in the test assembly. Init creates the serializer and loads every sample once,
 * stripping line breaks, and each test calls Init again, which then does nothing. Serialize tests
 * write a value to a fixed file path and compare the file text with a sample, so the output must
 * match exactly and contain no line breaks. DeSerialize tests write a sample to that file and
 * check the type and value that come back. Round-trip tests serialize and then deserialize without
 * samples, and all tests share the one file, so concurrent runs would overwrite each other's data.
 */
using System;
using NUnit.Framework;
using GALVONIA.Runtime.Serialization;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace GALVONIA.Runtime.Serialization.Tests
{
	[TestFixture, Category("ObjectSerializer.External.Test")]
	public class ObjectSerializerTest : IDisposable{
		/// <summary>
		/// Created lazily in Init and cleared by Dispose, so the next Init builds a fresh
		/// serializer.
		/// </summary>
		ObjectSerializer _objSerializer = null;
		/// <summary>
		/// Every test reads and writes this single file; it is overwritten each time and never
		/// deleted here.
		/// </summary>
		string _testFile = @"c:\test.xml";
		/// <summary>
		/// Doubles as a loaded flag: once set, Init skips reloading all the samples.
		/// </summary>
		Assembly _executingAssembly = null;
		
		// List of Sample Content
		string _int32SampleXML = "";
		string _floatSampleXML = "";
		string _stringSampleXML = "";
		string _simpleObjectSampleXML = "";
		string _serializationTestObjectSampleXML = "";

		string _simpleObjectInArrayListSampleXML = "";
		string _serializationTestObjectInArrayListSampleXML = "";
		string _arraySampleXML= "";
		string _listGenericSampleXML= "";
		string _dictGenericSampleXML= "";

		
		[SetUp]
		public void Init(){
			if (_objSerializer == null)
				_objSerializer = new ObjectSerializer();
			if (_executingAssembly == null){
				_executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				// Resource names are built from the assembly's simple name plus a fixed suffix, so
				// renaming the assembly changes every lookup.
				string name = _executingAssembly.GetName().Name;
				try{
					// If a resource is not found the stream is null, the StreamReader constructor
					// throws, and control lands in the catch below.
					Stream s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.Int32_Serial.xml");
					StreamReader sr = new StreamReader(s);
					// Removing both "\n" and "\r" makes the sample independent of how its line
					// endings were stored, but it also means the serializer must emit no line
					// breaks for the comparisons to pass.
					_int32SampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r",""); sr.Close();
				
					s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.Float_Serial.xml");
					sr = new StreamReader(s);
					_floatSampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r","");sr.Close();
				
					s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.String_Serial.xml");
					sr = new StreamReader(s);
					_stringSampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r","");sr.Close();
				
					s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.SimpleObject_Serial.xml");
					sr = new StreamReader(s);
					_simpleObjectSampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r","");sr.Close();

					s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.SerializationTestObject_Serial.xml");
					sr = new StreamReader(s);
					_serializationTestObjectSampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r","");sr.Close();

					s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.SimpleObjectInArrayList_Serial.xml");
					sr = new StreamReader(s);
					_simpleObjectInArrayListSampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r","");sr.Close();

					s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.SerializationTestObjectInArrayList_Serial.xml");
					sr = new StreamReader(s);
					_serializationTestObjectInArrayListSampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r","");sr.Close();

					s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.Array_Serial.xml");
					sr = new StreamReader(s);
					_arraySampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r","");sr.Close();

					s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.List_Generic_Serial.xml");
					sr = new StreamReader(s);
					_listGenericSampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r","");sr.Close();

					s = _executingAssembly.GetManifestResourceStream(name + ".Serialization.Tests.Dict_Generic_Serial.xml");
					sr = new StreamReader(s);
					_dictGenericSampleXML = sr.ReadToEnd().Replace("\n","").Replace("\r","");sr.Close();
				
				}
				catch(Exception ex){
					// Logs the assembly name used for the resource lookup before rethrowing, so a
					// name mismatch shows up in debug output.
					System.Diagnostics.Debug.WriteLine("Exception - assembly=" + name);
					throw ex;
				}
			}
		}
		
		#region float
		[Test, Category("Float Tests")]
		public void TestSimpleFloatSerialize(){
			Init();
			// The f suffix boxes the value as float, so the serializer sees a Single rather than a
			// double.
			_objSerializer.Serialize(_testFile, 2.23455f);

			StreamReader sr = new StreamReader(_testFile);
			try {
				// Plain string equality: any difference in whitespace, attribute order or
				// formatting fails the test.
				Assert.IsTrue(sr.ReadToEnd() == _floatSampleXML);
			}
			finally{
				sr.Close();
			}
		}

		[Test,  Category("Float Tests")]
		public void TestSimpleFloatDeSerialize(){
			Init();
			
			// StreamWriter overwrites the file, so content left by earlier tests has no effect.
			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_floatSampleXML);
			// Closing before DeSerialize flushes the text and releases the file handle.
			sw.Close();

			object o =  _objSerializer.DeSerialize(_testFile);
			Assert.IsTrue (o is float , "returned object is of the wrong type");
			float i = (float)o;
			// Exact equality holds only if the float is written and parsed back without loss.
			Assert.IsTrue(i == 2.23455f, "returned value of the object is " + i.ToString() + " --> wrong");
		}
		#endregion
		
		#region int32
		[Test, Category("Int32 Tests")]
		public void TestSimpleIntSerialize(){
			Init();
			// The literal 2 boxes as Int32.
			_objSerializer.Serialize(_testFile, 2);

			StreamReader sr = new StreamReader(_testFile);
			try{
				Assert.IsTrue(sr.ReadToEnd() == _int32SampleXML);
			}
			finally{
				sr.Close();
			}
		}
		
		[Test,  Category("Int32 Tests")]
		public void TestSimpleIntDeSerialize(){
			Init();
			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_int32SampleXML);
			sw.Close();
			
			object o =  _objSerializer.DeSerialize(_testFile);
			Assert.IsTrue (o is int , "returned object is of the wrong type");
			int i = (int)o;
			Assert.IsTrue(i == 2, "returned value of the object is " + i.ToString() + " --> wrong");
		}
		#endregion
		
		#region string
		[Test,  Category("String Tests")]
		public void TestSimpleStringSerialize(){
			Init();
			// The text has spaces and punctuation, and the sample must match it character for
			// character.
			_objSerializer.Serialize(_testFile, "Wellcome to our house!");

			StreamReader sr = new StreamReader(_testFile);
			try{
				Assert.IsTrue(sr.ReadToEnd() == _stringSampleXML);
			}
			finally{
				sr.Close();
			}
		}
		
		[Test,  Category("String Tests")]
		public void TestSimpleStringDeSerialize(){
			Init();
			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_stringSampleXML);
			sw.Close();
			
			object o =  _objSerializer.DeSerialize(_testFile);
			Assert.IsTrue (o is string , "returned object is of the wrong type");
			Assert.IsTrue((string)o == "Wellcome to our house!", "returned value of the object is " + o.ToString() + " --> wrong");
		}
		#endregion
		
		#region SimpleObject
		[Test, Category("SimpleObject Tests")]
		public void TestSimpleObjectSerialize(){
			Init();
			// The second argument goes into ObjectVal, so this nests SimpleObject(2) inside
			// SimpleObject(1) and exercises an object-typed member.
			SimpleObject obj = new SimpleObject(1, new SimpleObject(2));
			_objSerializer.Serialize(_testFile, obj);

			StreamReader sr = new StreamReader(_testFile);
			string output = sr.ReadToEnd();
			try{
				Assert.IsTrue(output == _simpleObjectSampleXML);
			}
			finally{
				sr.Close();
			}
		}
		
		[Test, Category("SimpleObject Tests")]
		public void TestSimpleObjectDeSerialize(){
			Init();
			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_simpleObjectSampleXML);
			sw.Close();
			
			object o =  _objSerializer.DeSerialize(_testFile);
			Assert.IsTrue (o is SimpleObject , "returned object is of the wrong type");
			// SimpleObject.Equals compares ObjectVal with Equals, so the nested object is checked
			// by value, not by reference.
			Assert.IsTrue(((SimpleObject)o).Equals(new SimpleObject(1, new SimpleObject(2))), "returned value of the object is " + o.ToString() + " --> wrong");
		}
		#endregion

		#region SerializationTestObject
		[Test, Category("SerializationTestObject Tests")]
		public void TestSerializationTestObjectSerialize(){
			Init();
			// The constructor fills both lists with fixed contents, so every new instance equals
			// every other.
			SerializationTestObject obj = new SerializationTestObject();
			_objSerializer.Serialize(_testFile, obj);

			StreamReader sr = new StreamReader(_testFile);
			try{
				Assert.IsTrue(sr.ReadToEnd() == _serializationTestObjectSampleXML);
			}
			finally{
				sr.Close();
			}
		}
		
		[Test, Category("SerializationTestObject Tests")]
		public void TestSerializationTestObjectDeSerialize(){
			Init();
			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_serializationTestObjectSampleXML);
			sw.Close();
			
			object o =  _objSerializer.DeSerialize(_testFile);
			Assert.IsTrue (o is SerializationTestObject , "returned object is of the wrong type");
			// Equals checks the inherited fields and SubObjects; SimpleSubObjects is not part of
			// the comparison.
			Assert.IsTrue(((SerializationTestObject)o).Equals(new SerializationTestObject()), "returned value of the object is " + o.ToString() + " --> wrong");
		}
		#endregion
		
		#region SimpleObject in ArrayList
		[Test,  Category("SimpleObject in ArraysList Tests")]
		public void TestSimpleObjectInArrayListSerialize(){
			Init();
			ArrayList al = new ArrayList();
			al.Add(new SimpleObject(1));
			al.Add(new SimpleObject(2));
			al.Add(new SimpleObject(3));
			
			_objSerializer.Serialize(_testFile, al);			
			StreamReader sr = new StreamReader(_testFile);
			try{
				Assert.IsTrue(sr.ReadToEnd() == _simpleObjectInArrayListSampleXML);
			}
			finally{
				sr.Close();
			}		
		}
		
		[Test,  Category("SerializationTestObject in ArraysList Tests")]
		public void TestSimpleObjectInArrayListDeSerialize(){
			Init();
			// Expected list built the same way as in the serialize test and compared element by
			// element below.
			ArrayList al = new ArrayList();
			al.Add(new SimpleObject(1));
			al.Add(new SimpleObject(2));
			al.Add(new SimpleObject(3));

			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_simpleObjectInArrayListSampleXML);
			sw.Close();
			
			object o =  _objSerializer.DeSerialize(_testFile);
			Assert.IsTrue (o is ArrayList , "returned object is of the wrong type");
			ArrayList ol = (ArrayList)o;
			// Count is checked first so the indexed loop cannot miss extra or absent elements.
			Assert.AreEqual(al.Count, ol.Count);
			for (int i = 0; i < al.Count; i++){
				Assert.IsTrue(al[i].Equals(ol[i]), "returned value of the object is " + o.ToString() + " --> wrong");
			}
		}
		#endregion
		
		#region SerializationTestObject in ArrayList
		[Test, Category("SerializationTestObject in ArraysList Tests")]
		public void TestSerializationTestObjectInArrayListSerialize(){
			Init();
			ArrayList al = new ArrayList();
			// Eleven identical instances exercise many elements of one type in a single list.
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			
			_objSerializer.Serialize(_testFile, al);	
			StreamReader sr = new StreamReader(_testFile);
			try{
				Assert.IsTrue(sr.ReadToEnd() == _serializationTestObjectInArrayListSampleXML);
			}
			finally{
				sr.Close();
			}		
		}
		
		[Test, Category("SerializationTestObject in ArraysList Tests")]
		public void TestSerializationTestObjectInArrayListDeSerialize(){
			Init();
			ArrayList al = new ArrayList();
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());
			al.Add(new SerializationTestObject());

			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_serializationTestObjectInArrayListSampleXML);
			sw.Close();
			
			object o =  _objSerializer.DeSerialize(_testFile);
			Assert.IsTrue (o is ArrayList , "returned object is of the wrong type");
			ArrayList ol = (ArrayList)o;
			// Each pair is compared with SerializationTestObject.Equals through the expected
			// element al[i].
			for (int i = 0; i < al.Count; i++){
				Assert.IsTrue(al[i].Equals(ol[i]), "returned value of the object is " + o.ToString() + " --> wrong");
			}
		}
		#endregion
		
		#region round trips
		[Test, Category("Enum Tests")]
		public void TestEnumPropertyRoundTrip(){
			Init();
			// DayOfWeek.Friday is boxed into ObjectVal as an enum value.
			_objSerializer.Serialize(_testFile, new SimpleObject(1, DayOfWeek.Friday));

			object o = _objSerializer.DeSerialize(_testFile);
			// Equality of boxed enums checks the type, so a value read back as a plain int would
			// not equal Friday.
			Assert.AreEqual(DayOfWeek.Friday, ((SimpleObject)o).ObjectVal);
		}

		/// <summary>
		/// Nested types used only by the primary-key round trip, marked with the serializer's
		/// PrimaryKey and PrimKeyRef attributes.
		/// </summary>
		public class KeyedObject { [PrimaryKey] public int Id { get; set; } }
		public class KeyRefObject { [PrimKeyRef] public KeyedObject Ref { get; set; } }

		[Test, Category("SimpleObject Tests")]
		public void TestPrimaryKeyRefRoundTrip(){
			Init();
			KeyRefObject obj = new KeyRefObject();
			obj.Ref = new KeyedObject();
			obj.Ref.Id = 7;
			_objSerializer.Serialize(_testFile, obj);

			object o = _objSerializer.DeSerialize(_testFile);
			// The referenced object must come back through the PrimKeyRef-marked property with Id
			// still 7.
			Assert.AreEqual(7, ((KeyRefObject)o).Ref.Id);
		}

		[Test, Category("SimpleObject in ArraysList Tests")]
		public void TestEmptyArrayListInArrayListRoundTrip(){
			Init();
			ArrayList al = new ArrayList();
			// An empty list placed first checks that it is read back as its own element without
			// swallowing or shifting the next ones; ol[2] must still be 2.
			al.Add(new ArrayList());
			al.Add(1);
			al.Add(2);

			_objSerializer.Serialize(_testFile, al);
			ArrayList ol = (ArrayList)_objSerializer.DeSerialize(_testFile);
			Assert.AreEqual(3, ol.Count);
			Assert.AreEqual(2, ol[2]);
		}

		[Test, Category("SimpleObject in ArraysList Tests")]
		public void TestDateTimeAndDoubleRoundTripAcrossCultures(){
			Init();
			ArrayList al = new ArrayList();
			// Includes 123 milliseconds, so a format that drops sub-second parts fails the
			// comparison.
			al.Add(new DateTime(2026, 12, 18, 21, 58, 16, 123));
			// 0.1 + 0.2 is 0.30000000000000004, a double that round-trips only when written with
			// full precision.
			al.Add(0.1 + 0.2);
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try{
				// Writing under de-DE, which uses a comma as decimal separator, and reading under
				// en-US fails unless the stored number and date text is culture-independent.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				_objSerializer.Serialize(_testFile, al);
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
				ArrayList ol = (ArrayList)_objSerializer.DeSerialize(_testFile);
				Assert.AreEqual(al[0], ol[0]);
				Assert.AreEqual(al[1], ol[1]);
			}
			finally{
				// Restoring the original culture keeps the change from leaking into later tests on
				// this thread.
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}
		#endregion
		
		#region arrays
		[Test,  Category("Array Tests")]
		public void TestArraySerialize(){
			Init();
			// The sample comparison depends on the elements staying in order 1 to 4.
			int[] ints = new int[]{1,2,3,4};
			
			_objSerializer.Serialize(_testFile, ints);	
			StreamReader sr = new StreamReader(_testFile);
			try{
				Assert.IsTrue(sr.ReadToEnd() == _arraySampleXML);
			}
			finally{
				sr.Close();
			}		
		}
		
		[Test,  Category("Array Tests")]
		public void TestArrayDeSerialize(){
			Init();
			int[] ints = new int[]{1,2,3,4};

			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_arraySampleXML);
			sw.Close();
			
			object o =  _objSerializer.DeSerialize(_testFile);
			// The result must come back as int[], not as object[] or a list.
			Assert.IsTrue (o is int[] , "returned object is of the wrong type (obj.GetType()=" + o.GetType().ToString());
			int[] oi = (int[])o;
			Assert.AreEqual(ints.Length, oi.Length);
			for (int i = 0; i < ints.Length; i++){
				Assert.IsTrue(ints[i].Equals(oi[i]), "returned value of the object is " + o.ToString() + " --> wrong");
			}
		}
		#endregion
		
		#region generic lists
		[Test, Category("Generic List Tests - serialize")]
		public void TestGenericListSerialize(){
			Init();
			//List of value types in generic list
			List<int> al = new List<int>();
			al.Add(1);
			al.Add(2);
			al.Add(3);
			al.Add(4);
			
			_objSerializer.Serialize(_testFile, al);	
			StreamReader sr = new StreamReader(_testFile);
			string outp = sr.ReadToEnd();
			try{
				Assert.IsTrue(outp == _listGenericSampleXML);
			}
			finally{
				sr.Close();
			}		
		}
		
		[Test, Category("Generic List Tests - deserialize")]
		public void TestGenericListDeSerialize(){
			Init();
			//List of value types in generic list
			List<int> al = new List<int>();
			al.Add(1);
			al.Add(2);
			al.Add(3);
			al.Add(4);

			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_listGenericSampleXML);
			sw.Close();
			
			object o =  _objSerializer.DeSerialize(_testFile);
			// The generic type argument must survive: an ArrayList or List<object> fails here.
			Assert.IsTrue (o is List<int> , "returned object is of the wrong type (obj.GetType()=" + o.GetType().ToString());
			List<int> ol = (List<int>)o;
			Assert.AreEqual(al.Count, ol.Count);
			for (int i = 0; i < al.Count; i++){
				Assert.IsTrue(al[i].Equals(ol[i]), "returned value of the object is " + o.ToString() + " --> wrong");
			}
		}
		#endregion
		
		#region generic dictionaries
		[Test, Category("Generic Dict Tests - serialize")]
		public void TestGenericDictSerialize(){
			Init();
			// All four keys map to the same value, so only the keys tell the entries apart.
			Dictionary<int, string> al = new Dictionary<int, string>();
			al.Add(1, "test1");
			al.Add(2, "test1");
			al.Add(3, "test1");
			al.Add(4, "test1");
			
			_objSerializer.Serialize(_testFile, al);	
			StreamReader sr = new StreamReader(_testFile);
			string outp = sr.ReadToEnd();
			try{
				// Exact text comparison relies on the dictionary enumerating its entries in the
				// same order as the sample.
				Assert.IsTrue(outp == _dictGenericSampleXML);
			}
			finally{
				sr.Close();
			}		
		}
		
		[Test, Category("Generic Dictionary Tests - deserialize")]
		public void TestGenericDictDeSerialize(){
			Init();
			Dictionary<int ,string> al = new Dictionary<int, string>();
			al.Add(1, "test1");
			al.Add(2, "test1");
			al.Add(3, "test1");
			al.Add(4, "test1");

			StreamWriter sw = new StreamWriter (_testFile);
			sw.Write(_dictGenericSampleXML);
			sw.Close();
			
			object o =  _objSerializer.DeSerialize(_testFile);
			Assert.IsTrue (o is Dictionary<int, string> , "returned object is of the wrong type (obj.GetType()=" + o.GetType().ToString());
			Dictionary<int, string> ol = (Dictionary<int, string>)o;
			Assert.AreEqual(al.Count, ol.Count);
			// Looking up each key makes this check independent of the order in which entries come
			// back.
			foreach (int key in al.Keys){
				Assert.IsTrue(ol.ContainsKey(key) && al[key].Equals(ol[key]), "returned value of the object is " + o.ToString() + " --> wrong");
			}
		}
		#endregion

		[TearDown]
		public void Dispose(){
			_objSerializer = null;
		}
	}
}
