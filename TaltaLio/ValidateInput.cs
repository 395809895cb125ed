/*
 * Validates typed text against a SQL-style type name and filters single key presses in WinForms
 * input. Each check returns an empty string on success, or an English message naming the field.
 * inputValidator handles int, numeric(p,s) and uniqueidentifier and uses validateLengthOfString
 * for digit counts; other type names pass. inputKeyValidator filters characters for int and dec
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TaltaLio
{
    public class ValidateInput
    {
        //Metode for validering av input, rutinen sammenligner den validerte datatypen mot input datatypen.
        //Returnerer streng med beskrivelse av begrunnelsen
        //Ville ha gjort dette med dataannotatoner, men klarte ikke få til dette.
        // string input = hvilken streng som skal valideres
        // string typeOfInput = hvilken datatype den skal sammenligne seg med (int, numeric(5,5), uniqueidentifier)
        public string inputValidator(string input, string typeOfInput, string txtString)
        {
            string returnString = "";

            // Lowering the type name lets INT and NUMERIC(6,2) match too; inputKeyValidator does
            // no lower-casing.
            typeOfInput = typeOfInput.ToLower();

            if (typeOfInput == "int")
            {
                int j;
                // An empty input passes, so the field may be left blank.
                if ((!int.TryParse(input, out j)) && (input != ""))
                    returnString = "Only numeric (0-9) values for '" + txtString + "'";
            }
            else if (typeOfInput.StartsWith("numeric("))
            {
                if (input != "")
                {
                    // Removing the 8 characters of numeric( and the closing parenthesis leaves
                    // precision and scale. numeric(6,2) becomes 6,2 and splits into 6 and 2.
                    typeOfInput = typeOfInput.Remove(0, 8); //"NUMERIC(6,2)"
                    typeOfInput = typeOfInput.Replace(")", "");
                    decimal outputValue;

                    string[] numericNumbers = typeOfInput.Split(new char[] { ',' });


                    System.Globalization.NumberStyles style = NumberStyles.Number | NumberStyles.AllowCurrencySymbol | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowTrailingSign;
                    // Parsing uses the current culture, so which of comma or point is the decimal
                    // separator depends on the machine's settings.
                    CultureInfo culture = CultureInfo.CurrentCulture;

                    if ((!decimal.TryParse(input, style, culture, out outputValue)) && (input != ""))
                        returnString = "Only decimal values for '" + txtString + "'";

                    else
                    {
                        string WholeNumber = "";
                        string DecimalNumber = "";

                        // The input is split on whichever of comma or point appears, comma checked
                        // first. For numeric(6,2) the whole part may have 6-2 = 4 characters and
                        // the fraction 2, so 1234,56 passes and 12345,6 fails.
                        if (input.Contains(','))
                        {
                            string[] numericNumbersInput = input.Split(new char[] { ',' });
                            WholeNumber = numericNumbersInput[0];
                            DecimalNumber = numericNumbersInput[1];

                            string message = validateLengthOfString(WholeNumber, Convert.ToInt32(numericNumbers[0].ToString()) - Convert.ToInt32(numericNumbers[1].ToString()));

                            if ("" != message)
                            {
                                returnString = message;
                            }
                            message = validateLengthOfString(DecimalNumber, Convert.ToInt32(numericNumbers[1].ToString()));

                            if ("" != message)
                            {
                                returnString = message;
                            }
                        }
                        else if (input.Contains('.'))
                        {
                            string[] numericNumbersInput = input.Split(new char[] { '.' });
                            WholeNumber = numericNumbersInput[0];
                            DecimalNumber = numericNumbersInput[1];

                            string message = validateLengthOfString(WholeNumber, Convert.ToInt32(numericNumbers[0].ToString()) - Convert.ToInt32(numericNumbers[1].ToString()));

                            if ("" != message)
                            {
                                returnString = message;
                            }
                            message = validateLengthOfString(DecimalNumber, Convert.ToInt32(numericNumbers[1].ToString()));

                            if ("" != message)
                            {
                                returnString = message;
                            }
                        }
                        else
                        {
                            // Without a separator the whole input counts as the integer part: for
                            // numeric(6,2), 1234 passes and 12345 fails.
                            returnString = validateLengthOfString(input, Convert.ToInt32(numericNumbers[0].ToString()) - Convert.ToInt32(numericNumbers[1].ToString()));
                        }


                    }
                }

            }
            else if (typeOfInput == "uniqueidentifier")
            {
                // Only length and hyphen positions are checked: 36 characters, with hyphens at
                // indexes 8, 13, 18 and 23. The other characters are not checked for hex digits.
                if (input.Count() > 36)
                {
                    returnString = "Too many characters in '" + txtString + "'";
                }
                else if (input.Count() < 36)
                {
                    returnString = "Too few characters in '" + txtString + "'";
                }
                else if (input.ElementAt(8) != '-' || input.ElementAt(13) != '-' || input.ElementAt(18) != '-' || input.ElementAt(23) != '-')
                {
                    returnString = "Worng format in '" + txtString + "' the format is xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx";
                }

            }

            return returnString;
        }

        // Metode for å validere inputstrengen og se om den er lenger enn lengden som er spesifisert.
        // Decimaltekst og annet som har spesiell lengde må valideres
        public string validateLengthOfString(string input, int lengthOfString)
        {
            string messageString = "";
            // Every character counts, including signs, group separators and spaces. Input exactly
            // at the limit passes.
            if (input.Count() > lengthOfString)
            {
                messageString = "To many character!";
            }
            return messageString;
        }

        // Metode for å validere char som skrives inn man, så den kan "filtere" ut noe
        // Burde det være et spesielt problem med denne metoden så legger jeg den til i listen over.
        public string inputKeyValidator(char keypress, string typeOfInput, string txtString)
        {
            string returnString = "";

            // U+0016 is the character a key press reports for Ctrl+V, so pasting gets through the
            // filters below.
            char copy = '\u0016';

            if (typeOfInput == "int")
            {
                // Digits, Backspace, Enter and that control character are allowed. char.IsNumber
                // also accepts Unicode numerals beyond 0-9.
                if ((char.IsNumber(keypress) == false) && (keypress.CompareTo((char)Keys.Back) != 0) && (keypress.CompareTo((char)Keys.Return) != 0) && (keypress.CompareTo(copy) != 0))
                {
                    returnString = "Only numeric (0-9) values for '" + txtString + "'";
                }
            }
            else if (typeOfInput == "dec")
            {
                // dec also allows the current culture's decimal separator, compared as a
                // one-character string.
                if ((char.IsNumber(keypress) == false) && (keypress.ToString() != CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) && (keypress.CompareTo((char)Keys.Back) != 0) && (keypress.CompareTo((char)Keys.Return) != 0) && (keypress.CompareTo(copy) != 0))
                {
                    returnString = "Only numeric (0-9) values for '" + txtString + "'";
                }
            }
            //Dersom du har flere spesielle input-metoder kan du legge de til her

            return returnString;
        }
    }
}
