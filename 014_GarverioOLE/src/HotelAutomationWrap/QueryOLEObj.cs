/*
 * Wraps a COM Hotel.QuerySQL cursor. The constructors only store the automation instance, the
 * database type and the SQL text. Execute asks the automation object for a cursor on the main or
 * configuration database. Navigation and field readers then work on that cursor, so Execute must
 * run first. Locate returns false before that, while the other readers fail on the null cursor.
 * Subclasses build or pass the SQL and default to the Azienda database.
 */
using Garverio.OLE.Properties;
using System;
using System.Linq;
using System.Runtime.InteropServices;

using Hotel;

namespace Garverio.OLE.HotelAutomationWrap
{
    /****************************************************************
    * class QueryOLEObj
    * Classe di base dell eserguzioni di query delcarativi
    * 
    */

    public abstract class QueryOLEObj : BaseOLEObject
    {
        /// <summary>
        /// COM automation object that creates the cursors.
        /// </summary>
        private Hotel.HotelAutomation _haInstance;
        HotelDBType _dbType;

        /// <summary>
        /// Null until Execute succeeds and replaced on every later call.
        /// </summary>
        private Hotel.QuerySQL _qry;
        private string _sql;


        public QueryOLEObj(Hotel.HotelAutomation haInstance, HotelDBType dbType, string sql)
        {
            _haInstance = haInstance;
            _dbType = dbType;
            _qry = null;
            _sql = sql;
        }

        /// <summary>
        /// Takes the COM instance from the wrapper's HotelAutomationInstance property.
        /// </summary>
        public QueryOLEObj(HotelAutomationObj haObj, HotelDBType dbType, string sql)
        {
            _haInstance = haObj.HotelAutomationInstance;
            _dbType = dbType;
            _qry = null;
            _sql = sql;
        }

        /// <summary>
        /// If a cursor is still held when the object is collected, its COM reference is released.
        /// </summary>
        ~QueryOLEObj()
        {
            if (_qry != null && Marshal.IsComObject(_qry))
                Marshal.ReleaseComObject(_qry);
            _qry = null;
        }

        //----------------------------------------------------------------
        public bool Locate(string keyField, object keyValue)
        {
            try
            {
                if (_qry != null)
                    return _qry.Locate(keyField, keyValue);
                else
                    return false;
            }
            catch (Exception exc)
            {
                // Failures come back as a plain Exception carrying only the original message.
                throw new Exception(exc.Message);
            }
        }

        public void Execute()
        {
            // The previous cursor is released before a new one is requested, so repeated calls do
            // not hold several COM references.
            if (_qry != null && Marshal.IsComObject(_qry))
                Marshal.ReleaseComObject(_qry);
            _qry = null;
            // HOTEL takes the Azienda branch because it has the same value. Global throws with the
            // type in the message, and the object is left with no cursor.
            switch (_dbType)
            {
                case HotelDBType.Azienda:
                    _qry =  _haInstance.get_QuerySQL(_sql);                    
                    break;
                case HotelDBType.Config:
                    _qry =  _haInstance.get_CfgQuerySQL(_sql);
                    break;
                default:
                    throw new Exception(ResourcesData.ERR_DB_OPERATION_NOTALLOWED + " - QueryObj.Execute() - " + _dbType);
            }            
        }

        //----------------------------------------------------------------
        public void First()
        {
            // First and Next assume Execute has already set the cursor.
            _qry.First();
        }

        public void Next()
        {
            _qry.Next();
        }


        //----------------------------------------------------------------
        public bool Bof()
        {
            return _qry.Bof;
        }


        //----------------------------------------------------------------
        public bool Eof()
        {
            return _qry.Eof;
        }

        //----------------------------------------------------------------
        public int RecordCount()
        {
            return _qry.RecordCount;
        }

        //----------------------------------------------------------------
        public string GetFieldValue(string fieldName, string defValue)
        {
            // A null field value returns defValue; Convert.ToString turns DBNull into "" rather
            // than defValue.
            object val = _qry[fieldName];
            if (val != null)
                return Convert.ToString(val);
            else
                return defValue;
        }

