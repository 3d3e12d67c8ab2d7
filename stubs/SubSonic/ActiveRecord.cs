// Stand-in for SubSonic (no registry here serves it): the commands that insert, update and select
// a record's row, and Save, which validates the record and runs its command.
using System;
using System.Collections.Generic;
using SubSonic.Utilities;

namespace SubSonic
{
    [Serializable]
    public abstract class ActiveRecord<T> : RecordBase<T>, IActiveRecord where T : ActiveRecord<T>, new()
    {
        /// <summary>
        /// Inserts the record's columns; an AutoIncrement column without a value is left for the database.
        /// </summary>
        public QueryCommand GetInsertCommand(string user)
        {
            TableSchema.Table table = GetSchema();
            QueryCommand cmd = new QueryCommand(null, table.Provider);
            List<string> names = new List<string>();
            List<string> values = new List<string>();
            foreach (TableSchema.TableColumn column in table.Columns)
            {
                object value = GetColumnValue(column.ColumnName);
                if (value == null && column.AutoIncrement)
                    continue;

                names.Add(Quote(column.ColumnName));
                values.Add(AddParameter(cmd, column, value));
            }

            cmd.CommandSql = names.Count == 0
                ? "INSERT INTO " + Quote(table.Name) + " DEFAULT VALUES"
                : "INSERT INTO " + Quote(table.Name) + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")";
            return cmd;
        }

        /// <summary>
        /// Sets the changed columns on the row matched by the key columns or, where the schema
        /// flags none, by the values the record held when it was loaded; null when nothing changed.
        /// </summary>
        public QueryCommand GetUpdateCommand(string user)
        {
            TableSchema.Table table = GetSchema();
            QueryCommand cmd = new QueryCommand(null, table.Provider);
            List<string> sets = new List<string>();
            foreach (TableSchema.TableColumnSetting setting in GetColumnSettings())
            {
                if (setting.IsDirty)
                    sets.Add(Quote(setting.ColumnName) + " = " + AddParameter(cmd, table.GetColumn(setting.ColumnName), setting.CurrentValue));
            }

            if (sets.Count == 0)
                return null;

            List<TableSchema.TableColumn> keys = table.Columns.FindAll(c => c.IsPrimaryKey);
            List<string> where = new List<string>();
            foreach (TableSchema.TableColumn column in keys.Count > 0 ? keys : table.Columns)
            {
                object value = keys.Count > 0 ? GetColumnValue(column.ColumnName) : GetCleanValue(column.ColumnName);
                where.Add(value == null
                    ? Quote(column.ColumnName) + " IS NULL"
                    : Quote(column.ColumnName) + " = " + AddParameter(cmd, column, value));
            }

            cmd.CommandSql = "UPDATE " + Quote(table.Name) + " SET " + string.Join(", ", sets) + " WHERE " + string.Join(" AND ", where);
            return cmd;
        }

        public QueryCommand GetSaveCommand()
        {
            return GetSaveCommand(null);
        }

        /// <summary>
        /// The insert while the record is new, else the update.
        /// </summary>
        public QueryCommand GetSaveCommand(string user)
        {
            return IsNew ? GetInsertCommand(user) : GetUpdateCommand(user);
        }

        /// <summary>
        /// Selects the table's rows.
        /// </summary>
        public QueryCommand GetSelectCommand()
        {
            TableSchema.Table table = GetSchema();
            List<string> names = table.Columns.ConvertAll(c => Quote(c.ColumnName));
            return new QueryCommand("SELECT " + string.Join(", ", names) + " FROM " + Quote(table.Name), table.Provider);
        }

        public void Save()
        {
            Save((string)null);
        }

        /// <summary>
        /// The user is for audit columns, which none of these tables has.
        /// </summary>
        public void Save(int user)
        {
            Save(user.ToString());
        }

        public void Save(Guid user)
        {
            Save(user.ToString());
        }

        /// <summary>
        /// Validates the record, refusing it when it has errors, runs its save command and leaves it old and clean.
        /// </summary>
        public void Save(string user)
        {
            ValidateColumnSettings();
            if (HasErrors())
                throw new InvalidOperationException("Can't save " + TableName + ": " + string.Join("; ", Errors));

            QueryCommand cmd = GetSaveCommand(user);
            if (cmd != null)
                DataService.GetReader(cmd).Close();

            MarkOld();
            MarkClean();
        }

        private static string AddParameter(QueryCommand cmd, TableSchema.TableColumn column, object value)
        {
            string name = "@p" + cmd.Parameters.Count;
            cmd.AddParameter(name, Utility.ChangeType(value, Utility.GetSystemType(column.DataType)), column.DataType);
            return name;
        }

        private static string Quote(string name)
        {
            return "[" + name + "]";
        }
    }
}
