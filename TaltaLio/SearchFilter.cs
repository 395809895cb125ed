/*
 * Builds a SELECT * query text over one table that LIKE-matches search text against
 * comma-separated column names, in one of three precision modes chosen by display strings. Nothing
 * is executed here; only the query string is returned.
 */
using System;
using System.Linq;

namespace TaltaLio
{
    public class SearchFilter
    {
        public string SearchQuery(string TableName, string FieldName, string SearchText, string SearchPrecision)
        {
            string resultSearchQuery = "";

            if (SearchText != null)
            {
                // Single quotes are doubled so the text stays inside the quoted LIKE patterns.
                SearchText = SearchText.Replace("'", "''");
            }

            // Trailing commas are dropped, so "Name,City," yields the fields Name and City.
            if (FieldName.EndsWith(","))
            {
                FieldName = FieldName.TrimEnd(new char[] { ',' });
            }
            string[] fieldNameArray = FieldName.Split(new char[] { ',' });



            // Only the exact string "Exact phraze" selects whole-phrase matching. Text a b over
            // Name,City gives where (Name like '%a b%' or City like '%a b%').
            if (SearchPrecision == "Exact phraze")
            {
                for (int i = 0; i < fieldNameArray.Length; i++)
                {
                    if (i == 0)
                    {
                        resultSearchQuery = "select * from " + TableName +" where (" + fieldNameArray[i] + " like '%" + SearchText + "%'";
                    }
                    else
                    {
                        resultSearchQuery = resultSearchQuery + " or " + fieldNameArray[i] + " like '%" + SearchText + "%'";

                    }

                }
                resultSearchQuery = resultSearchQuery + ")";
            }
            else if (SearchPrecision != "Exact phraze")
            {
                // Words are split on space, comma, CR and full stop, and empty pieces are dropped.
                // If nothing is left, one empty word remains, which yields like '%%'.
                string[] searchTextSplit = SearchText.Split(new char[] { ' ', ',', '\r', '.' }).Where(word => word != "").DefaultIfEmpty("").ToArray();

                string wherequery = "";

                for (int i = 0; i < searchTextSplit.Length; i++)
                {
                    for (int j = 0; j < fieldNameArray.Length; j++)
                    {
                        if (j == 0)
                        {
                            if (i == 0)
                            {
                                wherequery = wherequery + " where (" + fieldNameArray[j] + " like '%" + searchTextSplit[i].ToString() + "%'";
                                resultSearchQuery = "select * from " + TableName+ wherequery;
                            }
                            else
                            {
                                // Any words keeps every word-and-field test in one OR group. a b
                                // over Name,City gives (Name like '%a%' or City like '%a%' or Name
                                // like '%b%' or City like '%b%').
                                if (SearchPrecision == "Any words")
                                {
                                    wherequery = wherequery + " or " + fieldNameArray[j] + " like '%" + searchTextSplit[i].ToString() + "%'";
                                    resultSearchQuery = "select * from " + TableName + wherequery;
                                }

                                else if (SearchPrecision == "All words")
                                {
                                    // All words opens a new group per word: (Name like '%a%' or
                                    // City like '%a%') and (Name like '%b%' or City like '%b%').
                                    // Any other precision value adds nothing after the first word.
                                    wherequery = wherequery + ") and (" + fieldNameArray[j] + " like '%" + searchTextSplit[i].ToString() + "%'";
                                    resultSearchQuery = "select * from " + TableName + wherequery;
                                }
                            }
                        }

                        else
                        {
                            if (i == 0)
                            {
                                wherequery = wherequery + " or " + fieldNameArray[j] + " like '%" + searchTextSplit[i].ToString() + "%'";
                                resultSearchQuery = "select * from " + TableName + wherequery;
                            }
                            else
                            {
                                if (SearchPrecision == "Any words")
                                {
                                    wherequery = wherequery + " or " + fieldNameArray[j] + " like '%" + searchTextSplit[i].ToString() + "%'";
                                    resultSearchQuery = "select * from " + TableName + wherequery;
                                }

                                else if (SearchPrecision == "All words")
                                {
                                    wherequery = wherequery + " or " + fieldNameArray[j] + " like '%" + searchTextSplit[i].ToString() + "%'";
                                    resultSearchQuery = "select * from " + TableName + wherequery;
                                }
                            }
                        }

                    }

                }
                // Closes the last group opened by " where (" or ") and (".
                resultSearchQuery = resultSearchQuery + ")";
            }

            return resultSearchQuery;
        }

    }
}
