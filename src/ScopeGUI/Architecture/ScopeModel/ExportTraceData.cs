/*
 * Serializes the traces in use into an XML file. WriteFile opens an indented UTF-8 writer and
 * writes a root element carrying the domain, DTM and device attributes. It then writes one element
 * for each trace that is neither null nor Free and has at least one recorded point. Each field of
 * a trace goes through Value as an empty child element, and the point list comes from
 * FormatPoints. Nothing is kept between calls, and the file is closed when the using block ends.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using ScopeCommon;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// Writes the scope traces in use to an XML trace file, in the layout ScopeConfiguration's
    /// ImportTrace reads: a "ScopeTraces" root with one "TraceDatas" element per trace whose
    /// children carry their text in a "value" attribute; the points are "[dx](x;y)(x;y)...".
    /// </summary>
    public static class ExportTraceData
    {
        public static void WriteFile(string domainId, string dtmId, string usedDevices, IList<TraceData> traces, string fileName)
        {
            // UTF8Encoding(false) leaves out the byte-order mark; Indent changes only the layout,
            // not the content.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("ScopeTraces");
                // Null header values are written as empty attributes, so the root always carries
                // all three.
                writer.WriteAttributeString("DomainId", domainId ?? string.Empty);
                writer.WriteAttributeString("DtmId", dtmId ?? string.Empty);
                writer.WriteAttributeString("UsedDevices", usedDevices ?? string.Empty);
                // A null list still gives a well-formed file with an empty root.
                if (traces != null)
                {
                    foreach (TraceData trace in traces)
                    {
                        // Only null entries and Free slots are skipped here; every other trace
                        // type is exported if it has points.
                        if (trace == null || trace.Type == TraceType.Free)
                        {
                            continue;
                        }

                        // RealData hands back a copy taken under the trace's lock, so the count
                        // checked here and the points formatted below come from the same snapshot.
                        Dictionary<double, double> points = trace.RealData;
                        if (points.Count == 0)
                        {
                            continue;
                        }

                        writer.WriteStartElement("TraceDatas");
                        // An imported trace keeps the id it was imported with; any other trace
                        // uses its TraceId.
                        writer.WriteAttributeString("id", string.IsNullOrEmpty(trace.ImportedTraceId) ? trace.TraceId : trace.ImportedTraceId);
                        Value(writer, "ParameterDeviceName", trace.ParameterDeviceName);
                        Value(writer, "ParameterPath", trace.ParameterPath);
                        // An empty name falls back to the parameter id.
                        Value(writer, "Name", string.IsNullOrEmpty(trace.Name) ? trace.ParameterId : trace.Name);
                        Value(writer, "Trace", FormatPoints(points));
                        Value(writer, "Comment", trace.Comments);
                        Value(writer, "ConfigDescription", trace.ConfigDescription);
                        Value(writer, "ParametersSettingsValues", trace.ParametersSettingsValues);
                        Value(writer, "ParametersSettingsDeviceNames", trace.ParametersSettingsDeviceNames);
                        Value(writer, "ParametersSettingsPath", trace.ParametersSettingsPaths);
                        Value(writer, "UnitXLabel", trace.AxisLabelX);
                        Value(writer, "UnitYLabel", trace.AxisLabelY);
                        writer.WriteEndElement();
                    }
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// "[dx]" (the first x step, in the current culture as the reader parses it) followed by
        /// the "(x;y)" pairs in invariant culture.
        /// </summary>
        public static string FormatPoints(Dictionary<double, double> points)
        {
            // Points are sorted by x because dictionary order is not defined. dx is the gap
            // between the two smallest x values, or 0 with fewer than two points. Example: {0:1,
            // 10:2, 20:3} gives "[10](0;1)(10;2)(20;3)".
            List<KeyValuePair<double, double>> ordered = points.OrderBy(p => p.Key).ToList();
            double dx = ordered.Count > 1 ? ordered[1].Key - ordered[0].Key : 0;
            StringBuilder text = new StringBuilder();
            text.Append('[').Append(dx.ToString(CultureInfo.CurrentCulture)).Append(']');
            foreach (KeyValuePair<double, double> point in ordered)
            {
                // The "R" format writes enough digits for each double to parse back to the same
                // value, and invariant culture makes the pair text independent of the machine's
                // settings.
                text.Append('(')
                    .Append(point.Key.ToString("R", CultureInfo.InvariantCulture))
                    .Append(';')
                    .Append(point.Value.ToString("R", CultureInfo.InvariantCulture))
                    .Append(')');
            }

            return text.ToString();
        }

        private static void Value(XmlWriter writer, string name, string value)
        {
            // Each field is written as an empty element holding its text in a "value" attribute,
            // with null written as empty, so the element is present even when the value is
            // missing.
            writer.WriteStartElement(name);
            writer.WriteAttributeString("value", value ?? string.Empty);
            writer.WriteEndElement();
        }
    }
}
