/*
 * Loads a map layout from a comma-separated text resource into a 7-row int grid, with one file
 * line per row and one value per column. The column count comes from each line and is written into
 * the shared static MAX_COL_MAP. A missing resource or any failure yields null, including a bad or
 * empty value, more than seven lines, or a line longer than the first.
 */
using System;
using System.IO;
using UnityEngine;

public class ReadMapFile
{
  public static int MAX_ROW_MAP = 7;
  public static int MAX_COL_MAP = 21;
  public int[] xList;
  public int[] yList;
  public int[] valueList;
  public int maxLine;

  public ReadMapFile()
  {
  }

  public int[,] Load(string fileName)
  {
    int[,] layout = null;
    try
    {
      TextAsset textAsset = Resources.Load<TextAsset>(fileName);
      if (textAsset != null)
      {
        using (StreamReader streamReader = new StreamReader(new MemoryStream(textAsset.bytes)))
        {
          // Rows fill from the highest index down: the first file line lands in row 6 and the
          // seventh in row 0. A file with fewer lines leaves the lower rows at 0.
          int row = ReadMapFile.MAX_ROW_MAP - 1;
          string line;
          do
          {
            line = streamReader.ReadLine();
            if (line != null)
            {
              string[] values = line.Split(',');
              this.maxLine = values.Length;
              ReadMapFile.MAX_COL_MAP = this.maxLine;
              if (layout == null)
                layout = new int[ReadMapFile.MAX_ROW_MAP, ReadMapFile.MAX_COL_MAP];
              if (values.Length > 0)
              {
                for (int index = 0; index < values.Length; ++index)
                  layout[row, index] = int.Parse(values[index]);
              }
              --row;
            }
          }
          while (line != null);
          streamReader.Close();
          return layout;
        }
      }
      Debug.Log("not found file ");
      return layout;
    }
    catch (System.Exception ex)
    {
      Debug.Log("{0}\n" + ex.Message);
      return null;
    }
  }
}
