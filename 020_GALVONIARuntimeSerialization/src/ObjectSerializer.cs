/*
 * Converts object graphs to and from XML by reflection. Serialize writes each value as a
 * primitive, list or object element carrying type and assembly attributes, and recurses through
 * public properties and enumerable items. A property marked PrimKeyRef is written as a
 * primaryKeyRef element that holds only the referenced object's primary key. Deserializing walks
 * an XmlTextReader forward only: DeSerializeElementData dispatches on the element name, while
 * DeSerializeObject, DeSerializeObjectList and DeSerializeObjectDictionary consume child nodes and
 * leave the reader where the caller continues, with a null result marking an end element.
 * Instances come from the builder delegates, and primary key property lookups are cached per type
 * in _typePrimKeyCache for both directions.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Reflection;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

using NLog;

namespace GALVONIA.Runtime.Serialization
{
	public class ObjectSerializer
	{
		/// <summary>
		/// Called for list and object elements with the resolved type (the generic type definition
		/// for generic types) and the element's attributes; for an array type the result must be an
		/// ArrayList, because DeSerializeElementData casts it to one.
		/// </summary>
		public delegate object InstanceBuilderDelegate(Type t, StringDictionary attributes);
		/// <summary>
		/// Called for primaryKeyRef elements with the key already converted to the type of the
		/// target type's PrimaryKey property.
		/// </summary>
		public delegate object PrimKeyInstanceBuilderDelegate(Type t, object key, StringDictionary attributes);
		private static Logger _logger = LogManager.GetLogger("GALVONIA.Runtime.Serialization.ObjectSerializer");
		/// <summary>
		/// Maps a Type to the PropertyInfo of its first PrimaryKeyAttribute property; filled lazily
		/// by GetPrimaryKeyProp.
		/// </summary>
		private Hashtable _typePrimKeyCache = new Hashtable();

		public ObjectSerializer()
		{
		}

		public void Serialize(Stream stream, object objToSerialize)
		{
			_logger.Debug("ObjectSerializer.Serialize - stream=" + stream.ToString() + "; obj=" + objToSerialize.ToString());
			XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
			writer.WriteStartDocument(true);
			this.Serialize(writer, objToSerialize);
			// The writer is flushed but not closed, since closing an XmlTextWriter also closes the
			// caller's stream.
			writer.Flush();
		}

		public void Serialize(string path, object objToSerialize)
		{
			_logger.Debug("ObjectSerializer.Serialize - path=" + path + "; obj=" + objToSerialize.ToString());
			XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8);
			try
			{
				writer.WriteStartDocument(true);
				this.Serialize(writer, objToSerialize);
			}
			finally
			{
				writer.Close();
			}
		}

		public object DeSerialize(string path)
		{
			_logger.Debug("ObjectSerializer.DeSerialize - path=" + path);
			return this.DeSerialize(path, DefaultInstanceBuilder, DefaultPrimKeyInstanceBuilder);
		}

		public object DeSerialize(string path, InstanceBuilderDelegate instanceBuilder, PrimKeyInstanceBuilderDelegate primKeyBuilder)
		{
			_logger.Debug("ObjectSerializer.DeSerialize - path=" + path + "; instBuilder=" + instanceBuilder + "; primKeyBuilder=" + primKeyBuilder);
			XmlTextReader reader = null;
			try
			{
				reader = new XmlTextReader(path);
				// No external resources are resolved, and whitespace nodes are dropped; the
				// readers below treat any non-element node between children as an end, so
				// indentation must not surface as nodes.
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				return this.DeSerialize(reader, instanceBuilder, primKeyBuilder);
			}
			finally
			{
				if(reader != null)
					reader.Close();
			}
		}

		public object DeSerialize(Stream stream, InstanceBuilderDelegate instanceBuilder, PrimKeyInstanceBuilderDelegate primKeyBuilder)
		{
			_logger.Debug("ObjectSerializer.DeSerialize - stream=" + stream.ToString() + "; instBuilder=" + instanceBuilder + "; primKeyBuilder=" + primKeyBuilder);
			XmlTextReader reader = null;
			try
			{
				reader = new XmlTextReader(stream);
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				return this.DeSerialize(reader, instanceBuilder, primKeyBuilder);
			}
			finally
			{
				if(reader != null)
					reader.Close();
			}
		}
		
		/// <summary>
		/// For a generic type, "type" holds the generic definition and each type argument goes into
		/// a numbered pair: List&lt;int&gt; gives type="System.Collections.Generic.List`1" plus
		/// type1="System.Int32", each with the short name of its assembly.
		/// </summary>
		protected void WriteTypeInfoAttributes(XmlTextWriter writer, Type typeToWrite)
		{
			_logger.Debug("ObjectSerializer.WriteTypeInfoAttributes - writer=" + writer.ToString() + "; typeToWrite=" + typeToWrite.ToString());
			string[] assemblies;
			string[] args;
			if(typeToWrite.IsGenericType)
			{
				Type gentype = typeToWrite.GetGenericTypeDefinition();
				Type[] typeArgs = typeToWrite.GetGenericArguments();
				assemblies = new string[typeArgs.Length + 1];
				args = new string[typeArgs.Length + 1];
				assemblies[0] = gentype.Assembly.GetName().Name;
				args[0] = gentype.FullName;
				for(int i=0; i<typeArgs.Length; i++)
				{
					assemblies[i + 1] = typeArgs[i].Assembly.GetName().Name;
					args[i + 1] = typeArgs[i].ToString();
				}
			}
			else
			{
				assemblies = new string[]{typeToWrite.Assembly.GetName().Name};
				args = new string[]{typeToWrite.ToString()};
			}
			
			writer.WriteAttributeString("type", args[0]);
			writer.WriteAttributeString("assembly", assemblies[0]);

			for(int i=1; i<assemblies.Length; i++)
			{
				writer.WriteAttributeString("type" + i.ToString(), args[i]);
				writer.WriteAttributeString("assembly" + i.ToString(), assemblies[i]);
			}
		}

		/// <summary>
		/// A null value writes nothing, so null list items vanish and a null property leaves an
		/// empty property element.
		/// </summary>
		protected void Serialize(XmlTextWriter writer, object objToSerialize)
		{
			_logger.Debug("ObjectSerializer.Serialize - writer=" + writer.ToString() + "; obj=" + objToSerialize);
			if(objToSerialize != null)
			{
				Type objectType = objToSerialize.GetType();
			
				// Strings are caught here, before the IEnumerable test, so they are not written as
				// character lists.
				if(objectType.IsPrimitive || objectType == typeof(string) || objectType.IsEnum
					|| objectType == typeof(DateTime) || objectType == typeof(decimal))
				{
					writer.WriteStartElement("primitive");
					this.WriteTypeInfoAttributes(writer, objectType);

					// DateTime uses the round-trip "o" format and double/float use "R", matching
					// the RoundtripKind parse and the invariant-culture Convert.ChangeType used
					// when reading.
					if(objToSerialize is DateTime)
						writer.WriteAttributeString("value", ((DateTime)objToSerialize).ToString("o", CultureInfo.InvariantCulture));
					else if(objToSerialize is double || objToSerialize is float)
						writer.WriteAttributeString("value", ((IFormattable)objToSerialize).ToString("R", CultureInfo.InvariantCulture));
					else
						writer.WriteAttributeString("value", Convert.ToString(objToSerialize, CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
				else if(objToSerialize is IEnumerable)
				{
					writer.WriteStartElement("list");
					this.WriteTypeInfoAttributes(writer, objectType);

					IEnumerator enumerator = ((IEnumerable)objToSerialize).GetEnumerator();
					while(enumerator.MoveNext())
					{
						this.Serialize(writer, enumerator.Current);
					}
					writer.WriteEndElement();
				}
				else
				{
					writer.WriteStartElement("object");			
					this.WriteTypeInfoAttributes(writer, objectType);

					PropertyInfo[] propInfos = objectType.GetProperties();

					foreach(PropertyInfo propInfo in propInfos)
					{
						_logger.Debug("ObjectSerializer.Serialize - " + propInfo.MemberType.ToString() + " " + propInfo.Name.ToString());

						if(propInfo.GetCustomAttributes(typeof(IgnoreAttribute), true).Length == 0)
						{
							writer.WriteStartElement("property");
							writer.WriteAttributeString("name", propInfo.Name);
					
							object propValue = propInfo.GetValue(objToSerialize, null);

							// A property returning its own owner would recurse without end; it
							// becomes an empty property element, so on reading it keeps its
							// constructed value.
							if(propValue != objToSerialize)
							{
								object[] primKeyRefAttributes = propInfo.GetCustomAttributes(typeof(PrimKeyRefAttribute), true);
								// Only the referenced object's primary key is stored; if its type
								// has no PrimaryKey property or the key is null, the property
								// element stays empty.
								if(primKeyRefAttributes.Length > 0 && propValue != null)
								{
									_logger.Debug("ObjectSerializer.Serialize - PRIMKEY - value=" + propValue.ToString());
									object primKeyObj = this.GetPrimaryKey(propValue);

									if(primKeyObj != null)
									{
										writer.WriteStartElement("primaryKeyRef");
										writer.WriteAttributeString("value", Convert.ToString(primKeyObj, CultureInfo.InvariantCulture));
										this.WriteTypeInfoAttributes(writer, propValue.GetType());
										writer.WriteEndElement();
									}
								}
								else if(propValue != null)
								{
									_logger.Debug("ObjectSerializer.Serialize - normal - value=" + propValue.ToString());
									this.Serialize(writer, propValue);
								}
							}

							writer.WriteEndElement();
						}
					}
					
					writer.WriteEndElement();
				}
			}
		}

		protected object GetPrimaryKey(object obj)
		{
			_logger.Debug("ObjectSerializer.GetPrimaryKey - obj=" + obj.ToString());
			PropertyInfo primKeyProp = this.GetPrimaryKeyProp(obj.GetType());
			if(primKeyProp == null)
				return null;

			return primKeyProp.GetValue(obj, null);
		}

		/// <summary>
		/// Returns the first property carrying PrimaryKeyAttribute, or null. Only hits are cached,
		/// so a type without one is rescanned on each call.
		/// </summary>
		protected PropertyInfo GetPrimaryKeyProp(Type objType)
		{
			_logger.Debug("ObjectSerializer.GetPrimaryKeyProp - objType=" + objType.ToString());
			if(!_typePrimKeyCache.Contains(objType))
			{
				PropertyInfo[] propInfos = objType.GetProperties();

				foreach(PropertyInfo propInfo in propInfos)
				{
					object[] primKeyRefAttributes = propInfo.GetCustomAttributes(typeof(PrimaryKeyAttribute), true);
					if(primKeyRefAttributes.Length > 0)
					{
						_typePrimKeyCache.Add(objType, propInfo);
						return propInfo;
					}
				}

				return null;
			}
			else
				return (PropertyInfo)_typePrimKeyCache[objType];
		}

		/// <summary>
		/// Reads forward to the first node that yields a value, normally the root element; the
		/// declaration and other nodes give null and are skipped.
		/// </summary>
		protected object DeSerialize(XmlTextReader reader, InstanceBuilderDelegate instanceBuilder, PrimKeyInstanceBuilderDelegate primKeyBuilder)
		{
			_logger.Debug("ObjectSerializer.DeSerialize - reader=" + reader.ToString() + "; instBuilder=" + instanceBuilder + "; primKeyBuilder=" + primKeyBuilder);

			try
			{
				object retObj = null;

				while(reader.Read())
				{
					retObj = DeSerializeElementData(reader, instanceBuilder, primKeyBuilder);
					if(retObj != null)
						return retObj;
				}
			}
			finally
			{
			}
			return null;
		}

		/// <summary>
		/// Collects all attributes (StringDictionary stores keys in lower case) and resolves the
		/// type from the named assembly, then the executing assembly, then a scan of the named
		/// assembly's types by FullName. Leaves the reader on the last attribute, so callers read
		/// IsEmptyElement and Depth first.
		/// </summary>
		protected StringDictionary ReadAttributeInfos(XmlTextReader reader, out Type dataType, out string propName, out string dataValue)
		{
			_logger.Debug("ObjectSerializer.ReadAttributeInfos - reader=" + reader.ToString());
			dataType = null;
			propName = "";
			dataValue = "";
			string asmName = "";
			string typeName = "";

			StringDictionary attribDict = new StringDictionary();

			if(reader.MoveToFirstAttribute())
			{
				do
				{
					if(reader.Name == "assembly") // keyname
						asmName = reader.Value;
					if(reader.Name == "type") // keyname
						typeName = reader.Value;
					if(reader.Name == "value")
						dataValue = reader.Value;
					if(reader.Name == "name")
						propName= reader.Value;

					attribDict.Add(reader.Name, reader.Value);
				
				}while(reader.MoveToNextAttribute ());
			}

			if(asmName != "" && typeName != "")
			{
				Assembly asm = null;
				try
				{
					asm = Assembly.Load(asmName);
					dataType = asm.GetType(typeName, true);
				}
				catch(Exception)
				{
					try
					{
						dataType = Assembly.GetExecutingAssembly().GetType(typeName, true);
					}
					catch(Exception e)
					{
						// If the named assembly itself failed to load there is nothing to scan and
						// the error is rethrown; if the scan finds no match, dataType stays null.
						if(asm == null)
							throw new Exception("ObjectSerializer.ReadAttributeInfos - not able to load type " + typeName + " from assembly " + asmName, e);
						Type[] types = asm.GetTypes();
						foreach(Type t in types)
						{
							if(t.FullName == typeName)
							{
								dataType = t;
								break;
							}
						}
					}
				}
			}
			
			_logger.Debug("ObjectSerializer.ReadAttributeInfos - reader=" + reader.ToString() + "; dataType=" + dataType + "; propName=" + propName.ToCharArray() + "; dataValue=" + dataValue.ToCharArray() + "; <-return=" + attribDict.ToString());

			return attribDict;
		}

		/// <summary>
		/// Fills objectToFill from its property children until the &lt;/object&gt; whose depth
		/// equals returnDepth, the opening tag's depth; nested objects end at deeper levels and are
		/// consumed by recursive calls. E.g. a root object at depth 0 has properties at 1 and
		/// nested objects at 2.
		/// </summary>
		protected object DeSerializeObject(XmlTextReader reader, object objectToFill, int returnDepth, InstanceBuilderDelegate instanceBuilder, PrimKeyInstanceBuilderDelegate primKeyBuilder)
		{
			_logger.Debug("ObjectSerializer.DeSerializeObject - reader=" + reader.ToString() + "; objectToFill=" + objectToFill.ToString() + "; returnDepth=" + returnDepth.ToString() + "; instanceBuilder=" + instanceBuilder + "; primKeyBuilder=" + primKeyBuilder);

			try
			{
				while(reader.Read())
				{
					if(reader.NodeType == XmlNodeType.Element)
					{
						if(reader.Name ==  "property")
						{
							string propName = "";
							string dataValue = "";
							// Captured before ReadAttributeInfos moves onto an attribute, where
							// IsEmptyElement would be false.
							bool isEmptyElement = reader.IsEmptyElement;
							Type dataType;

							StringDictionary attribDict = this.ReadAttributeInfos(reader, out dataType, out propName, out dataValue);

							// An empty property element stands for a null, self-referencing or
							// key-less value, so the property keeps its constructed value.
							if(!isEmptyElement)
							{
								PropertyInfo propInfo = objectToFill.GetType().GetProperty(propName);
								// Steps into the property's single child element, which
								// DeSerializeElementData turns into a value.
								reader.Read();
								object dataObj = this.DeSerializeElementData(reader, instanceBuilder, primKeyBuilder);

								if(dataObj != null)
								{
									propInfo.SetValue(objectToFill, dataObj, null);										
								}
							}
						}
					}

					if(reader.NodeType == XmlNodeType.EndElement)
					{
						if(reader.Name == "object" && reader.Depth == returnDepth)
							return objectToFill;
					}
				}
				_logger.Debug("ObjectSerializer.DeSerializeObject <-return=" + objectToFill.ToString());
				return objectToFill;
			}
			finally
			{
			}
		}

		/// <summary>
		/// For list and object elements the children are consumed, leaving the reader on the
		/// closing tag; primitive and primaryKeyRef leave it on their last attribute. End elements,
		/// unknown names and other nodes return null, which list readers use as their end marker.
		/// </summary>
		protected object DeSerializeElementData(XmlTextReader reader, InstanceBuilderDelegate instanceBuilder, PrimKeyInstanceBuilderDelegate primKeyBuilder)
		{
			_logger.Debug("ObjectSerializer.DeSerializeElementData - reader=" + reader.ToString() + "; instanceBuilder=" + instanceBuilder + "; primKeyBuilder=" + primKeyBuilder);
			try
			{
				XmlNodeType nType = reader.NodeType;
				string name = reader.Name;
				object retObj = null;
				switch(nType)
				{
				   case XmlNodeType.Element:
				   string typeName = "";
				   string dataValue = "";
				   int depth = reader.Depth;
				   bool isEmptyElement = reader.IsEmptyElement;
				   Type dataType;


				   StringDictionary attribDict = this.ReadAttributeInfos(reader, out dataType, out typeName, out dataValue);
				   
				   // Each branch undoes Serialize's formatting: strings as is, DateTime parsed
				   // with its Kind, enums by the name Convert.ToString wrote, anything else
				   // through Convert.ChangeType.
				   if(name == "primitive")
				   {
						if(typeof(string) == dataType)
							return dataValue;
						else if(typeof(DateTime) == dataType)
							return DateTime.Parse(dataValue, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
						else if(dataType.IsEnum)
							return Enum.Parse(dataType, dataValue);
						else
							return Convert.ChangeType(dataValue, dataType, CultureInfo.InvariantCulture);
				   }
				   else
				   {
					  try
					  {

						  if(name == "list")
						  {
							   object dataObj = null;
							   // An int[] element gets an ArrayList from the default builder, is
							   // filled with boxed ints and is then copied by ToArray(typeof(int))
							   // into an int[].
							   dataObj = instanceBuilder(dataType, attribDict);
							   if(isEmptyElement)
							   {
									if(dataType.IsArray)
										return ((ArrayList)dataObj).ToArray(dataType.GetElementType());
									_logger.Debug("ObjectSerializer.DeSerializeElementData <-return-objectToFill1=" + dataObj.ToString());
									return dataObj;
							   }
							   
							   retObj = this.DeSerializeObjectList(reader, dataObj, instanceBuilder, primKeyBuilder);
							   if(dataType.IsArray)
							   {
									ArrayList list = (ArrayList)dataObj;
									retObj =  list.ToArray(dataType.GetElementType());
							   }
							   
							   _logger.Debug("ObjectSerializer.DeSerializeElementData <-return-retObj1=" + retObj.ToString());
							   return retObj;
						  }
						  else if(name == "object")
						  {
							  object dataObj = instanceBuilder(dataType, attribDict);
							  if(isEmptyElement)
								return dataObj;
							  // depth is the opening tag's depth, taken before ReadAttributeInfos
							  // moved the reader.
							  object retObjDD = this.DeSerializeObject(reader, dataObj, depth, instanceBuilder, primKeyBuilder);
							  _logger.Debug("ObjectSerializer.DeSerializeElementData <-return-DeSerializeObject=" + retObjDD.ToString());
							  return retObjDD;
						  }
						  else if(name == "primaryKeyRef")
						  {
								PropertyInfo primKeyProp = this.GetPrimaryKeyProp(dataType);
								// The key text is converted to the PrimaryKey property's type
								// before primKeyBuilder sees it.
								object dataObj = primKeyBuilder(dataType, Convert.ChangeType(dataValue, primKeyProp.PropertyType, CultureInfo.InvariantCulture), attribDict);
								_logger.Debug("ObjectSerializer.DeSerializeElementData <-return-objectToFill2=" + dataObj.ToString());
								return dataObj;
						  }
					  }
					  catch(Exception e)
					  {
						  throw e;
					  }
				   }
					break;
				   // This null tells DeSerializeObjectList that its list has closed.
				   case XmlNodeType.EndElement:
					_logger.Debug("ObjectSerializer.DeSerializeElementData <-return-retObj2=" + retObj);
					return retObj;
				   default:
					break;
				}
				_logger.Debug("ObjectSerializer.DeSerializeElementData <-return=null");
				return null;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Adds each child value to listToFill until a node yields null, normally &lt;/list&gt;,
		/// where the reader is left. Dictionaries go to DeSerializeObjectDictionary, since their
		/// items are key/value entries.
		/// </summary>
		protected object DeSerializeObjectList(XmlTextReader reader, object listToFill, InstanceBuilderDelegate instanceBuilder, PrimKeyInstanceBuilderDelegate primKeyBuilder)
		{
			_logger.Debug("ObjectSerializer.DeSerializeObjectList - reader=" + reader.ToString() + "; listToFill=" + listToFill.ToString() + "; instanceBuilder=" + instanceBuilder + "; primKeyBuilder=" + primKeyBuilder);
			
			
			object retObj = null;

			IList iList = listToFill as IList;
			IDictionary iDict = listToFill as IDictionary;
			if(iDict != null)
				return this.DeSerializeObjectDictionary(reader, iDict, instanceBuilder, primKeyBuilder);

			// Each recursive call consumes its element up to its own closing tag or last
			// attribute, so the next Read lands on the following sibling or </list>.
			do
			{
				if(!reader.Read())
					return listToFill;

				retObj = this.DeSerializeElementData(reader, instanceBuilder, primKeyBuilder);

				if(retObj != null)
				{
 					iList.Add(retObj);
				}
			}while(retObj != null);

			_logger.Debug("ObjectSerializer.DeSerializeObjectList <-return=" + listToFill.ToString());
			return listToFill;
		}

		/// <summary>
		/// The key is remembered until the next property, which stores its value under it, so Key
		/// must precede Value in each entry. Inner lists are consumed by recursive calls, so the
		/// first &lt;/list&gt; this loop reads is the dictionary's own.
		/// </summary>
		protected object DeSerializeObjectDictionary(XmlTextReader reader, IDictionary dictToFill, InstanceBuilderDelegate instanceBuilder, PrimKeyInstanceBuilderDelegate primKeyBuilder)
		{
			_logger.Debug("ObjectSerializer.DeSerializeObjectDictionary - reader=" + reader.ToString() + "; dictToFill=" + dictToFill.ToString());
			object key = null;

			// every entry is a KeyValuePair object with the properties Key and Value
			while(reader.Read())
			{
				// Empty property elements are skipped, so an entry whose value was null is not
				// added.
				if(reader.NodeType == XmlNodeType.Element && reader.Name == "property" && !reader.IsEmptyElement)
				{
					// GetAttribute reads the name without leaving the element, so the next Read
					// steps into the child.
					string propName = reader.GetAttribute("name");
					reader.Read();
					object dataObj = this.DeSerializeElementData(reader, instanceBuilder, primKeyBuilder);
					if(propName == "Key")
						key = dataObj;
					else
						dictToFill[key] = dataObj;
				}
				else if(reader.NodeType == XmlNodeType.EndElement && reader.Name == "list")
					break;
			}
			return dictToFill;
		}

		/// <summary>
		/// Builds the object that a primaryKeyRef names, holding only its primary key.
		/// </summary>
		public object DefaultPrimKeyInstanceBuilder(Type t, object key, StringDictionary attributes)
		{
			// GetPrimaryKeyProp(t) is the property whose type DeSerializeElementData converted key
			// to, so SetValue receives a matching type.
			object obj = DefaultInstanceBuilder(t, attributes);
			this.GetPrimaryKeyProp(t).SetValue(obj, key, null);
			return obj;
		}

		/// <summary>
		/// Builds a closed generic type from the numbered type/assembly attributes, an ArrayList
		/// for arrays, or anything else through Activator.CreateInstance, which needs a public
		/// parameterless constructor or a value type.
		/// </summary>
		public static object DefaultInstanceBuilder(Type t, StringDictionary attributes)
		{
			_logger.Debug("ObjectSerializer.DefaultInstanceBuilder - t=" + t.ToString() + "; attributes=" + attributes.ToString());
			
			object returnObj = null;

			if(t.IsGenericTypeDefinition)
			{
				List<string> typeargList = new List<string>(5);
				List<string> typeargAssemblyList = new List<string>(5);

				// attributes.Count bounds the search for type1, type2, …; for
				// Dictionary<string,int> there are six attributes, so type1 to type6 are checked
				// and pairs 1 and 2 found.
				for(int i=0; i<attributes.Count; i++)
				{
					string typekey = "type" + (i+1).ToString();
					if(attributes.ContainsKey(typekey))
					{
						string typevalue = attributes[typekey];

						typekey = "assembly" + (i+1).ToString();
						if(attributes.ContainsKey(typekey))
						{
							typeargList.Add(typevalue);
							typeargAssemblyList.Add(attributes[typekey]);
						}
					}
				}

				Type[] typeargs = new Type[typeargList.Count];
				for(int i=0; i<typeargs.Length; i++)
				{
					try
					{
						// Type arguments are loaded only from their named assembly, without the
						// fallbacks ReadAttributeInfos uses.
						Assembly asm = Assembly.Load(typeargAssemblyList[i]);
						typeargs[i] = asm.GetType(typeargList[i], true);
					}
					catch(Exception e)
					{
						throw new Exception("ObjectSerializer.DefaultInstanceBuilder - not able to load type argument " + typeargList[i] + " of type " + t.ToString(), e);
					}
				}

				Type newType = t.MakeGenericType(typeargs);
				try
				{
					return System.Activator.CreateInstance(newType);
				}
				catch(Exception e)
				{
					throw new Exception("ObjectSerializer.DefaultInstanceBuilder - not able to create instance of type " + newType.ToString() + " with the System.Activator. Maybe the constructor is not accessible?", e);
				}

				return null;
			}
			else if(t.IsArray)
				returnObj = new ArrayList(64);
			else
			{
				try
				{
					returnObj = System.Activator.CreateInstance(t);
				}
				catch(Exception e)
				{
					throw new Exception("ObjectSerializer.DefaultInstanceBuilder - not able to create instance of type " + t.ToString() +" with the System.Activator. Maybe the constructor is not accessible?", e);
				}
			}
			return returnObj;
		}
	}
}
