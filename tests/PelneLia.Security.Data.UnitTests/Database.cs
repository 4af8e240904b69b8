/*
 * Checks that the database the data-layer tests depend on is reachable with the inherited
 * connection string, and that the test_SetUp and test_TearDown stored procedures can be run. Any
 * exception from running a procedure becomes a failure that names it, so a missing procedure shows
 * up here with a clear cause.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.ApplicationBlocks.Data;
using NUnit.Framework;

namespace PelneLia.Security.Data.UnitTests
{
	[TestFixture]
	public class Database : BaseDataAccess
	{
		[SetUp]
		public void SetUp()
		{
		}
		
		[TearDown]
		public void TearDown()
		{
		}

		[Test]
		public void ConnectToDatabase()
		{
			MySqlConnector.MySqlConnection conn = new MySqlConnector.MySqlConnection(ConnectionString);
			try
			{
				conn.Open();

				Assertion.Assert("Connection to database failed.", conn.State == ConnectionState.Open);
			}
			finally
			{
				// Close sits in finally so the connection is released even when Open throws or the
				// assertion fails.
				conn.Close();
			}
		}

		[Test]
		public void CheckSetUpSprocExists()
		{
			try
			{
				SqlHelper.ExecuteNonQuery(ConnectionString, "test_SetUp");
			}
			catch (Exception exc)
			{
				Assertion.Fail("test_SetUp is missing.  Error: " + exc.Message);
			}
		}


		[Test]
		public void CheckTearDownSprocExists()
		{
			try
			{
				SqlHelper.ExecuteNonQuery(ConnectionString, "test_TearDown");
			}
			catch (Exception exc)
			{
				Assertion.Fail("test_TearDown is missing.  Error: " + exc.Message);
			}
		}





	}
}
