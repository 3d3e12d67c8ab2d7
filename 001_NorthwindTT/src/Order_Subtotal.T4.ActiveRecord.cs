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
	/// This is  Active Record class which wraps the Order_Subtotal table.
	/// </summary>
    [Serializable]
	public class Order_Subtotal : ActiveRecord<Order_Subtotal>, IActiveRecord
	{
		#region Default Settings
		/// <summary>
		/// Builds the column list for the "Order Subtotals" object on the "Northwind" provider,
		/// under the dbo schema. Each column's name must match the database column exactly, because
		/// the name is what ties a value to its column.
		/// </summary>
		static void GetTableSchema()
		{
			#region Schema Load
			// The schema is built only while IsSchemaInitialized is false. Once it is set, later
			// calls reuse the existing schema and nothing below runs again.
			if(!IsSchemaInitialized)
			{
				//Schema declaration
				TableSchema.Table schema = new TableSchema.Table("Order Subtotals", TableType.View, DataService.GetInstance("Northwind"));
				// Columns are added in the order they are declared here, so a new column goes in
				// at the point where it should appear in the list.
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = "dbo";
				//columns
				TableSchema.TableColumn colvarOrderID = new TableSchema.TableColumn(schema);
				colvarOrderID.ColumnName = "OrderID";
				// Int32 takes no length, so MaxLength stays 0 here and for the other fixed-size
				// types below.
				colvarOrderID.DataType = DbType.Int32;
				colvarOrderID.MaxLength = 0;
				colvarOrderID.AutoIncrement = false;
				colvarOrderID.IsNullable = false;
				// No column in this schema is flagged as a primary key, so anything that looks up
				// a record by key has no key column to use.
				colvarOrderID.IsPrimaryKey = false;
				colvarOrderID.IsForeignKey = false;
				colvarOrderID.IsReadOnly = false;
				
				schema.Columns.Add(colvarOrderID);
				
				TableSchema.TableColumn colvarSubtotal = new TableSchema.TableColumn(schema);
				colvarSubtotal.ColumnName = "Subtotal";
				// DbType.Currency maps to the SQL Server money type, so subtotal values keep four
				// decimal places, for example 440.0000.
				colvarSubtotal.DataType =DbType.Currency ;
				colvarSubtotal.MaxLength = 0;
				colvarSubtotal.AutoIncrement = false;
				// Subtotal may be null, so code that reads it must handle a missing value as well
				// as zero.
				colvarSubtotal.IsNullable = true;
				colvarSubtotal.IsPrimaryKey = false;
				colvarSubtotal.IsForeignKey = false;
				colvarSubtotal.IsReadOnly = false;
				
				schema.Columns.Add(colvarSubtotal);
				SetSchema(schema);
				
				
			}
			#endregion
		}	
		#endregion
		#region .ctors and Default Settings
		
		/// <summary>
		/// Parameterless constructor, kept so the base class and its ActiveList collections can
		/// create empty instances before loading rows into them.
		/// </summary>
		public Order_Subtotal()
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
		 /// Insert's a new row into the Order_Subtotal table using SubSonic code generation
		 /// </summary>
		QueryCommand IActiveRecord.GetInsertCommand(string varUser)
		{
			// Explicit interface members can only be called through the interface. Inside this
			// method, this.GetInsertCommand therefore binds to the inherited member, not back to
			// this method, so the call does not recurse. The same holds for every this.X call in
			// the forwarding members below.
			QueryCommand result = this.GetInsertCommand(varUser);
			return result;
		}
	
		 /// <summary>
		 /// Updates a record in the Order_Subtotal table using SubSonic code generation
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
			// Forwards to the base Save, which chooses between INSERT and UPDATE from the record's
			// IsNew state.
			base.Save();
		}

	
		/// <summary>
		/// Saves the current record.
		/// </summary>
		void IActiveRecord.Save(int user)
		{
			// The int, Guid and string overloads all forward the same way. Each passes its
			// argument unchanged to the matching base overload.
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
			// Forwards to the inherited Inspect overload that takes no argument. Per the summary
			// above, the base falls back to its default providers when none is designated.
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
			// Per the summary above, an unknown column name gives DbType.Object rather than an
			// error.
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
			// Per the summary above, a SubSonicDataReader is closed after loading. For any other
			// IDataReader, the caller should not assume the reader is closed.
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
			// Per the summary above, a null table makes the base create a new DataTable, and a
			// non-null one is reused.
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
				// Setting IsLoaded or IsNew here writes straight to the base flags. Setting IsNew
				// to true makes the next Save issue an INSERT.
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
