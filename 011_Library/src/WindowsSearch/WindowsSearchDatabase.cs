/*
 * Opens one OLE DB connection to the Windows Search index on first use and returns SQL commands
 * bound to it.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;

namespace Library.WindowsSearch
{
    internal sealed class WindowsSearchDatabase : IDatabase
    {
        const string _connectionString = "Provider=Search.CollatorDSO;Encrypt=yes;Extended Properties=\"Application=Windows\"";

        public DbCommand Query(string sql)
        {
            // A valid connection can be null
            OleDbConnection connection = _oleDBConnection.Value;
            // Lazy caches a null from a failed open, so every later query also gets null without
            // retrying.
            if (connection == null) return null;

            // Create query
            var dbCommand = new OleDbCommand(sql, connection);
            return dbCommand;
        }

        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first queries open the connection only
        /// once.
        /// </summary>
        private Lazy<OleDbConnection> _oleDBConnection = new Lazy<OleDbConnection>(() =>
        {
            OleDbConnection connection = null;
            try
            {
                // Open connection to the search index
                connection = new OleDbConnection(_connectionString);

                connection.Open();
            }
            catch (Exception)
            {
                connection?.Dispose();
                connection = null;
            }
            return connection;
        });
    }

}
