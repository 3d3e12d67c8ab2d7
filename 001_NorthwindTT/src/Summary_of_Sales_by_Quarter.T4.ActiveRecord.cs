/*
 * Exposes the Northwind view "Summary of Sales by Quarter" through SubSonic's ActiveRecord pattern
 * as a list type and a record type. The record's static GetTableSchema describes three columns,
 * OrderID, ShippedDate and Subtotal, and registers them with SetSchema. All IActiveRecord and
 * IRecordBase members are explicit implementations that call the inherited ActiveRecord member of
 * the same name and pass their arguments through unchanged, so the schema is the only
 * type-specific part.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using SubSonic;
using SubSonic.Utilities;
namespace NorthwindTT{
	/// <summary>
	/// Strongly-typed collection for the Summary_of_Sales_by_Quarter class.
	/// </summary>
    [Serializable]
	public class Summary_of_Sales_by_QuarterCollection : ActiveList<Summary_of_Sales_by_Quarter, Summary_of_Sales_by_QuarterCollection> 
	{	   
		/// <summary>
		/// ActiveList receives this collection type as its own second type argument; the empty
		/// constructor adds nothing to the inherited list.
		/// </summary>
		public Summary_of_Sales_by_QuarterCollection() {}		
	}
}
namespace NorthwindTT{
    #region NorthwindTT.Summary_of_Sales_by_Quarter class
/// <summary>
/// Record type for one row of the view; [Serializable] lets instances go through .NET
/// serialization, as with the collection above.
/// </summary>
[Serializable]
    public class Summary_of_Sales_by_Quarter:ActiveRecord<Summary_of_Sales_by_Quarter>, IActiveRecord {
        #region Schema initialization and named query generation
        /// <summary>
        /// Builds and registers the column description; a call made while the inherited
        /// IsSchemaInitialized flag is already true does nothing.
        /// </summary>
        static void GetTableSchema() {
            if (!IsSchemaInitialized) {
                //Schema declaration
                TableSchema.Table schema = new TableSchema.Table("Summary of Sales by Quarter", TableType.View, DataService.GetInstance("Northwind"));
                // The column collection must exist before the Add calls below, which append to it.
                schema.Columns = new TableSchema.TableColumnCollection();
                // The verbatim string @"dbo" holds the same text as a plain "dbo".
                schema.SchemaName = @"dbo";
                
                
                
                
                //columns
                
                TableSchema.TableColumn colvarOrderID = new TableSchema.TableColumn(schema);
                // OrderID is a required Int32; IsPrimaryKey stays false for all three columns
                // here.
                colvarOrderID.ColumnName = "OrderID";
                colvarOrderID.DataType = DbType.Int32;
                colvarOrderID.MaxLength = 0;
                colvarOrderID.AutoIncrement = false;
                colvarOrderID.IsNullable = false;
                colvarOrderID.IsPrimaryKey = false;
                colvarOrderID.IsForeignKey = false;
                colvarOrderID.IsReadOnly = false;
                schema.Columns.Add(colvarOrderID);
                
                TableSchema.TableColumn colvarShippedDate = new TableSchema.TableColumn(schema);
                colvarShippedDate.ColumnName = "ShippedDate";
                // ShippedDate is a nullable DateTime, so a row may lack a shipping date.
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
                // Subtotal is a nullable currency value; MaxLength 0 is used for each of these
                // non-string columns.
                colvarSubtotal.DataType = DbType.Currency;
                colvarSubtotal.MaxLength = 0;
                colvarSubtotal.AutoIncrement = false;
                colvarSubtotal.IsNullable = true;
                colvarSubtotal.IsPrimaryKey = false;
                colvarSubtotal.IsForeignKey = false;
                colvarSubtotal.IsReadOnly = false;
                schema.Columns.Add(colvarSubtotal);
                // Registration happens last, after OrderID, ShippedDate and Subtotal are added in
                // that order.
                SetSchema(schema);
                
            }
        }
        #endregion
    #region Constructors
    
        /// <summary>
        /// The constructor body is empty; any setup comes from the ActiveRecord base constructor.
        /// </summary>
        public Summary_of_Sales_by_Quarter() {
        }
    #endregion
            #region Querying
        /// <summary>
        /// Explicit interface members like this one are visible only through an IActiveRecord or
        /// IRecordBase reference; base makes each call the inherited ActiveRecord member.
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
        /// The int and Guid overloads pass the user identifier through without conversion.
        /// </summary>
        void IActiveRecord.Save(int id) {
            base.Save(id);
        }

        void IActiveRecord.Save(Guid id) {
            base.Save(id);
        }

        /// <summary>
        /// Saves in the name of the given user.
        /// </summary>
        void IActiveRecord.Save(string user) {
            base.Save(user);
        }

        /// <summary>
        /// The save, select and command getters only return what the base builds.
        /// </summary>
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
        /// The three message getters are read-only and return the inherited strings.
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
        /// MarkNew, MarkClean and MarkOld each forward with no extra step.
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
        /// <summary>
        /// The column name is passed through as given.
        /// </summary>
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
        /// CT is handed to the generic base method, which does the conversion of the stored value.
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
        void IRecordBase.LoadAndCloseReader(IDataReader rdr) {
            base.LoadAndCloseReader(rdr);
        }

        TableSchema.TableColumnSettingCollection IRecordBase.GetColumnSettings() {
            return base.GetColumnSettings();
        }

        /// <summary>
        /// CopyTo and CopyFrom hand the DataTable and DataRow to the base unchanged.
        /// </summary>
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

        bool IRecordBase.IsLoaded {
            get{return base.IsLoaded;}
            // The setter lets interface callers overwrite the inherited IsLoaded flag directly.
            set{base.IsLoaded = value;}
        }

        void IRecordBase.LoadFromPost() {
            base.LoadFromPost();
        }

        /// <summary>
        /// The flag is passed on unchanged and decides whether the loaded values are validated.
        /// </summary>
        void IRecordBase.LoadFromPost(bool validate) {
            base.LoadFromPost(validate);
        }

        bool IRecordBase.IsNew {
            get{return base.IsNew;}
            // As with IsLoaded, the IsNew setter writes straight to the base flag.
            set{base.IsNew = value;}
        }

        /// <summary>
        /// IsDirty, TableName and ProviderName are exposed as getters only through this interface.
        /// </summary>
        bool IRecordBase.IsDirty {
            get{return base.IsDirty;}
        }

        string IRecordBase.TableName {
            get{return base.TableName;}            
        }

        string IRecordBase.ProviderName {
            get{return base.ProviderName;}            
        }

    }

    #endregion
}
