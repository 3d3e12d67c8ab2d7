/*
 * Describes the Sales Totals by Amount view of the Northwind data service as a record type and a
 * typed list of such records. GetTableSchema builds a View schema in dbo with four columns and
 * stores it through SetSchema, only while IsSchemaInitialized is false. The record also implements
 * the IActiveRecord and IRecordBase members explicitly, passing each call's arguments to the
 * ActiveRecord member of the same name and returning its result, so code holding only an interface
 * reference gets the base behaviour.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using SubSonic;
using SubSonic.Utilities;
namespace NorthwindTT{
    #region NorthwindTT.Sales_Totals_by_AmountCollection class
    /// <summary>
    /// A typed list of sales-by-amount rows, returning its own type from list operations.
    /// </summary>
    [Serializable]
	public class Sales_Totals_by_AmountCollection : ActiveList<Sales_Totals_by_Amount, Sales_Totals_by_AmountCollection> {	    
	    /// <summary>
	    /// Adds no setup beyond what the ActiveList constructor does.
	    /// </summary>
	    public Sales_Totals_by_AmountCollection(){}
    }
    #endregion
    #region NorthwindTT.Sales_Totals_by_Amount class
    /// <summary>
    /// One row of sales totals by amount. The columns are CompanyName, OrderID, SaleAmount and
    /// ShippedDate.
    /// </summary>
    [Serializable]
    public class Sales_Totals_by_Amount:ActiveRecord<Sales_Totals_by_Amount>, IActiveRecord {
        #region Schema initialization and named query generation
        /// <summary>
        /// Builds the sales-by-amount description once, while the base class reports no schema yet.
        /// </summary>
        static void GetTableSchema() {
            // Without this guard each call would add the four columns again.
            if (!IsSchemaInitialized) {
                //Schema declaration
                TableSchema.Table schema = new TableSchema.Table("Sales Totals by Amount", TableType.View, DataService.GetInstance("Northwind"));
                // A fresh collection is set first, so the schema holds only the four columns added
                // below.
                schema.Columns = new TableSchema.TableColumnCollection();
                // All four columns belong to this one dbo schema object, since each TableColumn is
                // constructed with it as parent.
                schema.SchemaName = @"dbo";
                
                
                
                
                //columns
                
                TableSchema.TableColumn colvarCompanyName = new TableSchema.TableColumn(schema);
                // Columns are added in this order: CompanyName, OrderID, SaleAmount, ShippedDate.
                colvarCompanyName.ColumnName = "CompanyName";
                colvarCompanyName.DataType = DbType.String;
                // CompanyName is the only text column and is limited to 40 characters; the other
                // three use 0.
                colvarCompanyName.MaxLength = 40;
                // None of the four columns is auto-incremented, a key, a foreign key or read-only;
                // these four flags are false throughout.
                colvarCompanyName.AutoIncrement = false;
                // CompanyName and OrderID must always be present; SaleAmount and ShippedDate may
                // be null.
                colvarCompanyName.IsNullable = false;
                colvarCompanyName.IsPrimaryKey = false;
                colvarCompanyName.IsForeignKey = false;
                colvarCompanyName.IsReadOnly = false;
                schema.Columns.Add(colvarCompanyName);
                
                TableSchema.TableColumn colvarOrderID = new TableSchema.TableColumn(schema);
                colvarOrderID.ColumnName = "OrderID";
                // OrderID is the only integer column, held as Int32.
                colvarOrderID.DataType = DbType.Int32;
                colvarOrderID.MaxLength = 0;
                colvarOrderID.AutoIncrement = false;
                colvarOrderID.IsNullable = false;
                colvarOrderID.IsPrimaryKey = false;
                colvarOrderID.IsForeignKey = false;
                colvarOrderID.IsReadOnly = false;
                schema.Columns.Add(colvarOrderID);
                
                TableSchema.TableColumn colvarSaleAmount = new TableSchema.TableColumn(schema);
                colvarSaleAmount.ColumnName = "SaleAmount";
                // SaleAmount is a Currency column and may be null.
                colvarSaleAmount.DataType = DbType.Currency;
                colvarSaleAmount.MaxLength = 0;
                colvarSaleAmount.AutoIncrement = false;
                colvarSaleAmount.IsNullable = true;
                colvarSaleAmount.IsPrimaryKey = false;
                colvarSaleAmount.IsForeignKey = false;
                colvarSaleAmount.IsReadOnly = false;
                schema.Columns.Add(colvarSaleAmount);
                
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
                // Reached only after the four Add calls, so the schema passed on already lists
                // every column.
                SetSchema(schema);
                
            }
        }
        #endregion
    #region Constructors
    
        /// <summary>
        /// Public and parameterless, so lists and loaders can create rows.
        /// </summary>
        public Sales_Totals_by_Amount() {
        }
    #endregion
            #region Querying
        /// <summary>
        /// Every interface member below forwards unchanged to the ActiveRecord base.
        /// </summary>
        QueryCommand IActiveRecord.GetInsertCommand(string user) {
            // Explicit interface members are reachable only through an IActiveRecord or
            // IRecordBase reference; calling through base binds to the ActiveRecord member
            // directly rather than through virtual dispatch or the interface.
            return base.GetInsertCommand(user);
        }

        QueryCommand IActiveRecord.GetUpdateCommand(string user) {
            return base.GetUpdateCommand(user);
        }

        void IActiveRecord.Save() {
            base.Save();
        }

        void IActiveRecord.Save(int id) {
            // The Save overload is chosen at compile time by the argument's static type: an int
            // such as 5 reaches this one, a Guid the next and a string the user overload.
            base.Save(id);
        }

        void IActiveRecord.Save(Guid id) {
            base.Save(id);
        }

        void IActiveRecord.Save(string user) {
            base.Save(user);
        }

        QueryCommand IActiveRecord.GetSaveCommand() {
            // Both GetSaveCommand forms only return the base QueryCommand; nothing is executed
            // here, and the caller decides what to do with the command.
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
        string IActiveRecord.NullExceptionMessage {
            // The three message properties are read-only and return the base text each time they
            // are read.
            get {return base.NullExceptionMessage;}
        }

        string IActiveRecord.InvalidTypeExceptionMessage {
            get {return base.InvalidTypeExceptionMessage;}
        }

        string IActiveRecord.LengthExceptionMessage {
            get {return base.LengthExceptionMessage;}
        }

        #endregion
        void IRecordBase.MarkNew() {
            // MarkNew, MarkClean and MarkOld take no arguments and return nothing; any effect on
            // the record happens inside the base calls.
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
            // The column name and value go to the base as given, with no check here against the
            // four columns defined above.
            base.SetColumnValue(columnName, value);
        }

        CT IRecordBase.GetColumnValue<CT>(string columnName) {
            // The caller's CT is passed on, so GetColumnValue<int>("OrderID") asks the base for an
            // int; the non-generic overload below returns object instead.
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
            // The interface member returns object, so callers holding only the interface must cast
            // the new record.
            return base.NewFromXML(xmlAsString);
        }
        /// <summary>
        /// The reader is closed by the base call once the row is read.
        /// </summary>
        void IRecordBase.LoadAndCloseReader(IDataReader rdr) {
            base.LoadAndCloseReader(rdr);
        }

        TableSchema.TableColumnSettingCollection IRecordBase.GetColumnSettings() {
            return base.GetColumnSettings();
        }

        void IRecordBase.CopyTo(DataTable table) {
            // CopyTo takes a DataTable and CopyFrom a DataRow; both are handed straight to the
            // base, which does the copying.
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
            // IsLoaded can be both read and set through the interface; the setter writes straight
            // to the base property.
            set{base.IsLoaded = value;}
        }

        void IRecordBase.LoadFromPost() {
            base.LoadFromPost();
        }

        void IRecordBase.LoadFromPost(bool validate) {
            // LoadFromPost() and LoadFromPost(bool) stay separate overloads, so the validate flag
            // is passed only when the caller gives one.
            base.LoadFromPost(validate);
        }

        bool IRecordBase.IsNew {
            get{return base.IsNew;}
            // IsNew, like IsLoaded, has a setter that writes to the base, while IsDirty, TableName
            // and ProviderName below are read-only here.
            set{base.IsNew = value;}
        }

        bool IRecordBase.IsDirty {
            get{return base.IsDirty;}
        }

        string IRecordBase.TableName {
            get{return base.TableName;}            
        }

        string IRecordBase.ProviderName {
            // ProviderName is read from the base record as is; nothing in this class sets it.
            get{return base.ProviderName;}            
        }

    }

    #endregion
}
