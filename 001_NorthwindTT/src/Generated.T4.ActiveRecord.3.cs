using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using SubSonic;
using SubSonic.Utilities;
namespace NorthwindTT{
    #region Tables
    #region NorthwindTT.Summary_of_Sales_by_Quarter class
/// <summary>
/// One row of the quarterly sales summary. The columns are OrderID, ShippedDate and Subtotal. The
/// class is marked Serializable so rows can be copied by value.
/// </summary>
[Serializable]
    public class Summary_of_Sales_by_Quarter:ActiveRecord<Summary_of_Sales_by_Quarter>, IActiveRecord {
        #region Schema initialization and named query generation
        /// <summary>
        /// Builds the column description for this summary only when the base class reports none
        /// yet, so repeated calls do not add the columns twice.
        /// </summary>
        static void GetTableSchema() {
            // Without this guard every call would build a fresh column list and add OrderID,
            // ShippedDate and Subtotal again.
            if (!IsSchemaInitialized) {
                //Schema declaration
                TableSchema.Table schema = new TableSchema.Table("Summary of Sales by Quarter", TableType.View, DataService.GetInstance("Northwind"));
                // A fresh collection is set before any column is added, so the schema holds
                // exactly the three columns declared below.
                schema.Columns = new TableSchema.TableColumnCollection();
                // The schema name and the quoted name with spaces together identify the object in
                // the Northwind data service.
                schema.SchemaName = @"dbo";
                
                
                
                
                //columns
                
                TableSchema.TableColumn colvarOrderID = new TableSchema.TableColumn(schema);
                // Columns are added in this order: OrderID, ShippedDate, Subtotal.
                colvarOrderID.ColumnName = "OrderID";
                colvarOrderID.DataType = DbType.Int32;
                // MaxLength 0 is used for the number, date and money columns; only text columns
                // carry a real length.
                colvarOrderID.MaxLength = 0;
                colvarOrderID.AutoIncrement = false;
                // OrderID is the one column here that must never be null; ShippedDate and Subtotal
                // may be.
                colvarOrderID.IsNullable = false;
                colvarOrderID.IsPrimaryKey = false;
                colvarOrderID.IsForeignKey = false;
                colvarOrderID.IsReadOnly = false;
                schema.Columns.Add(colvarOrderID);
                
                TableSchema.TableColumn colvarShippedDate = new TableSchema.TableColumn(schema);
                colvarShippedDate.ColumnName = "ShippedDate";
                // ShippedDate is nullable, so a row may carry no date at all.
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
                // Subtotal is a Currency column and may be null.
                colvarSubtotal.DataType = DbType.Currency;
                colvarSubtotal.MaxLength = 0;
                colvarSubtotal.AutoIncrement = false;
                colvarSubtotal.IsNullable = true;
                colvarSubtotal.IsPrimaryKey = false;
                colvarSubtotal.IsForeignKey = false;
                colvarSubtotal.IsReadOnly = false;
                schema.Columns.Add(colvarSubtotal);
                SetSchema(schema);
                
            }
        }
        #endregion
    #region Constructors
    
        public Summary_of_Sales_by_Quarter() {
        }
    #endregion
            #region Querying
        /// <summary>
        /// From here on, every member is an explicit interface member that only forwards to the
        /// ActiveRecord base. Code that reaches the row through IActiveRecord or IRecordBase sees
        /// exactly the base behaviour.
        /// </summary>
        QueryCommand IActiveRecord.GetInsertCommand(string withPropertyName) {
            QueryCommand cmd = base.GetInsertCommand(withPropertyName);
            return cmd;
        }

        QueryCommand IActiveRecord.GetUpdateCommand(string withPropertyName) {
            QueryCommand cmd = base.GetUpdateCommand(withPropertyName);
            return cmd;
        }

        void IActiveRecord.Save() {
            base.Save();
        }

        /// <summary>
        /// The id overloads take either an int or a Guid. Each passes its value unchanged to the
        /// base Save.
        /// </summary>
        void IActiveRecord.Save(int id) {
            base.Save(id);
        }

        void IActiveRecord.Save(Guid id) {
            base.Save(id);
        }

        /// <summary>
        /// Saves through the named connection string rather than the default one.
        /// </summary>
        void IActiveRecord.Save(string conStringName) {
            base.Save(conStringName);
        }

        /// <summary>
        /// Returns the command that Save would run, without running it.
        /// </summary>
        QueryCommand IActiveRecord.GetSaveCommand() {
            QueryCommand cmd = base.GetSaveCommand();
            return cmd;
        }

        QueryCommand IActiveRecord.GetSaveCommand(string conStringName) {
            QueryCommand cmd = base.GetSaveCommand(conStringName);
            return cmd;
        }