        //----------------------------------------------------------------
        public int GetFieldValue(string fieldName, int defValue)
        {
            object val = _qry[fieldName];
            // Null, empty or whitespace values return defValue, for example "  " gives defValue
            // and "12" gives 12. Other text goes to Convert.ToInt32, which throws if the text is
            // not a number.
            if (val != null && (Convert.ToString(val)).Trim() != "")
                return Convert.ToInt32(val);
            else
                return defValue;
        }

        //----------------------------------------------------------------
        public double GetFieldValue(string fieldName, double defValue)
        {
            object val = _qry[fieldName];
            if (val != null && (Convert.ToString(val)).Trim() != "")
                return Convert.ToDouble(val);
            else
                return defValue;
        }


        //----------------------------------------------------------------
        public double GetFieldValue(string fieldName, double defValue, int nDecimals)
        {
            // Math.Round uses its default midpoint rounding to even: 3.14159 with 2 decimals gives
            // 3.14, and 2.5 with 0 decimals gives 2.
            return Math.Round(GetFieldValue(fieldName, defValue), nDecimals);
        }


        //----------------------------------------------------------------
        public decimal GetFieldValue(string fieldName, decimal defValue)
        {
            object val = _qry[fieldName];
            // Same blank-value rule as the int and double overloads, converting with
            // Convert.ToDecimal.
            if (val != null && (Convert.ToString(val)).Trim() != "")
                return Convert.ToDecimal(val);
            else
                return defValue;
        }
    }


    /****************************************************************
    * Classi speciali per l esecizione delle query declarative
    */

    public class SelectOLEQuery : QueryOLEObj
    {
        /// <summary>
        /// The SELECT text is built once here from the table name and conditions, and Open runs it
        /// with Execute.
        /// </summary>
        public SelectOLEQuery(HotelAutomationObj haInstance, String tableName, params string[] conditions)
            : base(haInstance, HotelDBType.Azienda, OLEUtils.BuildSelectSQL(tableName, conditions))
        { }

        public SelectOLEQuery(HotelAutomationObj haInstance, HotelDBType dbType, String tableName, params string[] conditions)
            : base(haInstance, dbType, OLEUtils.BuildSelectSQL(tableName, conditions))
        { }

        public void Open()
        {
            this.Execute();
        }
    }


    // ---------------------
    public class DeleteOLEQuery : QueryOLEObj
    {
        /// <summary>
        /// Only the DELETE text is built here; it runs when the caller invokes Execute.
        /// </summary>
        public DeleteOLEQuery(HotelAutomationObj haInstance, string tableName, params string[] conditions)
            : base(haInstance, HotelDBType.Azienda, OLEUtils.BuildDeleteSQL(tableName, conditions))
        { }

        public DeleteOLEQuery(HotelAutomationObj haInstance, HotelDBType dbType, string tableName, params string[] conditions)
            : base(haInstance, dbType, OLEUtils.BuildDeleteSQL(tableName, conditions))
        { }
    }



    // ---------------------
    public class ExecuteOLEQuery : QueryOLEObj
    {
        /// <summary>
        /// The SQL text is passed through unchanged.
        /// </summary>
        public ExecuteOLEQuery(HotelAutomationObj haInstance, string sql)
            : base(haInstance, HotelDBType.Azienda, sql)
        { }

        public ExecuteOLEQuery(HotelAutomationObj haInstance, HotelDBType dbType, string sql)
         : base(haInstance, dbType, sql)
        { }
    }



    // ---------------------
    public class GenericOLEQuery : QueryOLEObj
    {
        /// <summary>
        /// Same as ExecuteOLEQuery, plus an Open method that calls Execute.
        /// </summary>
        public GenericOLEQuery(HotelAutomationObj haInstance, string sql)
            : base(haInstance, HotelDBType.Azienda, sql)
        { }

        public GenericOLEQuery(HotelAutomationObj haInstance, HotelDBType dbType, string sql)
         : base(haInstance, dbType, sql)
        { }

        //----------------------------------------------------------------
        public void Open()
        {
            this.Execute();
        }
    }
}
