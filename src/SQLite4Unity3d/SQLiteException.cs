/*
 * Exceptions that carry an SQLite result code, created through static New factories because the
 * constructors are protected. Given a table mapping and the object being written, the not-null
 * variant lists the mapped columns that are non-nullable yet hold null on that object.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace SQLite4Unity3d
{
    public class SQLiteException : Exception
    {
        protected SQLiteException(SQLite3.Result r,string message)
            : base(message)
        {
            Result = r;
        }

        public SQLite3.Result Result { get; private set; }

        public static SQLiteException New(SQLite3.Result r, string message)
        {
            return new SQLiteException(r, message);
        }
    }

    public class NotNullConstraintViolationException : SQLiteException
    {
        protected NotNullConstraintViolationException(SQLite3.Result r, string message)
            : this(r, message, null, null)
        {
        }

        protected NotNullConstraintViolationException(SQLite3.Result r, string message, TableMapping mapping, object obj)
            : base(r, message)
        {
            if (mapping != null && obj != null)
            {
                // The query is deferred, so it reads obj's values only when Columns is enumerated.
                // If mapping or obj is null, Columns stays null.
                this.Columns = from c in mapping.Columns
                               where !c.IsNullable && c.GetValue(obj) == null
                               select c;
            }
        }

        public IEnumerable<TableMapping.Column> Columns { get; protected set; }

        /// <summary>
        /// new hides the base New, so calling New on this type yields the derived exception.
        /// </summary>
        public static new NotNullConstraintViolationException New(SQLite3.Result r, string message)
        {
            return new NotNullConstraintViolationException(r, message);
        }

        public static NotNullConstraintViolationException New(SQLite3.Result r, string message, TableMapping mapping, object obj)
        {
            return new NotNullConstraintViolationException(r, message, mapping, obj);
        }

        public static NotNullConstraintViolationException New(SQLiteException exception, TableMapping mapping, object obj)
        {
            // Wraps an existing SQLiteException, keeping its result code and message.
            return new NotNullConstraintViolationException(exception.Result, exception.Message, mapping, obj);
        }
    }
}
