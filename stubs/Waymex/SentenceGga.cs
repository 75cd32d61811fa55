// Stand-in for the Waymex GPS library, which no package registry serves: only the GGA sentence
// class that rucksack (frmMain.GPSAndIOTab.cs) uses, written from that caller and the public NMEA 0183
// GGA format. It is not the vendor's code.
using System;
using System.Globalization;

namespace Waymex.Gps.Nmea
{
    /// <summary>
    /// One NMEA 0183 GGA sentence (GPS fix data):
    /// $--GGA,hhmmss.ss,ddmm.mmmm,N|S,dddmm.mmmm,E|W,quality,satellites,hdop,altitude,M,
    /// geoid separation,M,DGPS age,DGPS station*hh
    /// The constructor throws FormatException on a malformed sentence: no '$', not GGA, fewer
    /// than 15 fields, a checksum that does not match, or a time, position, satellite count or
    /// altitude that is empty or not a number.
    /// </summary>
    public class SentenceGga
    {
        private const int FieldCount = 15;

        /// <summary>UTC time of the fix. GGA carries no date, so the date is today's (UTC).</summary>
        public DateTime Utc { get; private set; }

        /// <summary>Degrees, north positive, south negative.</summary>
        public double Latitude { get; private set; }

        /// <summary>Degrees, east positive, west negative.</summary>
        public double Longitude { get; private set; }

        /// <summary>Number of satellites used for the fix.</summary>
        public int SatellitesInView { get; private set; }

        /// <summary>Antenna altitude above mean sea level, in metres.</summary>
        public double AntennaAltitude { get; private set; }

        public SentenceGga(string sentence)
        {
            if (sentence == null)
            {
                throw new ArgumentNullException("sentence");
            }

            string body = Body(sentence.Trim());
            string[] fields = body.Split(',');
            if (fields.Length < FieldCount)
            {
                throw new FormatException("A GGA sentence has " + FieldCount + " fields, this one " + fields.Length + ".");
            }
            if (fields[0].Length != 5 || !fields[0].EndsWith("GGA", StringComparison.Ordinal))
            {
                throw new FormatException("Not a GGA sentence: " + fields[0] + ".");
            }

            Utc = ParseTime(fields[1]);
            Latitude = ParseCoordinate(fields[2], fields[3], 2, 'N', 'S', 90.0);
            Longitude = ParseCoordinate(fields[4], fields[5], 3, 'E', 'W', 180.0);

            int satellites;
            if (!int.TryParse(fields[7], NumberStyles.None, CultureInfo.InvariantCulture, out satellites))
            {
                throw new FormatException("Bad satellite count: '" + fields[7] + "'.");
            }
            SatellitesInView = satellites;

            AntennaAltitude = ParseNumber(fields[9], "altitude");
        }

        /// <summary>
        /// Returns the text between '$' and '*' (or the end). Where a checksum follows '*', it
        /// must be two hex digits equal to the XOR of every character of that text.
        /// </summary>
        private static string Body(string sentence)
        {
            if (sentence.Length == 0 || sentence[0] != '$')
            {
                throw new FormatException("An NMEA sentence starts with '$'.");
            }

            int star = sentence.IndexOf('*');
            string body = (star < 0) ? sentence.Substring(1) : sentence.Substring(1, star - 1);

            if (star >= 0)
            {
                string given = sentence.Substring(star + 1);
                int expected;
                if (given.Length != 2 || !int.TryParse(given, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out expected))
                {
                    throw new FormatException("Bad checksum field: '" + given + "'.");
                }

                int actual = 0;
                foreach (char c in body)
                {
                    actual ^= c;
                }
                if (actual != expected)
                {
                    throw new FormatException(String.Format("Checksum mismatch: sentence says {0:X2}, its characters give {1:X2}.", expected, actual));
                }
            }
            return body;
        }

        /// <summary>hhmmss or hhmmss.sss, on today's UTC date.</summary>
        private static DateTime ParseTime(string field)
        {
            if (field.Length < 6)
            {
                throw new FormatException("Bad UTC time: '" + field + "'.");
            }

            int hours, minutes;
            if (!int.TryParse(field.Substring(0, 2), NumberStyles.None, CultureInfo.InvariantCulture, out hours) ||
                !int.TryParse(field.Substring(2, 2), NumberStyles.None, CultureInfo.InvariantCulture, out minutes))
            {
                throw new FormatException("Bad UTC time: '" + field + "'.");
            }
            double seconds = ParseNumber(field.Substring(4), "UTC time");
            if (hours > 23 || minutes > 59 || seconds < 0.0 || seconds >= 60.0)
            {
                throw new FormatException("Bad UTC time: '" + field + "'.");
            }

            DateTime date = DateTime.UtcNow.Date;
            return date.AddHours(hours).AddMinutes(minutes).AddTicks((long)Math.Round(seconds * TimeSpan.TicksPerSecond));
        }

        /// <summary>
        /// (d)ddmm.mmmm and its hemisphere letter to signed degrees: degrees + minutes / 60,
        /// negative for the negative letter.
        /// </summary>
        private static double ParseCoordinate(string field, string hemisphere, int degreeDigits, char positive, char negative, double limit)
        {
            int dot = field.IndexOf('.');
            int minutesStart = ((dot < 0) ? field.Length : dot) - 2;
            if (minutesStart != degreeDigits)
            {
                throw new FormatException("Bad coordinate: '" + field + "'.");
            }

            int degrees;
            if (!int.TryParse(field.Substring(0, degreeDigits), NumberStyles.None, CultureInfo.InvariantCulture, out degrees))
            {
                throw new FormatException("Bad coordinate: '" + field + "'.");
            }
            double minutes = ParseNumber(field.Substring(degreeDigits), "coordinate");
            if (minutes >= 60.0)
            {
                throw new FormatException("Bad coordinate: '" + field + "'.");
            }

            double value = degrees + minutes / 60.0;
            if (value > limit)
            {
                throw new FormatException("Coordinate out of range: '" + field + "'.");
            }

            if (hemisphere.Length == 1 && hemisphere[0] == positive)
            {
                return value;
            }
            if (hemisphere.Length == 1 && hemisphere[0] == negative)
            {
                return -value;
            }
            throw new FormatException("Bad hemisphere: '" + hemisphere + "'.");
        }

        private static double ParseNumber(string field, string what)
        {
            double value;
            if (!double.TryParse(field, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException("Bad " + what + ": '" + field + "'.");
            }
            return value;
        }
    }
}
