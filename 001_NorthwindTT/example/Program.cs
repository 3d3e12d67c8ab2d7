/*
 * Creates the database from a script on first run, then exercises the Order record end to end. It
 * counts the orders already stored to pick two new order numbers and inserts two orders with those
 * numbers. It reads the first order back by key, changes its ship city and saves it. Reloading
 * both orders shows the change reached only the first. It then prints the record as XML and as
 * Inspect output, and finally tries to save a long ship name, printing the message if the save
 * throws InvalidOperationException.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using SubSonic;

namespace NorthwindTT.Example
{
    /// <summary>
    /// Saves, reads back, updates and validates orders in the Northwind database of App.config.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            CreateDatabaseWhenMissing();

            // the next free order numbers, from the orders already saved
            int orderCount = 0;
            // Counts every row the unfiltered select returns; the using block disposes the reader
            // once the loop ends.
            using (IDataReader reader = DataService.GetReader(((IActiveRecord)new Order()).GetSelectCommand()))
                while (reader.Read())
                    orderCount++;
            // The new numbers continue from the row count, for example 3 stored orders give
            // firstId 10251, so this run saves 10251 and 10252.
            int firstId = 10248 + orderCount;

            for (int id = firstId; id < firstId + 2; id++)
            {
                // A new instance on each pass, so each id gets its own record rather than reusing
                // the previous one.
                IActiveRecord order = new Order();
                order.SetColumnValue("OrderID", id);
                order.SetColumnValue("CustomerID", "VINET");
                order.SetColumnValue("OrderDate", new DateTime(1996, 7, 4));
                order.SetColumnValue("Freight", 32.38m);
                order.SetColumnValue("ShipName", "Vins et alcools Chevalier");
                order.SetColumnValue("ShipCity", "Reims");
                order.Save();
                Console.WriteLine("Saved order " + id);
            }

            // Read from the database, not taken from the objects saved above.
            IActiveRecord loaded = Load(firstId);
            Console.WriteLine("Read back order " + loaded.GetColumnValue<int>("OrderID") + ", ship city " + loaded.GetColumnValue<string>("ShipCity"));

            loaded.SetColumnValue("ShipCity", "Lyon");
            loaded.Save();
            // Reloading after the save shows the value as stored, not just as held in memory.
            Console.WriteLine("Updated order " + firstId + ", ship city now " + Load(firstId).GetColumnValue<string>("ShipCity"));
            // Confirms the update left the second order's ship city unchanged.
            Console.WriteLine("Order " + (firstId + 1) + " kept ship city " + Load(firstId + 1).GetColumnValue<string>("ShipCity"));

            Console.WriteLine();
            Console.WriteLine(loaded.ToXML());
            Console.WriteLine();
            Console.Write(loaded.Inspect());

            // A 45-character name; only an InvalidOperationException from Save is caught and
            // printed, and any other exception ends the program.
            loaded.SetColumnValue("ShipName", new string('x', 45));
            try
            {
                loaded.Save();
            }
            catch (InvalidOperationException ex)
            {
                Console.WriteLine();
                Console.WriteLine("Validation: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the order with that OrderID through GetSelectCommand and LoadAndCloseReader.
        /// </summary>
        private static IActiveRecord Load(int orderId)
        {
            IActiveRecord order = new Order();
            QueryCommand select = order.GetSelectCommand();
            // The clause is appended to the select text, and its parameter name must match the
            // @OrderID bound on the next line.
            select.CommandSql += " WHERE [OrderID] = @OrderID";
            select.AddParameter("@OrderID", orderId, DbType.Int32);
            // The reader goes straight to LoadAndCloseReader with no using block here.
            order.LoadAndCloseReader(DataService.GetReader(select));
            return order;
        }

        /// <summary>
        /// Makes the database file from Northwind.sql when there is none.
        /// </summary>
        private static void CreateDatabaseWhenMissing()
        {
            // Both the provider and the file location come from the "Northwind" entry in
            // App.config.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Northwind"];
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = settings.ConnectionString };
            // Data Source is taken as a file path, so once the file exists the script is never run
            // again.
            if (File.Exists((string)builder["Data Source"]))
                return;

            // The factory is chosen from ProviderName, so no provider type is named in this code.
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                // The script is read from the application's base directory and sent as one
                // command.
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Northwind.sql"));
                command.ExecuteNonQuery();
            }

            Console.WriteLine("Made " + builder["Data Source"] + " from Northwind.sql");
        }
    }
}
