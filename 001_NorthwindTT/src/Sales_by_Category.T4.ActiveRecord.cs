using System;
using SubSonic;
using SubSonic.Utilities;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.ComponentModel;
using System.Collections.Generic;
namespace NorthwindTT{
	/// <summary>
	/// Strongly-typed collection for the Sales_by_Category class.
	/// </summary>
    [Serializable]
	public class Sales_by_CategoryCollection : ActiveList<Sales_by_Category, Sales_by_CategoryCollection> 
	{	   
		/// <summary>
		/// Parameterless constructor for the collection of Sales_by_Category records. ActiveList
		/// takes the collection's own type as its second argument.
		/// </summary>
		public Sales_by_CategoryCollection() {}		
	}
	/// <summary>
	/// This is  Active Record class which wraps the Sales by Category table.
	/// </summary>
    [Serializable]
	public class Sales_by_Category : ActiveRecord<Sales_by_Category>, IActiveRecord
	{
		#region Default Settings
		/// <summary>
		/// Builds the column list for "Sales by Category" on the "Northwind" provider, under the
		/// dbo schema. Four columns are declared, in database order.
		/// </summary>
		static void GetTableSchema()
		{
			#region Schema Load
			// The schema is built only once. After IsSchemaInitialized becomes true, this block is
			// skipped.
			if(!IsSchemaInitialized)
			{
				//Schema declaration
				TableSchema.Table schema = new TableSchema.Table("Sales by Category", TableType.View, DataService.GetInstance("Northwind"));
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = "dbo";
				//columns
				TableSchema.TableColumn colvarCategoryID = new TableSchema.TableColumn(schema);
				colvarCategoryID.ColumnName = "CategoryID";
				// CategoryID is an Int32 and may not be null. MaxLength stays 0 for this
				// fixed-size type.
				colvarCategoryID.DataType = DbType.Int32;
				colvarCategoryID.MaxLength = 0;
				colvarCategoryID.AutoIncrement = false;
				colvarCategoryID.IsNullable = false;
				colvarCategoryID.IsPrimaryKey = false;
				colvarCategoryID.IsForeignKey = false;
				colvarCategoryID.IsReadOnly = false;
				
				schema.Columns.Add(colvarCategoryID);
				
				TableSchema.TableColumn colvarCategoryName = new TableSchema.TableColumn(schema);
				colvarCategoryName.ColumnName = "CategoryName";
				colvarCategoryName.DataType = DbType.String;
				// CategoryName allows up to 15 characters and ProductName up to 40. Both are
				// Unicode strings and neither may be null.
				colvarCategoryName.MaxLength = 15;
				colvarCategoryName.AutoIncrement = false;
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
				colvarProductSales.ColumnName = "ProductSales";
				// ProductSales uses Currency, which maps to money, and it may be null.
				colvarProductSales.DataType =DbType.Currency ;
				colvarProductSales.MaxLength = 0;
				colvarProductSales.AutoIncrement = false;
				colvarProductSales.IsNullable = true;
				colvarProductSales.IsPrimaryKey = false;
				colvarProductSales.IsForeignKey = false;
				colvarProductSales.IsReadOnly = false;
				
				schema.Columns.Add(colvarProductSales);
				SetSchema(schema);
				
				
			}
			#endregion
		}	
		#endregion
		#region .ctors and Default Settings
		
		/// <summary>
		/// Parameterless constructor, used by the base class and by the collection when they create
		/// instances.
		/// </summary>
		public Sales_by_Category()
		{
		}
        

		#endregion
		
		
        
		#region Props
		
		
		#endregion
		#region ForeignKey Properties
		
		#endregion
		#region ForeignKey GetOnlyProperties
		
		#endregion
		
		#region ActiveRecord overrides
		 /// <summary>
		 /// Insert's a new row into the Sales_by_Category table using SubSonic code generation
		 /// </summary>
		QueryCommand IActiveRecord.GetInsertCommand(string varUser)
		{
			// As in the other classes, the forwarding calls bind to inherited members, not to
			// these explicit interface members, so none of them recurse.
			QueryCommand result = this.GetInsertCommand(varUser);
			return result;
		}
	
