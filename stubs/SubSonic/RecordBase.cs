// Stand-in for SubSonic (no registry here serves it): the base of every record class. It holds
// the record's column values and state, and answers schema, validation, XML, DataTable and
// posted-form requests from the table that the record's GetTableSchema hands to it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Web;
using System.Xml;
using SubSonic.Utilities;

namespace SubSonic
{
    [Serializable]
    public abstract class RecordBase<T> : IRecordBase where T : RecordBase<T>, new()
    {
        private static TableSchema.Table schema;

        private readonly TableSchema.TableColumnSettingCollection columnSettings = new TableSchema.TableColumnSettingCollection();

        /// <summary>
        /// The values the record held when it was last loaded, saved or marked clean; an update
        /// finds its row by them where the schema flags no key column.
        /// </summary>
        private readonly Dictionary<string, object> cleanValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private readonly List<string> errors = new List<string>();

        private bool isNew = true;

        private bool isLoaded;

        /// <summary>
        /// Runs the record class's private static GetTableSchema when the record type is first used.
        /// </summary>
        static RecordBase()
        {
            MethodInfo getTableSchema = typeof(T).GetMethod("GetTableSchema", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (getTableSchema != null)
                getTableSchema.Invoke(null, null);
        }

        protected RecordBase()
        {
            foreach (TableSchema.TableColumn column in schema.Columns)
                columnSettings.Add(new TableSchema.TableColumnSetting(column.ColumnName));
        }

        /// <summary>
        /// Whether the record type's table has been handed to the base.
        /// </summary>
        protected static bool IsSchemaInitialized
        {
            get { return schema != null; }
        }

        /// <summary>
        /// Hands the table built by the record's GetTableSchema to the base.
        /// </summary>
        protected static void SetSchema(TableSchema.Table table)
        {
            schema = table;
        }

        public bool IsLoaded
        {
            get { return isLoaded; }
            set { isLoaded = value; }
        }

        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        public bool IsDirty
        {
            get { return columnSettings.Exists(s => s.IsDirty); }
        }

        public string TableName
        {
            get { return schema.Name; }
        }

        public string ProviderName
        {
            get { return schema.Provider.Name; }
        }

        /// <summary>
        /// Error message for a null value in a column that takes none; {0} is the column.
        /// </summary>
        public string NullExceptionMessage
        {
            get { return "{0} does not accept a null value"; }
        }

        /// <summary>
        /// Error message for a value that does not convert to the column's type; {0} is the column, {1} the type.
        /// </summary>
        public string InvalidTypeExceptionMessage
        {
            get { return "{0} does not take the value '{2}': it is not a {1}"; }
        }

        /// <summary>
        /// Error message for a string longer than the column allows; {0} is the column, {1} the length.
        /// </summary>
        public string LengthExceptionMessage
        {
            get { return "{0} is longer than its maximum length of {1}"; }
        }

        public void MarkNew()
        {
            isNew = true;
        }

        public void MarkOld()
        {
            isNew = false;
        }

        /// <summary>
        /// Marks every column unchanged, and keeps the current values as the ones an update matches.
        /// </summary>
        public void MarkClean()
        {
            cleanValues.Clear();
            foreach (TableSchema.TableColumnSetting setting in columnSettings)
            {
                setting.IsDirty = false;
                cleanValues[setting.ColumnName] = setting.CurrentValue;
            }
        }

        public string Inspect()
        {
            return Inspect(false);
        }

        /// <summary>
        /// Lists the table and each column's name and value; with dirtyOnly, only the changed columns.
        /// </summary>
        public string Inspect(bool dirtyOnly)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("Table: " + schema.Name);
            foreach (TableSchema.TableColumnSetting setting in columnSettings)
            {
                if (!dirtyOnly || setting.IsDirty)
                    text.AppendLine("  " + setting.ColumnName + ": " + (setting.CurrentValue == null ? "(null)" : Utility.ToInvariantString(setting.CurrentValue)));
            }

            return text.ToString();
        }

        /// <summary>
        /// The column's DbType, or DbType.Object for a name the table lacks.
        /// </summary>
        public DbType GetDBType(string columnName)
        {
            TableSchema.TableColumn column = schema.GetColumn(columnName);
            return column == null ? DbType.Object : column.DataType;
        }

        /// <summary>
        /// The value of the column flagged IsPrimaryKey, or null where none is flagged.
        /// </summary>
        public object GetPrimaryKeyValue()
        {
            TableSchema.TableColumn key = schema.Columns.Find(c => c.IsPrimaryKey);
            return key == null ? null : GetColumnValue(key.ColumnName);
        }

        public void SetColumnValue(string columnName, object value)
        {
            TableSchema.TableColumnSetting setting = GetSetting(columnName);
            if (value is DBNull)
                value = null;
            if (!Equals(setting.CurrentValue, value))
            {
                setting.CurrentValue = value;
                setting.IsDirty = true;
            }
        }

        public object GetColumnValue(string columnName)
        {
            return GetSetting(columnName).CurrentValue;
        }

        /// <summary>
        /// The column's value converted to CT; default(CT) when it is null.
        /// </summary>
        public CT GetColumnValue<CT>(string columnName)
        {
            object value = Utility.ChangeType(GetColumnValue(columnName), typeof(CT));
            return value == null ? default(CT) : (CT)value;
        }

        public TableSchema.Table GetSchema()
        {
            return schema;
        }

        public TableSchema.TableColumnSettingCollection GetColumnSettings()
        {
            return columnSettings;
        }

