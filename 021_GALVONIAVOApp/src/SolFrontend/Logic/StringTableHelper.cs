using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes;
using Lantavia.fo;

namespace GALVONIA.VO.App.SolFrontend.Logic
{
    /// <summary>
    /// Contains all texts within a StringTable for a application solution and 
    /// gives access to a recordset containing the same data as the stringtable
    /// </summary>
    internal class StringTableBuilder
    {
        static Dictionary<ushort, string> _idToText = new Dictionary<ushort, string>();
        static Dictionary<string, ushort> _textToId = new Dictionary<string, ushort>();

        

        public StringTableBuilder(IHermesDevice device)
        {

            device.Tag.Add("StringTable_Helper", this);
        }

        /// <summary>
        /// Adds a text with a generated free id and provides the generated id after the text has been added to the string table
        /// </summary>
        /// <param name="text">Text to add</param>
        /// <returns>Generated id for the added text</returns>
        public ushort AddText(string text)
        {
            if ( text == null ) return 0;

            // If the string already exist then return the id of the exiting text
            if (_textToId.ContainsKey(text))
            {
                return _textToId[text];
            }

            // Do until all ids have been checked.
            for ( ushort i = ushort.MaxValue; i >= 0; i-- )
            {
                // If the id is free, then add the text with the new id
                if( !_idToText.ContainsKey( i ) )
                {
                    _idToText.Add( i, text );
                    _textToId.Add( text, i );
                    
                    return i;
                }

                if(i == 0) throw new Exception( "No free ids left within the string tabel" );
            }
            return 0;
        }

        /// <summary>
        /// Adds a predefined id and text to the stringtable
        /// </summary>
        /// <param name="id">Predefined id</param>
        /// <param name="text">Text that should be added</param>
        public void AddTextAndId(string text, int id)
        {
            // Only add the text, if the requested id doesn't exist
            if ( !_idToText.ContainsKey( Convert.ToUInt16( id ) ) )
            {
                // Only add the string if there is still room within the string table
                if ( _idToText.Count < ushort.MaxValue )
                {
                    _idToText.Add(Convert.ToUInt16(id), text);
                    if (!_textToId.ContainsKey(text)) _textToId.Add(text, Convert.ToUInt16(id));
                    else
                    {
                        if (_textToId[text] != Convert.ToUInt16(id)) {
                            //Metemos un log para poder corregir el id
                            LANTAVIASingleton.Instance.Log("Id " + id + " ya utilizado en StringTable (" + text + "). Texto sustituido:" + _idToText[(ushort)id].ToString());
                        }
                    }

                }
                else throw new OverflowException("String table can only contain " + ushort.MaxValue + " texts");
            }
        }

        /// <summary>
        /// Provides the id for a specific text
        /// </summary>
        /// <param name="text">Text to get the id for</param>
        /// <returns>Id for the text</returns>
        public ushort GetTextId(string text)
        {
            
            if (_idToText.ContainsValue(text))
            {

                return _textToId[text];
            }
            else
            {

                if (_idToText.ContainsValue("LITERAL NO ENCONTRADO"))
                {
                    LANTAVIASingleton.Instance.Log("\"" + text + "\" was not found within string table");
                    return _textToId["LITERAL NO ENCONTRADO"];
                }
                else
                {
                    throw new ArgumentException("\"" + text + "\" was not found within string table");
                }
            }
        }
        /// <summary>
        /// Provides info whether a text exists within the string table
        /// </summary>
        /// <param name="text">Text to get info for</param>
        /// <returns>True - Text exist within string, otherwise false</returns>
        public bool ExistText(string text)
        {
            return _idToText.ContainsValue(text);
        }
        /// <summary>
        /// Provides info whether a id exists within the string table
        /// </summary>
        /// <param name="id">Id to get info for</param>
        /// <returns>True - Id exist within string, otherwise false</returns>
        public bool ExistId(ushort id)
        {
            return _idToText.ContainsKey(id);
        }
        
        static RecordSet _stringTable;
        static object _lockStringTable=new object();
        /// <summary>
        /// Provides a recordset containing the same data as this string table
        /// </summary>
        /// <returns>RecordSet containing the same data as this stringtable</returns>
        public RecordSet GetStringTable()
        {
            lock ( _lockStringTable )
            {
                if ( _stringTable == null ) CreateStringTable();

                return _stringTable;
            }
        }

        /// <summary>
        /// Creates a new RecordSet including all entries of this string table.
        /// </summary>
        void CreateStringTable()
        {
            RecordDataDefinition recDef = RecordDataDefinition.CreateStringTable();

            _stringTable = new RecordSet( 255, recDef, "StringTable_Default" );

            foreach ( ushort id in _idToText.Keys )
            {
                Record rec = new Record( _stringTable.Definition ); ;

                rec.Cells[0].Value = id;
                rec.Cells[1].Value = _idToText[id];

                _stringTable.Add( rec );
            }
        }

        internal object getIdOrText(string text)
        {
            if (_textToId.ContainsKey(text))
            {
                return _textToId[text];
            }
            else
            {
                return text;
            }
        }


    }



    ///// <summary>
    ///// Represents the default user options and default values for them
    ///// </summary>
    internal class UserOptions
    {
        private bool _orderItemsListShown = true;
        private bool _tablesKeybShown = true;

        /// <summary>
        /// True - Order items and action buttons are shown, otherwise they will be skipped during rendering
        /// </summary>

        public bool OrderItemsListShown { get { return _orderItemsListShown; } set { _orderItemsListShown = value; } }
        /// <summary>
        /// True - Tables are displayes using a keyboard, otherwise they will be displayed with a standard list
        /// </summary>
        public bool TablesKeyboardShown { get { return _tablesKeybShown; } set { _tablesKeybShown = value; } }
    }

}
