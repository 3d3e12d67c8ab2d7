/*
 * Maps the Northwind view "Products Above Average Price" onto SubSonic's ActiveRecord pattern with
 * a collection type built on ActiveList and a record type built on ActiveRecord. The record's
 * static GetTableSchema describes the view's two columns, ProductName and UnitPrice, and hands
 * that schema to SetSchema. Every IActiveRecord and IRecordBase member here is implemented
 * explicitly and forwards straight to the inherited ActiveRecord member of the same name with its
 * arguments unchanged, so the schema is the only part specific to this type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SubSonic;
using SubSonic.Utilities;

namespace NorthwindTT
{
    /// <summary>
    /// Strongly-typed collection for the Products_Above_Average_PriceCollection class.
    /// </summary>
    [Serializable]
    public class Products_Above_Average_PriceCollection : ActiveList<Products_Above_Average_Price, Products_Above_Average_PriceCollection>
    {	   
	    /// <summary>
	    /// The parameterless constructor adds nothing; list behavior comes from ActiveList, which
	    /// gets the record type and this collection type itself as its two type arguments.
	    /// </summary>
	    public Products_Above_Average_PriceCollection() {}
    }
    /// <summary>
    /// Record class for the Products Above Average Price view.
    /// </summary>
    [Serializable]
    public class Products_Above_Average_Price : ActiveRecord<Products_Above_Average_Price>, IActiveRecord
    {
        
        /// <summary>
        /// Builds the column description for the view and registers it; a call made while the
        /// inherited IsSchemaInitialized flag is already true skips the whole body and builds no
        /// second schema.
        /// </summary>
        static void GetTableSchema() 
        {		
            if(!IsSchemaInitialized) 
            {
                // The name keeps its spaces as in the database, TableType.View marks it as a view
                // rather than a table, and the data provider is looked up by the name Northwind.
                TableSchema.Table schema = new TableSchema.Table("Products Above Average Price", TableType.View, DataService.GetInstance("Northwind"));
                // A fresh column collection is assigned before any column is added to it.
                schema.Columns = new TableSchema.TableColumnCollection();
                schema.SchemaName = @"dbo";
                //columns
                
                TableSchema.TableColumn colvarProductName = new TableSchema.TableColumn(schema);
                // ProductName is a non-nullable string limited to 40 characters, so a 41-character
                // name is over this MaxLength.
                colvarProductName.ColumnName = "ProductName";
                colvarProductName.DataType = DbType.String;
                colvarProductName.MaxLength = 40;
                colvarProductName.AutoIncrement = false;
                colvarProductName.IsNullable = false;
                colvarProductName.IsPrimaryKey = false;
                colvarProductName.IsForeignKey = false;
                colvarProductName.IsReadOnly = false;
                
                // Columns are added in declaration order, so ProductName is the first column and
                // UnitPrice the second.
                schema.Columns.Add(colvarProductName);
                
                TableSchema.TableColumn colvarUnitPrice = new TableSchema.TableColumn(schema);
                colvarUnitPrice.ColumnName = "UnitPrice";
                // UnitPrice uses DbType.Currency with MaxLength 0, since a length limit is given
                // only for the string column, and it is the one nullable column here.
                colvarUnitPrice.DataType = DbType.Currency;
                colvarUnitPrice.MaxLength = 0;
                colvarUnitPrice.AutoIncrement = false;
                colvarUnitPrice.IsNullable = true;
                colvarUnitPrice.IsPrimaryKey = false;
                colvarUnitPrice.IsForeignKey = false;
                colvarUnitPrice.IsReadOnly = false;
                
                schema.Columns.Add(colvarUnitPrice);
                // SetSchema is called only after both columns are in the collection, so the
                // registered schema holds both.
                SetSchema(schema);
                
            }
        }
        
        public Products_Above_Average_Price()
        {
        }
        
        /// <summary>
        /// Explicit interface implementation: this member, like all interface members below, is
        /// reachable only through an IActiveRecord or IRecordBase reference, and calling through
        /// base runs the inherited ActiveRecord version.
        /// </summary>
        QueryCommand IActiveRecord.GetInsertCommand(string user)
        {
            return base.GetInsertCommand(user);
        }
        
        QueryCommand IActiveRecord.GetUpdateCommand(string user)
        {
            return base.GetUpdateCommand(user);
        }

        void IActiveRecord.Save()
        {
            base.Save();
        }

        /// <summary>
        /// The Save overloads differ only in the type of the user value (none, int, Guid or
        /// string), which is passed on unchanged.
        /// </summary>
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

        QueryCommand IActiveRecord.GetSelectCommand()
        {
            return base.GetSelectCommand();
        }

        /// <summary>
        /// The three exception message properties are read-only and return the inherited texts
        /// unchanged.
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
        /// MarkNew, MarkClean and MarkOld each forward to the base method with no extra step.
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

        /// <summary>
        /// The dirtyOnly flag is passed through as given.
        /// </summary>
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
        /// The type parameter CT is passed through to the generic base GetColumnValue, so
        /// conversion to CT is done there.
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

        /// <summary>
        /// CopyTo and CopyFrom move data between this record and ADO.NET DataTable and DataRow
        /// objects through the base implementations.
        /// </summary>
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
            // The setter writes straight to the inherited IsLoaded, so code holding an IRecordBase
            // reference can change the loaded state.
            set { base.IsLoaded = value; }
        }
        
        /// <summary>
        /// indicates if this is a new record that's never been persisted
        /// </summary>
        bool IRecordBase.IsNew
        {
            get { return base.IsNew; }
            set { base.IsNew = value; }
        }

        /// <summary>
        /// indicates whether changes have occurred since this object was instantiated
        /// </summary>
        bool IRecordBase.IsDirty
        {
            // IsDirty exposes only a getter through this interface.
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
