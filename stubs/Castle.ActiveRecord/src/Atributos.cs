// Stand-in for Castle.ActiveRecord: the mapping attributes that the table classes carry.
using System;

namespace Castle.ActiveRecord
{
    public enum PrimaryKeyType { Native, Increment, Identity, Sequence, Assigned }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActiveRecordAttribute : Attribute
    {
        public ActiveRecordAttribute() { }
        public ActiveRecordAttribute(string table) { Table = table; }
        public string Table { get; set; }
    }

    /// <summary>Maps a property (or, here, a field) to a column; the column is the member name when none is given.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PropertyAttribute : Attribute
    {
        public PropertyAttribute() { }
        public PropertyAttribute(string column) { Column = column; }
        public string Column { get; set; }
        // Save leaves out the columns of the key already, so these only mark a key column mapped again.
        public bool Insert { get; set; } = true;
        public bool Update { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class KeyPropertyAttribute : PropertyAttribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CompositeKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PrimaryKeyAttribute : Attribute
    {
        public PrimaryKeyAttribute() : this(PrimaryKeyType.Native) { }
        public PrimaryKeyAttribute(PrimaryKeyType generator) { Generator = generator; }
        public PrimaryKeyAttribute(PrimaryKeyType generator, string column) { Generator = generator; Column = column; }
        public PrimaryKeyType Generator { get; set; }
        public string Column { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class HasAndBelongsToManyAttribute : Attribute
    {
        public HasAndBelongsToManyAttribute(Type mapType) { MapType = mapType; }
        public Type MapType { get; set; }
        public string Table { get; set; }
        public string ColumnKey { get; set; }
        public string ColumnRef { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class BelongsToAttribute : Attribute
    {
        public BelongsToAttribute() { }
        public BelongsToAttribute(string column) { Column = column; }
        public string Column { get; set; }
    }
}
