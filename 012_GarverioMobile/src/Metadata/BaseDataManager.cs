/*
 * Holds a raw data string and a name-to-value parameter table, and answers typed lookups against
 * that table with a caller-supplied default. Nothing here fills _parameters, so until a derived
 * class adds entries every getter returns its default. Lookups use the dictionary's default
 * case-sensitive comparer.
 */
using System.Collections.Generic;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public abstract class BaseDataManager
    {
        protected string _rawData;
        protected Dictionary<string, string> _parameters;

        public BaseDataManager(string data)
        {
            _rawData = data;
            _parameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// Both a missing name and a value that Convertions.StringToIntDef cannot parse, such as
        /// "12.5" or "abc", yield defValue. With an empty table a null paramName also returns
        /// defValue, while a filled table throws from TryGetValue.
        /// </summary>
        public virtual int GetIntParam(string paramName, int defValue)
        {
            if (_parameters.Count > 0)
            {
                string sValue;
                if (_parameters.TryGetValue(paramName, out sValue))
                {
                    return Convertions.StringToIntDef(sValue, defValue);
                }
                else
                {
                    return defValue;
                }
            }
            else
            {
                return defValue;
            }
        }

        public virtual string GetStringParam(string paramName, string defValue)
        {
            if (_parameters.Count > 0)
            {
                string sValue;
                if (_parameters.TryGetValue(paramName, out sValue))
                {
                    return sValue;
                }
                else
                {
                    return defValue;
                }
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Only the exact lowercase value "si" reads as true. Any other stored value, including
        /// "Si" or "true", reads as false rather than falling back to defValue.
        /// </summary>
        public virtual bool GetBoolParam(string paramName, bool defValue)
        {
            if (_parameters.Count > 0)
            {
                string sValue;
                if (_parameters.TryGetValue(paramName, out sValue))
                {
                    return sValue == "si";
                }
                else
                {
                    return defValue;
                }
            }
            else
            {
                return defValue;
            }
        }
    }
}
