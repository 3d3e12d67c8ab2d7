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
	/// Strongly-typed collection for the Category_Sales_for_1997 class.
	/// </summary>
    [Serializable]
	public class Category_Sales_for_1997Collection : ActiveList<Category_Sales_for_1997, Category_Sales_for_1997Collection> 
	{	   
		/// <summary>
		/// Parameterless constructor for the collection of Category_Sales_for_1997 records.
		/// ActiveList takes the collection's own type as its second argument.
		/// </summary>
		public Category_Sales_for_1997Collection() {}		
	}
	/// <summary>
	/// This is  Active Record class which wraps the Category_Sales_for_1997 table.
	/// </summary>
    [Serializable]
	public class Category_Sales_for_1997 : ActiveRecord<Category_Sales_for_1997>, IActiveRecord
	{
		#region Default Settings
		/// <summary>
		/// Builds the column list for "Category Sales for 1997" on the "Northwind" provider, under
		/// the dbo schema.
		/// </summary>
		static void GetTableSchema()
		{
			#region Schema Load
			// The schema is built only once. After IsSchemaInitialized becomes true, this block is
			// skipped.
			if(!IsSchemaInitialized)
			{
				//Schema declaration
				TableSchema.Table schema = new TableSchema.Table("Category Sales for 1997", TableType.View, DataService.GetInstance("Northwind"));
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = "dbo";
				//columns
				TableSchema.TableColumn colvarCategoryName = new TableSchema.TableColumn(schema);
				colvarCategoryName.ColumnName = "CategoryName";
				// CategoryName is a Unicode string of up to 15 characters, and it is not nullable.
				colvarCategoryName.DataType = DbType.String;
				colvarCategoryName.MaxLength = 15;
				colvarCategoryName.AutoIncrement = false;
				colvarCategoryName.IsNullable = false;
				colvarCategoryName.IsPrimaryKey = false;
				colvarCategoryName.IsForeignKey = false;
				colvarCategoryName.IsReadOnly = false;
				
				schema.Columns.Add(colvarCategoryName);
				
				TableSchema.TableColumn colvarCategorySales = new TableSchema.TableColumn(schema);
				colvarCategorySales.ColumnName = "CategorySales";
				// CategorySales uses Currency, which maps to money. It may be null, so null and 0
				// are separate cases for callers.
				colvarCategorySales.DataType =DbType.Currency ;
				colvarCategorySales.MaxLength = 0;
				colvarCategorySales.AutoIncrement = false;
				colvarCategorySales.IsNullable = true;
				colvarCategorySales.IsPrimaryKey = false;
				colvarCategorySales.IsForeignKey = false;
				colvarCategorySales.IsReadOnly = false;
				
				schema.Columns.Add(colvarCategorySales);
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
		public Category_Sales_for_1997()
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
		 /// Insert's a new row into the Category_Sales_for_1997 table using SubSonic code generation
		 /// </summary>
		QueryCommand IActiveRecord.GetInsertCommand(string varUser)
		{
			// As in the other classes, this.X inside an explicit interface member reaches the
			// inherited member, not this method.
			QueryCommand result = this.GetInsertCommand(varUser);
			return result;
		}
	
		 /// <summary>
		 /// Updates a record in the Category_Sales_for_1997 table using SubSonic code generation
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
