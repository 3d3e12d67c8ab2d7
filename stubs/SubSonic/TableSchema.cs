// Stand-in for SubSonic (no registry here serves it): the table and column descriptions that the
// record classes build in their GetTableSchema.
using System;
using System.Collections.Generic;
using System.Data;

namespace SubSonic
{
    /// <summary>
    /// Kind of database object a schema describes.
    /// </summary>
    public enum TableType
    {
        Table,
        View
    }

    /// <summary>
    /// Descriptions of a table, its columns and a record's column values.
    /// </summary>
    public static class TableSchema
    {
        /// <summary>
        /// A table or view: its name, kind, provider and columns.
        /// </summary>
        public class Table
        {
            public Table(string tableName, TableType tableType, DataProvider provider)
            {
                Name = tableName;
                TableType = tableType;
                Provider = provider;
                Columns = new TableColumnCollection();
            }

            public string Name { get; private set; }

            public TableType TableType { get; private set; }

            public DataProvider Provider { get; private set; }

            public TableColumnCollection Columns { get; set; }

            public string SchemaName { get; set; }

            /// <summary>
            /// The column of that name (case-insensitive), or null.
            /// </summary>
            public TableColumn GetColumn(string columnName)
            {
                return Columns.Find(c => string.Equals(c.ColumnName, columnName, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// A column of a table and the rules that validation checks.
        /// </summary>
        public class TableColumn
        {
            public TableColumn(Table table)
            {
                Table = table;
            }

            public Table Table { get; private set; }

            public string ColumnName { get; set; }

            public DbType DataType { get; set; }

            /// <summary>
            /// Longest string allowed; 0 or -1 means no limit.
            /// </summary>
            public int MaxLength { get; set; }

            public bool AutoIncrement { get; set; }

            public bool IsNullable { get; set; }

            public bool IsPrimaryKey { get; set; }

            public bool IsForeignKey { get; set; }

            public bool IsReadOnly { get; set; }
        }

        public class TableColumnCollection : List<TableColumn>
        {
        }

        /// <summary>
        /// A record's value of one column, and whether it changed since the record was last clean.
        /// </summary>
        [Serializable]
        public class TableColumnSetting
        {
            public TableColumnSetting(string columnName)
            {
                ColumnName = columnName;
            }

            public string ColumnName { get; private set; }

            public object CurrentValue { get; set; }

            public bool IsDirty { get; set; }
        }

        [Serializable]
        public class TableColumnSettingCollection : List<TableColumnSetting>
        {
            /// <summary>
            /// The setting of that column (case-insensitive), or null.
            /// </summary>
            public TableColumnSetting GetSetting(string columnName)
            {
                return Find(s => string.Equals(s.ColumnName, columnName, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
