// Stand-in for DbLinq's DataContext and Table<T>: a small LINQ-to-objects data context over the
// IDbConnection it is given. A table is read whole (SELECT *) each time it is enumerated and the
// callers' LINQ runs over the rows; rows are mapped through the System.Data.Linq.Mapping Table and
// Column attributes and tracked one instance per key. SubmitChanges writes INSERTs and UPDATEs
// with parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq.Mapping;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DbLinq.Vendor;

namespace DbLinq.Data.Linq
{
    public class DataContext
    {
        private readonly IDbConnection connection;
        private readonly Dictionary<Type, object> tables = new Dictionary<Type, object>();
        private readonly Dictionary<string, object> tracked = new Dictionary<string, object>();
        private readonly List<object> inserts = new List<object>();
        private readonly List<object> changed = new List<object>();

        public DataContext(string connectionString)
        {
            throw new NotSupportedException("DbLinq stand-in: pass an open or closed IDbConnection.");
        }

        public DataContext(string connectionString, MappingSource mappingSource) : this(connectionString)
        {
        }

        /// <summary>
        /// The MappingSource is ignored; mapping always comes from the entity's Table and Column
        /// attributes.
        /// </summary>
        public DataContext(IDbConnection connection, MappingSource mappingSource) : this(connection, (IVendor)null)
        {
        }

        public DataContext(IDbConnection connection, MappingSource mappingSource, IVendor vendor) : this(connection, vendor)
        {
        }

        public DataContext(IDbConnection connection, IVendor vendor)
        {
            this.connection = connection;
        }

        public Table<T> GetTable<T>() where T : class
        {
            object table;
            if (!tables.TryGetValue(typeof(T), out table))
                tables[typeof(T)] = table = new Table<T>(this);
            return (Table<T>)table;
        }

        /// <summary>Runs SQL whose {0}, {1}... stand for the given values, passed as parameters.</summary>
        public int ExecuteCommand(string command, params object[] parameters)
        {
            string sql = string.Format(command, parameters.Select((p, i) => (object)("@p" + i)).ToArray());
            int count = 0;
            Run(() =>
            {
                using (IDbCommand c = Command(sql, parameters)) count = c.ExecuteNonQuery();
            });
            return count;
        }

        /// <summary>Inserts the rows given to InsertOnSubmit, then updates the tracked rows that changed.</summary>
        public void SubmitChanges()
        {
            Run(() =>
            {
                foreach (object row in inserts)
                    Insert(row);
                foreach (object row in changed)
                    Update(row);
            });
            foreach (object row in inserts)
                Track(row);
            inserts.Clear();
            changed.Clear();
        }

        internal void Pend(object row)
        {
            if (!inserts.Contains(row)) inserts.Add(row);
        }

