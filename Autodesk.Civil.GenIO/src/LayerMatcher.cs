using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// The layer mask table: one rule per line, "mask,layer name,colour". Lines starting with ';'
    /// and blank lines are skipped. A mask matches string labels, with '#' for one digit, '?' for
    /// one character and '*' for any run, ignoring case. The layer name may hold *modelname*,
    /// *stringlabel* and *stringtype*. The colour is an ACI index and may be left out.
    /// </summary>
    public class LayerMatcher
    {
        /// <summary>CurrentLayerColor when the matched rule gives no colour, or no rule matched.</summary>
        internal const int NoColor = -999999;

        private readonly List<Rule> rules = new();

        public string ConfigurationFile { get; set; } = string.Empty;

        /// <summary>Colour of the rule the last Match found, or -999999.</summary>
        public int CurrentLayerColor { get; private set; } = NoColor;

        /// <summary>Loads the rules of path; a missing or unreadable file leaves no rules.</summary>
        public void ReadConfiguration(string path)
        {
            rules.Clear();
            try
            {
                foreach (var line in File.ReadAllLines(path))
                {
                    var text = line.Trim();
                    if (text.Length == 0 || text.StartsWith(";", StringComparison.Ordinal)) continue;
                    var fields = text.Split(',');
                    if (fields.Length < 2 || fields[0].Trim().Length == 0) continue;
                    var color = NoColor;
                    if (fields.Length > 2 && int.TryParse(fields[2].Trim(), NumberStyles.Integer,
                            CultureInfo.InvariantCulture, out var value))
                        color = value;
                    rules.Add(new Rule(fields[0].Trim(), fields[1].Trim(), color));
                }
            }
            catch
            {
                rules.Clear();
            }
        }

        /// <summary>One row per rule: mask, layer name, colour (empty when none).</summary>
        public void FillListView(ListView listView)
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (var rule in rules)
                listView.Items.Add(new ListViewItem(new[]
                {
                    rule.Mask, rule.LayerName,
                    rule.Color == NoColor ? string.Empty : rule.Color.ToString(CultureInfo.InvariantCulture)
                }));
            listView.EndUpdate();
        }

        /// <summary>The layer of the first rule whose mask matches elementName, else defaultLayer.</summary>
        public string Match(string modelName, string elementName, Enum elementType, string defaultLayer)
        {
            foreach (var rule in rules)
                if (rule.Regex.IsMatch(elementName ?? string.Empty))
                {
                    CurrentLayerColor = rule.Color;
                    return rule.LayerName
                        .Replace("*modelname*", modelName)
                        .Replace("*stringlabel*", elementName)
                        .Replace("*stringtype*", elementType.ToString());
                }

            CurrentLayerColor = NoColor;
            return defaultLayer;
        }

        private sealed class Rule
        {
            public Rule(string mask, string layerName, int color)
            {
                Mask = mask;
                LayerName = layerName;
                Color = color;
                var pattern = Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".").Replace("\\#", "\\d");
                Regex = new Regex("^" + pattern + "$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            }

            public string Mask { get; }
            public string LayerName { get; }
            public int Color { get; }
            public Regex Regex { get; }
        }
    }
}
