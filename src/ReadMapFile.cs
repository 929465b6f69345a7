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

  /// <summary>
  /// Reads a comma-separated level layout from a Resources text asset. File lines fill rows from
  /// the bottom up: the first line goes to row MAX_ROW_MAP - 1 (6), the next to 5, and so on.
  /// Returns null if the asset is missing or a value fails to parse.
  /// </summary>
  public int[,] Load(string fileName)
  {
    int[,] numArray = (int[,]) null;
    try
    {
      TextAsset textAsset = Resources.Load<TextAsset>(fileName);
      if ((UnityEngine.Object) textAsset != (UnityEngine.Object) null)
      {
        using (StreamReader streamReader = new StreamReader((Stream) new MemoryStream(textAsset.bytes)))
        {
          int num = ReadMapFile.MAX_ROW_MAP - 1;
          string str;
          do
          {
            str = streamReader.ReadLine();
            if (str != null)
            {
              string[] strArray = str.Split(',');
              this.maxLine = strArray.Length;
              // MAX_COL_MAP is static and is reset by every line, so it ends up as the width of
              // the last line read. The array is sized from the first line only.
              ReadMapFile.MAX_COL_MAP = this.maxLine;
              if (numArray == null)
                numArray = new int[ReadMapFile.MAX_ROW_MAP, ReadMapFile.MAX_COL_MAP];
              if (strArray.Length > 0)
              {
                for (int index = 0; index < strArray.Length; ++index)
                  numArray[num, index] = int.Parse(strArray[index]);
              }
              --num;
            }
          }
          while (str != null);
          streamReader.Close();
          return numArray;
        }
      }
      Debug.Log((object) "not found file ");
      return numArray;
    }
    catch (System.Exception ex)
    {
      Debug.Log((object) ("{0}\n" + ex.Message));
      return (int[,]) null;
    }
  }
}
