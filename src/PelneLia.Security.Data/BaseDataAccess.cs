/*
 * Keeps the database connection string that the data access classes share. It is read from the
 * application settings the first time it is asked for and kept in a static field for later calls.
 */
using System.Configuration;

namespace PelneLia.Security.Data
{
    /// <summary>
    /// Provides shared data access functionality that individual
    /// DataAccess classes can inherit.
    /// </summary>
    public abstract class BaseDataAccess
    {
        private static string connectionString;

        public static string ConnectionString
        {
            get
            {
                // Only the first read goes to the configuration file; once a value is found it is
                // reused.
                if (connectionString == null)
                {
                    try
                    {
                        connectionString = ConfigurationSettings.AppSettings["MyApplication.ConnectionString"];
                    }
                    catch
                    {
                        throw new ConfigurationException("MyApplication connection string value not set in configuration file.");
                    }
                    // A missing key gives null rather than an exception, so it is checked here as
                    // well.
                    if (connectionString == null)
                        throw new ConfigurationException("MyApplication connection string value not set in configuration file.");
                }

                return connectionString;
            }
        }

        protected BaseDataAccess()
        {
        }
    }
}