		 /// <summary>
		 /// Updates a record in the Sales_by_Category table using SubSonic code generation
		 /// </summary>
		QueryCommand IActiveRecord.GetUpdateCommand(string varUser)
		{
			QueryCommand result = this.GetUpdateCommand(varUser);
			return result;
		}	


		/// <summary>
		/// Saves the current record.
		/// </summary>
		void IActiveRecord.Save()
		{
			// Forwards to the base Save, which issues an INSERT or an UPDATE depending on IsNew.
			base.Save();
		}

	
		/// <summary>
		/// Saves the current record.
		/// </summary>
		void IActiveRecord.Save(int user)
		{
			base.Save(user);
		}

	
		/// <summary>
		/// Saves the current record.
		/// </summary>
		void IActiveRecord.Save(Guid user)
		{
			base.Save(user);
		}

	
		/// <summary>
		/// Saves the current record.
		/// </summary>
		void IActiveRecord.Save(string user)
		{
			base.Save(user);
		}
	
		/// <summary>
		/// Returns the SaveCommand from SubSonic codegen.
		/// </summary>
		QueryCommand IActiveRecord.GetSaveCommand()
		{
			QueryCommand result = base.GetSaveCommand();
			return result;
		}


		/// <summary>
		/// Returns the SaveCommand from SubSonic codegen.
		/// </summary>
		QueryCommand IActiveRecord.GetSaveCommand(string varUser)
		{
			QueryCommand result = base.GetSaveCommand(varUser);
			return result;
		}
			

		 /// <summary>
		 /// Returns a SELECT * type of QueryCommand
		 /// </summary>
		QueryCommand IActiveRecord.GetSelectCommand()
		{
			QueryCommand result = base.GetSelectCommand();
			return result;
		}


		/// <summary>
		/// Gets the Message field
		/// </summary>
		string IActiveRecord.NullExceptionMessage 
		{
			get
			{
				string result = base.NullExceptionMessage;
				return result;
			}
		}

		/// <summary>
		/// Gets the Message field
		/// </summary>
		string IActiveRecord.InvalidTypeExceptionMessage 
		{
			get
			{
				string result = base.InvalidTypeExceptionMessage;
				return result;
			}
		}

		/// <summary>
		/// Gets the Message field
		/// </summary>
		string IActiveRecord.LengthExceptionMessage 
		{
			get
			{
				string result = base.LengthExceptionMessage;
				return result;
			}
		}

		/// <summary>
		/// Forces the record to work like it's new.  Any subsequent calls to Save() will force an INSERT
		/// </summary>
		void IRecordBase.MarkNew()
		{
			base.MarkNew();
		}

		/// <summary>
		/// Marks the record as having no changes
		/// </summary>
	    void IRecordBase.MarkClean()
	    {
			base.MarkClean();
		}

		/// <summary>
		/// Forces the record to work like it's old.  Any subsequent calls to Save() will force an UPDATE
		/// </summary>
		void IRecordBase.MarkOld()
		{
			base.MarkOld();
		}


		/// <summary>
		/// Returns all the settings for this record, for the designated DataProvider - returns base Providers if null.
		/// </summary>
		/// <returns></returns>
		string IRecordBase.Inspect()
		{
			string result = this.Inspect();
			return result;
		}


		/// <summary>
		/// Returns all the settings for this record, for the designated DataProvider - returns base Providers if null.
		/// </summary>
		/// <returns></returns>
		string IRecordBase.Inspect(bool dirtyOnly)
		{
			string result = this.Inspect(dirtyOnly);
			return result;
		}


		/// <summary>
		/// Returns the DbType for a given column based on its name - returns Object if not found
		/// </summary>
		DbType IRecordBase.GetDBType(string columnName)
		{
			DbType result = this.GetDBType(columnName);
			return result;
		}


		/// <summary>
		/// Returns the value of the key column in the record/table.
		/// </summary>
		object IRecordBase.GetPrimaryKeyValue()
		{
			object result = this.GetPrimaryKeyValue();
			return result;
		}


		/// <summary>
		/// Sets a Column's value directly
		/// </summary>
		void IRecordBase.SetColumnValue(string columnName, object value)
		{
			this.SetColumnValue(columnName, value);
		}


		/// <summary>
		/// Gets a column value
		/// </summary>
		T IRecordBase.GetColumnValue<T>(string columnName)
		{
			T result = this.GetColumnValue<T>(columnName);
			return result;
		}

