/*
 * Maps the dbo Territories table of the Northwind provider onto SubSonic's ActiveRecord base, with
 * TerritoryCollection as its list type. GetTableSchema describes three columns, none of which
 * allows null, while IsSchemaInitialized is false, and then registers them with SetSchema. The key
 * is the string TerritoryID, which is not auto-increment, so its value comes from the caller
 * rather than the database. Every IActiveRecord and IRecordBase member is an explicit
 * implementation that forwards straight to the inherited base member, so interface callers and
 * class callers reach the same code.
 */
using System;
using System.Data;
using SubSonic;

namespace NorthwindTT {

  /// <summary>
  /// Strongly-typed collection for the Territory class.
  /// </summary>
  [Serializable]
  public class TerritoryCollection : ActiveList<Territory, TerritoryCollection> {   
    /// <summary>
    /// TerritoryCollection passes itself as ActiveList's second type argument, so list members
    /// typed on that parameter work with this concrete collection.
    /// </summary>
    public TerritoryCollection() {}
  }

  /// <summary>
  /// This is an ActiveRecord class which wraps the Territories table.
  /// </summary>
  [Serializable]
  public class Territory : ActiveRecord<Territory>, IActiveRecord, IRecordBase {
    #region Schema Initialization   
    static void GetTableSchema() {
      TableSchema.Table tableSchema;
      // The guard leaves an already initialized schema untouched, so only the first run while
      // IsSchemaInitialized is false builds and registers one.
      if (!IsSchemaInitialized) {
        tableSchema = new TableSchema.Table("Territories", TableType.Table, DataService.GetInstance("Northwind"));
        
        // Columns is replaced by an empty collection before the Adds, so the schema ends with
        // exactly RegionID, TerritoryDescription and TerritoryID, in that order.
        tableSchema.Columns = new TableSchema.TableColumnCollection();
        tableSchema.SchemaName = @"dbo";
        TableSchema.TableColumn colvarRegionID = new TableSchema.TableColumn(tableSchema);
        // RegionID is an Int32 that does not allow null, so every territory record needs a region
        // number before it is stored.
        colvarRegionID.ColumnName = "RegionID";
        colvarRegionID.DataType = DbType.Int32;
        colvarRegionID.MaxLength = 0;
        colvarRegionID.AutoIncrement = false;
        colvarRegionID.IsNullable = false;
        colvarRegionID.IsPrimaryKey = false;
        colvarRegionID.IsForeignKey = false;
        colvarRegionID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarRegionID);
        
        TableSchema.TableColumn colvarTerritoryDescription = new TableSchema.TableColumn(tableSchema);
        colvarTerritoryDescription.ColumnName = "TerritoryDescription";
        colvarTerritoryDescription.DataType = DbType.String;
        // TerritoryDescription is a required string with a recorded width of 50.
        colvarTerritoryDescription.MaxLength = 50;
        colvarTerritoryDescription.AutoIncrement = false;
        colvarTerritoryDescription.IsNullable = false;
        colvarTerritoryDescription.IsPrimaryKey = false;
        colvarTerritoryDescription.IsForeignKey = false;
        colvarTerritoryDescription.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarTerritoryDescription);
        
        TableSchema.TableColumn colvarTerritoryID = new TableSchema.TableColumn(tableSchema);
        colvarTerritoryID.ColumnName = "TerritoryID";
        colvarTerritoryID.DataType = DbType.String;
        colvarTerritoryID.MaxLength = 20;
        colvarTerritoryID.AutoIncrement = false;
        colvarTerritoryID.IsNullable = false;
        // TerritoryID is the primary key, a required string of width 20. Because the columns are
        // added in name order, it is the last column in Columns.
        colvarTerritoryID.IsPrimaryKey = true;
        colvarTerritoryID.IsForeignKey = false;
        colvarTerritoryID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarTerritoryID);
        // SetSchema is called only after all three columns are in place, so the schema it receives
        // is complete.
        SetSchema(tableSchema);
        
      }
    }
    #endregion
    
    #region Constructors
    public Territory() {}    
    #endregion

    #region IActiveRecord Members
    /// <summary>
    /// The command getters take the user as a string and return whatever QueryCommand the base
    /// builds.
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
    /// Each Save overload forwards to the base overload with the same parameter type, so an int,
    /// Guid or string user ends up in the matching base call.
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
    /// <summary>
    /// SetColumnValue and both GetColumnValue forms pass the column name through as given and leave
    /// any lookup or conversion to the base.
    /// </summary>
    void IRecordBase.SetColumnValue(string columnName, object value) {
      base.SetColumnValue(columnName, value);
    }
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
    /// <summary>
    /// NewFromXML returns object, so a caller has to cast the result to Territory itself.
    /// </summary>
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
    /// The IsLoaded and IsNew setters assign straight to the base flags, while IsDirty, TableName
    /// and ProviderName below are read-only through the interface.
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
