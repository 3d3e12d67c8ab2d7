/*
 * Maps the database view "Product Sales for 1997" onto an active-record type whose schema lists
 * three columns: category name, product name and a currency sales figure. The static
 * GetTableSchema builds that column list once, guarded by IsSchemaInitialized, and registers it
 * with SetSchema. Nothing in this class calls it. Every IActiveRecord and IRecordBase member is an
 * explicit interface implementation that passes its arguments unchanged to the matching
 * ActiveRecord base member and returns that result, so all record state lives in the base class.
 * These members are reachable only through a reference typed as one of those interfaces.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SubSonic;
using SubSonic.Utilities;

namespace NorthwindTT
{
    /// <summary>
    /// Record class for the Product Sales for 1997 view.
    /// </summary>
    [Serializable]
    public class Product_Sales_for_1997 : ActiveRecord<Product_Sales_for_1997>, IActiveRecord
    {
        
        /// <summary>
        /// Builds the column list in a fixed order (CategoryName, ProductName, ProductSales) and
        /// registers it. Repeat calls do nothing once the schema is initialized.
        /// </summary>
        static void GetTableSchema() 
        {		
            // Without this guard, each call would build a new Table and register it again in place
            // of the one already in use.
            if(!IsSchemaInitialized) 
            {
                // The quoted name with spaces is the view's own name and differs from the class
                // name. TableType.View and the "Northwind" data service tie the schema to that
                // view and provider.
                TableSchema.Table schema = new TableSchema.Table("Product Sales for 1997", TableType.View, DataService.GetInstance("Northwind"));
                // A fresh collection is assigned so the three Add calls below start from an empty
                // column list.
                schema.Columns = new TableSchema.TableColumnCollection();
                schema.SchemaName = @"dbo";
                //columns
                
                TableSchema.TableColumn colvarCategoryName = new TableSchema.TableColumn(schema);
                // The name must match the view's column name exactly, because this is the name
                // used in GetColumnValue and SetColumnValue lookups.
                colvarCategoryName.ColumnName = "CategoryName";
                colvarCategoryName.DataType = DbType.String;
                // The declared lengths are 15 for CategoryName and 40 for ProductName. The
                // currency column below declares 0.
                colvarCategoryName.MaxLength = 15;
                colvarCategoryName.AutoIncrement = false;
                // CategoryName and ProductName are declared non-nullable. ProductSales is the only
                // nullable column, so code reading it must allow for a missing value.
                colvarCategoryName.IsNullable = false;
                colvarCategoryName.IsPrimaryKey = false;
                colvarCategoryName.IsForeignKey = false;
                colvarCategoryName.IsReadOnly = false;
                
                schema.Columns.Add(colvarCategoryName);
                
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
                
                TableSchema.TableColumn colvarProductSales = new TableSchema.TableColumn(schema);
                // No column in this schema is flagged as primary key, foreign key or
                // auto-increment.
                colvarProductSales.ColumnName = "ProductSales";
                colvarProductSales.DataType = DbType.Currency;
                colvarProductSales.MaxLength = 0;
                colvarProductSales.AutoIncrement = false;
                colvarProductSales.IsNullable = true;
                colvarProductSales.IsPrimaryKey = false;
                colvarProductSales.IsForeignKey = false;
                colvarProductSales.IsReadOnly = false;
                
                schema.Columns.Add(colvarProductSales);
                // SetSchema is called only after all three columns are added, so the schema is
                // handed over complete in a single call.
                SetSchema(schema);
                
            }
        }
        
        /// <summary>
        /// Does no work of its own. The new record starts with whatever state the base constructors
        /// give it.
        /// </summary>
        public Product_Sales_for_1997()
        {
        }
        
        /// <summary>
        /// The user string is passed through unchanged. The insert and update command builders
        /// differ only in which base method they reach.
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
        /// The four Save overloads differ only in how the user is identified (none, int, Guid or
        /// string). Each passes that value straight to the base Save.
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

        /// <summary>
        /// Same as the parameterless form, but the user string is forwarded to the base method.
        /// </summary>
        QueryCommand IActiveRecord.GetSaveCommand(string user)
        {
            return base.GetSaveCommand(user);
        }

        QueryCommand IActiveRecord.GetSelectCommand()
        {
            return base.GetSelectCommand();
        }

        /// <summary>
        /// The three message properties have only getters, so the messages cannot be replaced
        /// through the interface.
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
        /// MarkNew, MarkClean and MarkOld change only flags held by the base record. Nothing here
        /// touches column values.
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

        object IRecordBase.GetPrimaryKeyValue()
        {
            return base.GetPrimaryKeyValue();
        }

        void IRecordBase.SetColumnValue(string columnName, object value)
        {
            base.SetColumnValue(columnName, value);
        }

        /// <summary>
        /// The caller picks CT, and the base GetColumnValue&lt;CT&gt; does any conversion from the
        /// stored value.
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
            return base.GetSchema();
        }

        /// <summary>
        /// returns an XML string representing this object
        /// </summary>
        string IRecordBase.ToXML()
        {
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
            base.LoadAndCloseReader(rdr);
        }

        TableSchema.TableColumnSettingCollection IRecordBase.GetColumnSettings()
        {
            return base.GetColumnSettings();
        }

        void IRecordBase.CopyTo(DataTable dataTable)
        {
            base.CopyTo(dataTable);
        }

        void IRecordBase.CopyFrom(DataRow dr)
        {
            base.CopyFrom(dr);
        }

        bool IRecordBase.HasErrors()
        {
            return base.HasErrors();
        }

        void IRecordBase.ValidateColumnSettings()
        {
            base.ValidateColumnSettings();
        }

        void IRecordBase.LoadFromPost()
        {
            base.LoadFromPost();
        }

        /// <summary>
        /// validate is passed to the base LoadFromPost unchanged.
        /// </summary>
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
            // The setter writes the base flag directly, so a caller can mark the record as loaded
            // without reading from a database.
            set { base.IsLoaded = value; }
        }
        
        /// <summary>
        /// indicates if this is a new record that's never been persisted
        /// </summary>
        bool IRecordBase.IsNew
        {
            get { return base.IsNew; }
            // Assigning this writes the base flag directly instead of going through MarkNew or
            // MarkOld.
            set { base.IsNew = value; }
        }

        /// <summary>
        /// indicates whether changes have occurred since this object was instantiated
        /// </summary>
        bool IRecordBase.IsDirty
        {
            // There is no setter, so the flag cannot be changed directly through the interface.
            get { return base.IsDirty; }
        }

        /// <summary>
        /// the name of this table in the database
        /// </summary>
        string IRecordBase.TableName
        {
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
