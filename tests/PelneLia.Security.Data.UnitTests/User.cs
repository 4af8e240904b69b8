/*
 * Runs the User data-access methods against seed data that test_SetUp loads before each test, with
 * test_TearDown run after each one. Every test then starts from the same rows. The fields hold the
 * seeded user's expected values, which are compared with returned output parameters, table rows
 * and login results.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.ApplicationBlocks.Data;
using NUnit.Framework;

namespace PelneLia.Security.Data.UnitTests
{
	[TestFixture]
	public class User : BaseDataAccess
	{
		/// <summary>
		/// Expected values for the seeded user with ID 1; changing any of them needs matching
		/// changes in the seed data.
		/// </summary>
		private int userId = 1;
		private string firstName = "John";
		private string lastName = "Doe";
		private string email = "jdoe@test.com";
		private string password = "password";

		[SetUp]
		public void SetUp()
		{
			SqlHelper.ExecuteNonQuery(ConnectionString, "test_SetUp");
		}

		[TearDown]
		public void TearDown()
		{
			SqlHelper.ExecuteNonQuery(ConnectionString, "test_TearDown");
		}

		[Test]
		public void UsersGetUser()
		{
			
			// Output parameters are read by position: ID, first name, last name, email, password.
			IDataParameter[] outputParams = PelneLia.Security.Data.User.GetUser(userId);
			
			// The ID is compared without ToString, so the parameter value must be an int equal to
			// userId.
			Assertion.AssertEquals("User IDs don't match.", userId              , outputParams[0].Value);
			Assertion.AssertEquals("First Names don't match.", firstName        , outputParams[1].Value.ToString());
			Assertion.AssertEquals("Last Names don't match.", lastName          , outputParams[2].Value.ToString());
			Assertion.AssertEquals("Emails don't match.", email                 , outputParams[3].Value.ToString());
			Assertion.AssertEquals("Passwords don't match.", password           , outputParams[4].Value.ToString());
		}

		[Test]
		public void UsersAddUserFailure()
		{
			
			// this should fail because the email and password are not unique
			Assert.Catch<System.Data.Common.DbException>(() => PelneLia.Security.Data.User.AddUser(firstName, lastName, email, password));
		}
		
		[Test]
		public void UsersAddUserSuccess()
		{
			// A new email address is used so the uniqueness rule that makes the failure test throw
			// is not hit; a positive ID stands for the inserted row.
			int id = PelneLia.Security.Data.User.AddUser(firstName, lastName, "newuser@test.com", password);
			
			Assertion.Assert(id > 0);
		}

		[Test]
		public void ListUsers()
		{			
			DataTable ds = PelneLia.Security.Data.User.ListUsers();
			
			// The seed must hold exactly three users, with the fields' user as the first row.
			Assertion.AssertEquals("Not enough users returned.", ds.Rows.Count, 3);
			Assertion.AssertEquals("User IDs don't match.", userId      , ds.Rows[0][0] );
			Assertion.AssertEquals("First Names don't match.", firstName, ds.Rows[0][1] );
			Assertion.AssertEquals("Last Names don't match.", lastName  , ds.Rows[0][2] );
			Assertion.AssertEquals("Emails don't match.", email         , ds.Rows[0][3] );
			Assertion.AssertEquals("Passwords don't match.", password   , ds.Rows[0][4] );
		}

		[Test]
		public void ListRoles()
		{			
			DataTable ds = PelneLia.Security.Data.User.ListRoles();
			
			// Three roles are expected, with Admins, ID 1, in the first row.
			Assertion.AssertEquals("Not enough users returned.", ds.Rows.Count, 3);
			
			Assertion.AssertEquals("Role IDs don't match.", 1     , ds.Rows[0][0] );
			Assertion.AssertEquals("Role names don't match", "Admins", ds.Rows[0][1] );
		}

		[Test]
		public void ListRolesForUser()
		{			
			DataTable ds = PelneLia.Security.Data.User.ListRolesForUser(userId);
			
			// User 1 must hold exactly two roles, in the order Admins (1) then Power Users (2).
			Assertion.AssertEquals("Not enough users returned.", ds.Rows.Count, 2);
			
			Assertion.AssertEquals("Role IDs don't match.", 1     , ds.Rows[0][0] );
			Assertion.AssertEquals("Role names don't match", "Admins", ds.Rows[0][1] );
			Assertion.AssertEquals("Role IDs don't match.", 2     , ds.Rows[1][0] );
			Assertion.AssertEquals("Role names don't match", "Power Users", ds.Rows[1][1] );
		}

		[Test]
		public void LoginSuccess()
		{			
			// On a match, Login returns that user's ID.
			Assertion.Assert(PelneLia.Security.Data.User.Login(email, password) == userId);
		}

		[Test]
		public void LoginFailure()
		{			
			// Empty credentials match no user, and the test expects Login to return 0 for no
			// match.
			Assertion.AssertEquals(PelneLia.Security.Data.User.Login("", ""), 0);
		}

	}
}
