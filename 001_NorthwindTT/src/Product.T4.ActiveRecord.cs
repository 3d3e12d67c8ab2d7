/*
 * Maps the dbo Products table of the Northwind provider onto SubSonic's ActiveRecord base, with
 * ProductCollection as its list type. The static GetTableSchema builds ten column descriptions,
 * each from the same eight property settings, appends them to Columns and passes the finished
 * table to SetSchema. ProductID is the single key and the only auto-increment column. Product
 * lists no interfaces of its own and adds no members beyond its schema builder and constructor, so
 * everything it exposes comes from ActiveRecord<Product>.
 */
using System;
using System.Data;
using SubSonic;

namespace NorthwindTT {

  /// <summary>
  /// Strongly-typed collection for the Product class.
  /// </summary>
  [Serializable]
  public class ProductCollection : ActiveList<Product, ProductCollection> {   
    /// <summary>
    /// ProductCollection passes itself as ActiveList's second type argument, so list members typed
    /// on that parameter work with this concrete collection.
    /// </summary>
    public ProductCollection() {}
  }

  /// <summary>
  /// This is an ActiveRecord class which wraps the Products table.
  /// </summary>
  [Serializable]
  public class Product : ActiveRecord<Product> {
    #region Schema Initialization   
    /// <summary>
    /// Builds the column metadata for the Products table once, guarded by IsSchemaInitialized.
    /// </summary>
    static void GetTableSchema() {
      TableSchema.Table tableSchema;
      // When IsSchemaInitialized is already true, the whole block is skipped and nothing is
      // rebuilt.
      if (!IsSchemaInitialized) {
        // The table name is Products, in the dbo schema set below, on the provider that
        // DataService.GetInstance returns for the name Northwind.
        tableSchema = new TableSchema.Table("Products", TableType.Table, DataService.GetInstance("Northwind"));
        
        // Columns starts as an empty collection, so after the Adds it holds exactly the ten
        // columns in alphabetical order of name.
        tableSchema.Columns = new TableSchema.TableColumnCollection();
        tableSchema.SchemaName = @"dbo";
        TableSchema.TableColumn colvarCategoryID = new TableSchema.TableColumn(tableSchema);
        colvarCategoryID.ColumnName = "CategoryID";
        colvarCategoryID.DataType = DbType.Int32;
        colvarCategoryID.MaxLength = 0;
        colvarCategoryID.AutoIncrement = false;
        colvarCategoryID.IsNullable = true;
        colvarCategoryID.IsPrimaryKey = false;
        colvarCategoryID.IsForeignKey = false;
        colvarCategoryID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarCategoryID);
        
        TableSchema.TableColumn colvarDiscontinued = new TableSchema.TableColumn(tableSchema);
        colvarDiscontinued.ColumnName = "Discontinued";
        // Discontinued is a Boolean that does not allow null; together with ProductID and
        // ProductName, it is one of only three non-nullable columns.
        colvarDiscontinued.DataType = DbType.Boolean;
        colvarDiscontinued.MaxLength = 0;
        colvarDiscontinued.AutoIncrement = false;
        colvarDiscontinued.IsNullable = false;
        colvarDiscontinued.IsPrimaryKey = false;
        colvarDiscontinued.IsForeignKey = false;
        colvarDiscontinued.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarDiscontinued);
        
        TableSchema.TableColumn colvarProductID = new TableSchema.TableColumn(tableSchema);
        colvarProductID.ColumnName = "ProductID";
        colvarProductID.DataType = DbType.Int32;
        colvarProductID.MaxLength = 0;
        // ProductID is the one primary-key column and is auto-increment, so the database supplies
        // its value rather than the caller.
        colvarProductID.AutoIncrement = true;
        colvarProductID.IsNullable = false;
        colvarProductID.IsPrimaryKey = true;
        colvarProductID.IsForeignKey = false;
        colvarProductID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarProductID);
        