        internal List<T> Read<T>()
        {
            var map = new Mapping(typeof(T));
            var rows = new List<T>();
            Run(() =>
            {
                using (IDbCommand command = Command("SELECT * FROM " + map.Table, new object[0]))
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object row = Activator.CreateInstance(typeof(T));
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            Column column = map.Find(reader.GetName(i));
                            if (column != null) column.Set(row, reader.GetValue(i));
                        }
                        rows.Add((T)Track(row));
                    }
                }
            });
            return rows;
        }

        /// <summary>The tracked instance with this row's key; the row itself when it is new.</summary>
        private object Track(object row)
        {
            var map = new Mapping(row.GetType());
            string key = row.GetType().FullName + "|" + string.Join("|", map.Keys.Select(c => Convert.ToString(c.Get(row), CultureInfo.InvariantCulture)));
            object known;
            if (tracked.TryGetValue(key, out known)) return known;
            tracked[key] = row;
            // Only entities that raise PropertyChanged are recorded as changed, so SubmitChanges
            // never writes an edit to an entity that does not notify, which DbLinq detects by
            // comparing original values.
            var notify = row as INotifyPropertyChanged;
            if (notify != null)
                notify.PropertyChanged += (sender, e) => { if (!changed.Contains(sender)) changed.Add(sender); };
            return row;
        }

        private void Insert(object row)
        {
            var map = new Mapping(row.GetType());
            // A database-generated key still at its default is left to the database and read back.
            var generated = map.Columns.Where(c => c.Generated && c.IsDefault(row)).ToList();
            var columns = map.Columns.Except(generated).ToList();
            string sql = "INSERT INTO " + map.Table + " (" + string.Join(", ", columns.Select(c => c.Name)) +
                ") VALUES (" + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")";
            using (IDbCommand command = Command(sql, columns.Select(c => c.Get(row)).ToArray()))
                command.ExecuteNonQuery();
            if (generated.Count == 1)
                using (IDbCommand command = Command("SELECT last_insert_rowid()", new object[0]))
                    generated[0].Set(row, command.ExecuteScalar());
        }

        private void Update(object row)
        {
            var map = new Mapping(row.GetType());
            var columns = map.Columns.Where(c => !c.Key).Concat(map.Keys).ToList();
            int n = columns.Count - map.Keys.Count;
            string sql = "UPDATE " + map.Table + " SET " + string.Join(", ", columns.Take(n).Select((c, i) => c.Name + " = @p" + i)) +
                " WHERE " + string.Join(" AND ", map.Keys.Select((c, i) => c.Name + " = @p" + (n + i)));
            using (IDbCommand command = Command(sql, columns.Select(c => c.Get(row)).ToArray()))
                command.ExecuteNonQuery();
        }

        /// <summary>Opens a closed connection for the action and closes it again; an open one is left as it is.</summary>
        private void Run(Action action)
        {
            bool open = connection.State != ConnectionState.Open;
            if (open) connection.Open();
            try
            {
                action();
            }
            finally
            {
                if (open) connection.Close();
            }
        }

        private IDbCommand Command(string sql, object[] values)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }

    /// <summary>A mapped table: enumerating it reads the rows from the database.</summary>
    public class Table<T> : IEnumerable<T> where T : class
    {
        private readonly DataContext context;

        internal Table(DataContext context)
        {
            this.context = context;
        }

        public void InsertOnSubmit(T entity)
        {
            context.Pend(entity);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Each enumeration reads the whole table with SELECT *, and Where, First and the like
            // then run in memory. This is unlike DbLinq, whose IQueryable table turns them into
            // SQL, so every query here costs a full table read.
            return context.Read<T>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>An entity type's table name and its Column attributes.</summary>
    internal class Mapping
    {
        public readonly string Table;
        public readonly List<Column> Columns;
        public readonly List<Column> Keys;

        public Mapping(Type type)
        {
            Table = ((TableAttribute)type.GetCustomAttributes(typeof(TableAttribute), true)[0]).Name;
            Columns = type.GetProperties()
                .Select(p => (ColumnAttribute)p.GetCustomAttributes(typeof(ColumnAttribute), true).FirstOrDefault())
                .Where(a => a != null)
                .Select(a => new Column(type, a))
                .ToList();
            Keys = Columns.Where(c => c.Key).ToList();
        }

        public Column Find(string name)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>One mapped column, read and written through its Storage field.</summary>
    internal class Column
    {
        public readonly string Name;
        public readonly bool Key;
        public readonly bool Generated;
        private readonly FieldInfo field;

        public Column(Type type, ColumnAttribute attribute)
        {
            Name = attribute.Name;
            Key = attribute.IsPrimaryKey;
            Generated = attribute.IsDbGenerated;
            field = type.GetField(attribute.Storage, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public object Get(object row)
        {
            return field.GetValue(row);
        }

        public bool IsDefault(object row)
        {
            object value = Get(row);
            return value == null || (field.FieldType.IsValueType && value.Equals(Activator.CreateInstance(field.FieldType)));
        }

        /// <summary>Stores a database value, converted to the field's type (SQLite may give text, long or double).</summary>
        public void Set(object row, object value)
        {
            if (value == null || value is DBNull) return;
            Type type = Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType;
            field.SetValue(row, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
        }
    }
}
