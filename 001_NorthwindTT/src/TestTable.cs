/*
 * Maps the "TestTable" table of the "Northwind" data service onto SubSonic types:
 * TestTableCollection holds a list of rows, and TestTable stands for one row. TestTable describes
 * two columns in a private static schema builder and registers the result with
 * RecordBase<TestTable>. Every IActiveRecord and IRecordBase member is implemented explicitly and
 * only forwards to the inherited member of the same name, so all persistence and state handling
 * comes from the ActiveRecord base.
 */
namespace NorthwindTT {
    #region Collection Class
    /// <summary>
    /// Typed list of TestTable records. It passes itself as the second type argument of ActiveList
    /// and declares no other members.
    /// </summary>
    [global::System.Serializable]
    public class TestTableCollection : global::SubSonic.ActiveList<TestTable, TestTableCollection> {
        /// <summary>
        /// Public parameterless constructor, with no body of its own.
        /// </summary>
        public TestTableCollection() {
        }
    }
    #endregion
}
namespace NorthwindTT {
    #region Active Record Class
    using System;
    using System.Data;
    using SubSonic;
    using SubSonic.Utilities;

    /// <summary>
    /// One row of TestTable. Its explicit interface members behave the same as the public inherited
    /// members.
    /// </summary>
    [Serializable]
    public class TestTable : ActiveRecord<TestTable>, IActiveRecord {
        /// <summary>
        /// Builds the description only while RecordBase&lt;TestTable&gt; has no schema yet, so
        /// repeated calls leave the registered schema alone.
        /// </summary>
        private static void GetTableSchema() {
            if (!global::SubSonic.RecordBase<TestTable>.IsSchemaInitialized) {
                // The data service is looked up by the name "Northwind", the same name used for
                // the sysdiagrams table.
                global::SubSonic.TableSchema.Table schema = new global::SubSonic.TableSchema.Table(@"TestTable", global::SubSonic.TableType.Table, global::SubSonic.DataService.GetInstance(@"Northwind"));
                {
                    // The collection is created empty before any Add. Columns are added
                    // alphabetically: BuffTop, then ThingID.
                    schema.Columns = new global::SubSonic.TableSchema.TableColumnCollection();
                    schema.SchemaName = @"dbo";
                    global::SubSonic.TableSchema.TableColumn colvarBuffTop = new global::SubSonic.TableSchema.TableColumn(schema);
                    {
                        colvarBuffTop.ColumnName = @"BuffTop";
                        colvarBuffTop.DataType = global::System.Data.DbType.String;
                        // BuffTop is a required string with MaxLength 50.
                        colvarBuffTop.MaxLength = 50;
                        colvarBuffTop.AutoIncrement = false;
                        colvarBuffTop.IsNullable = false;
                        colvarBuffTop.IsPrimaryKey = false;
                        colvarBuffTop.IsForeignKey = false;
                        colvarBuffTop.IsReadOnly = false;
                        schema.Columns.Add(colvarBuffTop);
                    }
                    global::SubSonic.TableSchema.TableColumn colvarThingId = new global::SubSonic.TableSchema.TableColumn(schema);
                    {
                        colvarThingId.ColumnName = @"ThingID";
                        // ThingID is a required Guid with MaxLength 0. Neither column here sets
                        // IsPrimaryKey or AutoIncrement.
                        colvarThingId.DataType = global::System.Data.DbType.Guid;
                        colvarThingId.MaxLength = 0;
                        colvarThingId.AutoIncrement = false;
                        colvarThingId.IsNullable = false;
                        colvarThingId.IsPrimaryKey = false;
                        colvarThingId.IsForeignKey = false;
                        colvarThingId.IsReadOnly = false;
                        schema.Columns.Add(colvarThingId);
                    }
                    // SetSchema runs only after both columns are added, so the registered schema
                    // is complete.
                    global::SubSonic.RecordBase<TestTable>.SetSchema(schema);
                }
            }
        }
        /// <summary>
        /// Public parameterless constructor, with no body of its own.
        /// </summary>
        public TestTable() {
        }
        /// <summary>
        /// Each "base." call binds to the inherited class member rather than this interface member,
        /// so none of these forwarders can recurse into itself.
        /// </summary>
        global::SubSonic.QueryCommand global::SubSonic.IActiveRecord.GetInsertCommand(string userName) {
            return base.GetInsertCommand(userName);
        }
        global::SubSonic.QueryCommand global::SubSonic.IActiveRecord.GetUpdateCommand(string userName) {
            return base.GetUpdateCommand(userName);
        }
        /// <summary>
        /// The Save overloads differ only by the user identity they pass on (none, int, Guid or
        /// string), and each forwards it unchanged.
        /// </summary>
        void global::SubSonic.IActiveRecord.Save() {
            base.Save();
        }
        void global::SubSonic.IActiveRecord.Save(int userId) {
            base.Save(userId);
        }
        void global::SubSonic.IActiveRecord.Save(global::System.Guid userId) {
            base.Save(userId);
        }
        void global::SubSonic.IActiveRecord.Save(string userName) {
            base.Save(userName);
        }
        /// <summary>
        /// GetSaveCommand and GetSelectCommand return the base class QueryCommand without running
        /// it.
        /// </summary>
        global::SubSonic.QueryCommand global::SubSonic.IActiveRecord.GetSaveCommand() {
            return base.GetSaveCommand();
        }
        global::SubSonic.QueryCommand global::SubSonic.IActiveRecord.GetSaveCommand(string userName) {
            return base.GetSaveCommand(userName);
        }
        global::SubSonic.QueryCommand global::SubSonic.IActiveRecord.GetSelectCommand() {
            return base.GetSelectCommand();
        }
        /// <summary>
        /// The exception-message properties have no setter through the interface.
        /// </summary>
        string global::SubSonic.IActiveRecord.NullExceptionMessage {
            get {
                return base.NullExceptionMessage;
            }
        }
        string global::SubSonic.IActiveRecord.InvalidTypeExceptionMessage {
            get {
                return base.InvalidTypeExceptionMessage;
            }
        }
        string global::SubSonic.IActiveRecord.LengthExceptionMessage {
            get {
                return base.LengthExceptionMessage;
            }
        }
        /// <summary>
        /// The state-marking methods forward without any checks of their own.
        /// </summary>
        void global::SubSonic.IRecordBase.MarkNew() {
            base.MarkNew();
        }
        void global::SubSonic.IRecordBase.MarkClean() {
            base.MarkClean();
        }
        void global::SubSonic.IRecordBase.MarkOld() {
            base.MarkOld();
        }
        string global::SubSonic.IRecordBase.Inspect() {
            return base.Inspect();
        }
        string global::SubSonic.IRecordBase.Inspect(bool dirtyOnly) {
            return base.Inspect(dirtyOnly);
        }
        global::System.Data.DbType global::SubSonic.IRecordBase.GetDBType(string columnName) {
            return base.GetDBType(columnName);
        }
        object global::SubSonic.IRecordBase.GetPrimaryKeyValue() {
            return base.GetPrimaryKeyValue();
        }
        /// <summary>
        /// Column access is by schema column name, such as "BuffTop" or "ThingID".
        /// </summary>
        void global::SubSonic.IRecordBase.SetColumnValue(string columnName, object value) {
            base.SetColumnValue(columnName, value);
        }
        /// <summary>
        /// The type argument CT is passed through to the base generic getter.
        /// </summary>
        CT global::SubSonic.IRecordBase.GetColumnValue<CT>(string columnName) {
            return base.GetColumnValue<CT>(columnName);
        }
        object global::SubSonic.IRecordBase.GetColumnValue(string columnName) {
            return base.GetColumnValue(columnName);
        }
        global::SubSonic.TableSchema.Table global::SubSonic.IRecordBase.GetSchema() {
            return base.GetSchema();
        }
        string global::SubSonic.IRecordBase.ToXML() {
            return base.ToXML();
        }
        object global::SubSonic.IRecordBase.NewFromXML(string xml) {
            return base.NewFromXML(xml);
        }
        /// <summary>
        /// Reading from the reader, including closing it, is left to the base method.
        /// </summary>
        void global::SubSonic.IRecordBase.LoadAndCloseReader(global::System.Data.IDataReader dataReader) {
            base.LoadAndCloseReader(dataReader);
        }
        global::SubSonic.TableSchema.TableColumnSettingCollection global::SubSonic.IRecordBase.GetColumnSettings() {
            return base.GetColumnSettings();
        }
        void global::SubSonic.IRecordBase.CopyTo(global::System.Data.DataTable dataTable) {
            base.CopyTo(dataTable);
        }
        void global::SubSonic.IRecordBase.CopyFrom(global::System.Data.DataRow row) {
            base.CopyFrom(row);
        }
        bool global::SubSonic.IRecordBase.HasErrors() {
            return base.HasErrors();
        }
        void global::SubSonic.IRecordBase.ValidateColumnSettings() {
            base.ValidateColumnSettings();
        }
        /// <summary>
        /// Both LoadFromPost overloads forward, and the bool form passes validatePost unchanged.
        /// </summary>
        void global::SubSonic.IRecordBase.LoadFromPost() {
            base.LoadFromPost();
        }
        void global::SubSonic.IRecordBase.LoadFromPost(bool validatePost) {
            base.LoadFromPost(validatePost);
        }
        /// <summary>
        /// IsLoaded and IsNew are writable through the interface, and their setters assign straight
        /// to the base properties.
        /// </summary>
        bool global::SubSonic.IRecordBase.IsLoaded {
            get {
                return base.IsLoaded;
            }
            set {
                base.IsLoaded = value;
            }
        }
        bool global::SubSonic.IRecordBase.IsNew {
            get {
                return base.IsNew;
            }
            set {
                base.IsNew = value;
            }
        }
        /// <summary>
        /// IsDirty is read-only through the interface.
        /// </summary>
        bool global::SubSonic.IRecordBase.IsDirty {
            get {
                return base.IsDirty;
            }
        }
        /// <summary>
        /// TableName and ProviderName return the base values unchanged.
        /// </summary>
        string global::SubSonic.IRecordBase.TableName {
            get {
                return base.TableName;
            }
        }
        string global::SubSonic.IRecordBase.ProviderName {
            get {
                return base.ProviderName;
            }
        }
    }
    #endregion
}