		/// <summary>
		/// Returns the column value as an Object - you need to unbox it yourself
		/// </summary>
		object IRecordBase.GetColumnValue(string columnName)
		{
			object result = this.GetColumnValue(columnName);
			return result;
		}

		/// <summary>
		/// Returns the schema for the current table
		/// </summary>
		TableSchema.Table IRecordBase.GetSchema()
		{
			TableSchema.Table result = this.GetSchema();
			return result;
		}

		/// <summary>
		/// Saves the settings for the record, using XML syntax
		/// </summary>
		string IRecordBase.ToXML()
		{
			string result = this.ToXML();
			return result;
		}

		/// <summary>
		/// Populates an object from the settings passed in XML syntax.
		/// </summary>
		object IRecordBase.NewFromXML(string xmlSettings)
		{
			object result = this.NewFromXML(xmlSettings);
			return result;
		}

		/// <summary>
		/// Loads the current record from an IDataReader.  Can be passed an IDataReader instance, 
		/// or an active SubSonicDataReader object. If passed a SubSonicDataReader, it will close the 
		/// reader after finishing up
		/// </summary>
		void IRecordBase.LoadAndCloseReader(IDataReader rdr)
		{
			this.LoadAndCloseReader(rdr);
		}


		/// <summary>
		/// Returns a TableColumnSettingCollection of the column setting in the datasource for this table
		/// </summary>
		TableSchema.TableColumnSettingCollection IRecordBase.GetColumnSettings()
		{
			TableSchema.TableColumnSettingCollection result = this.GetColumnSettings();
			return result;
		}


		/// <summary>
		/// Copies the current record into a new DataTable.  If passed a DataTable to massage, it will add or re-use it - otherwise it will create a brand new instance of a DataTable.
		/// </summary>
		void IRecordBase.CopyTo(DataTable dtToMassage)
		{
			this.CopyTo(dtToMassage);
		}


		/// <summary>
		/// Copies the current record from a DataRow
		/// </summary>
		void IRecordBase.CopyFrom(DataRow row)
		{
			this.CopyFrom(row);
		}


		/// <summary>
		/// Returns whether or not the current record has any issues - use .ValidateColumnSettings() to check all settings at once
		/// </summary>
		bool IRecordBase.HasErrors()
		{
			bool result = this.HasErrors();
			return result;
		}


		/// <summary>
		/// Goes through the column settings and their Validation to collect all errors.
		/// </summary>
		void IRecordBase.ValidateColumnSettings()
		{
			this.ValidateColumnSettings();
		}

		/// <summary>
		/// Intended for web use - loads all the querystring or form data back into the table where it can egt saved
		/// </summary>
	    void IRecordBase.LoadFromPost()
	    {
			this.LoadFromPost();
		}

		/// <summary>
		/// Intended for web use - loads all the querystring or form data back into the table where it can egt saved
		/// </summary>
		void IRecordBase.LoadFromPost(bool validate)
		{
			this.LoadFromPost(validate);
		}

		/// <summary>
		/// Gets or sets the isLoaded flag
		/// </summary>
		bool IRecordBase.IsLoaded
		{
			get
			{
				bool result =  this.IsLoaded;
				return result;
			}
			set
			{
				this.IsLoaded = value;
			}
		}

		/// <summary>
		/// Gets or sets the isNew flag - you can use this to force a subsequent insert on a table you've filled from an existing source
		/// </summary>
		bool IRecordBase.IsNew
		{
			get
			{
				bool result = this.IsNew;
				return result;
			}
			set
			{
				// Setting IsNew to true makes the next Save issue an INSERT.
				this.IsNew = value;
			}
		}

		/// <summary>
		/// Returns true if the record has changed
		/// </summary>
		bool IRecordBase.IsDirty
		{
			get
			{
				bool result = this.IsDirty;
				return result;
			}
		}

		/// <summary>
		/// Returns the Tablename for the record
		/// </summary>
		string IRecordBase.TableName
		{
			get
			{
				string result = this.TableName;
				return result;
			}
		}

		/// <summary>
		/// Returns the Name of the Provider the record is tied to
		/// </summary>
		string IRecordBase.ProviderName
		{
			get
			{
				string result = this.ProviderName;
				return result;
			}
		}
		#endregion

		
	}
}
