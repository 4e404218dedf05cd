/*
 * Keeps bought product orders as JSON in a SQLite table, with the order's key fields copied into
 * their own columns. Every public call opens its own connection through Open, which also creates
 * the table if needed, and disposes it when done. Save and Delete both get their key parameters
 * from KeyedCommand, so Delete finds the row that Save wrote for the same order. GetAll reads back
 * only the JSON.
 */
using System.Collections.Generic;
using System.IO;
using Android.App;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;

namespace HandelsRegister.Droid.Database.Repositories
{
    /// <summary>
    /// The bought product orders in a SQLite file in the app's data folder. A row is keyed on the
    /// fields that make two orders equal, so saving an order again replaces its row.
    /// </summary>
    public class ProductOrderRepository
    {
        private const string DATABASE_NAME = "handelsregister.db3";

        /// <summary>
        /// Returns an open connection with the table in place; the caller owns it and must dispose
        /// it. With pooling off, disposing the connection closes the database file.
        /// </summary>
        private SqliteConnection Open()
        {
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = Path.Combine(Application.Context.FilesDir.AbsolutePath, DATABASE_NAME),
                Pooling = false
            }.ToString());
            connection.Open();

            var command = connection.CreateCommand();
            command.CommandText = "CREATE TABLE IF NOT EXISTS ProductOrder (RegistrationNumber TEXT, LocationNumber TEXT, ProductId INTEGER, DatePaid TEXT, OrderId TEXT, Json TEXT NOT NULL, PRIMARY KEY (RegistrationNumber, LocationNumber, ProductId, DatePaid))";
            command.ExecuteNonQuery();
            return connection;
        }

        public List<ProductOrder> GetAll()
        {
            var orders = new List<ProductOrder>();
            using (var connection = Open())
            {
                var command = connection.CreateCommand();
                // Only the JSON column is read; the key columns exist for replacing and deleting.
                // An empty table gives an empty list.
                command.CommandText = "SELECT Json FROM ProductOrder";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        orders.Add(JsonConvert.DeserializeObject<ProductOrder>(reader.GetString(0)));
                }
            }
            return orders;
        }

        public void Save(ProductOrder order)
        {
            using (var connection = Open())
            {
                // INSERT OR REPLACE works on the four-column primary key. An order with the same
                // registration number, location number, product id and payment time overwrites the
                // earlier row, including its OrderId and JSON.
                var command = KeyedCommand(connection, order, "INSERT OR REPLACE INTO ProductOrder (RegistrationNumber, LocationNumber, ProductId, DatePaid, OrderId, Json) VALUES ($registrationNumber, $locationNumber, $productId, $datePaid, $orderId, $json)");
                command.Parameters.AddWithValue("$orderId", (object)order.OrderId ?? System.DBNull.Value);
                command.Parameters.AddWithValue("$json", JsonConvert.SerializeObject(order));
                command.ExecuteNonQuery();
            }
        }

        public void Delete(ProductOrder order)
        {
            using (var connection = Open())
            {
                // IS compares like = but also treats two nulls as equal. This lets orders without
                // a registration number, location number or product still match on those columns.
                KeyedCommand(connection, order, "DELETE FROM ProductOrder WHERE RegistrationNumber IS $registrationNumber AND LocationNumber IS $locationNumber AND ProductId IS $productId AND DatePaid = $datePaid").ExecuteNonQuery();
            }
        }

        private static SqliteCommand KeyedCommand(SqliteConnection connection, ProductOrder order, string sql)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("$registrationNumber", (object)order.RegistrationNumber ?? System.DBNull.Value);
            command.Parameters.AddWithValue("$locationNumber", (object)order.LocationNumber ?? System.DBNull.Value);
            command.Parameters.AddWithValue("$productId", (object)order.Product?.Id ?? System.DBNull.Value);
            // Uses the round-trip format, so the same DatePaid becomes the same text in both Save
            // and Delete, and the key keeps full precision.
            command.Parameters.AddWithValue("$datePaid", order.DatePaid.ToString("o"));
            return command;
        }
    }
}
