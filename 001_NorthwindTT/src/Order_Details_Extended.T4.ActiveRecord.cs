/*
 * Describes the Northwind view "Order Details Extended" to SubSonic and exposes it through the
 * IActiveRecord and IRecordBase interfaces. GetTableSchema builds the view's seven column
 * definitions once, guarded by IsSchemaInitialized, and registers them with SetSchema. GetSchema
 * hands that same schema back to callers. Every interface member is implemented explicitly and
 * forwards straight to the ActiveRecord base with its arguments unchanged, so these members are
 * reached only through an interface reference. Order_Details_ExtendedCollection is the typed list
 * of these records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SubSonic;
using SubSonic.Utilities;

namespace NorthwindTT
{
    /// <summary>
    /// Strongly-typed collection for the Order_Details_ExtendedCollection class.
    /// </summary>
    [Serializable]
    public class Order_Details_ExtendedCollection : ActiveList<Order_Details_Extended, Order_Details_ExtendedCollection>
    {	   
	    /// <summary>
	    /// The only constructor; the list takes all of its behaviour from ActiveList.
	    /// </summary>
	    public Order_Details_ExtendedCollection() {}
    }
    /// <summary>
    /// Record class for the Order Details Extended view.
    /// </summary>
    [Serializable]
    public class Order_Details_Extended : ActiveRecord<Order_Details_Extended>, IActiveRecord
    {
        
        static void GetTableSchema() 
        {		
            // Once a schema has been set, later calls skip the whole block, so the columns are
            // never added twice.
            if(!IsSchemaInitialized) 
            {
                // TableType.View and the spaced name describe the database object. "Northwind" is
                // the same name Program uses for its connection string.
                TableSchema.Table schema = new TableSchema.Table("Order Details Extended", TableType.View, DataService.GetInstance("Northwind"));
                schema.Columns = new TableSchema.TableColumnCollection();
                schema.SchemaName = @"dbo";
                //columns
                
                TableSchema.TableColumn colvarDiscount = new TableSchema.TableColumn(schema);
                // Columns are added in alphabetical order, and that becomes their order in
                // schema.Columns.
                colvarDiscount.ColumnName = "Discount";
                colvarDiscount.DataType = DbType.Single;
                // MaxLength is 0 on every column except ProductName, the only string column, which
                // is capped at 40.
                colvarDiscount.MaxLength = 0;
                colvarDiscount.AutoIncrement = false;
                colvarDiscount.IsNullable = false;
                // IsPrimaryKey stays false on all seven columns, so this schema declares no key
                // column.
                colvarDiscount.IsPrimaryKey = false;
                colvarDiscount.IsForeignKey = false;
                colvarDiscount.IsReadOnly = false;
                
                schema.Columns.Add(colvarDiscount);
                
                TableSchema.TableColumn colvarExtendedPrice = new TableSchema.TableColumn(schema);
                colvarExtendedPrice.ColumnName = "ExtendedPrice";
                // Currency is used here and on UnitPrice; ADO.NET maps DbType.Currency to decimal.
                colvarExtendedPrice.DataType = DbType.Currency;
                colvarExtendedPrice.MaxLength = 0;
                colvarExtendedPrice.AutoIncrement = false;
                // ExtendedPrice is the only column declared nullable; the other six are declared
                // non-null.
                colvarExtendedPrice.IsNullable = true;
                colvarExtendedPrice.IsPrimaryKey = false;
                colvarExtendedPrice.IsForeignKey = false;
                colvarExtendedPrice.IsReadOnly = false;
                
                schema.Columns.Add(colvarExtendedPrice);
                
                TableSchema.TableColumn colvarOrderID = new TableSchema.TableColumn(schema);
                colvarOrderID.ColumnName = "OrderID";
                // OrderID and ProductID are Int32, while Quantity below is the narrower Int16.
                colvarOrderID.DataType = DbType.Int32;
                colvarOrderID.MaxLength = 0;
                colvarOrderID.AutoIncrement = false;
                colvarOrderID.IsNullable = false;
                colvarOrderID.IsPrimaryKey = false;
                colvarOrderID.IsForeignKey = false;
                colvarOrderID.IsReadOnly = false;
                
                schema.Columns.Add(colvarOrderID);
                
                TableSchema.TableColumn colvarProductID = new TableSchema.TableColumn(schema);
                colvarProductID.ColumnName = "ProductID";
                colvarProductID.DataType = DbType.Int32;
                colvarProductID.MaxLength = 0;
                colvarProductID.AutoIncrement = false;
                colvarProductID.IsNullable = false;
                colvarProductID.IsPrimaryKey = false;
                colvarProductID.IsForeignKey = false;
                colvarProductID.IsReadOnly = false;
                
                schema.Columns.Add(colvarProductID);
                
                TableSchema.TableColumn colvarProductName = new TableSchema.TableColumn(schema);
                colvarProductName.ColumnName = "ProductName";
                colvarProductName.DataType = DbType.String;
                colvarProductName.MaxLength = 40;
                colvarProductName.AutoIncrement = false;
                colvarProductName.IsNullable = false;
                colvarProductName.IsPrimaryKey = false;
                colvarProductName.IsForeignKey = false;
                colvarProductName.IsReadOnly = false;
                
                schema.Columns.Add(colvarProductName);
                
                TableSchema.TableColumn colvarQuantity = new TableSchema.TableColumn(schema);
                colvarQuantity.ColumnName = "Quantity";
                // Int16 holds values from -32768 to 32767.
                colvarQuantity.DataType = DbType.Int16;
                colvarQuantity.MaxLength = 0;
                colvarQuantity.AutoIncrement = false;
                colvarQuantity.IsNullable = false;
                colvarQuantity.IsPrimaryKey = false;
                colvarQuantity.IsForeignKey = false;
                colvarQuantity.IsReadOnly = false;
                
                schema.Columns.Add(colvarQuantity);
                
                TableSchema.TableColumn colvarUnitPrice = new TableSchema.TableColumn(schema);
                colvarUnitPrice.ColumnName = "UnitPrice";
                colvarUnitPrice.DataType = DbType.Currency;
                colvarUnitPrice.MaxLength = 0;
                colvarUnitPrice.AutoIncrement = false;
                colvarUnitPrice.IsNullable = false;
                colvarUnitPrice.IsPrimaryKey = false;
                colvarUnitPrice.IsForeignKey = false;
                colvarUnitPrice.IsReadOnly = false;
                
                schema.Columns.Add(colvarUnitPrice);
                // Registers the finished schema; the IsSchemaInitialized check above depends on
                // this call having run.
                SetSchema(schema);
                
            }
        }
        
        /// <summary>
        /// Empty; all state lives in the base class, and the columns come from the static schema.
        /// </summary>
        public Order_Details_Extended()
        {
        }
        
        /// <summary>
        /// Explicit implementation, so callers need an IActiveRecord reference to reach it; the
        /// user string is passed on unchanged.
        /// </summary>
        QueryCommand IActiveRecord.GetInsertCommand(string user)
        {
            return base.GetInsertCommand(user);
        }
        
        QueryCommand IActiveRecord.GetUpdateCommand(string user)
        {
            return base.GetUpdateCommand(user);
        }

        /// <summary>
        /// The Save overloads differ only in how the user is given (none, int, Guid or string), and
        /// each passes it to the base as is.
        /// </summary>
        void IActiveRecord.Save()
        {
            base.Save();
        }

        void IActiveRecord.Save(int userId)
        {
            base.Save(userId);
        }

        void IActiveRecord.Save(Guid userId)
        {
            base.Save(userId);
        }

        void IActiveRecord.Save(string userName)
        {
            base.Save(userName);
        }

        QueryCommand IActiveRecord.GetSaveCommand()
        {
            return base.GetSaveCommand();
        }

        QueryCommand IActiveRecord.GetSaveCommand(string user)
        {
            return base.GetSaveCommand(user);
        }

        /// <summary>
        /// Returns the base SELECT over the view; a caller can append a WHERE clause and
        /// parameters, as Program.Load does for orders.
        /// </summary>
        QueryCommand IActiveRecord.GetSelectCommand()
        {
            return base.GetSelectCommand();
        }

        /// <summary>
        /// This and the next two properties return the base class texts for null, wrong-type and
        /// too-long values.
        /// </summary>
        string IActiveRecord.NullExceptionMessage
        {
            get { return base.NullExceptionMessage; }
        }
        
        string IActiveRecord.InvalidTypeExceptionMessage
        {
            get { return base.InvalidTypeExceptionMessage; }
        }

        string IActiveRecord.LengthExceptionMessage
        {
            get { return base.LengthExceptionMessage; }
        }

        /// <summary>
        /// MarkNew, MarkClean and MarkOld forward to the base, which holds the record's new, old
        /// and changed state.
        /// </summary>
        void IRecordBase.MarkNew()
        {
            base.MarkNew();
        }

        void IRecordBase.MarkClean()
        {
            base.MarkClean();
        }

        void IRecordBase.MarkOld()
        {
            base.MarkOld();
        }

        /// <summary>
        /// Both Inspect forms forward to the base; Program prints the output of the parameterless
        /// form for an order.
        /// </summary>
        string IRecordBase.Inspect()
        {
            return base.Inspect();
        }

        string IRecordBase.Inspect(bool dirtyOnly)
        {
            return base.Inspect(dirtyOnly);
        }

        DbType IRecordBase.GetDBType(string columnName)
        {
            return base.GetDBType(columnName);
        }

        /// <summary>
        /// Forwards to the base, even though the schema above declares no key column.
        /// </summary>
        object IRecordBase.GetPrimaryKeyValue()
        {
            return base.GetPrimaryKeyValue();
        }

        void IRecordBase.SetColumnValue(string columnName, object value)
        {
            base.SetColumnValue(columnName, value);
        }

        /// <summary>
        /// The caller chooses CT, and it goes to the base call unchanged.
        /// </summary>
        CT IRecordBase.GetColumnValue<CT>(string columnName)
        {
            return base.GetColumnValue<CT>(columnName);
        }

        object IRecordBase.GetColumnValue(string columnName)
        {
            return base.GetColumnValue(columnName);
        }

        /// <summary>
        /// returns the table schema for this record
        /// </summary>
        TableSchema.Table IRecordBase.GetSchema()
        {
            // Returns the schema that GetTableSchema registered through SetSchema.
            return base.GetSchema();
        }

        /// <summary>
        /// returns an XML string representing this object
        /// </summary>
        string IRecordBase.ToXML()
        {
            // ToXML and NewFromXML forward to the base, one exporting this record and the other
            // building a new object from such XML.
            return base.ToXML();
        }
        /// <summary>
        /// returns an object given its XML represenation string
        /// </summary>
        object IRecordBase.NewFromXML(string xml)
        {
            return base.NewFromXML(xml);
        }
        
        
        /// <summary>
        /// loads this object from the reader and closes it
        /// </summary>
        void IRecordBase.LoadAndCloseReader(IDataReader rdr)
        {
            // Program.Load hands a reader from DataService.GetReader to this same call on Order.
            base.LoadAndCloseReader(rdr);
        }

        TableSchema.TableColumnSettingCollection IRecordBase.GetColumnSettings()
        {
            return base.GetColumnSettings();
        }

        /// <summary>
        /// CopyTo and CopyFrom move values between this record and a DataTable or DataRow, both
        /// handled by the base.
        /// </summary>
        void IRecordBase.CopyTo(DataTable dataTable)
        {
            base.CopyTo(dataTable);
        }

        void IRecordBase.CopyFrom(DataRow dr)
        {
            base.CopyFrom(dr);
        }

        /// <summary>
        /// HasErrors and ValidateColumnSettings forward to the base and run no checks of their own.
        /// </summary>
        bool IRecordBase.HasErrors()
        {
            return base.HasErrors();
        }

        void IRecordBase.ValidateColumnSettings()
        {
            base.ValidateColumnSettings();
        }

        /// <summary>
        /// Both LoadFromPost forms forward to the base, with the bool passed as given.
        /// </summary>
        void IRecordBase.LoadFromPost()
        {
            base.LoadFromPost();
        }

        void IRecordBase.LoadFromPost(bool validate)
        {
            base.LoadFromPost(validate);
        }

        /// <summary>
        /// indicates whether this record was pulled from the database
        /// </summary>
        bool IRecordBase.IsLoaded
        {
            get { return base.IsLoaded; }
            // The setter lets a caller overwrite the base flag directly.
            set { base.IsLoaded = value; }
        }
        
        /// <summary>
        /// indicates if this is a new record that's never been persisted
        /// </summary>
        bool IRecordBase.IsNew
        {
            get { return base.IsNew; }
            // Writable, unlike IsDirty below, which only reports.
            set { base.IsNew = value; }
        }

        /// <summary>
        /// indicates whether changes have occurred since this object was instantiated
        /// </summary>
        bool IRecordBase.IsDirty
        {
            get { return base.IsDirty; }
        }

        /// <summary>
        /// the name of this table in the database
        /// </summary>
        string IRecordBase.TableName
        {
            // Read-only, like ProviderName below; both values come from the base.
            get { return base.TableName; }
        }

        /// <summary>
        /// The name of the provider for this record's datasource
        /// </summary>
        string IRecordBase.ProviderName
        {
            get { return base.ProviderName; }
        }
    }
}
