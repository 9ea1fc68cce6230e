/*
 * Builds the list of channels for an idFider. When channel mode is on, the channels come from data
 * reader rows, produced by the channels_get function in the first overload. Otherwise they are
 * decoded from the drMeter bitmask, where bits 1, 2, 4 and 8 give channels with dr 1 to 4. If
 * anything throws, both wrapping overloads fall back to four bare channels with dr 1 to 4, so they
 * return a list rather than failing. In bitmask and fallback mode only dr is set, and the other
 * fields keep their defaults.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace ARM
{
    public class MeterChannel
    {
        public int dr;
        public int id;
        public string name;
        public int integration;
        public int unit;
        public int useKoef;

        public static List<MeterChannel> LoadChannels(DM dm, int idFider)
        {
            List<MeterChannel> result;
            try
            {
                if (MainVar.UseNewChannels)
                {
                    // The reader is closed in the finally block even when parsing a row throws.
                    var rd = dm.Select(string.Format("select * from {0}channels_get({1})", MainVar.FuncPrefix, idFider), false);
                    try
                    { result = LoadChannels(rd); }
                    finally
                    { rd.Close(); }
                }
                else
                {
                    result = new List<MeterChannel>();
                    // For example, drMeter 5 (bits 1 and 4) yields channels with dr 1 and 3, and 0
                    // yields an empty list.
                    int drMeter = dm.GetNumberNE("select drMeter from t_schet where idschet={0}fgetidschet({1}, null)", MainVar.FuncPrefix, idFider);
                    if ((drMeter & 1) > 0)
                        result.Add(new MeterChannel { dr = 1 });
                    if ((drMeter & 2) > 0)
                        result.Add(new MeterChannel { dr = 2 });
                    if ((drMeter & 4) > 0)
                        result.Add(new MeterChannel { dr = 3 });
                    if ((drMeter & 8) > 0)
                        result.Add(new MeterChannel { dr = 4 });
                }
            }
            catch
            {
                // Any error, whether from the query, the reader or parsing, replaces the result
                // with the default four channels.
                result = new List<MeterChannel>();
                for (int dr = 1; dr <= 4; dr++)
                    result.Add(new MeterChannel { dr = dr });
            }

            return result;
        }

        /// <summary>
        /// Works like the first overload, but the caller supplies the reader and the mask; this
        /// method does not close the reader.
        /// </summary>
        public static List<MeterChannel> LoadChannels(bool useChannels, IDataReader reader, int drMeter)
        {
            List<MeterChannel> result;
            try
            {
                if (useChannels)
                { result = LoadChannels(reader); }
                else
                {
                    result = new List<MeterChannel>();
                    if ((drMeter & 1) > 0)
                        result.Add(new MeterChannel { dr = 1 });
                    if ((drMeter & 2) > 0)
                        result.Add(new MeterChannel { dr = 2 });
                    if ((drMeter & 4) > 0)
                        result.Add(new MeterChannel { dr = 3 });
                    if ((drMeter & 8) > 0)
                        result.Add(new MeterChannel { dr = 4 });
                }
            }
            catch
            {
                result = new List<MeterChannel>();
                for (int dr = 1; dr <= 4; dr++)
                    result.Add(new MeterChannel { dr = dr });
            }

            return result;
        }

        public static List<MeterChannel> LoadChannels(IDataReader reader)
        {
            List<MeterChannel> result = new List<MeterChannel>();
            // Rows with dr of 0 or less are skipped. A non-numeric or DBNull value (whose ToString
            // is empty) makes int.Parse throw, which the wrapping overloads turn into the default
            // four channels.
            while(reader.Read())
                if (int.Parse(reader["dr"].ToString()) > 0)
                {
                    var ch = new MeterChannel
                    {
                        dr = int.Parse(reader["dr"].ToString()),
                        id = int.Parse(reader["paramref"].ToString()),
                        name = reader["cname"].ToString(),
                        integration = int.Parse(reader["integration"].ToString()),
                        unit = int.Parse(reader["unit"].ToString()),
                        useKoef = int.Parse(reader["usekoef"].ToString())
                    };
                    result.Add(ch);
                }
            return result;
        }
    }
}
