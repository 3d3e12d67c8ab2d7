/*
 * Maps the "sysdiagrams" table of the "Northwind" data service onto SubSonic types:
 * sysdiagramCollection holds a list of rows, and sysdiagram stands for one row. sysdiagram
 * describes the table's columns in a private static schema builder, which registers the result
 * with RecordBase<sysdiagram> through SetSchema. Every IActiveRecord and IRecordBase member is
 * implemented explicitly and only forwards to the inherited member of the same name. Saving,
 * loading, column access and state flags all come from the ActiveRecord base.
 */
namespace NorthwindTT {
    using System;
    using SubSonic;

    #region NorthwindTT.sysdiagramCollection class
    /// <summary>
    /// Typed list of sysdiagram records. It passes itself as the second type argument of
    /// ActiveList, next to the record type, and declares nothing else.
    /// </summary>
    [Serializable]
	public class sysdiagramCollection : ActiveList<sysdiagram, sysdiagramCollection> {	    
	    /// <summary>
	    /// Public parameterless constructor, with no body of its own.
	    /// </summary>
	    public sysdiagramCollection(){}
    }
    #endregion
}
namespace NorthwindTT {
    /// <summary>
    /// One row of sysdiagrams. The explicit interface members below give callers that hold an
    /// IActiveRecord or IRecordBase reference the same behaviour as the public members inherited
    /// from ActiveRecord&lt;sysdiagram&gt;.
    /// </summary>
    [global::System.Serializable]
    public class sysdiagram : global::SubSonic.ActiveRecord<sysdiagram>, global::SubSonic.IActiveRecord {
        /// <summary>
        /// Builds the table description only while RecordBase&lt;sysdiagram&gt; reports no schema
        /// yet, so a second call leaves the registered schema alone.
        /// </summary>
        private static void GetTableSchema() {
            if (!global::SubSonic.RecordBase<sysdiagram>.IsSchemaInitialized) {
                // The table is named "sysdiagrams", has TableType.Table, and is tied to the data
                // service that DataService.GetInstance returns for "Northwind".
                global::SubSonic.TableSchema.Table schema = new global::SubSonic.TableSchema.Table(@"sysdiagrams", global::SubSonic.TableType.Table, global::SubSonic.DataService.GetInstance(@"Northwind"));
                {
                    // Columns gets a new empty collection before any Add. The five columns go in
                    // alphabetically: definition, diagram_id, name, principal_id, version.
                    schema.Columns = new global::SubSonic.TableSchema.TableColumnCollection();
                    schema.SchemaName = @"dbo";
                    // Each column block sets the same eight properties on a TableColumn created
                    // with the owning schema, then adds it.
                    global::SubSonic.TableSchema.TableColumn colvarDefinition = new global::SubSonic.TableSchema.TableColumn(schema);
                    {
                        colvarDefinition.ColumnName = @"definition";
                        colvarDefinition.DataType = global::System.Data.DbType.Binary;
                        // definition is the only Binary column and the only one with MaxLength -1.
                        // It is nullable.
                        colvarDefinition.MaxLength = -1;
                        colvarDefinition.AutoIncrement = false;
                        colvarDefinition.IsNullable = true;
                        colvarDefinition.IsPrimaryKey = false;
                        colvarDefinition.IsForeignKey = false;
                        colvarDefinition.IsReadOnly = false;
                        schema.Columns.Add(colvarDefinition);
                    }
                    // diagram_id is the only column flagged as primary key and the only
                    // auto-increment column. It is a non-nullable Int32.
                    global::SubSonic.TableSchema.TableColumn colvarDiagramId = new global::SubSonic.TableSchema.TableColumn(schema);
                    {
                        colvarDiagramId.ColumnName = @"diagram_id";
                        colvarDiagramId.DataType = global::System.Data.DbType.Int32;
                        colvarDiagramId.MaxLength = 0;
                        colvarDiagramId.AutoIncrement = true;
                        colvarDiagramId.IsNullable = false;
                        colvarDiagramId.IsPrimaryKey = true;
                        colvarDiagramId.IsForeignKey = false;
                        colvarDiagramId.IsReadOnly = false;
                        schema.Columns.Add(colvarDiagramId);
                    }
                    global::SubSonic.TableSchema.TableColumn colvarName = new global::SubSonic.TableSchema.TableColumn(schema);
                    {
                        colvarName.ColumnName = @"name";
                        colvarName.DataType = global::System.Data.DbType.String;
                        // name is a required string limited to 128 by MaxLength.
                        colvarName.MaxLength = 128;
                        colvarName.AutoIncrement = false;
                        colvarName.IsNullable = false;
                        colvarName.IsPrimaryKey = false;
                        colvarName.IsForeignKey = false;
                        colvarName.IsReadOnly = false;
                        schema.Columns.Add(colvarName);
                    }
                    global::SubSonic.TableSchema.TableColumn colvarPrincipalId = new global::SubSonic.TableSchema.TableColumn(schema);
                    {
                        // principal_id is a required Int32 and is not marked as a foreign key.
                        colvarPrincipalId.ColumnName = @"principal_id";
                        colvarPrincipalId.DataType = global::System.Data.DbType.Int32;
                        colvarPrincipalId.MaxLength = 0;
                        colvarPrincipalId.AutoIncrement = false;
                        colvarPrincipalId.IsNullable = false;
                        colvarPrincipalId.IsPrimaryKey = false;
                        colvarPrincipalId.IsForeignKey = false;
                        colvarPrincipalId.IsReadOnly = false;
                        schema.Columns.Add(colvarPrincipalId);
                    }
                    global::SubSonic.TableSchema.TableColumn colvarVersion = new global::SubSonic.TableSchema.TableColumn(schema);
                    {
                        colvarVersion.ColumnName = @"version";
                        colvarVersion.DataType = global::System.Data.DbType.Int32;
                        colvarVersion.MaxLength = 0;
                        colvarVersion.AutoIncrement = false;
                        // version and definition are the only nullable columns.
                        colvarVersion.IsNullable = true;
                        colvarVersion.IsPrimaryKey = false;
                        colvarVersion.IsForeignKey = false;
                        colvarVersion.IsReadOnly = false;
                        schema.Columns.Add(colvarVersion);
                    }
                    // Registration happens after all five Add calls, so the schema handed to
                    // RecordBase already lists every column.
                    global::SubSonic.RecordBase<sysdiagram>.SetSchema(schema);
                }
            }
        }
        /// <summary>
        /// Public parameterless constructor, with no body of its own.
        /// </summary>
        public sysdiagram() {
        }
        /// <summary>
        /// Each "base." call binds to the inherited class member rather than this interface member,
        /// so these forwarders cannot call themselves recursively.
        /// </summary>
        global::SubSonic.QueryCommand global::SubSonic.IActiveRecord.GetInsertCommand(string userName) {
            return base.GetInsertCommand(userName);
        }
        global::SubSonic.QueryCommand global::SubSonic.IActiveRecord.GetUpdateCommand(string userName) {
            return base.GetUpdateCommand(userName);
        }
        /// <summary>
        /// The four Save overloads differ only by the user identity passed on: none, an int, a Guid
        /// or a string. Each forwards its argument unchanged.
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
        /// The GetSaveCommand overloads, like GetSelectCommand below, return the QueryCommand built
        /// by the base class without running it here.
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
        /// The three exception-message properties are read-only through the interface and return
        /// the base class text.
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
        /// MarkNew, MarkClean and MarkOld forward to the base state-marking methods and add no
        /// checks.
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
        /// <summary>
        /// The dirtyOnly flag is passed straight to the base Inspect overload.
        /// </summary>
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
        /// Column values are read and written by column name, using the names given in the schema,
        /// such as "diagram_id".
        /// </summary>
        void global::SubSonic.IRecordBase.SetColumnValue(string columnName, object value) {
            base.SetColumnValue(columnName, value);
        }
        /// <summary>
        /// The generic overload passes its type argument CT through to the base
        /// GetColumnValue&lt;CT&gt;.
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
        /// Loading from a reader is left wholly to the base method, which by its name also closes
        /// the reader.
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
        /// IsLoaded and IsNew can be set through the interface and write straight to the base
        /// properties.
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
        /// IsDirty has only a getter here, so interface callers can read it but not set it.
        /// </summary>
        bool global::SubSonic.IRecordBase.IsDirty {
            get {
                return base.IsDirty;
            }
        }
        /// <summary>
        /// TableName and ProviderName are read-only forwards to the base values.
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
}
