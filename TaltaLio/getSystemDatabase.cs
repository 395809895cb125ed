using System;
using System.Data.SqlClient;
using System.IO;

namespace TaltaLio
{
    public class getSystemDatabase
    {

        /// <summary>
        /// Returns the text after '=' on the first line starting with searchTag=
        /// (case-insensitive), or empty text if there is none. For tag server, the line SERVER=db1
        /// gives "db1".
        /// </summary>
        public string getDataFromGalraliaIni(string searchTag, string pathToFile)
        {
            string linje, returnStringVerdi = "";

            StreamReader file = new StreamReader(pathToFile);

            //leser av hele filen til vi kommer til sluttet, leser av linje for linje
            while((linje = file.ReadLine()) != null)
            {
                // Hvis denne starter med taggen og '=' (uansett store eller små bokstaver), så returnerer vi hele verdien etter '=' slik den står.
                if (linje.ToUpper().StartsWith(searchTag.ToUpper() + "="))
                {
                    // Spaces before '=' prevent a match, and spaces after it are kept in the
                    // returned value.
                    returnStringVerdi = linje.Substring(searchTag.Length + 1);
                    break;
                }

            }

            file.Close();

            return returnStringVerdi;
        }
      
    }
}
