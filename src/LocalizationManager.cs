using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key from lang.csv: the key in the first column, then one column per language (0 is
/// English); a text missing in a language falls back to English.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager instance = null;

    private readonly string FILE_LANG = "lang.csv";

    private Dictionary<string, string> p_texts = new Dictionary<string, string>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void LoadText(int lang)
    {
        // The language chosen in Popup_Lang, once saved, replaces the one asked for.
        lang = DataManager.Instance.GetGameData().b_userCustomLang ? DataManager.Instance.GetGameData().n_userLangIndex : lang;
        p_texts.Clear();
        string fileOutput = FileManager.Instance.ReadFromFile(FILE_LANG);
        if (string.IsNullOrEmpty(fileOutput))
        {
            return;
        }

        string[,] grid = CSVUtil.SplitCsvGrid(fileOutput);
        int column = lang + 1 < grid.GetLength(0) ? lang + 1 : 1;
        for (int i = 1; i < grid.GetLength(1); i++)
        {
            string text = grid[column, i].Length > 0 ? grid[column, i] : grid[1, i];
            p_texts[grid[0, i]] = text.Replace("\\n", "\n");
        }
    }

    /// <summary>
    /// The key itself when it has no text, so a missing entry shows up on screen.
    /// </summary>
    public string GetText(string key)
    {
        string text;
        return p_texts.TryGetValue(key, out text) ? text : key;
    }
}
