/*
 * Loads the Language text asset into a key-to-text dictionary the first time GetInstance is
 * called, then serves every lookup from it. Get writes a key's text straight into a UI Text,
 * falling back to the key itself when the key is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.BallX
{
    /// <summary>
    /// The game's texts, read from Resources/Language.txt ("key=text" a line). An unknown key
    /// gives the key itself.
    /// </summary>
    public class LanguageMananger
    {
        private static LanguageMananger instance;
        public static LanguageMananger GetInstance()
        {
            if (instance == null)
            {
                instance = new LanguageMananger();
            }
            return instance;
        }

        private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        private LanguageMananger()
        {
            // Splitting on both '\n' and '\r' with empty entries removed copes with CRLF line ends
            // and with blank lines.
            string[] lines = Resources.Load<TextAsset>("Language").text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                // Splits at the first '=', so the text may contain '=': "a=b=c" gives the key "a"
                // and the text "b=c". When a key repeats, the later line wins.
                int split = line.IndexOf('=');
                _strings[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public string GetString(string key)
        {
            string value;
            // For example, "RATE US" with no entry shows as "RATE US".
            return _strings.TryGetValue(key, out value) ? value : key;
        }

        public static void Get(Text text, string key)
        {
            text.text = GetInstance().GetString(key);
        }
    }
}