        /// <summary>
        /// The record's values as XML: one element a column, with the value's type.
        /// </summary>
        public string ToXML()
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement(typeof(T).Name);
            document.AppendChild(root);
            foreach (TableSchema.TableColumnSetting setting in columnSettings)
            {
                XmlElement element = document.CreateElement("Column");
                element.SetAttribute("name", setting.ColumnName);
                if (setting.CurrentValue != null)
                {
                    element.SetAttribute("type", setting.CurrentValue.GetType().FullName);
                    element.InnerText = Utility.ToInvariantString(setting.CurrentValue);
                }

                root.AppendChild(element);
            }

            return document.OuterXml;
        }

        /// <summary>
        /// A new record of this class with the values, of the same types, that <see cref="ToXML"/> wrote.
        /// </summary>
        public object NewFromXML(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            T record = new T();
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Column"))
            {
                string typeName = element.GetAttribute("type");
                object value = typeName.Length == 0 ? null : Utility.ChangeType(element.InnerText, Type.GetType(typeName, true));
                record.SetColumnValue(element.GetAttribute("name"), value);
            }

            return record;
        }

        /// <summary>
        /// Reads the reader's current row (the first one when none has been read yet) into the
        /// columns of the same names, closes the reader, and leaves the record loaded, old and clean.
        /// </summary>
        public void LoadAndCloseReader(IDataReader rdr)
        {
            try
            {
                bool hasRow = true;
                try
                {
                    rdr.GetValue(0);
                }
                catch (InvalidOperationException)
                {
                    hasRow = rdr.Read();
                }

                if (!hasRow)
                    return;

                for (int i = 0; i < rdr.FieldCount; i++)
                {
                    TableSchema.TableColumn column = schema.GetColumn(rdr.GetName(i));
                    if (column != null)
                        SetColumnValue(column.ColumnName, Utility.ChangeType(rdr.GetValue(i), Utility.GetSystemType(column.DataType)));
                }

                isLoaded = true;
                MarkOld();
                MarkClean();
            }
            finally
            {
                rdr.Close();
            }
        }

        /// <summary>
        /// Adds the schema's columns that the table lacks, and a row of this record's values.
        /// </summary>
        public void CopyTo(DataTable dataTable)
        {
            foreach (TableSchema.TableColumn column in schema.Columns)
            {
                if (!dataTable.Columns.Contains(column.ColumnName))
                    dataTable.Columns.Add(column.ColumnName, Utility.GetSystemType(column.DataType));
            }

            DataRow row = dataTable.NewRow();
            foreach (TableSchema.TableColumnSetting setting in columnSettings)
                row[setting.ColumnName] = setting.CurrentValue ?? DBNull.Value;
            dataTable.Rows.Add(row);
        }

        /// <summary>
        /// Sets the values of the columns that the row has.
        /// </summary>
        public void CopyFrom(DataRow row)
        {
            foreach (TableSchema.TableColumnSetting setting in columnSettings)
            {
                if (row.Table.Columns.Contains(setting.ColumnName))
                    SetColumnValue(setting.ColumnName, row[setting.ColumnName]);
            }
        }

        public bool HasErrors()
        {
            return errors.Count > 0;
        }

        /// <summary>
        /// Checks each column: a null where the column is not nullable, a string longer than
        /// MaxLength (where that is above 0), and a value that does not convert to the column's type.
        /// </summary>
        public void ValidateColumnSettings()
        {
            errors.Clear();
            foreach (TableSchema.TableColumn column in schema.Columns)
            {
                object value = GetColumnValue(column.ColumnName);
                if (value == null)
                {
                    if (!column.IsNullable)
                        errors.Add(string.Format(NullExceptionMessage, column.ColumnName));
                    continue;
                }

                string text = value as string;
                if (text != null && column.MaxLength > 0 && text.Length > column.MaxLength)
                    errors.Add(string.Format(LengthExceptionMessage, column.ColumnName, column.MaxLength));

                object converted;
                if (!Utility.TryChangeType(value, Utility.GetSystemType(column.DataType), out converted))
                    errors.Add(string.Format(InvalidTypeExceptionMessage, column.ColumnName, column.DataType, value));
            }
        }

        public void LoadFromPost()
        {
            LoadFromPost(false);
        }

        /// <summary>
        /// Inside an ASP.NET request, sets each column named by a posted form field or a query
        /// string key to that value, converted to the column's type (an empty value of a non-text
        /// column is null); with validate, then validates the record.
        /// </summary>
        public void LoadFromPost(bool validate)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                throw new InvalidOperationException("LoadFromPost needs an ASP.NET request (HttpContext.Current).");

            foreach (TableSchema.TableColumn column in schema.Columns)
            {
                string posted = context.Request.Form[column.ColumnName] ?? context.Request.QueryString[column.ColumnName];
                if (posted == null)
                    continue;

                // a value that does not convert is kept as posted: validation reports it
                Type type = Utility.GetSystemType(column.DataType);
                object value = posted;
                object converted;
                if (type != typeof(string) && posted.Length == 0)
                    value = null;
                else if (Utility.TryChangeType(posted, type, out converted))
                    value = converted;

                SetColumnValue(column.ColumnName, value);
            }

            if (validate)
                ValidateColumnSettings();
        }

        /// <summary>
        /// The errors that the last <see cref="ValidateColumnSettings"/> found.
        /// </summary>
        protected List<string> Errors
        {
            get { return errors; }
        }

        private TableSchema.TableColumnSetting GetSetting(string columnName)
        {
            TableSchema.TableColumnSetting setting = columnSettings.GetSetting(columnName);
            if (setting == null)
                throw new ArgumentException("Table " + schema.Name + " has no column " + columnName, "columnName");
            return setting;
        }

        /// <summary>
        /// The value the column held when the record was last clean.
        /// </summary>
        protected object GetCleanValue(string columnName)
        {
            object value;
            return cleanValues.TryGetValue(columnName, out value) ? value : null;
        }
    }
}