        QueryCommand IActiveRecord.GetSelectCommand() {
            QueryCommand cmd = base.GetSelectCommand();
            return cmd;
        }
        #endregion
        #region Exception messages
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
        string IRecordBase.Inspect(bool onlyColumns) {
            return base.Inspect(onlyColumns);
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
        /// The base call reads the row from the reader and then closes the reader. Do not use the
        /// reader after this call.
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
        /// Both get and set are forwarded, so setting the flag through the interface changes the
        /// base state directly.
        /// </summary>
        bool IRecordBase.IsLoaded {
            get{return base.IsLoaded;}
            set{base.IsLoaded = value;}
        }

        void IRecordBase.LoadFromPost() {
            base.LoadFromPost();
        }

        /// <summary>
        /// The flag is passed on unchanged and decides whether values are validated and whether
        /// only the requested columns are read.
        /// </summary>
        void IRecordBase.LoadFromPost(bool validateAndOnlyRequestedColumns) {
            base.LoadFromPost(validateAndOnlyRequestedColumns);
        }

        /// <summary>
        /// IsNew is writable through the interface, so callers can switch between insert and update
        /// handling.
        /// </summary>
        bool IRecordBase.IsNew {
            get{return base.IsNew;}
            set{base.IsNew = value;}
        }

        /// <summary>
        /// IsDirty is read-only here; the base class changes it when column values are set or the
        /// row is marked.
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
    #region NorthwindTT.Summary_of_Sales_by_YearCollection class
    /// <summary>
    /// A typed list of yearly summary rows. The second type argument is the list itself, so list
    /// operations return this type rather than a general one.
    /// </summary>
    [Serializable]
	public class Summary_of_Sales_by_YearCollection : ActiveList<Summary_of_Sales_by_Year, Summary_of_Sales_by_YearCollection> {	    
	    public Summary_of_Sales_by_YearCollection(){}
    }
    #endregion
    #region NorthwindTT.Summary_of_Sales_by_Year class
    /// <summary>
    /// One row of the yearly sales summary. Its members forward to the base exactly as in the
    /// quarterly row.
    /// </summary>
    [Serializable]
    public class Summary_of_Sales_by_Year:ActiveRecord<Summary_of_Sales_by_Year>, IActiveRecord {
        #region Schema initialization and named query generation
        /// <summary>
        /// Same pattern as the quarterly summary: the columns are built only while the base class
        /// reports no schema.
        /// </summary>
        static void GetTableSchema() {
            // Without this guard each call would add the three columns again.
            if (!IsSchemaInitialized) {
                //Schema declaration
                TableSchema.Table schema = new TableSchema.Table("Summary of Sales by Year", TableType.View, DataService.GetInstance("Northwind"));
                // A fresh collection is set first, so the schema holds only the columns added
                // below.
                schema.Columns = new TableSchema.TableColumnCollection();
                schema.SchemaName = @"dbo";
                
                
                
                
                //columns
                
                TableSchema.TableColumn colvarOrderID = new TableSchema.TableColumn(schema);
                // The yearly summary has the same three columns, in the same order, as the
                // quarterly one.
                colvarOrderID.ColumnName = "OrderID";
                colvarOrderID.DataType = DbType.Int32;
                colvarOrderID.MaxLength = 0;
                colvarOrderID.AutoIncrement = false;
                // As in the quarterly summary, only OrderID must always have a value.
                colvarOrderID.IsNullable = false;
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
                colvarSubtotal.DataType = DbType.Currency;
                colvarSubtotal.MaxLength = 0;
                colvarSubtotal.AutoIncrement = false;
                colvarSubtotal.IsNullable = true;
                colvarSubtotal.IsPrimaryKey = false;
                colvarSubtotal.IsForeignKey = false;
                colvarSubtotal.IsReadOnly = false;
                schema.Columns.Add(colvarSubtotal);
                SetSchema(schema);
                
            }
        }
        #endregion
    #region Constructors
    
        /// <summary>
        /// Public and parameterless, so the base and collection code can create rows.
        /// </summary>
        public Summary_of_Sales_by_Year() {
        }
    #endregion
            #region Querying
        QueryCommand IActiveRecord.GetInsertCommand(string withPropertyName) {
            QueryCommand cmd = base.GetInsertCommand(withPropertyName);
            return cmd;
        }

        QueryCommand IActiveRecord.GetUpdateCommand(string withPropertyName) {
            QueryCommand cmd = base.GetUpdateCommand(withPropertyName);
            return cmd;
        }

        /// <summary>
        /// Same forwarding as the quarterly row. Save, Save(int), Save(Guid) and Save(string) all
        /// go to the matching base overload.
        /// </summary>
        void IActiveRecord.Save() {
            base.Save();
        }

        void IActiveRecord.Save(int id) {
            base.Save(id);
        }

        void IActiveRecord.Save(Guid id) {
            base.Save(id);
        }

        void IActiveRecord.Save(string conStringName) {
            base.Save(conStringName);
        }

        QueryCommand IActiveRecord.GetSaveCommand() {
            QueryCommand cmd = base.GetSaveCommand();
            return cmd;
        }

        QueryCommand IActiveRecord.GetSaveCommand(string conStringName) {
            QueryCommand cmd = base.GetSaveCommand(conStringName);
            return cmd;
        }

        QueryCommand IActiveRecord.GetSelectCommand() {
            QueryCommand cmd = base.GetSelectCommand();
            return cmd;
        }
        #endregion
        #region Exception messages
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
        string IRecordBase.Inspect(bool onlyColumns) {
            return base.Inspect(onlyColumns);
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
        /// The reader is closed by the base call once the row is read.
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

        bool IRecordBase.IsLoaded {
            get{return base.IsLoaded;}
            set{base.IsLoaded = value;}
        }

        void IRecordBase.LoadFromPost() {
            base.LoadFromPost();
        }

        void IRecordBase.LoadFromPost(bool validateAndOnlyRequestedColumns) {
            base.LoadFromPost(validateAndOnlyRequestedColumns);
        }

        bool IRecordBase.IsNew {
            get{return base.IsNew;}
            set{base.IsNew = value;}
        }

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
    #region NorthwindTT.Sales_Totals_by_AmountCollection class
    /// <summary>
    /// A typed list of sales-by-amount rows, returning its own type from list operations.
    /// </summary>
    [Serializable]
	public class Sales_Totals_by_AmountCollection : ActiveList<Sales_Totals_by_Amount, Sales_Totals_by_AmountCollection> {	    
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
                schema.SchemaName = @"dbo";
                
                
                
                
                //columns
                
                TableSchema.TableColumn colvarCompanyName = new TableSchema.TableColumn(schema);
                // Columns are added in this order: CompanyName, OrderID, SaleAmount, ShippedDate.
                colvarCompanyName.ColumnName = "CompanyName";
                colvarCompanyName.DataType = DbType.String;
                // CompanyName is the only text column and is limited to 40 characters; the other
                // three use 0.
                colvarCompanyName.MaxLength = 40;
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
        QueryCommand IActiveRecord.GetInsertCommand(string withPropertyName) {
            QueryCommand cmd = base.GetInsertCommand(withPropertyName);
            return cmd;
        }

        QueryCommand IActiveRecord.GetUpdateCommand(string withPropertyName) {
            QueryCommand cmd = base.GetUpdateCommand(withPropertyName);
            return cmd;
        }

        void IActiveRecord.Save() {
            base.Save();
        }

        void IActiveRecord.Save(int id) {
            base.Save(id);
        }

        void IActiveRecord.Save(Guid id) {
            base.Save(id);
        }

        void IActiveRecord.Save(string conStringName) {
            base.Save(conStringName);
        }

        QueryCommand IActiveRecord.GetSaveCommand() {
            QueryCommand cmd = base.GetSaveCommand();
            return cmd;
        }

        QueryCommand IActiveRecord.GetSaveCommand(string conStringName) {
            QueryCommand cmd = base.GetSaveCommand(conStringName);
            return cmd;
        }

        QueryCommand IActiveRecord.GetSelectCommand() {
            QueryCommand cmd = base.GetSelectCommand();
            return cmd;
        }
        #endregion
        #region Exception messages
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
        string IRecordBase.Inspect(bool onlyColumns) {
            return base.Inspect(onlyColumns);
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
        /// The reader is closed by the base call once the row is read.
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

        bool IRecordBase.IsLoaded {
            get{return base.IsLoaded;}
            set{base.IsLoaded = value;}
        }

        void IRecordBase.LoadFromPost() {
            base.LoadFromPost();
        }

        void IRecordBase.LoadFromPost(bool validateAndOnlyRequestedColumns) {
            base.LoadFromPost(validateAndOnlyRequestedColumns);
        }

        bool IRecordBase.IsNew {
            get{return base.IsNew;}
            set{base.IsNew = value;}
        }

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
    #region NorthwindTT.sysdiagramCollection class
    /// <summary>
    /// A typed list whose element type is sysdiagram. The second type argument makes list
    /// operations return sysdiagramCollection.
    /// </summary>
    [Serializable]
	public class sysdiagramCollection : ActiveList<sysdiagram, sysdiagramCollection> {	    
	    public sysdiagramCollection(){}
    }
    #endregion
    #endregion
}
