/*
 * Parses CSV text into a two-dimensional string grid.
 */
using System.Collections.Generic;
using System.Text;

public static class CSVUtil
{
    /// <summary>
    /// Splits CSV text into a grid indexed [column, row]; a quoted cell may hold commas and
    /// doubled quotes. Missing cells of short rows are empty strings.
    /// </summary>
    public static string[,] SplitCsvGrid(string csvText)
    {
        List<List<string>> rows = new List<List<string>>();
        // Carriage returns are dropped, so CRLF and LF text parse alike. Blank or whitespace-only
        // lines take no row. Because lines are split first, a quoted cell cannot span lines.
        foreach (string line in csvText.Replace("\r", "").Split('\n'))
        {
            if (line.Trim().Length > 0)
            {
                rows.Add(SplitCsvLine(line));
            }
        }

        // The widest row sets the column count; with no rows the grid is 0 by 0.
        int width = 0;
        foreach (List<string> row in rows)
        {
            width = System.Math.Max(width, row.Count);
        }

        string[,] grid = new string[width, rows.Count];
        for (int y = 0; y < rows.Count; y++)
        {
            for (int x = 0; x < width; x++)
            {
                grid[x, y] = x < rows[y].Count ? rows[y][x] : "";
            }
        }
        return grid;
    }

    static List<string> SplitCsvLine(string line)
    {
        List<string> cells = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (quoted)
            {
                // Inside quotes, a doubled quote adds one quote and skips the second, while a
                // single quote ends quoting.
                if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = false;
                }
                else
                {
                    cell.Append(c);
                }
            }
            else if (c == '"')
            {
                // A quote outside quotes starts quoting and is not kept, so a"b"c yields abc.
                quoted = true;
            }
            else if (c == ',')
            {
                cells.Add(cell.ToString());
                cell.Length = 0;
            }
            else
            {
                cell.Append(c);
            }
        }
        // The last cell is added after the loop, so a line ending in a comma gets a final empty
        // cell.
        cells.Add(cell.ToString());
        return cells;
    }
}
