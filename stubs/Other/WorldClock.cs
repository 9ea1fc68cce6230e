// Stands in for WorldClock.TimeZoneInformation (a published class wrapping the Windows registry's time
// zone data; not served by any registry). Does the same job on System.TimeZoneInfo. Name is the Windows
// zone id; on systems with IANA ids the common European ones are mapped to their Windows ids.
using System;
using System.Collections.Generic;
using System.Linq;

namespace WorldClock
{
    public class TimeZoneInformation
    {
        private static readonly Dictionary<string, string> IanaToWindows = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Europe/Kiev", "FLE Standard Time" }, { "Europe/Kyiv", "FLE Standard Time" }, { "Europe/Helsinki", "FLE Standard Time" },
            { "Europe/Riga", "FLE Standard Time" }, { "Europe/Vilnius", "FLE Standard Time" }, { "Europe/Tallinn", "FLE Standard Time" },
            { "Europe/Sofia", "FLE Standard Time" }, { "Europe/Bucharest", "GTB Standard Time" }, { "Europe/Athens", "GTB Standard Time" },
            { "Europe/Chisinau", "E. Europe Standard Time" }, { "Europe/Minsk", "Belarus Standard Time" },
            { "Europe/Moscow", "Russian Standard Time" }, { "Europe/Kaliningrad", "Kaliningrad Standard Time" },
            { "Europe/Istanbul", "Turkey Standard Time" }, { "Europe/Warsaw", "Central European Standard Time" },
            { "Europe/Budapest", "Central Europe Standard Time" }, { "Europe/Prague", "Central Europe Standard Time" },
            { "Europe/Berlin", "W. Europe Standard Time" }, { "Europe/Paris", "Romance Standard Time" },
            { "Europe/London", "GMT Standard Time" }, { "Etc/UTC", "UTC" }, { "UTC", "UTC" }, { "Asia/Tbilisi", "Georgian Standard Time" },
            { "Asia/Yerevan", "Caucasus Standard Time" }, { "Asia/Baku", "Azerbaijan Standard Time" }, { "Asia/Almaty", "Central Asia Standard Time" }
        };

        private static List<TimeZoneInformation> _zones;
        private readonly TimeZoneInfo _zone;

        private TimeZoneInformation(TimeZoneInfo zone)
        {
            _zone = zone;
            string win;
            Name = IanaToWindows.TryGetValue(zone.Id, out win) ? win : zone.Id;
        }

        /// <summary>Zone id (Windows form where known).</summary>
        public string Name { get; private set; }

        public string DisplayName
        {
            get
            {
                string d = _zone.DisplayName;
                if (d.StartsWith("(UTC", StringComparison.Ordinal) || d.StartsWith("(GMT", StringComparison.Ordinal)) return d;
                TimeSpan o = _zone.BaseUtcOffset;
                return string.Format("(UTC{0}{1:hh\\:mm}) {2}", o < TimeSpan.Zero ? "-" : "+", o.Duration(), d == _zone.Id ? Name == _zone.Id ? d : _zone.Id : d);
            }
        }

        /// <summary>Offset of the zone's standard time from UTC, in minutes (east positive).</summary>
        public int StandardBias { get { return (int)_zone.BaseUtcOffset.TotalMinutes; } }

        /// <summary>All zones of the system, ordered by offset, then name.</summary>
        public static List<TimeZoneInformation> EnumZones()
        {
            if (_zones == null)
            {
                var all = new List<TimeZoneInformation>();
                var seen = new HashSet<string>();
                foreach (TimeZoneInfo z in TimeZoneInfo.GetSystemTimeZones())
                {
                    var t = new TimeZoneInformation(z);
                    // Several IANA ids map to one Windows id: the first one stands for it.
                    if (seen.Add(t.Name)) all.Add(t);
                }
                _zones = all.OrderBy(z => z._zone.BaseUtcOffset).ThenBy(z => z.DisplayName, StringComparer.Ordinal).ToList();
            }
            return new List<TimeZoneInformation>(_zones);
        }

        /// <summary>The zone of this machine, or null when it is not among EnumZones.</summary>
        public static TimeZoneInformation CurrentTimeZone
        {
            get
            {
                TimeZoneInfo local = TimeZoneInfo.Local;
                string name;
                if (!IanaToWindows.TryGetValue(local.Id, out name)) name = local.Id;
                return EnumZones().Find(z => z.Name == name);
            }
        }

        public override string ToString() { return DisplayName; }
        public override bool Equals(object obj) { return obj is TimeZoneInformation t && t.Name == Name; }
        public override int GetHashCode() { return Name.GetHashCode(); }
    }
}
