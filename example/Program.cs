using System;
using System.Data;
using PelneLia.Security.Data;

namespace PelneLia.Security.Data.Example
{
    /// <summary>
    /// Adds the user given as arguments (first name, last name, email, password),
    /// logs in as that user and prints what each call of the library returns.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Needs at least four arguments. All four are read before AddUser runs, so fewer throw
        /// IndexOutOfRangeException and nothing is added.
        /// </summary>
        public static void Main(string[] args)
        {
            int userId = User.AddUser(args[0], args[1], args[2], args[3]);
            Console.WriteLine("AddUser: " + userId);
            // Login takes the email and password, which are the third and fourth arguments.
            Console.WriteLine("Login: " + User.Login(args[2], args[3]));

            Console.WriteLine("GetUser:");
            foreach (IDataParameter parameter in User.GetUser(userId))
            {
                Console.WriteLine("  " + parameter.ParameterName + " = " + parameter.Value);
            }

            Print("ListUsers", User.ListUsers());
            Print("ListRoles", User.ListRoles());
            Print("ListRolesForUser", User.ListRolesForUser(userId));
        }

        private static void Print(string title, DataTable table)
        {
            Console.WriteLine(title + ":");
            // Database nulls in a row print as empty text between the commas.
            foreach (DataRow row in table.Rows)
            {
                Console.WriteLine("  " + string.Join(", ", row.ItemArray));
            }
        }
    }
}
