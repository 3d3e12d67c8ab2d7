/*
 * Maps the dbo Orders table of the Northwind provider onto SubSonic's ActiveRecord base, with
 * OrderCollection as its list type. GetTableSchema describes fourteen columns, each built from the
 * same eight property settings and appended to Columns, before the finished table is passed to
 * SetSchema. The build runs only while IsSchemaInitialized is false. OrderID is the single key and
 * the only auto-increment column, and every other column allows null. The IActiveRecord and
 * IRecordBase members are explicit implementations that each forward to the inherited base member,
 * so interface callers and class callers share one implementation.
 */
using System;
using System.Data;
using SubSonic;

namespace NorthwindTT {

  /// <summary>
  /// Strongly-typed collection for the Order class.
  /// </summary>
  [Serializable]
  public class OrderCollection : ActiveList<Order, OrderCollection> {   
    /// <summary>
    /// OrderCollection passes itself as ActiveList's second type argument, so list members typed on
    /// that parameter work with this concrete collection.
    /// </summary>
    public OrderCollection() {}
  }

  /// <summary>
  /// This is an ActiveRecord class which wraps the Orders table.
  /// </summary>
  [Serializable]
  public class Order : ActiveRecord<Order>, IActiveRecord, IRecordBase {
    #region Schema Initialization   
    static void GetTableSchema() {
      TableSchema.Table tableSchema;
      // Once IsSchemaInitialized is true, the method does nothing and the schema already
      // registered stays in place.
      if (!IsSchemaInitialized) {
        // The schema carries the table name Orders, which differs from the class name Order, and
        // DataService.GetInstance picks the provider by the name Northwind.
        tableSchema = new TableSchema.Table("Orders", TableType.Table, DataService.GetInstance("Northwind"));
        
        // Columns is replaced with an empty collection first, so the schema lists only the
        // fourteen columns added below.
        tableSchema.Columns = new TableSchema.TableColumnCollection();
        tableSchema.SchemaName = @"dbo";
        // Columns are registered in alphabetical order of name, ignoring case, so ShipName,
        // ShippedDate and ShipPostalCode appear in that order in Columns.
        TableSchema.TableColumn colvarCustomerID = new TableSchema.TableColumn(tableSchema);
        colvarCustomerID.ColumnName = "CustomerID";
        colvarCustomerID.DataType = DbType.String;
        // String columns carry their width in MaxLength: 5 here, 60 for ShipAddress, 40 for
        // ShipName, 10 for ShipPostalCode and 15 for the other ship fields. Every non-string
        // column uses 0.
        colvarCustomerID.MaxLength = 5;
        colvarCustomerID.AutoIncrement = false;
        colvarCustomerID.IsNullable = true;
        colvarCustomerID.IsPrimaryKey = false;
        // None of the fourteen columns is marked as a foreign key, so this schema itself records
        // no links to other tables.
        colvarCustomerID.IsForeignKey = false;
        colvarCustomerID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarCustomerID);
        
        TableSchema.TableColumn colvarEmployeeID = new TableSchema.TableColumn(tableSchema);
        colvarEmployeeID.ColumnName = "EmployeeID";
        colvarEmployeeID.DataType = DbType.Int32;
        colvarEmployeeID.MaxLength = 0;
        colvarEmployeeID.AutoIncrement = false;
        colvarEmployeeID.IsNullable = true;
        colvarEmployeeID.IsPrimaryKey = false;
        colvarEmployeeID.IsForeignKey = false;
        colvarEmployeeID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarEmployeeID);
        
        TableSchema.TableColumn colvarFreight = new TableSchema.TableColumn(tableSchema);
        colvarFreight.ColumnName = "Freight";
        // DbType.Currency corresponds to the .NET decimal type, so Freight values are carried as
        // decimal rather than as a floating-point type.
        colvarFreight.DataType = DbType.Currency;
        colvarFreight.MaxLength = 0;
        colvarFreight.AutoIncrement = false;
        colvarFreight.IsNullable = true;
        colvarFreight.IsPrimaryKey = false;
        colvarFreight.IsForeignKey = false;
        colvarFreight.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarFreight);
        
