/*
 * Describes the Products by Category view of the Northwind data service as a record type and a
 * matching typed list. The static GetTableSchema builds a TableSchema.Table of type View in the
 * dbo schema, adds five columns in a fixed order and passes the result to the inherited SetSchema,
 * but only while IsSchemaInitialized is false. Each class passes itself as a type argument to its
 * base, so inherited members work with these concrete types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SubSonic;
using SubSonic.Utilities;

namespace NorthwindTT
{
    /// <summary>
    /// Strongly-typed collection for the Products_by_CategoryCollection class.
    /// </summary>
    [Serializable]
    public class Products_by_CategoryCollection : ActiveList<Products_by_Category, Products_by_CategoryCollection>
    {	   
	    /// <summary>
	    /// The second type argument is this class itself, so inherited list operations return this
	    /// collection type.
	    /// </summary>
	    public Products_by_CategoryCollection() {}
    }

    /// <summary>
    /// Record class for the Products by Category view.
    /// </summary>
    [Serializable]
    public class Products_by_Category : ActiveRecord<Products_by_Category>
    {
        
        /// <summary>
        /// Holds no state of its own: whether to build is read from the inherited
        /// IsSchemaInitialized, and the finished description is stored only through SetSchema at
        /// the end.
        /// </summary>
        static void GetTableSchema() 
        {		
            // When a schema is already set, the whole body is skipped, so a repeat call adds no
            // duplicate columns and creates no second Table.
            if(!IsSchemaInitialized) 
            {
                // The table name keeps its spaces as written, and the Northwind data service is
                // attached to the schema before any column is created.
                TableSchema.Table schema = new TableSchema.Table("Products by Category", TableType.View, DataService.GetInstance("Northwind"));
                // An empty collection here makes the Add calls below the whole column list, in
                // this order: CategoryName, Discontinued, ProductName, QuantityPerUnit,
                // UnitsInStock.
                schema.Columns = new TableSchema.TableColumnCollection();
                schema.SchemaName = @"dbo";
                //columns
                
                TableSchema.TableColumn colvarCategoryName = new TableSchema.TableColumn(schema);
                // Each column is built on the same parent schema with the same eight settings;
                // only name, type, length and nullability differ between them.
                colvarCategoryName.ColumnName = "CategoryName";
                colvarCategoryName.DataType = DbType.String;
                // Text lengths are 15 for CategoryName, 40 for ProductName and 20 for
                // QuantityPerUnit; the Boolean and Int16 columns use 0.
                colvarCategoryName.MaxLength = 15;
                colvarCategoryName.AutoIncrement = false;
                colvarCategoryName.IsNullable = false;
                colvarCategoryName.IsPrimaryKey = false;
                colvarCategoryName.IsForeignKey = false;
                colvarCategoryName.IsReadOnly = false;
                
                schema.Columns.Add(colvarCategoryName);
                
                TableSchema.TableColumn colvarDiscontinued = new TableSchema.TableColumn(schema);
                colvarDiscontinued.ColumnName = "Discontinued";
                colvarDiscontinued.DataType = DbType.Boolean;
                colvarDiscontinued.MaxLength = 0;
                colvarDiscontinued.AutoIncrement = false;
                colvarDiscontinued.IsNullable = false;
                colvarDiscontinued.IsPrimaryKey = false;
                colvarDiscontinued.IsForeignKey = false;
                colvarDiscontinued.IsReadOnly = false;
                
                schema.Columns.Add(colvarDiscontinued);
                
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
                
                TableSchema.TableColumn colvarQuantityPerUnit = new TableSchema.TableColumn(schema);
                colvarQuantityPerUnit.ColumnName = "QuantityPerUnit";
                colvarQuantityPerUnit.DataType = DbType.String;
                colvarQuantityPerUnit.MaxLength = 20;
                colvarQuantityPerUnit.AutoIncrement = false;
                // QuantityPerUnit and UnitsInStock are the only nullable columns; the other three
                // must always hold a value.
                colvarQuantityPerUnit.IsNullable = true;
                colvarQuantityPerUnit.IsPrimaryKey = false;
                colvarQuantityPerUnit.IsForeignKey = false;
                colvarQuantityPerUnit.IsReadOnly = false;
                
                schema.Columns.Add(colvarQuantityPerUnit);
                
                TableSchema.TableColumn colvarUnitsInStock = new TableSchema.TableColumn(schema);
                colvarUnitsInStock.ColumnName = "UnitsInStock";
                // Int16 holds values from -32768 to 32767, so a stock count must fit that range.
                colvarUnitsInStock.DataType = DbType.Int16;
                colvarUnitsInStock.MaxLength = 0;
                colvarUnitsInStock.AutoIncrement = false;
                colvarUnitsInStock.IsNullable = true;
                colvarUnitsInStock.IsPrimaryKey = false;
                colvarUnitsInStock.IsForeignKey = false;
                colvarUnitsInStock.IsReadOnly = false;
                
                schema.Columns.Add(colvarUnitsInStock);
                // Called only after all five columns are added, so the schema it receives is
                // already complete.
                SetSchema(schema);
                
            }
        }
        
        /// <summary>
        /// The constructor is empty, so a new record starts with the state set up by ActiveRecord.
        /// </summary>
        public Products_by_Category()
        {
        }
    }
}
