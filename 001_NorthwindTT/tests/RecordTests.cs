/*
 * Exercises the NorthwindTT record types through IActiveRecord and IRecordBase against the SQLite
 * database that the Database fixture rebuilds from Northwind.sql once for this class. The tests
 * cover schemas checked against the real tables, insert and update, validation, XML round trips,
 * DataTable copying, Inspect output and loading from a reader. Every test shares that one
 * database, so each one saves orders under its own OrderIDs (1, 2, 3 and 10) and its own
 * territories.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SubSonic;
using Xunit;

namespace NorthwindTT.Tests
{
    public class RecordTests : IClassFixture<Database>
    {
        /// <summary>
        /// Maps each DbType the schemas use to the CLR type the SQLite reader reports; a schema
        /// column with a DbType missing here makes the lookup throw, failing the schema test.
        /// </summary>
        private static readonly Dictionary<DbType, Type> ReadBackTypes = new Dictionary<DbType, Type>
        {
            { DbType.String, typeof(string) }, { DbType.AnsiString, typeof(string) }, { DbType.Int32, typeof(int) },
            { DbType.Int16, typeof(short) }, { DbType.Currency, typeof(decimal) }, { DbType.Single, typeof(float) },
            { DbType.Boolean, typeof(bool) }, { DbType.DateTime, typeof(DateTime) }, { DbType.Guid, typeof(Guid) },
            { DbType.Binary, typeof(byte[]) },
        };

        /// <summary>
        /// Builds an unsaved order with five columns set and the rest null; callers choose an id
        /// that no other test saves.
        /// </summary>
        private static IActiveRecord NewOrder(int id)
        {
            IActiveRecord order = new Order();
            order.SetColumnValue("OrderID", id);
            order.SetColumnValue("CustomerID", "VINET");
            // The m suffix makes Freight a decimal, the CLR type of a Currency column.
            order.SetColumnValue("Freight", 32.38m);
            order.SetColumnValue("OrderDate", new DateTime(1996, 7, 4, 10, 30, 0));
            order.SetColumnValue("ShipCity", "Reims");
            return order;
        }

        [Fact]
        public void EveryRecordHasItsSchemaAndATableOfTheScriptWithTheSameColumns()
        {
            // Collects every type in the NorthwindTT assembly that implements IRecordBase; the
            // count 17 has to change whenever a record type is added or removed.
            var recordTypes = typeof(Order).Assembly.GetTypes().Where(t => typeof(IRecordBase).IsAssignableFrom(t)).ToList();
            Assert.Equal(17, recordTypes.Count);

            foreach (Type type in recordTypes)
            {
                // The cast means each of those types must also implement IActiveRecord and have a
                // public parameterless constructor.
                var record = (IActiveRecord)Activator.CreateInstance(type);
                TableSchema.Table schema = record.GetSchema();
                Assert.NotNull(schema);
                Assert.Equal(schema.Name, record.TableName);
                Assert.Equal("Northwind", record.ProviderName);
                // An unknown column name gives DbType.Object, and a new record has no key value
                // yet.
                Assert.Equal(DbType.Object, record.GetDBType("NoSuchColumn"));
                Assert.Null(record.GetPrimaryKeyValue());

                // The unfiltered select is used only for its field metadata, so an empty table
                // works too.
                using (IDataReader reader = DataService.GetReader(record.GetSelectCommand()))
                {
                    Assert.Equal(schema.Columns.Count, reader.FieldCount);
                    foreach (TableSchema.TableColumn column in schema.Columns)
                    {
                        // Fields are looked up by name, so column order does not matter here; only
                        // the counts must agree.
                        int i = reader.GetOrdinal(column.ColumnName);
                        Assert.Equal(ReadBackTypes[column.DataType], reader.GetFieldType(i));
                        Assert.Equal(column.DataType, record.GetDBType(column.ColumnName));
                    }
                }

                var notNull = new List<string>();
                var keys = new List<string>();
                QueryCommand tableInfo = new QueryCommand("PRAGMA table_info([" + schema.Name + "])", DataService.GetInstance("Northwind"));
                using (IDataReader reader = DataService.GetReader(tableInfo))
                    while (reader.Read())
                    {
                        if (Convert.ToInt32(reader["notnull"]) == 1)
                            notNull.Add((string)reader["name"]);
                        if (Convert.ToInt32(reader["pk"]) > 0)
                            keys.Add((string)reader["name"]);
                    }
                Assert.Equal(schema.Columns.Where(c => !c.IsNullable).Select(c => c.ColumnName), notNull);
                Assert.Equal(schema.Columns.Where(c => c.IsPrimaryKey).Select(c => c.ColumnName), keys);
            }
        }

        [Fact]
        public void SavedOrderLoadsBackWithItsValuesAndTypes()
        {
            IActiveRecord order = NewOrder(1);
            // Setting values on a new record makes it both new and dirty; a successful Save clears
            // both flags.
            Assert.True(order.IsNew);
            Assert.True(order.IsDirty);

            order.Save();
            Assert.False(order.IsNew);
            Assert.False(order.IsDirty);

            // Load appends a WHERE on OrderID to the record's own select and loads the row it
            // returns.
            Order loaded = Database.Load<Order>("OrderID", 1);
            IRecordBase record = loaded;
            Assert.True(record.IsLoaded);
            Assert.False(record.IsNew);
            Assert.False(record.IsDirty);
            Assert.Equal(1, record.GetColumnValue("OrderID"));
            Assert.Equal(32.38m, record.GetColumnValue("Freight"));
            Assert.Equal(new DateTime(1996, 7, 4, 10, 30, 0), record.GetColumnValue("OrderDate"));
            Assert.Equal("VINET", record.GetColumnValue<string>("CustomerID"));
            // EmployeeID and ShipVia were never set, so they come back as null, including through
            // the int? overload.
            Assert.Null(record.GetColumnValue("EmployeeID"));
            Assert.Null(record.GetColumnValue<int?>("ShipVia"));
            // The generic overload converts the stored decimal 32.38 to the int 32.
            Assert.Equal(32, record.GetColumnValue<int>("Freight"));
            Assert.Equal(1, record.GetPrimaryKeyValue());

            // Freight has a default of 0; a null freight is written as null all the same
            IActiveRecord noFreight = NewOrder(10);
            noFreight.SetColumnValue("Freight", null);
            noFreight.Save();
            Assert.Null(Database.Load<Order>("OrderID", 10).GetColumnValue("Freight"));
        }

        [Fact]
        public void UpdateOfALoadedOrderChangesItsRowOnly()
        {
            // A second row is saved so the last assertions can show that the update touched row 2
            // only.
            NewOrder(2).Save();
            NewOrder(3).Save();

            IActiveRecord loaded = Database.Load<Order>("OrderID", 2);
            // A second copy of row 2 is loaded before any change, so its ShipCity still holds
            // Reims.
            IActiveRecord sameRow = Database.Load<Order>("OrderID", 2);
            loaded.SetColumnValue("ShipCity", "Lyon");
            Assert.True(loaded.IsDirty);
            // A loaded record is not new, so Save updates the existing row rather than inserting
            // one.
            loaded.Save();
            Assert.False(loaded.IsDirty);
            loaded.SetColumnValue("ShipName", "Hanari Carnes");
            loaded.Save();
            // the other copy, loaded before those saves, still finds the row by its key
            sameRow.SetColumnValue("ShipVia", 3);
            sameRow.Save();

            // Row 2 ends up with all three changes: the stale copy's Save changed ShipVia without
            // writing back its old ShipCity or ShipName.
            IRecordBase again = Database.Load<Order>("OrderID", 2);
            Assert.Equal("Lyon", again.GetColumnValue("ShipCity"));
            Assert.Equal("Hanari Carnes", again.GetColumnValue("ShipName"));
            Assert.Equal(3, again.GetColumnValue("ShipVia"));
            IRecordBase other = Database.Load<Order>("OrderID", 3);
            Assert.Equal("Reims", other.GetColumnValue("ShipCity"));
            Assert.Null(other.GetColumnValue("ShipName"));
        }

        [Fact]
        public void ValidationFindsNullLengthAndTypeErrorsAndSaveRefusesThem()
        {
            IActiveRecord order = new Order();
            // ShipName of 41 characters fails the length check, while 40 passes further down.
            order.SetColumnValue("ShipName", new string('x', 41));
            order.SetColumnValue("Freight", "a lot");

            order.ValidateColumnSettings();
            Assert.True(order.HasErrors());
            // OrderID was never set and may not be null, so Save throws with all three column
            // names in the message and the record stays new.
            var refused = Assert.Throws<InvalidOperationException>(() => order.Save());
            Assert.Contains("OrderID", refused.Message);
            Assert.Contains("ShipName", refused.Message);
            Assert.Contains("Freight", refused.Message);
            Assert.True(order.IsNew);

            order.SetColumnValue("OrderID", 4);
            order.SetColumnValue("ShipName", new string('x', 40));
            // The string "12.5" converts to the Currency column, unlike "a lot", so no errors
            // remain.
            order.SetColumnValue("Freight", "12.5");
            order.ValidateColumnSettings();
            Assert.False(order.HasErrors());
        }

        [Fact]
        public void XmlRoundTripKeepsValuesAndTypes()
        {
            IRecordBase order = NewOrder(5);
            // NewFromXML is called on an instance and returns a new object of the same type, which
            // must hold every current value.
            var copy = (IRecordBase)order.NewFromXML(order.ToXML());
            Assert.IsType<Order>(copy);
            foreach (TableSchema.TableColumnSetting setting in order.GetColumnSettings())
                Assert.Equal(setting.CurrentValue, copy.GetColumnValue(setting.ColumnName));

            // TestTable checks the same round trip with a Guid column.
            IRecordBase thing = new TestTable();
            Guid id = Guid.NewGuid();
            thing.SetColumnValue("ThingID", id);
            thing.SetColumnValue("BuffTop", "top");
            var thingCopy = (IRecordBase)thing.NewFromXML(thing.ToXML());
            Assert.Equal(id, thingCopy.GetColumnValue("ThingID"));
            Assert.Equal("top", thingCopy.GetColumnValue("BuffTop"));
        }

        [Fact]
        public void CopyToAddsMissingColumnsAndARowAndCopyFromSetsTheRowsColumns()
        {
            var table = new DataTable();
            table.Columns.Add("ShipCity", typeof(string));
            IRecordBase order = NewOrder(6);

            // CopyTo keeps the existing ShipCity column, adds the missing ones (14 in all, typed
            // from the schema) and appends one row, with DBNull for unset columns.
            order.CopyTo(table);
            Assert.Equal(14, table.Columns.Count);
            Assert.Equal(typeof(decimal), table.Columns["Freight"].DataType);
            Assert.Equal("Reims", table.Rows[0]["ShipCity"]);
            Assert.Equal(32.38m, table.Rows[0]["Freight"]);
            Assert.Equal(DBNull.Value, table.Rows[0]["ShipVia"]);

            // CopyFrom sets only the columns the row has: OrderID becomes 7, DBNull becomes null,
            // and CustomerID keeps VINET.
            var partial = new DataTable();
            partial.Columns.Add("OrderID", typeof(int));
            partial.Columns.Add("ShipCity", typeof(string));
            partial.Rows.Add(7, DBNull.Value);
            IRecordBase other = NewOrder(8);
            other.CopyFrom(partial.Rows[0]);
            Assert.Equal(7, other.GetColumnValue("OrderID"));
            Assert.Null(other.GetColumnValue("ShipCity"));
            Assert.Equal("VINET", other.GetColumnValue("CustomerID"));
        }

        [Fact]
        public void InspectListsTheTableAndEachColumnOrOnlyTheChangedOnes()
        {
            IRecordBase order = NewOrder(9);
            // MarkClean resets the change tracking, so only ShipName counts as changed for
            // Inspect(true).
            order.MarkClean();
            order.SetColumnValue("ShipName", "Toms Spezialitaten");

            string all = order.Inspect();
            Assert.Contains("Orders", all);
            Assert.Contains("ShipCity: Reims", all);
            Assert.Contains("ShipName: Toms Spezialitaten", all);
            // Null values are written as "(null)".
            Assert.Contains("EmployeeID: (null)", all);

            string changed = order.Inspect(true);
            Assert.Contains("ShipName: Toms Spezialitaten", changed);
            Assert.DoesNotContain("ShipCity", changed);
        }

        [Fact]
        public void LoadAndCloseReaderReadsTheCurrentRowOrElseTheFirstAndClosesTheReader()
        {
            // The assertions expect these two territories to be the first two rows the unfiltered
            // select returns, first 01581 and then 01730.
            foreach (string id in new[] { "01581", "01730" })
            {
                IActiveRecord territory = new Territory();
                territory.SetColumnValue("TerritoryID", id);
                territory.SetColumnValue("TerritoryDescription", "Territory " + id);
                territory.SetColumnValue("RegionID", 1);
                territory.Save();
            }

            IRecordBase second = new Territory();
            IDataReader reader = DataService.GetReader(((IActiveRecord)second).GetSelectCommand());
            // Two reads leave the reader on the second row, which LoadAndCloseReader loads instead
            // of moving on.
            reader.Read();
            reader.Read();
            second.LoadAndCloseReader(reader);
            Assert.Equal("01730", second.GetColumnValue("TerritoryID"));
            Assert.True(reader.IsClosed);

            IRecordBase first = new Territory();
            IDataReader unread = DataService.GetReader(((IActiveRecord)first).GetSelectCommand());
            // A reader that was never read is moved to its first row before loading.
            first.LoadAndCloseReader(unread);
            Assert.Equal("01581", first.GetColumnValue("TerritoryID"));
            Assert.Equal(1, first.GetColumnValue("RegionID"));
            Assert.True(first.IsLoaded);
            Assert.True(unread.IsClosed);
        }
    }
}
