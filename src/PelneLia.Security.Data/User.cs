/*
 * Wraps the user, login and role stored procedures as static calls over the shared connection
 * string. Calls that take arguments first fetch the procedure's parameter list from the
 * Application Block cache. They then fill it by position, run the procedure and read results back
 * from the same array. List calls return the first table of the result set.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace PelneLia.Security.Data
{
    /// <summary>
    /// Provides access to user table data.
    /// </summary>
    public class User : BaseDataAccess
    {
        private User()
        {
        }

        public static int AddUser(string firstName, string lastName, string email, string password)
        {
            string procName = "usp_InsertUser";

            // Values are set by index, so they must follow the procedure's declared parameter
            // order.
            SqlParameter[] p = SqlHelperParameterCache.GetSpParameterSet(BaseDataAccess.ConnectionString, procName);

            p[0].Value = firstName;
            p[1].Value = lastName;
            p[2].Value = email;
            p[3].Value = password;
            p[4].Value = 0;

            SqlHelper.ExecuteNonQuery(ConnectionString, CommandType.StoredProcedure, procName, p);

            // The fifth parameter holds the procedure's result after execution; int.Parse throws
            // if that value is not integer text.
            return int.Parse(p[4].Value.ToString());
        }

        public static IDataParameter[] GetUser(int userId)
        {
            // Create variable for stored procedure name
            string procName = "usp_GetUserDetails";

            // Get the parameter list
            SqlParameter[] spParams = SqlHelperParameterCache.GetSpParameterSet(BaseDataAccess.ConnectionString, procName);

            // Assign parameter values
            spParams[0].Value = userId;
            spParams[1].Value = "";
            spParams[2].Value = "";
            spParams[3].Value = "";
            spParams[4].Value = "";

            // Execute the stored procedure.
            SqlHelper.ExecuteNonQuery(BaseDataAccess.ConnectionString, CommandType.StoredProcedure, procName, spParams);
            // The whole array is returned so the caller can read any values the procedure writes
            // back into it.
            return spParams;
        }

        public static DataTable ListUsers()
        {
            // With no parameter values, this overload runs the name as a stored procedure; only
            // the first result table is returned.
            return SqlHelper.ExecuteDataset(ConnectionString ,"usp_ListUsers").Tables[0];
        }

        public static int Login(string email, string password)
        {
            string procName = "usp_LoginUser";

            SqlParameter[] p = SqlHelperParameterCache.GetSpParameterSet(BaseDataAccess.ConnectionString, procName);

            p[0].Value = email;
            p[1].Value = password;
            p[2].Value = 0;

            SqlHelper.ExecuteNonQuery(ConnectionString, CommandType.StoredProcedure, procName, p);

            // The third parameter holds the login result that the procedure writes back.
            return int.Parse(p[2].Value.ToString());
        }
        public static DataTable ListRoles()
        {
            return SqlHelper.ExecuteDataset(ConnectionString, "usp_ListRoles").Tables[0];
        }

        public static DataTable ListRolesForUser(int userId)
        {
            string procName = "usp_ListRolesForUser";
            SqlParameter[] spParams = SqlHelperParameterCache.GetSpParameterSet(BaseDataAccess.ConnectionString, procName);
            spParams[0].Value = userId;
            return SqlHelper.ExecuteDataset(BaseDataAccess.ConnectionString, CommandType.StoredProcedure, procName, spParams).Tables[0];
        }
    }
}
