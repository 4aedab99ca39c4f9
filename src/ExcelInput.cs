/*
 * Keeps the place names of one country in an Excel workbook named after it, in the user's Documents
 * folder: DisplayExcel writes the names one a row in column A, and ReadExcel reads column A back
 * from row 1 down to the first empty cell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace Parser_v2._0
{
    class ExcelInput
    {
        private List<string> geoTags;
        private string name;

        public ExcelInput(List<string> geoTags, string name)
        {
            this.geoTags = geoTags;
            this.name = name;
        }

        // Книга страны лежит в папке "Документы" под именем <страна>.xlsx
        private static string BookPath(string name)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), name + ".xlsx");
        }

        public void DisplayExcel()
        {
            var excelApp = new Excel.Application();
            Excel.Workbook workbook = excelApp.Workbooks.Add();
            Excel.Worksheet workSheet = (Excel.Worksheet)workbook.ActiveSheet;

            for (int i = 0; i < geoTags.Count; i++)
                workSheet.Cells[i + 1, 1] = geoTags[i];

            workbook.SaveAs(BookPath(name));
            workbook.Close();
            excelApp.Quit();
        }

        public List<string> ReadExcel(string name)
        {
            var excelApp = new Excel.Application();
            Excel.Workbook workbook = excelApp.Workbooks.Open(BookPath(name));
            Excel.Worksheet workSheet = (Excel.Worksheet)workbook.ActiveSheet;

            List<string> names = new List<string>();
            for (int row = 1; ; row++)
            {
                string value = Convert.ToString(((Excel.Range)workSheet.Cells[row, 1]).Value2);
                if (String.IsNullOrEmpty(value))
                    break;
                names.Add(value);
            }

            workbook.Close();
            excelApp.Quit();
            return names;
        }
    }
}