        TableSchema.TableColumn colvarOrderDate = new TableSchema.TableColumn(tableSchema);
        colvarOrderDate.ColumnName = "OrderDate";
        // OrderDate, RequiredDate and ShippedDate are all DateTime columns that allow null, so any
        // of them may be absent on a loaded order.
        colvarOrderDate.DataType = DbType.DateTime;
        colvarOrderDate.MaxLength = 0;
        colvarOrderDate.AutoIncrement = false;
        colvarOrderDate.IsNullable = true;
        colvarOrderDate.IsPrimaryKey = false;
        colvarOrderDate.IsForeignKey = false;
        colvarOrderDate.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarOrderDate);
        
        TableSchema.TableColumn colvarOrderID = new TableSchema.TableColumn(tableSchema);
        colvarOrderID.ColumnName = "OrderID";
        colvarOrderID.DataType = DbType.Int32;
        colvarOrderID.MaxLength = 0;
        // OrderID is the only auto-increment column and the only primary-key column. Because the
        // database generates its value, no OrderID has to be supplied before an insert.
        colvarOrderID.AutoIncrement = true;
        // OrderID is also the only column in this table with IsNullable set to false.
        colvarOrderID.IsNullable = false;
        colvarOrderID.IsPrimaryKey = true;
        colvarOrderID.IsForeignKey = false;
        colvarOrderID.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarOrderID);
        
        TableSchema.TableColumn colvarRequiredDate = new TableSchema.TableColumn(tableSchema);
        colvarRequiredDate.ColumnName = "RequiredDate";
        colvarRequiredDate.DataType = DbType.DateTime;
        colvarRequiredDate.MaxLength = 0;
        colvarRequiredDate.AutoIncrement = false;
        colvarRequiredDate.IsNullable = true;
        colvarRequiredDate.IsPrimaryKey = false;
        colvarRequiredDate.IsForeignKey = false;
        colvarRequiredDate.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarRequiredDate);
        
        TableSchema.TableColumn colvarShipAddress = new TableSchema.TableColumn(tableSchema);
        colvarShipAddress.ColumnName = "ShipAddress";
        colvarShipAddress.DataType = DbType.String;
        colvarShipAddress.MaxLength = 60;
        colvarShipAddress.AutoIncrement = false;
        colvarShipAddress.IsNullable = true;
        colvarShipAddress.IsPrimaryKey = false;
        colvarShipAddress.IsForeignKey = false;
        colvarShipAddress.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarShipAddress);
        
        TableSchema.TableColumn colvarShipCity = new TableSchema.TableColumn(tableSchema);
        colvarShipCity.ColumnName = "ShipCity";
        colvarShipCity.DataType = DbType.String;
        colvarShipCity.MaxLength = 15;
        colvarShipCity.AutoIncrement = false;
        colvarShipCity.IsNullable = true;
        colvarShipCity.IsPrimaryKey = false;
        colvarShipCity.IsForeignKey = false;
        colvarShipCity.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarShipCity);
        
        TableSchema.TableColumn colvarShipCountry = new TableSchema.TableColumn(tableSchema);
        colvarShipCountry.ColumnName = "ShipCountry";
        colvarShipCountry.DataType = DbType.String;
        colvarShipCountry.MaxLength = 15;
        colvarShipCountry.AutoIncrement = false;
        colvarShipCountry.IsNullable = true;
        colvarShipCountry.IsPrimaryKey = false;
        colvarShipCountry.IsForeignKey = false;
        colvarShipCountry.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarShipCountry);
        
        TableSchema.TableColumn colvarShipName = new TableSchema.TableColumn(tableSchema);
        colvarShipName.ColumnName = "ShipName";
        colvarShipName.DataType = DbType.String;
        colvarShipName.MaxLength = 40;
        colvarShipName.AutoIncrement = false;
        colvarShipName.IsNullable = true;
        colvarShipName.IsPrimaryKey = false;
        colvarShipName.IsForeignKey = false;
        colvarShipName.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarShipName);
        
        TableSchema.TableColumn colvarShippedDate = new TableSchema.TableColumn(tableSchema);
        colvarShippedDate.ColumnName = "ShippedDate";
        colvarShippedDate.DataType = DbType.DateTime;
        colvarShippedDate.MaxLength = 0;
        colvarShippedDate.AutoIncrement = false;
        colvarShippedDate.IsNullable = true;
        colvarShippedDate.IsPrimaryKey = false;
        colvarShippedDate.IsForeignKey = false;
        colvarShippedDate.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarShippedDate);
        
        TableSchema.TableColumn colvarShipPostalCode = new TableSchema.TableColumn(tableSchema);
        colvarShipPostalCode.ColumnName = "ShipPostalCode";
        colvarShipPostalCode.DataType = DbType.String;
        colvarShipPostalCode.MaxLength = 10;
        colvarShipPostalCode.AutoIncrement = false;
        colvarShipPostalCode.IsNullable = true;
        colvarShipPostalCode.IsPrimaryKey = false;
        colvarShipPostalCode.IsForeignKey = false;
        colvarShipPostalCode.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarShipPostalCode);
        
        TableSchema.TableColumn colvarShipRegion = new TableSchema.TableColumn(tableSchema);
        colvarShipRegion.ColumnName = "ShipRegion";
        colvarShipRegion.DataType = DbType.String;
        colvarShipRegion.MaxLength = 15;
        colvarShipRegion.AutoIncrement = false;
        colvarShipRegion.IsNullable = true;
        colvarShipRegion.IsPrimaryKey = false;
        colvarShipRegion.IsForeignKey = false;
        colvarShipRegion.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarShipRegion);
        
        TableSchema.TableColumn colvarShipVia = new TableSchema.TableColumn(tableSchema);
        colvarShipVia.ColumnName = "ShipVia";
        colvarShipVia.DataType = DbType.Int32;
        colvarShipVia.MaxLength = 0;
        colvarShipVia.AutoIncrement = false;
        colvarShipVia.IsNullable = true;
        colvarShipVia.IsPrimaryKey = false;
        colvarShipVia.IsForeignKey = false;
        colvarShipVia.IsReadOnly = false;
        
        tableSchema.Columns.Add(colvarShipVia);
        // SetSchema is reached only after all fourteen Add calls, so the schema it receives
        // already lists every column.
        SetSchema(tableSchema);
        
      }
    }
    #endregion
    
    #region Constructors
    public Order() {}    
    #endregion

    #region IActiveRecord Members
    /// <summary>
    /// GetInsertCommand and GetUpdateCommand take the user as a string and return the QueryCommand
    /// produced by the base unchanged.
    /// </summary>
    QueryCommand IActiveRecord.GetInsertCommand(string user) {
      return base.GetInsertCommand(user);
    }
    QueryCommand IActiveRecord.GetUpdateCommand(string user) {
      return base.GetUpdateCommand(user);
    }
    /// <summary>
    /// The four Save overloads differ only in the type of the user argument, and each calls the
    /// base overload whose parameter type matches.
    /// </summary>
    void IActiveRecord.Save() {
      base.Save();
    }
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
    /// <summary>
    /// The three message properties are read-only through IActiveRecord and return the base text
    /// unchanged.
    /// </summary>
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
    /// <summary>
    /// MarkNew, MarkClean and MarkOld forward to the base, so calling them through IRecordBase
    /// changes the same record state as calling them on the class.
    /// </summary>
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
    /// <summary>
    /// GetDBType passes the column name through, so the answer comes from the base and the schema
    /// registered above.
    /// </summary>
    DbType IRecordBase.GetDBType(string columnName) {
      return base.GetDBType(columnName);
    }
    object IRecordBase.GetPrimaryKeyValue() {
      return base.GetPrimaryKeyValue();
    }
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
    /// NewFromXML returns object, so a caller has to cast the result to Order itself.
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
    /// The IsLoaded and IsNew setters write straight into the base flags, so a caller holding only
    /// IRecordBase can change them.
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
    /// <summary>
    /// TableName and ProviderName have only getters here, so the interface gives no way to change
    /// either value.
    /// </summary>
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
