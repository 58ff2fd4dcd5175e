/*
 * Reads the first worksheet of an Excel "XML Spreadsheet 2003" document. Row 0 holds the column
 * headers: Keys lists them in column order, and Output gives each header its column, indexed by
 * row, with the header itself at index 0. The config readers skip index 0 and read the rows after.
 */
using System.Collections.Generic;
using System.Xml;

public static class XmlSpreadSheetReader
{
    private const string SpreadSheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";

    public static Dictionary<string, object[]> Output;
    public static string[] Keys;

    public static void ReadSheet(string xmlText)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xmlText);
        XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
        ns.AddNamespace("ss", SpreadSheetNamespace);

        // Each row as the text of its cells by column; a cell's ss:Index (1-based) skips the
        // empty columns before it. Rows that Excel keeps only for their formatting hold no data
        // and are left out.
        List<List<string>> rows = new List<List<string>>();
        foreach (XmlElement row in doc.SelectNodes("/ss:Workbook/ss:Worksheet[1]/ss:Table/ss:Row", ns))
        {
            List<string> cells = new List<string>();
            bool hasData = false;
            foreach (XmlElement cell in row.SelectNodes("ss:Cell", ns))
            {
                string index = cell.GetAttribute("Index", SpreadSheetNamespace);
                while (index != string.Empty && cells.Count < int.Parse(index) - 1)
                {
                    cells.Add(string.Empty);
                }
                XmlNode data = cell.SelectSingleNode("ss:Data", ns);
                cells.Add(data != null ? data.InnerText : string.Empty);
                hasData |= data != null;
            }
            if (hasData)
            {
                rows.Add(cells);
            }
        }

        List<string> keys = new List<string>();
        Output = new Dictionary<string, object[]>();
        if (rows.Count > 0)
        {
            for (int col = 0; col < rows[0].Count; col++)
            {
                string key = rows[0][col];
                // A column without a header has no name to be read by.
                if (key == string.Empty)
                {
                    continue;
                }
                object[] column = new object[rows.Count];
                for (int i = 0; i < rows.Count; i++)
                {
                    column[i] = col < rows[i].Count ? rows[i][col] : string.Empty;
                }
                keys.Add(key);
                Output[key] = column;
            }
        }
        Keys = keys.ToArray();
    }
}
