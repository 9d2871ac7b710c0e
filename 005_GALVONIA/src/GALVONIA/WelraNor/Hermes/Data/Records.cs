using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GALVONIA.WelraNor.Hermes.Data
{
    /// <summary>
    /// Definition of one cell of a record.
    /// </summary>
    public class CellDefinition
    {
        internal CellDefinition(string name, CellType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }
        internal CellType Type { get; private set; }
    }

    /// <summary>
    /// Cells and templates of the records of a record set or list.
    /// </summary>
    public class RecordDataDefinition
    {
        private readonly List<CellDefinition> _cells = new List<CellDefinition>();

        internal RecordDataDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IList<CellDefinition> Cells
        {
            get { return _cells; }
        }

        internal void AddCell(string name, CellType type)
        {
            _cells.Add(new CellDefinition(name, type));
        }

        /// <summary>
        /// The definition of the string table: the text's id and the text, one record per text.
        /// </summary>
        public static RecordDefinition CreateStringTable()
        {
            RecordDefinition definition = new RecordDefinition("StringTable");
            definition.AddCell("Id", CellType.Word);
            definition.AddCell("Text", CellType.Rawtext);
            return definition;
        }
    }

    public class RecordDefinition : RecordDataDefinition
    {
        internal RecordDefinition(string name)
            : base(name)
        {
        }
    }

    public class RecordCell
    {
        private object _value;

        /// <summary>
        /// Told when the value changes (a list line sends itself anew).
        /// </summary>
        internal Action Changed;

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (Changed != null)
                    Changed();
            }
        }
    }

    public class Record : IRecord
    {
        private readonly List<RecordCell> _cells = new List<RecordCell>();

        public Record(RecordDefinition definition)
        {
            Definition = definition;
            foreach (CellDefinition cell in definition.Cells)
                _cells.Add(new RecordCell());
        }

        public RecordDefinition Definition { get; private set; }
        public object Tag { get; set; }
        public string TemplateName { get; set; }

        public IList<RecordCell> Cells
        {
            get { return _cells; }
        }
    }

    /// <summary>
    /// A named set of records that is downloaded to the terminal's data store.
    /// </summary>
    public class RecordSet : IDataObject, IEnumerable<Record>
    {
        private readonly List<Record> _records = new List<Record>();

        public RecordSet(int id, RecordDefinition definition, string name)
        {
            Id = id;
            Definition = definition;
            Name = name;
        }

        public RecordSet(int id, RecordDataDefinition definition, string name)
            : this(id, (RecordDefinition)definition, name)
        {
        }

        public int Id { get; private set; }
        public RecordDefinition Definition { get; private set; }
        public string Name { get; private set; }

        public int Count
        {
            get { return _records.Count; }
        }

        public void Add(Record record)
        {
            _records.Add(record);
        }

        public string DeviceDataPath
        {
            get { return "data/" + Id.ToString("X4"); }
        }

        /// <summary>
        /// Records as lines: template name, then the cells, separated by tabs; images as #number.
        /// </summary>
        public Stream SourceStream
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (Record r in _records)
                {
                    sb.Append(r.TemplateName);
                    foreach (RecordCell c in r.Cells)
                    {
                        sb.Append('\t');
                        Resources.Image image = c.Value as Resources.Image;
                        sb.Append(image != null ? "#" + image.ID : Convert.ToString(c.Value));
                    }
                    sb.Append('\n');
                }
                return new MemoryStream(Encoding.UTF8.GetBytes(sb.ToString()));
            }
        }

        public IEnumerator<Record> GetEnumerator()
        {
            return _records.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
