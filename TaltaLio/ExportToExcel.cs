/*
 * Writes tabular data to disk as Excel workbooks through Excel COM automation, or as CSV text
 * without Excel. Each Excel path starts its own Excel instance, fills the first worksheet, saves,
 * closes and quits. It then releases the sheet, workbook and application through releaseObject,
 * which forces a garbage collection. The DataSet variants read only the first table, put column
 * names in row 1 and load the data in one bulk range write as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using Excel = Microsoft.Office.Interop.Excel;

namespace TaltaLio
{
    public class ExportToExcel
    {
        /// <summary>
        /// Copies every grid cell value by index into a new workbook's first sheet; the grid's
        /// column headers are not written. Excel cells are 1-based, so grid cell (j, i) lands at
        /// row i+1, column j+1.
        /// </summary>
        public void ExportToExcelFromDataGridView(DataGridView dgv, string filename, string folder)
        {
            Excel.Application xlexcel;
            Excel.Workbook xlWorkBook;
            Excel.Worksheet xlWorkSheet;
            // Missing.Value makes the interop layer use Excel's default for each optional argument
            // left unset.
            object misValue = System.Reflection.Missing.Value;

            xlexcel = new Excel.Application();

            xlWorkBook = xlexcel.Workbooks.Add(misValue);
            xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

            int i = 0;
            int j = 0;

            for (i = 0; i <= dgv.RowCount - 1; i++)
            {
                for (j = 0; j <= dgv.ColumnCount - 1; j++)
                {
                    DataGridViewCell cell = dgv[j, i];
                    xlWorkSheet.Cells[i + 1, j + 1] = cell.Value;
                }
            }

            // The path is folder+filename with no separator added, so folder needs its trailing
            // backslash. The file is saved in the legacy .xls workbook format with exclusive
            // access.
            xlWorkBook.SaveAs(folder+filename+".xls", Excel.XlFileFormat.xlWorkbookNormal, misValue, misValue, misValue, misValue, Excel.XlSaveAsAccessMode.xlExclusive, misValue, misValue, misValue, misValue, misValue);
            xlWorkBook.Close(true, misValue, misValue);
            xlexcel.Quit();

            releaseObject(xlWorkSheet);
            releaseObject(xlWorkBook);
            releaseObject(xlexcel);
        }
        /// <summary>
        /// Releases the runtime-callable wrapper's reference to a COM object, then forces a
        /// collection. Setting obj to null only clears this method's local copy, not the caller's
        /// variable.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                // A release failure is shown to the user in a message box instead of being thrown.
                MessageBox.Show("Exception Occured while releasing object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

     

        /// <summary>
        /// Metode for å lese ut Excel fra et datasett
        /// </summary>
        public bool DataSetToExcel(System.Data.DataSet dataSet, bool isShowExcel, string fileName, string folder, bool overWriteFile)
        {
            // Only the first table is exported; a DataSet with no tables throws here.
            DataTable dt = dataSet.Tables[0];
            int iRowCount = dt.Rows.Count;
            int iColCount = dt.Columns.Count;
            int index = 0;

            //oebjektene som jeg bruker videre ..(master-objekt)
            Excel.Application oXL;
            Excel.Workbook oWB;
            Excel.Worksheet oSheet;
            Excel.Range oRange;

            // Returns false before Excel is started when the table has no rows, so no file is
            // created.
            if (iRowCount == 0)
                return false;

            oXL = new Excel.ApplicationClass();
            oWB = oXL.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            oSheet = (Excel.Worksheet)oWB.Worksheets[1];
            oSheet.Name = "Sheet1";
            oXL.Visible = isShowExcel;


            //dette for å sette som Header
            foreach (DataColumn col in dt.Columns)
            {
                index++;
                // Headers are written through the application's Cells, which address the active
                // sheet, the one just added. index starts at 1, so three columns fill A1 to C1.
                oXL.Cells[1, index] = col.ColumnName;
            }


            // All values are gathered into one 2D array so Excel gets them in a single range
            // assignment instead of one COM call per cell.
            object[,] objData = new object[iRowCount, iColCount];

            for (int iRow = 0; iRow < iRowCount; iRow++)
            {
                for (int iCol = 0; iCol < iColCount; iCol++)
                {
                    objData[iRow, iCol] = dt.Rows[iRow][iCol];
                }
            }

            // Data starts below the header: 3 rows by 2 columns gives the range from row 2, column
            // 1 to row 4, column 2.
            oRange = oSheet.get_Range(oXL.Cells[2, 1], oXL.Cells[iRowCount + 1, iColCount]);

            // The range is formatted as text before values are written, so Excel stores them as
            // text instead of converting them to numbers or dates.
            oRange.NumberFormat = "@";
            oRange.Value2 = objData;

            // Saved as folder+fileName+.xlsx with no separator inserted.
            oWB.SaveAs(folder + fileName + ".xlsx", System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            oWB.Close(Type.Missing, Type.Missing, Type.Missing);
            oXL.Quit();


            releaseObject(oSheet);
            releaseObject(oWB);
            releaseObject(oXL);


            GC.Collect();

            return true;
        }

        /// <summary>
        /// Same export as the bool overload, except that folder may end with or without a backslash
        /// and Excel stays hidden. The result is an error text: empty on success, "no rows" for an
        /// empty table, otherwise the exception message.
        /// </summary>
        public string DataSetToExcel(System.Data.DataSet dataSet, string fileName, string folder, bool overWriteFile)
        {
            string errorMessage = "";
            try
            {
                DataTable dt = dataSet.Tables[0];
                

                # region "Dealer med legg til / siste teigen når navn skal heter"

                // Trailing backslashes are stripped and exactly one is added back. For example,
                // folder C:\out\ and name list give C:\out\list before .xlsx is appended.
                if (folder.EndsWith("\\"))
                {

                    folder = folder.TrimEnd(new char[] { '\\' });
                }
                fileName = folder + "\\" + fileName;

                # endregion


                int iRowCount = dt.Rows.Count;
                int iColCount = dt.Columns.Count;
                int index = 0;

                //oebjektene som jeg bruker videre ..(master-objekt)
                Excel.Application oXL;
                Excel.Workbook oWB;
                Excel.Worksheet oSheet;
                Excel.Range oRange;

                if (iRowCount == 0)
                {
                    errorMessage = "no rows";
                    return errorMessage;
                }

                oXL = new Excel.ApplicationClass();
                oWB = oXL.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                oSheet = (Excel.Worksheet)oWB.Worksheets[1];

                oSheet.Name = "Sheet1";

                oXL.Visible = false;


                //dette for å sette som Header
                foreach (DataColumn col in dt.Columns)
                {
                    index++;
                    oXL.Cells[1, index] = col.ColumnName;
                }


                object[,] objData = new object[iRowCount, iColCount];


                for (int iRow = 0; iRow < iRowCount; iRow++)
                {
                    for (int iCol = 0; iCol < iColCount; iCol++)
                    {
                        objData[iRow, iCol] = dt.Rows[iRow][iCol];
                    }
                }

                oRange = oSheet.get_Range(oXL.Cells[2, 1], oXL.Cells[iRowCount + 1, iColCount]);

                oRange.NumberFormat = "@";
                oRange.Value2 = objData;

                oWB.SaveAs(fileName + ".xlsx", System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                oWB.Close(Type.Missing, Type.Missing, Type.Missing);
                oXL.Quit();


                releaseObject(oSheet);
                releaseObject(oWB);
                releaseObject(oXL);


                GC.Collect();
            }
            catch (Exception ex)
            {
                // An exception with exactly this HRESULT message is treated as success and gives
                // an empty result; any other exception's message is returned.
                if ("Exception from HRESULT: 0x800A03EC" == ex.Message)
                {
                    errorMessage = "";
                }
                else
                {
                    errorMessage = ex.Message;
                }
            }
            return errorMessage;
        }

        /// <summary>
        /// Variant that names the worksheet after sheetName and keeps Excel hidden. folder+fileName
        /// is still joined without a separator, and an empty table returns false.
        /// </summary>
        public bool DataSetToExcel(System.Data.DataSet dataSet, string fileName, string folder, string sheetName, bool overWriteFile)
        {
            DataTable dt = dataSet.Tables[0];
            int iRowCount = dt.Rows.Count;
            int iColCount = dt.Columns.Count;
            int index = 0;

            //oebjektene som jeg bruker videre ..(master-objekt)
            Excel.Application oXL;
            Excel.Workbook oWB;
            Excel.Worksheet oSheet;
            Excel.Range oRange;

            if (iRowCount == 0)
                return false;

            oXL = new Excel.ApplicationClass();
            oWB = oXL.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            oSheet = (Excel.Worksheet)oWB.Worksheets[1];
            oSheet.Name = sheetName;

            oXL.Visible = false;

            //dette for å sette som Header
            foreach (DataColumn col in dt.Columns)
            {
                index++;
                oXL.Cells[1, index] = col.ColumnName;
            }


            object[,] objData = new object[iRowCount, iColCount];


            for (int iRow = 0; iRow < iRowCount; iRow++)
            {
                for (int iCol = 0; iCol < iColCount; iCol++)
                {
                    objData[iRow, iCol] = dt.Rows[iRow][iCol];
                }
            }

            oRange = oSheet.get_Range(oXL.Cells[2, 1], oXL.Cells[iRowCount + 1, iColCount]);
            oRange.NumberFormat = "@";
            oRange.Value2 = objData;


            oWB.SaveAs(folder + fileName + ".xlsx", System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            oWB.Close(Type.Missing, Type.Missing, Type.Missing);
            oXL.Quit();


            releaseObject(oSheet);
            releaseObject(oWB);
            releaseObject(oXL);


            GC.Collect();
            return true;
        }


        /// <summary>
        /// Writes the first table as delimited text with a header row of column names. Returns the
        /// exception message on failure and an empty string otherwise.
        /// </summary>
        public string DataSetToCSV(DataSet dt, string fileName, string folder, string seperator, string utfansi)
        {
            string errorMessage = "";
            // An empty separator falls back to a semicolon.
            if(seperator == "")
            {
                seperator = ";";
            }

            try
            {

                StringBuilder sb = new StringBuilder();

                IEnumerable<string> columnNames = dt.Tables[0].Columns.Cast<DataColumn>().Select(column => column.ColumnName);
                sb.AppendLine(string.Join(seperator, columnNames));

                foreach (DataRow row in dt.Tables[0].Rows)
                    {
                        // Each field becomes text through string.Concat, which turns null and
                        // DBNull into empty text. A field is quoted only if it contains the
                        // separator, a double quote, CR or LF, and inner quotes are doubled. With
                        // separator ; the value a;"b becomes "a;""b".
                        IEnumerable<string> fields = row.ItemArray.Select(field =>
                          string.Concat(field)).Select(field => field.IndexOfAny((seperator + "\"\r\n").ToCharArray()) < 0 ? field : "\"" + field.Replace("\"", "\"\"") + "\"");
                        sb.AppendLine(string.Join(seperator, fields));
                    }

                if (utfansi == "UTF")
                {
                    // File.WriteAllText without an encoding writes UTF-8 without a byte order
                    // mark, to folder\fileName.csv.
                    System.IO.File.WriteAllText(folder + "\\" + fileName + ".csv", sb.ToString());
                }

                // ANSI writes with Windows code page 1252. Any utfansi value other than UTF or
                // ANSI writes no file and still returns an empty message.
                if (utfansi == "ANSI")
                {
                    System.IO.File.WriteAllText(folder + "\\" + fileName + ".csv", sb.ToString(), Encoding.GetEncoding(1252));

                }

            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            return errorMessage;
        }
    }
}
