// Stand-in helper shared by the analytics-type vendor stand-ins (no vendor API): records a sent line and prints it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace StandIns
{
    public static class StandInLog
    {
        // Builds "vendor: event {key=value, ...}" (no braces when there are no parameters), adds it to sent and prints it.
        public static string Record(List<string> sent, string vendor, string eventName, IEnumerable<KeyValuePair<string, object>> parameters)
        {
            var line = new StringBuilder();
            line.Append(vendor).Append(": ").Append(eventName);
            var first = true;
            if (parameters != null)
            {
                foreach (var pair in parameters)
                {
                    line.Append(first ? " {" : ", ");
                    line.Append(pair.Key).Append('=').Append(FormatValue(pair.Value));
                    first = false;
                }
            }
            if (!first)
            {
                line.Append('}');
            }
            return Record(sent, line.ToString());
        }

        public static string Record(List<string> sent, string line)
        {
            lock (sent)
            {
                sent.Add(line);
            }
            Debug.Log(line);
            return line;
        }

        public static string FormatValue(object value)
        {
            if (value == null)
            {
                return "null";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