        TableSchema.TableColumn colvarProductName = new TableSchema.TableColumn(tableSchema);
        colvarProductName.ColumnName = "ProductName";
        colvarProductName.DataType = DbType.String;
        // ProductName is a string of width 40 that does not allow null; QuantityPerUnit below is
        // the other string column, with width 20, and it allows null.
        colvarProductName.MaxLength = 40;
        colvarProductName.AutoIncrement = false;
        colvarProductName.IsNullable = false;
        colvarProductName.IsPrimaryKey = false;
        colvarProductName.IsForeignKey = false;
        colvarProductName.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarProductName);
        
        TableSchema.TableColumn colvarQuantityPerUnit = new TableSchema.TableColumn(tableSchema);
        colvarQuantityPerUnit.ColumnName = "QuantityPerUnit";
        colvarQuantityPerUnit.DataType = DbType.String;
        colvarQuantityPerUnit.MaxLength = 20;
        colvarQuantityPerUnit.AutoIncrement = false;
        colvarQuantityPerUnit.IsNullable = true;
        colvarQuantityPerUnit.IsPrimaryKey = false;
        colvarQuantityPerUnit.IsForeignKey = false;
        colvarQuantityPerUnit.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarQuantityPerUnit);
        
        TableSchema.TableColumn colvarReorderLevel = new TableSchema.TableColumn(tableSchema);
        colvarReorderLevel.ColumnName = "ReorderLevel";
        // ReorderLevel, UnitsInStock and UnitsOnOrder use DbType.Int16, which corresponds to
        // short, so their values must fit between -32768 and 32767.
        colvarReorderLevel.DataType = DbType.Int16;
        colvarReorderLevel.MaxLength = 0;
        colvarReorderLevel.AutoIncrement = false;
        colvarReorderLevel.IsNullable = true;
        colvarReorderLevel.IsPrimaryKey = false;
        colvarReorderLevel.IsForeignKey = false;
        colvarReorderLevel.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarReorderLevel);
        
        TableSchema.TableColumn colvarSupplierID = new TableSchema.TableColumn(tableSchema);
        colvarSupplierID.ColumnName = "SupplierID";
        // SupplierID and CategoryID are nullable Int32 columns, and neither is marked as a foreign
        // key.
        colvarSupplierID.DataType = DbType.Int32;
        colvarSupplierID.MaxLength = 0;
        colvarSupplierID.AutoIncrement = false;
        colvarSupplierID.IsNullable = true;
        colvarSupplierID.IsPrimaryKey = false;
        colvarSupplierID.IsForeignKey = false;
        colvarSupplierID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarSupplierID);
        
        TableSchema.TableColumn colvarUnitPrice = new TableSchema.TableColumn(tableSchema);
        colvarUnitPrice.ColumnName = "UnitPrice";
        // DbType.Currency corresponds to decimal, so UnitPrice is carried as a decimal value, and
        // null is allowed.
        colvarUnitPrice.DataType = DbType.Currency;
        colvarUnitPrice.MaxLength = 0;
        colvarUnitPrice.AutoIncrement = false;
        colvarUnitPrice.IsNullable = true;
        colvarUnitPrice.IsPrimaryKey = false;
        colvarUnitPrice.IsForeignKey = false;
        colvarUnitPrice.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarUnitPrice);
        
        TableSchema.TableColumn colvarUnitsInStock = new TableSchema.TableColumn(tableSchema);
        colvarUnitsInStock.ColumnName = "UnitsInStock";
        colvarUnitsInStock.DataType = DbType.Int16;
        colvarUnitsInStock.MaxLength = 0;
        colvarUnitsInStock.AutoIncrement = false;
        colvarUnitsInStock.IsNullable = true;
        colvarUnitsInStock.IsPrimaryKey = false;
        colvarUnitsInStock.IsForeignKey = false;
        colvarUnitsInStock.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarUnitsInStock);
        
        TableSchema.TableColumn colvarUnitsOnOrder = new TableSchema.TableColumn(tableSchema);
        colvarUnitsOnOrder.ColumnName = "UnitsOnOrder";
        colvarUnitsOnOrder.DataType = DbType.Int16;
        colvarUnitsOnOrder.MaxLength = 0;
        colvarUnitsOnOrder.AutoIncrement = false;
        colvarUnitsOnOrder.IsNullable = true;
        colvarUnitsOnOrder.IsPrimaryKey = false;
        colvarUnitsOnOrder.IsForeignKey = false;
        colvarUnitsOnOrder.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarUnitsOnOrder);
        // SetSchema runs only after all ten columns are added, so the schema it receives is
        // complete.
        SetSchema(tableSchema);
        
      }
    }
    #endregion
    
    #region Constructors
    /// <summary>
    /// A public parameterless constructor is needed so products can be created from readers, rows
    /// or XML.
    /// </summary>
    public Product() {}    
    #endregion
  }
}
