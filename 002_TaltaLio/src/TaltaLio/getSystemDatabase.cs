using System;
using System.Data.SqlClient;
using System.IO;

namespace TaltaLio
{
    public class getSystemDatabase
    {

        public string getDataFromGalraliaIni(string searchTag, string pathToFile)
        {
            string linje, returnStirngVerdi = "";

            StreamReader file = new StreamReader(pathToFile);

            //leser av hele filen til vi kommer til sluttet, leser av linje for linje
            while((linje = file.ReadLine()) != null)
            {
                // Endrer linjen til store bokstaver
                linje = linje.ToUpper();

                // Hvis denne starter med taggen, så tar vi dataen som står etter samt returner hele strengen.
                if (linje.StartsWith(searchTag.ToUpper()))
                {
                    returnStirngVerdi = linje.Split('=')[1];
                    break;
                }

            }

            file.Close();

            return returnStirngVerdi;
        }
      
    }
}
