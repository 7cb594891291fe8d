// Stand-in for the parts of the SQLite4Unity3d library that SQLiteException.cs uses, not the
// library: SQLite's result codes, and a table mapping read off a class's public properties.
using System;
using System.Linq;
using System.Reflection;

namespace SQLite4Unity3d
{
    public static class SQLite3
    {
        public enum Result
        {
            OK = 0, Error = 1, Internal = 2, Perm = 3, Abort = 4, Busy = 5, Locked = 6, NoMem = 7,
            ReadOnly = 8, Interrupt = 9, IOError = 10, Corrupt = 11, NotFound = 12, Full = 13,
            CantOpen = 14, Protocol = 15, Empty = 16, Schema = 17, TooBig = 18, Constraint = 19,
            Mismatch = 20, Misuse = 21, NoLFS = 22, Auth = 23, Format = 24, Range = 25, NotADB = 26,
            Notice = 27, Warning = 28, Row = 100, Done = 101
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class NotNullAttribute : Attribute
    {
    }

    public class TableMapping
    {
        public TableMapping(Type type)
        {
            Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => new Column(p)).ToArray();
        }

        public Column[] Columns { get; private set; }

        public class Column
        {
            readonly PropertyInfo property;

            public Column(PropertyInfo property)
            {
                this.property = property;
                // A column is nullable here unless marked NotNull; the library's mapping also
                // counts the primary-key column as not nullable.
                IsNullable = !property.IsDefined(typeof(NotNullAttribute), true);
            }

            public bool IsNullable { get; private set; }

            public object GetValue(object obj)
            {
                return property.GetValue(obj, null);
            }
        }
    }
}
