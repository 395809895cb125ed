/*
 * Scans an upper-cased SQL script line by line for DECLARE @SUPPORT_ lines. It returns a rows-by-3
 * array of name, data type and the text inside the type's parentheses. Rows are first collected in
 * a fixed 30-row buffer, then counted and copied into an array of exactly that length.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaltaLio
{
    public class GetParametersFromScript
    {
        /// <summary>
        /// Metode for å looke gjennom scriptene for parametere, metoden splitter ved \r og \n, og finner parametere.
        /// Brukes blant annet for å variable fra informasjonsteksten til endring av scriptene.
        /// </summary>
        /// <param name="script">Scriptet som skal gjennomsøkes</param>
        /// <returns>Streng-array med alle samtlige parametere. Rekkefølgen er(0): variabelnavn, (1): datatype, (2): verdi hvis mulig</returns>
        public string[,] getParametersFromScript(string script)
        {
            script = script.ToUpper();

            string[] SQL;

            // Splitting on CR leaves each LF at the start of the next line, and it is removed
            // before parsing. Scripts with only LF are split on LF.
            if(script.Contains("\r"))
            {
                SQL = script.Split('\r');
            }
            else
            {
                SQL = script.Split('\n');
            }

            string[] blocks_inner;

            //max 30 parameters allowed..
            string[,] parameters_all = new string[30, 3];
            int c = 0;
            int linjeNummer = 0;

            //hente ut parameters i scriptet
            while (SQL.Count() > c)
            {
                if (SQL[c].Contains("DECLARE @SUPPORT_"))
                {
                    string la_blocks = SQL[c];
                    la_blocks = la_blocks.Replace(", ", ",");
                    la_blocks = la_blocks.Replace("\n", "");
                    la_blocks = la_blocks.TrimStart(new char[] { ' ' });

                    // Split(null) splits on whitespace, so DECLARE @SUPPORT_MAX_ROWS VARCHAR(50)
                    // gives DECLARE, @SUPPORT_MAX_ROWS and VARCHAR(50). Collapsing ", " first
                    // keeps NUMERIC(6, 2) as one token.
                    blocks_inner = la_blocks.Split(null);
                    //henter ut parameternavnet
                    int countTheUnderscores = blocks_inner[1].Split(new char[] { '_' }).Count();

                    // The name is everything after the first underscore. @SUPPORT_MAX_ROWS splits
                    // into three parts, and the loop rejoins MAX and ROWS as MAX_ROWS.
                    if (countTheUnderscores == 2)
                    {
                        parameters_all[linjeNummer, 0] = blocks_inner[1].Split(new char[] { '_' })[1];
                    }
                    else if (countTheUnderscores > 2)
                    {
                        for (int i = 1; i < countTheUnderscores; i++)
                        {
                            if (i == 1)
                            {
                                parameters_all[linjeNummer, 0] = blocks_inner[1].Split(new char[] { '_' })[i];
                            }
                            else
                            {
                                parameters_all[linjeNummer, 0] = parameters_all[linjeNummer, 0] + "_" + blocks_inner[1].Split(new char[] { '_' })[i];
                            }
                        }
                    }

                    // Only the first letter stays capitalised, so MAX_ROWS becomes Max_rows.
                    string navn = parameters_all[linjeNummer, 0].ToLower();
                    navn = char.ToUpper(navn[0]) + navn.Substring(1);
                    parameters_all[linjeNummer, 0] = navn;



                    //henter ut datatype
                    if (blocks_inner[2].Contains("("))
                    {
                        // VARCHAR(50) gives type VARCHAR and value 50, because the remainder's
                        // last character is the closing parenthesis. NUMERIC(6,2) gives NUMERIC
                        // and 6,2.
                        parameters_all[linjeNummer, 1] = blocks_inner[2].Split(new char[] { '(' })[0];
                        la_blocks = blocks_inner[2].Split(new char[] { '(' })[1];
                        parameters_all[linjeNummer, 2] = la_blocks.Remove(la_blocks.Length - 1);
                    }
                    else
                    {
                        parameters_all[linjeNummer, 1] = blocks_inner[2];
                        parameters_all[linjeNummer, 2] = "";
                    }

                    linjeNummer++;
                }
                c++;
            }

            c = 0;
            linjeNummer = 0;

            // Counting stops at the first empty name slot. This equals the number of rows written,
            // because rows are filled from index 0 without gaps.
            while (c < parameters_all.GetLength(0))
            {
                if (parameters_all[c, 0] == null)
                {
                    break;
                }
                else
                {
                    linjeNummer++;
                }
                c++;
            }

            string[,] parameters_all2 = new string[linjeNummer, 3];
            c = 0;
            while (c < linjeNummer)
            {
                {
                    parameters_all2[c, 0] = parameters_all[c, 0];
                    parameters_all2[c, 1] = parameters_all[c, 1];
                    parameters_all2[c, 2] = parameters_all[c, 2];
                }

                c++;
            }

            return parameters_all2;
        }

    }
}
