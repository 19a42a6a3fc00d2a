// Stand-in for FastReport's report renderer (FastReport.Report, FastReport.Data.Parameter): it loads the .frx file it
// is given, keeps the registered data and the parameters, and renders and shows nothing; printing puts each row of
// the registered data on a page of its own as plain "name: value" lines, so a print reaches the printer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Xml;
using FastReport.Data;

namespace FastReport
{
    public class Report : IDisposable
    {
        private readonly Dictionary<string, IEnumerable> data = new Dictionary<string, IEnumerable>();
        private XmlDocument layout;

        public Report()
        {
            Parameters = new ParameterCollection();
        }

        public ParameterCollection Parameters { get; private set; }

        /// <summary>Reads the report layout; a file that is not XML throws as the real loader does.</summary>
        public void Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            layout = doc;
        }

        public void RegisterData(IEnumerable data, string name)
        {
            this.data[name] = data;
        }

        public void SetParameterValue(string complexName, object value)
        {
            Parameter parameter = Parameters.FindByName(complexName);
            if (parameter == null)
            {
                parameter = new Parameter(complexName);
                Parameters.Add(parameter);
            }
            parameter.Value = value;
        }

        public bool Prepare()
        {
            if (layout == null)
            {
                throw new InvalidOperationException("Report is not loaded");
            }
            return true;
        }

        /// <summary>Prepares the report; the stand-in has no preview window to show it in.</summary>
        public void Show()
        {
            Prepare();
        }

        /// <summary>Prints one page per row of the registered data on the given printer.</summary>
        public void PrintPrepared(PrinterSettings printerSettings)
        {
            List<object> rows = data.Values.SelectMany(d => d.Cast<object>()).ToList();
            if (rows.Count == 0)
            {
                return;
            }
            int page = 0;
            using (PrintDocument document = new PrintDocument())
            using (Font font = new Font(FontFamily.GenericSansSerif, 9))
            {
                document.PrinterSettings = printerSettings;
                document.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    float y = e.MarginBounds.Top;
                    foreach (string line in Lines(rows[page]))
                    {
                        e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    page++;
                    e.HasMorePages = page < rows.Count;
                };
                document.Print();
            }
        }

        /// <summary>A row's values as "name: value" lines; each item of a list value on a line of its own.</summary>
        private static IEnumerable<string> Lines(object row)
        {
            foreach (PropertyInfo property in row.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
            {
                object value = property.GetValue(row, null);
                if (value == null || value is byte[])
                {
                    continue;
                }
                if (value is IEnumerable && !(value is string))
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        yield return "  " + string.Join("  ", item.GetType().GetProperties().Select(p => p.GetValue(item, null)).Where(v => v != null && !(v is byte[])));
                    }
                }
                else
                {
                    yield return property.Name + ": " + value;
                }
            }
        }

        /// <summary>The stand-in has no designer: the layout stays as loaded.</summary>
        public bool Design()
        {
            return false;
        }

        public void Dispose()
        {
            data.Clear();
            layout = null;
        }
    }
}

namespace FastReport.Data
{
    public class Parameter
    {
        public Parameter(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter FindByName(string name)
        {
            return Find(p => p.Name == name);
        }
    }
}
