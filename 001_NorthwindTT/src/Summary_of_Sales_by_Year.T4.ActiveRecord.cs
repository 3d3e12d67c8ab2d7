/*
 * Maps the database view "Summary of Sales by Year" in schema dbo, reached through the "Northwind"
 * provider, to an ActiveRecord type with three columns, and gives it a typed list class.
 * GetTableSchema declares OrderID (non-null Int32), ShippedDate (nullable DateTime) and Subtotal
 * (nullable Currency). It builds that schema only while IsSchemaInitialized is false and then
 * registers it with SetSchema. Every other member implements IActiveRecord or IRecordBase
 * explicitly and forwards to the same-named ActiveRecord base member with its arguments unchanged.
 * Callers therefore reach that behaviour only through a variable typed as one of those interfaces.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using SubSonic;
using SubSonic.Utilities;
namespace NorthwindTT{
    #region NorthwindTT.Summary_of_Sales_by_YearCollection class
    [Serializable]
	public class Summary_of_Sales_by_YearCollection : ActiveList<Summary_of_Sales_by_Year, Summary_of_Sales_by_YearCollection> {	    
	    public Summary_of_Sales_by_YearCollection(){}
    }
    #endregion
    #region NorthwindTT.Summary_of_Sales_by_Year class
    [Serializable]
    public class Summary_of_Sales_by_Year:ActiveRecord<Summary_of_Sales_by_Year>, IActiveRecord {
        #region Schema initialization and named query generation
        /// <summary>
        /// The IsSchemaInitialized guard means only the first call builds and registers the schema,
        /// and later calls return without touching it.
        /// </summary>
        static void GetTableSchema() {
            if (!IsSchemaInitialized) {
                //Schema declaration
                TableSchema.Table schema = new TableSchema.Table("Summary of Sales by Year", TableType.View, DataService.GetInstance("Northwind"));
                schema.Columns = new TableSchema.TableColumnCollection();
                // A fresh column collection is created before any column is added, and each column
                // below joins it in declaration order.
                schema.SchemaName = @"dbo";
                
                
                
                
                //columns
                
                TableSchema.TableColumn colvarOrderID = new TableSchema.TableColumn(schema);
                colvarOrderID.ColumnName = "OrderID";
                colvarOrderID.DataType = DbType.Int32;
                colvarOrderID.MaxLength = 0;
                colvarOrderID.AutoIncrement = false;
                // OrderID is the only non-nullable column here; RecordTests compares the
                // non-nullable columns, in order, with the columns the database reports as not
                // null.
                colvarOrderID.IsNullable = false;
                // No column of this view is flagged as a key, so the list of key columns that
                // RecordTests compares with the database is empty.
                colvarOrderID.IsPrimaryKey = false;
                colvarOrderID.IsForeignKey = false;
                colvarOrderID.IsReadOnly = false;
                schema.Columns.Add(colvarOrderID);
                
                TableSchema.TableColumn colvarShippedDate = new TableSchema.TableColumn(schema);
                colvarShippedDate.ColumnName = "ShippedDate";
                colvarShippedDate.DataType = DbType.DateTime;
                colvarShippedDate.MaxLength = 0;
                colvarShippedDate.AutoIncrement = false;
                colvarShippedDate.IsNullable = true;
                colvarShippedDate.IsPrimaryKey = false;
                colvarShippedDate.IsForeignKey = false;
                colvarShippedDate.IsReadOnly = false;
                schema.Columns.Add(colvarShippedDate);
                
                TableSchema.TableColumn colvarSubtotal = new TableSchema.TableColumn(schema);
                colvarSubtotal.ColumnName = "Subtotal";
                // Currency is read back as decimal, as the type map in RecordTests expects for
                // every Currency column.
                colvarSubtotal.DataType = DbType.Currency;
                colvarSubtotal.MaxLength = 0;
                colvarSubtotal.AutoIncrement = false;
                colvarSubtotal.IsNullable = true;
                colvarSubtotal.IsPrimaryKey = false;
                colvarSubtotal.IsForeignKey = false;
                colvarSubtotal.IsReadOnly = false;
                schema.Columns.Add(colvarSubtotal);
                // Registering the schema sets IsSchemaInitialized, so later calls skip the block
                // above.
                SetSchema(schema);
                
            }
        }
        #endregion
    #region Constructors
    
        /// <summary>
        /// A public parameterless constructor is needed by the new() constraint of
        /// Database.Load&lt;T&gt; and by Activator.CreateInstance in RecordTests.
        /// </summary>
        public Summary_of_Sales_by_Year() {
        }
    #endregion
            #region Querying
        /// <summary>
        /// The insert and update commands take the user name unchanged and return the base's
        /// QueryCommand.
        /// </summary>
        QueryCommand IActiveRecord.GetInsertCommand(string user) {
            return base.GetInsertCommand(user);
        }

        QueryCommand IActiveRecord.GetUpdateCommand(string user) {
            return base.GetUpdateCommand(user);
        }

        void IActiveRecord.Save() {
            base.Save();
        }

        /// <summary>
        /// Each Save overload passes its int id, Guid id or user name on to the matching base
        /// overload.
        /// </summary>
        void IActiveRecord.Save(int id) {
            base.Save(id);
        }

        void IActiveRecord.Save(Guid id) {
            base.Save(id);
        }

        void IActiveRecord.Save(string user) {
            base.Save(user);
        }

        QueryCommand IActiveRecord.GetSaveCommand() {
            return base.GetSaveCommand();
        }

        QueryCommand IActiveRecord.GetSaveCommand(string user) {
            return base.GetSaveCommand(user);
        }

        QueryCommand IActiveRecord.GetSelectCommand() {
            return base.GetSelectCommand();
        }
        #endregion
        #region Exception messages
        /// <summary>
        /// The validation error texts come straight from the base; the record adds no
        /// column-specific wording.
        /// </summary>
        string IActiveRecord.NullExceptionMessage {
            get {return base.NullExceptionMessage;}
        }

        string IActiveRecord.InvalidTypeExceptionMessage {
            get {return base.InvalidTypeExceptionMessage;}
        }

        string IActiveRecord.LengthExceptionMessage {
            get {return base.LengthExceptionMessage;}
        }

        #endregion
        /// <summary>
        /// The state flags (new, clean, old) are changed only by the base; these members only
        /// expose them through IRecordBase.
        /// </summary>
        void IRecordBase.MarkNew() {
            base.MarkNew();
        }
        void IRecordBase.MarkClean() {
            base.MarkClean();
        }
         void IRecordBase.MarkOld() {
            base.MarkOld();
        }
        string IRecordBase.Inspect() {
            return base.Inspect();
        }
        string IRecordBase.Inspect(bool dirtyOnly) {
            return base.Inspect(dirtyOnly);
        }
        DbType IRecordBase.GetDBType(string givenColumnName) {
            return base.GetDBType(givenColumnName);
        }
        object IRecordBase.GetPrimaryKeyValue() {
            return base.GetPrimaryKeyValue();
        }
        void IRecordBase.SetColumnValue(string columnName, object value) {
            base.SetColumnValue(columnName, value);
        }

        /// <summary>
        /// The generic overload keeps the caller's type argument, so conversion to CT happens in
        /// the base (RecordTests reads Freight 32.38 as the int 32).
        /// </summary>
        CT IRecordBase.GetColumnValue<CT>(string columnName) {
            return base.GetColumnValue<CT>(columnName);
        }
        object IRecordBase.GetColumnValue(string columnName) {
            return base.GetColumnValue(columnName);
        }
        SubSonic.TableSchema.Table IRecordBase.GetSchema() {
            return base.GetSchema();
        }
        string IRecordBase.ToXML() {
            return base.ToXML();
        }
        object IRecordBase.NewFromXML(string xmlAsString) {
            return base.NewFromXML(xmlAsString);
        }
        /// <summary>
        /// RecordTests shows this loads the reader's current row, or the first row if none was read
        /// yet, and closes the reader afterwards.
        /// </summary>
        void IRecordBase.LoadAndCloseReader(IDataReader rdr) {
            base.LoadAndCloseReader(rdr);
        }

        TableSchema.TableColumnSettingCollection IRecordBase.GetColumnSettings() {
            return base.GetColumnSettings();
        }

        void IRecordBase.CopyTo(DataTable table) {
            base.CopyTo(table);
        }

        void IRecordBase.CopyFrom(DataRow tableRow) {
            base.CopyFrom(tableRow);
        }

        bool IRecordBase.HasErrors() {
            return base.HasErrors();
        }

        void IRecordBase.ValidateColumnSettings() {
            base.ValidateColumnSettings();
        }

        /// <summary>
        /// IsLoaded and IsNew can be both read and set through the interface, while IsDirty has
        /// only a getter.
        /// </summary>
        bool IRecordBase.IsLoaded {
            get{return base.IsLoaded;}
            set{base.IsLoaded = value;}
        }

        void IRecordBase.LoadFromPost() {
            base.LoadFromPost();
        }

        void IRecordBase.LoadFromPost(bool validate) {
            base.LoadFromPost(validate);
        }

        bool IRecordBase.IsNew {
            get{return base.IsNew;}
            set{base.IsNew = value;}
        }

        bool IRecordBase.IsDirty {
            get{return base.IsDirty;}
        }

        /// <summary>
        /// TableName and ProviderName are read-only and come from the registered schema and
        /// provider.
        /// </summary>
        string IRecordBase.TableName {
            get{return base.TableName;}            
        }

        string IRecordBase.ProviderName {
            get{return base.ProviderName;}            
        }

    }

    #endregion
}
