/*
 * Maps the two-column CustomerCustomerDemo table in the dbo schema onto SubSonic's ActiveRecord
 * base, with CustomerCustomerDemoCollection as the matching list type. The static GetTableSchema
 * builds the column metadata only while IsSchemaInitialized is false and then registers it through
 * SetSchema, which ties the table to the data provider named Northwind. Both columns are
 * primary-key strings, so a record is identified by the pair of values rather than by either one
 * alone. Every IActiveRecord and IRecordBase member is an explicit implementation that only
 * forwards to the inherited base member, so calls made through those interfaces run the same code
 * as calls made on the class.
 */
using System;
using System.Data;
using SubSonic;

namespace NorthwindTT {

  /// <summary>
  /// Strongly-typed collection for the CustomerCustomerDemo class.
  /// </summary>
  [Serializable]
  public partial class CustomerCustomerDemoCollection : ActiveList<CustomerCustomerDemo, CustomerCustomerDemoCollection> {   
    /// <summary>
    /// The collection passes itself as ActiveList's second type argument, so list members typed on
    /// that parameter work with CustomerCustomerDemoCollection itself.
    /// </summary>
    public CustomerCustomerDemoCollection() {}
  }

  /// <summary>
  /// This is an ActiveRecord class which wraps the CustomerCustomerDemo table.
  /// </summary>
  [Serializable]
  public class CustomerCustomerDemo : ActiveRecord<CustomerCustomerDemo>, IActiveRecord, IRecordBase {
    #region Schema Initialization   
    static void GetTableSchema() {
      TableSchema.Table tableSchema;
      // The guard skips the whole build once IsSchemaInitialized is true, so repeated calls
      // neither rebuild nor replace the registered schema.
      if (!IsSchemaInitialized) {
        tableSchema = new TableSchema.Table("CustomerCustomerDemo", TableType.Table, DataService.GetInstance("Northwind"));
        
        // Columns gets a fresh collection before any Add, so the schema holds exactly the two
        // columns added below.
        tableSchema.Columns = new TableSchema.TableColumnCollection();
        tableSchema.SchemaName = @"dbo";
        TableSchema.TableColumn colvarCustomerID = new TableSchema.TableColumn(tableSchema);
        colvarCustomerID.ColumnName = "CustomerID";
        colvarCustomerID.DataType = DbType.String;
        // MaxLength records a width of 5 characters here and 10 for CustomerTypeID below.
        colvarCustomerID.MaxLength = 5;
        colvarCustomerID.AutoIncrement = false;
        colvarCustomerID.IsNullable = false;
        // CustomerID and CustomerTypeID are both marked as primary key, and neither is
        // auto-increment or nullable, so both values have to be set before an insert.
        colvarCustomerID.IsPrimaryKey = true;
        colvarCustomerID.IsForeignKey = false;
        colvarCustomerID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarCustomerID);
        
        TableSchema.TableColumn colvarCustomerTypeID = new TableSchema.TableColumn(tableSchema);
        colvarCustomerTypeID.ColumnName = "CustomerTypeID";
        colvarCustomerTypeID.DataType = DbType.String;
        colvarCustomerTypeID.MaxLength = 10;
        colvarCustomerTypeID.AutoIncrement = false;
        colvarCustomerTypeID.IsNullable = false;
        colvarCustomerTypeID.IsPrimaryKey = true;
        colvarCustomerTypeID.IsForeignKey = false;
        colvarCustomerTypeID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarCustomerTypeID);
        // SetSchema runs only after both columns are added, so the schema it receives is complete.
        SetSchema(tableSchema);
        
      }
    }
    #endregion
    
    #region Constructors
    public CustomerCustomerDemo() {}    
    #endregion

    #region IActiveRecord Members
    /// <summary>
    /// Each explicit member below calls through base., which pins the call to the inherited
    /// ActiveRecord implementation, so code holding the record as IActiveRecord gets exactly that
    /// behaviour.
    /// </summary>
    QueryCommand IActiveRecord.GetInsertCommand(string user) {
      return base.GetInsertCommand(user);
    }
    QueryCommand IActiveRecord.GetUpdateCommand(string user) {
      return base.GetUpdateCommand(user);
    }
    void IActiveRecord.Save() {
      base.Save();
    }
    /// <summary>
    /// The Save overloads take the user as int, Guid or string; the overload is chosen from the
    /// argument's static type, and each one forwards to the base overload with the same parameter
    /// type.
    /// </summary>
    void IActiveRecord.Save(int user) {
      base.Save(user);
    }
    void IActiveRecord.Save(Guid user) {
      base.Save(user);
    }
    void IActiveRecord.Save(string user) {
      base.Save(user);
    }
    QueryCommand IActiveRecord.GetSaveCommand() {
      return base.GetSaveCommand();
    }
    QueryCommand IActiveRecord.GetSaveCommand(string user) {
      return base.GetSaveCommand(user);
    }
    QueryCommand IActiveRecord.GetSelectCommand() {
      return base.GetSelectCommand();
    }
    string IActiveRecord.NullExceptionMessage {
      get {
        return base.NullExceptionMessage;
      }
    }
    string IActiveRecord.InvalidTypeExceptionMessage {
      get {
        return base.InvalidTypeExceptionMessage;
      }
    }
    string IActiveRecord.LengthExceptionMessage {
      get {
        return base.LengthExceptionMessage;
      }
    }
    #endregion

    #region IRecordBase Members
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
    string IRecordBase.Inspect(bool dirtyOnly) {
      return base.Inspect(dirtyOnly);
    }
    DbType IRecordBase.GetDBType(string columnName) {
      return base.GetDBType(columnName);
    }
    object IRecordBase.GetPrimaryKeyValue() {
      return base.GetPrimaryKeyValue();
    }
    void IRecordBase.SetColumnValue(string columnName, object value) {
      base.SetColumnValue(columnName, value);
    }
    /// <summary>
    /// The type argument CT passes through unchanged, so any conversion to CT is whatever the base
    /// GetColumnValue&lt;CT&gt; does.
    /// </summary>
    CT IRecordBase.GetColumnValue<CT>(string columnName) {
      return base.GetColumnValue<CT>(columnName);
    }
    object IRecordBase.GetColumnValue(string columnName) {
      return base.GetColumnValue(columnName);
    }
    TableSchema.Table IRecordBase.GetSchema() {
      return base.GetSchema();
    }
    string IRecordBase.ToXML() {
      return base.ToXML();
    }
    object IRecordBase.NewFromXML(string xml) {
      return base.NewFromXML(xml);
    }
    void IRecordBase.LoadAndCloseReader(System.Data.IDataReader rdr) {
      base.LoadAndCloseReader(rdr);
    }
    TableSchema.TableColumnSettingCollection IRecordBase.GetColumnSettings() {
      return base.GetColumnSettings();
    }
    void IRecordBase.CopyTo(System.Data.DataTable dataTable) {
      base.CopyTo(dataTable);
    }
    void IRecordBase.CopyFrom(System.Data.DataRow row) {
      base.CopyFrom(row);
    }
    bool IRecordBase.HasErrors() {
      return base.HasErrors();
    }
    void IRecordBase.ValidateColumnSettings() {
      base.ValidateColumnSettings();
    }
    void IRecordBase.LoadFromPost() {
      base.LoadFromPost();
    }
    void IRecordBase.LoadFromPost(bool validate) {
      base.LoadFromPost(validate);
    }
    /// <summary>
    /// IsLoaded and IsNew have setters that write straight into the base flags, while IsDirty below
    /// is read-only through the interface.
    /// </summary>
    bool IRecordBase.IsLoaded {
      get {
        return base.IsLoaded;
      }
      set {
        base.IsLoaded = value;
      }
    }
    bool IRecordBase.IsNew {
      get {
        return base.IsNew;
      }
      set {
        base.IsNew = value;
      }
    }
    bool IRecordBase.IsDirty {
      get {
        return base.IsDirty;
      }
    }
    string IRecordBase.TableName {
      get {
        return base.TableName;
      }
    }
    string IRecordBase.ProviderName {
      get {
        return base.ProviderName;
      }
    }
    #endregion
  }
}
