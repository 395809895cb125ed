/*
 * Builds SQL Server connections from server, instance and database names in three credential
 * styles, and runs a parameterised select into a DataSet. The builders never open the connection;
 * they return null and fill the ref error string if construction fails. runSelectScriptLocal opens
 * the passed connection itself and closes it after filling, so the caller hands in a closed
 * connection.
 */
using System;
using System.Data.SqlClient;


namespace TaltaLio
{
    public class ConnectToSQLServer
    {
        //connection string for SQL-serveren  med Windows autentisering
        public SqlConnection connectToSQLServerWithWindowsAuthentication(string servername, string instance, string database, ref string error)
        {
            error = "";
            //tilkoblingsstring for SQL-serveren
            SqlConnection thisConnection = null;

            try
            {
                // Data Source is server\instance, so server db1 and instance sql give db1\sql.
                // SSPI uses the Windows identity of the running process. The constructor only
                // parses the string, so the catch sees malformed-string errors, not failed logins.
                thisConnection = new SqlConnection("Data Source=" + servername + "\\" + instance + ";User Instance=false;database=" + database + ";Integrated Security=SSPI");
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Console.WriteLine(ex.Message);
            }

            return thisConnection;
        }

        //connection string for SQL-serveren  uten Windows autentisering
        public SqlConnection connectToSQLServerWithOutWindowsAuthentication(string servername, string instance, string database, string username, string password, ref string error)
        {
            error = "";
            //tilkoblingsstring for SQL-serveren
            SqlConnection thisConnection = null;

            try
            {
                // The user name and password are wrapped in single quotes inside the string.
                thisConnection = new SqlConnection("Data Source=" + servername + "\\" + instance + ";database=" + database + ";User id='" + username + "'; Password='" + password + "'");
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Console.WriteLine(ex.Message);
            }

            return thisConnection;
        }

        public SqlConnection connectToSQLServerWithGalraliaAuthentication(string servername, string instance, string database, ref string error)
        {
            error = "";
            //tilkoblingsstring for SQL-serveren
            SqlConnection thisConnection = null;

            try
            {
                // Same layout as the other builders but with a fixed SQL login in the string.
                // Unlike them, it does not write the error to the console.
                thisConnection = new SqlConnection("Data Source=" + servername + "\\" + instance + ";database=" + database + ";User id='Galralia'; Password='<password>'");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            return thisConnection;
        }

        public System.Data.DataSet runSelectScriptLocal(string script, SqlConnection thisConnection, ref string error, params SqlParameter[] parameters)
        {
            error = "";
            System.Data.DataSet thisDTM = new System.Data.DataSet();

            // Lager nå en SQl-kommando med SQLen og connection string som spørring..
            SqlCommand thisCommand = new SqlCommand(script, thisConnection);
            // The timeout is in seconds, so a query may run for up to an hour before failing.
            thisCommand.CommandTimeout = 3600;
            thisCommand.Parameters.AddRange(parameters);

            //Åpner opp tilkoblingen som ble gjort i første steg
            thisConnection.Open();

            //Sette nå opp en SQLadapter for å kjøre kommandoen
            SqlDataAdapter thisDataAdapter = new SqlDataAdapter(thisCommand);
            try
            {
                thisDataAdapter.Fill(thisDTM);
            }
            catch (Exception ex)
            {
                // On a failed fill, any partial tables are dropped and one empty table named after
                // the exception message is added. Callers still get a DataSet and can read the
                // message from error or from that table name.
                error = ex.Message;
                thisDTM.Tables.Clear();
                thisDTM.Tables.Add(ex.Message);
            }

            // Lukker tilkoblingen
            thisConnection.Close();
            thisDataAdapter.Dispose();

            // Slipper parameterne, så de kan brukes i neste kommando (neste database)
            thisCommand.Parameters.Clear();

            return thisDTM;
        }

    }
}
