// Stand-in for FastReport's report renderer (FastReport.Report, FastReport.Data.Parameter): it loads the .frx file it
// is given, keeps the registered data and the parameters, and renders, shows and prints nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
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

        public void PrintPrepared(PrinterSettings printerSettings)
        {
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
