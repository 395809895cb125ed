using System;
using System.Xml;

namespace TaltaLio
{
    public class CheckForUpdates
    {
        /// <summary>
        /// Reads an update manifest whose root must be &lt;app&gt;. Slot [0] holds a Version built
        /// from the &lt;version&gt; text and slot [1] holds the &lt;url&gt; text. Either slot stays
        /// null if its element is missing, the root differs, or reading fails.
        /// </summary>
        public Object[] checkForUpdate(string urlToXMLFile)
        {
            Object[] versions = new Object[2];

            //Setter i gang med å åpne opp XML-filen for å lese den
            XmlTextReader reader = new XmlTextReader(urlToXMLFile);
            try
            {
                // A document with a DTD throws here instead of being expanded; the catch then
                // returns both slots null.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                //sette lese-posisjonen i begynnelsen på docen.. 
                reader.MoveToContent();

                string elementName = "";

                //Sjekker første node (root) og sjekker om filen starter med <app>
                if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "app"))
                {
                    while (reader.Read())
                    {
                        // Text is attributed to the most recent start element, so a repeated
                        // <version> or <url> overwrites the earlier one and the last one wins.
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            //setter variabelen til å være lik hvilken element som vi leser av
                            elementName = reader.Name;
                        }
                        else
                        {
                            //If denne namen passer til IDen som vi vil ha
                            if ((reader.NodeType == XmlNodeType.Text) && (reader.HasValue))
                            {
                                switch (elementName)
                                {
                                    case "version":
                                        // Version throws on text such as "1.2b" or "1". The values
                                        // already read are then returned as they are.
                                        versions[0] = new Version(reader.Value);
                                        break;
                                    case "url":
                                        //[0;1]: [Den newVersionModellen, og URLen]
                                        versions[1] = reader.Value;
                                        break;
                                   
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only written to the console and never rethrown, so callers must
                // check for null slots.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

            }

            return versions;
        }
    }
}
