/*
 * Mirrors a field unit's sensor settings and latest readings on the host, and turns choices made
 * by callers into shell command text. Each Refresh or Set method builds one Command with a timeout
 * and a line callback, then hands it to ranger.SendCommand. The callback parses reply lines into
 * the shared AIN, DIN and DOUT channel objects or into Sensor's own properties, and sets
 * args.Success when the line that closes that reply arrives. Supports properties compare
 * ranger.FirmwareVersion with thresholds. They decide which commands may be sent and which closing
 * line is expected. Report and sample runs arrive as tp_sensor log lines for SensorReportParser,
 * which also raises the report, sample, power and per-channel events.
 */
using System;
using System.Globalization;
using System.Threading;

namespace SFCore
{
    /// <summary>
    /// Holds one Ranger reference and a fixed set of channel objects whose values the parsers below
    /// write through protected internal setters. Static helpers convert between the unit enums and
    /// the long label, abbreviation and ASCII forms used in option lists and command text, so
    /// display strings and command strings come from the same constants.
    /// </summary>
    public class Sensor
    {
        /// <summary>
        /// Zero-based indexes into the AIN array. Command and reply text uses one-based names, so
        /// every format string adds 1: AIN2 has the value 1, is sent as "sensor ain2" and is
        /// matched as "AIN2 ...". Passing the one-based number by mistake addresses the next
        /// channel, or fails the bounds check for the last one.
        /// </summary>
        public const int AIN1 = 0;
        public const int AIN2 = 1;
        public const int AIN3 = 2;
        /// <summary>
        /// Sizes the AIN array in the constructor and bounds every ain_id check, so an ain_id of 3
        /// or more gets InvalidArgument before anything is sent. The parsers only know the names
        /// AIN1 to AIN3, so raising this count alone would not make a fourth channel parse or
        /// complete its commands.
        /// </summary>
        public const int NUM_AIN = 3;

        /// <summary>
        /// Zero-based DIN indexes, used the same way as the AIN ones: a "DIN3" line or "sensor
        /// din3" command lands in slot 2 of the DIN array.
        /// </summary>
        public const int DIN1 = 0;
        public const int DIN2 = 1;
        public const int DIN3 = 2;
        /// <summary>
        /// Sizes the DIN array and bounds every din_id check before a DIN command is built.
        /// </summary>
        public const int NUM_DIN = 3;

        public const int DOUT1 = 0;
        /// <summary>
        /// Only one DOUT channel exists. The DOUT parsers recognise only the "DOUT1" line prefix
        /// and the "sensor dout1" command text, so dout_id must be 0 and any other value is refused
        /// by the NUM_DOUT check.
        /// </summary>
        public const int NUM_DOUT = 1;

        /// <summary>
        /// The two supply voltages SetSensorVoltage will send, in volts; any other value gets
        /// InvalidArgument. The report parser still stores 3 in SensorVoltage when a 3V power
        /// notice arrives, so readers can see a value outside this pair.
        /// </summary>
        public const uint SENSOR_VOLTAGE_13V = 13;
        public const uint SENSOR_VOLTAGE_18V = 18;

        /// <summary>
        /// Initial value of SensorOnTime_ms before any reply has been parsed, so
        /// EstimatedReportDuration_ms already counts 2000 ms of warm-up before the first refresh,
        /// and command timeouts built from it start at that length.
        /// </summary>
        public const int DEFAULT_SENSOR_ON_TIME_MSEC = 2000;
        public const int MIN_SENSOR_ON_TIME_MSEC = 0;
        /// <summary>
        /// SetSensorOnTime accepts 0 through this value inclusive; 120000 ms is two minutes. The
        /// always-on setting of -1 lies below the range, so it only goes out through
        /// SetSensorAlwaysOn.
        /// </summary>
        public const int MAX_SENSOR_ON_TIME_MSEC = 120000;

        /// <summary>
        /// Second-based mirrors of the millisecond on-time limits, related by a factor of 1000:
        /// 2000 ms is 2 s and 120000 ms is 120 s.
        /// </summary>
        public const int DEFAULT_SENSOR_ON_TIME_SEC = 2;
        public const int MIN_SENSOR_ON_TIME_SEC = 0;
        public const int MAX_SENSOR_ON_TIME_SEC = 120;

        /// <summary>
        /// Zero means no separate sampling interval. Both the "Report Interval" label and a reply
        /// of "Disabled" map to this value, and SampleIntervalString shows 0 as "Report Interval",
        /// so the label round-trips through a refresh.
        /// </summary>
        public const uint SAMPLE_INTERVAL_DISABLED = 0;
        public const uint MIN_SAMPLE_INTERVAL_MSEC = 5000;          // 5 seconds
        public const uint MAX_SAMPLE_INTERVAL_MSEC = 3600000;       // 60 minutes / 1 hour
        /// <summary>
        /// Ceiling applied by SetSampleInterval when SupportsLongerSampleInterval is false. With
        /// that flag true, MAX_SAMPLE_INTERVAL_MSEC applies instead, sixty times larger: 60000 ms
        /// against 3600000 ms.
        /// </summary>
        public const uint LEGACY_MAX_SAMPLE_INTERVAL_MSEC = 60000;  // 60 seconds / 1 minute
        /// <summary>
        /// Second-based interval limits equal the millisecond ones divided by 1000: 5000 ms is 5 s,
        /// 3600000 ms is 3600 s and 60000 ms is 60 s.
        /// </summary>
        public const uint MIN_SAMPLE_INTERVAL_SEC = 5;
        public const uint MAX_SAMPLE_INTERVAL_SEC = 3600;
        public const uint LEGACY_MAX_SAMPLE_INTERVAL_SEC = 60;
        /// <summary>
        /// SetAINScaleUnits refuses longer text. The count is taken on the text as passed in,
        /// before any ³ is written out as ^3, so a 16-character string containing ³ goes out one
        /// character longer than the value that was checked.
        /// </summary>
        public const int MAX_SCALE_UNITS_LENGTH = 16;

        /// <summary>
        /// SetDINDebounceDelay checks the requested delay against this; the parameter is unsigned,
        /// so zero is the only lower end and needs no separate test.
        /// </summary>
        public const uint MAX_DEBOUNCE_DELAY_MSEC = 5000;
        /// <summary>
        /// Upper bound for SetDOUTFailsafeTimer, equal to the "1 Hour" preset of 60 * 60 seconds,
        /// which FailsafeTimerString shows as "1 Hour" after it is read back.
        /// </summary>
        public const uint MAX_FAILSAFE_TIMER_SEC = 3600;
        /// <summary>
        /// The same failsafe ceiling in minutes: 3600 s divided by 60 gives 60 min.
        /// </summary>
        public const uint MAX_FAILSAFE_TIMER_MIN = 60;

        /// <summary>
        /// Contract hour limits for SetContractHour on a 24-hour clock. The int argument is
        /// compared against these ushort constants, which widen to int, so a negative hour fails
        /// the lower test.
        /// </summary>
        public const ushort MIN_CONTRACT_HOUR = 0;
        public const ushort MAX_CONTRACT_HOUR = 23;

        /// <summary>
        /// Minute limits for SetContractMinute, 0 through 59 inclusive; 60 or more, or a negative
        /// minute, returns InvalidArgument without sending.
        /// </summary>
        public const ushort MIN_CONTRACT_MINUTE = 0;
        public const ushort MAX_CONTRACT_MINUTE = 59;

        /// <summary>
        /// Default contract time of 00:00. InitState writes the literal 0 to ContractHour and
        /// ContractMinute rather than these constants, so the two must stay equal for a reset to
        /// match the documented default.
        /// </summary>
        public const ushort DEFAULT_CONTRACT_HOUR = 0;
        public const ushort DEFAULT_CONTRACT_MINUTE = 0;

        /// <summary>
        /// Owning device object, set once in the constructor. Every command goes through
        /// ranger.SendCommand, and the capability checks, hardware configuration flags, bus metric
        /// counts, flow-enable flags and the modem signal fields are all read or written through
        /// it, so Sensor cannot work on its own.
        /// </summary>
        private Ranger ranger;

        /// <summary>
        /// Values map to labels in PressureUnitsString and PressureUnitsToString and back in
        /// TryParsePressureUnits and SetPressureUnits(String). All four use the same seven label
        /// strings, so adding a unit needs a case in each of them or the label will not round-trip.
        /// </summary>
        public enum PRESSURE_UNITS
        {
            PoundsPerSquareInch = 0,
            Bar = 1,
            Kilopascals = 2,
            InchesH2O = 3,
            FeetH2O = 4,
            OuncePerSquareInch = 5,
            Custom = 6
        }

        /// <summary>
        /// Raw input spans for voltage mode. RawLow and RawHigh give 1..5, 0..15, 0..5, 0..10 and
        /// 0.5..2.5 for these members in declared order; the enum order is not the span order,
        /// since 0-15 V is value 1 and 0-5 V is value 2.
        /// </summary>
        public enum VOLTAGE_RANGE
        {
            VOLTAGE_RANGE_1_5 = 0,
            VOLTAGE_RANGE_0_15 = 1,
            VOLTAGE_RANGE_0_5 = 2,
            VOLTAGE_RANGE_0_10 = 3,
            VOLTAGE_RANGE_0_5_2_5 = 4
        }

        /// <summary>
        /// Selects which raw end points apply: voltage mode uses the stored VOLTAGE_RANGE span,
        /// while current mode always gives 4..20 mA whatever range is stored, so the range can stay
        /// set while current mode is active.
        /// </summary>
        public enum AIN_MODE
        {
            VOLTAGE_MODE = 0,
            CURRENT_MODE = 1
        }

        /// <summary>
        /// CustomUnits and CustomInchesofRain share the value 12, so they are one enum value and
        /// compare equal. CustomUnknown, 13, marks a channel whose unit text the parsers could not
        /// match and stored as shown because the firmware supports custom units; it has no label of
        /// its own, so the string helpers fall back to their default for it.
        /// </summary>
        public enum VOLUME_UNITS
        {
            Gallons = 0,
            Barrels = 1,
            CubicCentimeters = 2,
            Liters = 3,
            CubicMeters = 4,
            CubicFeet = 5,
            MillionGallons = 6,
            ImperialGallons = 7,
            MillionImperialGallons = 8,
            MegaLiters = 9,
            AcreInches = 10,
            AcreFeet = 11,
            CustomUnits = 12,
            CustomInchesofRain = 12,
            CustomUnknown = 13
        }

        /// <summary>
        /// Falls back to default_units for any unlisted value, including CustomUnknown.
        /// default_units must itself be a listed case, since the default branch calls this method
        /// again with it.
        /// </summary>
        public static String getVolumeAbbrevString(VOLUME_UNITS units, VOLUME_UNITS default_units)
        {
            // For example, Liters returns "L", and CustomUnknown with default AcreFeet reaches the
            // default branch, recurses once with AcreFeet and returns "ac·ft".
            switch (units)
            {
                case VOLUME_UNITS.Gallons:
                    return VOLUME_STRING_ABBREV_GALLON;
                case VOLUME_UNITS.Barrels:
                    return VOLUME_STRING_ABBREV_BARREL;
                case VOLUME_UNITS.CubicCentimeters:
                    return VOLUME_STRING_ABBREV_CUBIC_CM;
                case VOLUME_UNITS.Liters:
                    return VOLUME_STRING_ABBREV_LITER;
                case VOLUME_UNITS.CubicMeters:
                    return VOLUME_STRING_ABBREV_CUBIC_METER;
                case VOLUME_UNITS.CubicFeet:
                    return VOLUME_STRING_ABBREV_CUBIC_FOOT;
                case VOLUME_UNITS.MillionGallons:
                    return VOLUME_STRING_ABBREV_MGALLON;
                case VOLUME_UNITS.ImperialGallons:
                    return VOLUME_STRING_ABBREV_IMP_GAL;
                case VOLUME_UNITS.MillionImperialGallons:
                    return VOLUME_STRING_ABBREV_MIMP_GAL;
                case VOLUME_UNITS.MegaLiters:
                    return VOLUME_STRING_ABBREV_MEGALITER;
                case VOLUME_UNITS.AcreInches:
                    return VOLUME_STRING_ABBREV_ACRE_INCH;
                case VOLUME_UNITS.AcreFeet:
                    return VOLUME_STRING_ABBREV_ACRE_FOOT;
                // CustomUnits and CustomInchesofRain share the value 12, so both produce the
                // inches-of-rain abbreviation.
                case VOLUME_UNITS.CustomUnits:
                    return VOLUME_STRING_ABBREV_INCH_RAIN;
                default:
                    return getVolumeAbbrevString(default_units, default_units);
            }
        }
        /// <summary>
        /// These abbreviations double as case labels in TryParseVolumeUnits, as the suffixes of the
        /// DIN K-factor lists and as the starting text in VolumeUnitsToString, so editing one
        /// changes what is shown, what parses back and what is sent together.
        /// </summary>
        private const String VOLUME_STRING_ABBREV_GALLON = "gal";
        private const String VOLUME_STRING_ABBREV_BARREL = "bbl";
        private const String VOLUME_STRING_ABBREV_CUBIC_CM = "cm³";
        private const String VOLUME_STRING_ABBREV_LITER = "L";
        private const String VOLUME_STRING_ABBREV_CUBIC_METER = "m³";
        private const String VOLUME_STRING_ABBREV_CUBIC_FOOT = "ft³";
        private const String VOLUME_STRING_ABBREV_MGALLON = "Mgal";
        private const String VOLUME_STRING_ABBREV_IMP_GAL = "imp gal";
        private const String VOLUME_STRING_ABBREV_MIMP_GAL = "imp Mgal";
        private const String VOLUME_STRING_ABBREV_MEGALITER = "ML";
        private const String VOLUME_STRING_ABBREV_ACRE_INCH = "ac·in";
        private const String VOLUME_STRING_ABBREV_ACRE_FOOT = "ac·ft";
        private const String VOLUME_STRING_ABBREV_INCH_RAIN = "in. rain";

        /// <summary>
        /// Long labels fill the option lists in AIN_Config and DIN_Config and are also case labels
        /// in TryParseVolumeUnits, so any label taken from one of those lists parses back to its
        /// own unit.
        /// </summary>
        private const String VOLUME_STRING_GALLONS = "gallons (gal)";
        private const String VOLUME_STRING_BARRELS = "barrels (bbl)";
        private const String VOLUME_STRING_CUBIC_CM = "cubic centimeters (cm³)";
        private const String VOLUME_STRING_LITERS = "liters (L)";
        private const String VOLUME_STRING_CUBIC_METERS = "cubic meters (m³)";
        private const String VOLUME_STRING_CUBIC_FEET = "cubic feet (ft³)";
        private const String VOLUME_STRING_MGALLONS = "million gallons (Mgal)";
        private const String VOLUME_STRING_IMP_GALS = "imperial gallons (imp gal)";
        private const String VOLUME_STRING_MIMP_GALS = "million imperial gallons (imp Mgal)";
        private const String VOLUME_STRING_MEGALITERS = "megaliters (ML)";
        private const String VOLUME_STRING_ACRE_INCHES = "acre inches (ac·in)";
        private const String VOLUME_STRING_ACRE_FEET = "acre feet (ac·ft)";
        private const String VOLUME_STRING_INCHES_OF_RAIN = "inches of rain (in. rain)";

        /// <summary>
        /// Same fallback rule as getVolumeAbbrevString: default_units must be a listed unit.
        /// </summary>
        public static String getVolumeString(VOLUME_UNITS units, VOLUME_UNITS default_units)
        {
            // For example, CustomUnits returns "inches of rain (in. rain)", while CustomUnknown
            // with default Gallons falls back and returns "gallons (gal)".
            switch (units)
            {
                case VOLUME_UNITS.Gallons:
                    return VOLUME_STRING_GALLONS;
                case VOLUME_UNITS.Barrels:
                    return VOLUME_STRING_BARRELS;
                case VOLUME_UNITS.CubicCentimeters:
                    return VOLUME_STRING_CUBIC_CM;
                case VOLUME_UNITS.Liters:
                    return VOLUME_STRING_LITERS;
                case VOLUME_UNITS.CubicMeters:
                    return VOLUME_STRING_CUBIC_METERS;
                case VOLUME_UNITS.CubicFeet:
                    return VOLUME_STRING_CUBIC_FEET;
                case VOLUME_UNITS.MillionGallons:
                    return VOLUME_STRING_MGALLONS;
                case VOLUME_UNITS.ImperialGallons:
                    return VOLUME_STRING_IMP_GALS;
                case VOLUME_UNITS.MillionImperialGallons:
                    return VOLUME_STRING_MIMP_GALS;
                case VOLUME_UNITS.MegaLiters:
                    return VOLUME_STRING_MEGALITERS;
                case VOLUME_UNITS.AcreInches:
                    return VOLUME_STRING_ACRE_INCHES;
                case VOLUME_UNITS.AcreFeet:
                    return VOLUME_STRING_ACRE_FEET;
                case VOLUME_UNITS.CustomUnits:
                    return VOLUME_STRING_INCHES_OF_RAIN;
                default:
                    return getVolumeString(default_units, default_units);
            }
        }

        /// <summary>
        /// Accepts the long label, the abbreviation and the ASCII spellings firmware may print,
        /// such as "m^3", "cc" or "ac-ft". The match is exact and case-sensitive, and leading or
        /// trailing spaces cause a miss. On a miss, units gets default_units and the method returns
        /// false.
        /// </summary>
        public static bool TryParseVolumeUnits(String s, VOLUME_UNITS default_units, out VOLUME_UNITS units)
        {
            // A null string matches no case label in a C# switch and so reaches the default
            // branch, returning false with units set to default_units rather than throwing.
            switch (s)
            {
                case VOLUME_STRING_GALLONS:
                case VOLUME_STRING_ABBREV_GALLON:
                    units = VOLUME_UNITS.Gallons;
                    break;
                case VOLUME_STRING_BARRELS:
                case VOLUME_STRING_ABBREV_BARREL:
                    units = VOLUME_UNITS.Barrels;
                    break;
                case VOLUME_STRING_CUBIC_CM:
                case VOLUME_STRING_ABBREV_CUBIC_CM:
                case "cubic centimeters (cc)":
                case "cc":
                    units = VOLUME_UNITS.CubicCentimeters;
                    break;
                case VOLUME_STRING_LITERS:
                // This literal is the same text as the liter abbreviation constant. A switch may
                // not list one value twice, so only one of the two spellings can appear here, and
                // both mean Liters.
                case "L":
                    units = VOLUME_UNITS.Liters;
                    break;
                case VOLUME_STRING_CUBIC_METERS:
                case VOLUME_STRING_ABBREV_CUBIC_METER:
                // The caret forms such as "m^3" are what VolumeUnitsToString sends when UTF-8 is
                // not allowed, so replies that echo them back still parse to the right unit.
                case "cubic meters (m^3)":
                case "m^3":
                    units = VOLUME_UNITS.CubicMeters;
                    break;
                case VOLUME_STRING_CUBIC_FEET:
                case VOLUME_STRING_ABBREV_CUBIC_FOOT:
                case "cubic feet (ft^3)":
                case "ft^3":
                    units = VOLUME_UNITS.CubicFeet;
                    break;
                case VOLUME_STRING_MGALLONS:
                case VOLUME_STRING_ABBREV_MGALLON:
                    units = VOLUME_UNITS.MillionGallons;
                    break;
                case VOLUME_STRING_IMP_GALS:
                case VOLUME_STRING_ABBREV_IMP_GAL:
                    units = VOLUME_UNITS.ImperialGallons;
                    break;
                case VOLUME_STRING_MIMP_GALS:
                case VOLUME_STRING_ABBREV_MIMP_GAL:
                    units = VOLUME_UNITS.MillionImperialGallons;
                    break;
                case VOLUME_STRING_MEGALITERS:
                case VOLUME_STRING_ABBREV_MEGALITER:
                    units = VOLUME_UNITS.MegaLiters;
                    break;
                case VOLUME_STRING_ACRE_INCHES:
                case VOLUME_STRING_ABBREV_ACRE_INCH:
                case "acre inches (ac-in)":
                case "ac-in":
                    units = VOLUME_UNITS.AcreInches;
                    break;
                case VOLUME_STRING_ACRE_FEET:
                case VOLUME_STRING_ABBREV_ACRE_FOOT:
                // The hyphenated "acre-feet" spelling is accepted alongside the spaced long label;
                // both map to AcreFeet.
                case "acre-feet (ac·ft)":
                case "acre feet (ac-ft)":
                case "ac-ft":
                    units = VOLUME_UNITS.AcreFeet;
                    break;
                // Only the inches-of-rain strings yield CustomUnits here. No text yields
                // CustomUnknown, which the parsers assign themselves when custom units are
                // supported and nothing here matched.
                case VOLUME_STRING_INCHES_OF_RAIN:
                case VOLUME_STRING_ABBREV_INCH_RAIN:
                    units = VOLUME_UNITS.CustomUnits;
                    break;
                default:
                    units = default_units;
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the unit text sent to the unit. Without UTF-8 support, superscripts and the
        /// middle dot are replaced by ASCII forms, and litres keep "L". Without standard
        /// abbreviations, cubic centimetres are always sent as "cc", whatever the UTF-8 setting.
        /// </summary>
        public static String VolumeUnitsToString(VOLUME_UNITS units, VOLUME_UNITS default_units, Boolean allowUTF8Characters, Boolean allowStandardAbbreviation)
        {
            // Starts from the UTF-8 abbreviation, including the default_units fallback for
            // unlisted values, then narrows it. For example, CubicMeters gives "m³", or "m^3" with
            // UTF-8 off, and AcreFeet gives "ac·ft" or "ac-ft".
            String str = getVolumeAbbrevString(units, default_units);
            if (!allowUTF8Characters)
            {
                switch (units)
                {
                    // Litres need no change. Gallons, Barrels and the million and imperial units
                    // are already plain ASCII and match no case here, so they pass through
                    // untouched.
                    case VOLUME_UNITS.Liters:
                        break;
                    case VOLUME_UNITS.CubicCentimeters:
                        str = "cc";
                        break;
                    case VOLUME_UNITS.CubicMeters:
                        str = "m^3";
                        break;
                    case VOLUME_UNITS.CubicFeet:
                        str = "ft^3";
                        break;
                    case VOLUME_UNITS.AcreInches:
                        str = "ac-in";
                        break;
                    case VOLUME_UNITS.AcreFeet:
                        str = "ac-ft";
                        break;
                }
            }
            // Runs after the UTF-8 step, so CubicCentimeters with both flags false also ends as
            // "cc", and with both flags true stays "cm³".
            if (!allowStandardAbbreviation && VOLUME_UNITS.CubicCentimeters == units)
            {
                str = "cc";
            }
            return str;
        }

        /// <summary>
        /// Time units for flow rates. The long names fill the timebase option lists, and
        /// TimebaseUnitsToString sends the short forms in commands.
        /// </summary>
        public enum TIMEBASE_UNITS
        {
            Second = 0,
            Minute = 1,
            Hour = 2,
            Day = 3
        }

        /// <summary>
        /// Short forms produced by TimebaseUnitsToString for command text and accepted by
        /// TryParseTimebaseUnits. The "sec" form is also removed from DOUT failsafe timer replies
        /// before the number is parsed.
        /// </summary>
        private const String TIMEBASE_STRING_ABBREV_SECOND = "sec";
        private const String TIMEBASE_STRING_ABBREV_MINUTE = "min";
        private const String TIMEBASE_STRING_ABBREV_HOUR = "hour";
        private const String TIMEBASE_STRING_ABBREV_DAY = "day";

        private const String TIMEBASE_STRING_SECONDS = "seconds";
        private const String TIMEBASE_STRING_MINUTES = "minutes";
        private const String TIMEBASE_STRING_HOURS = "hours";
        private const String TIMEBASE_STRING_DAYS = "days";

        /// <summary>
        /// Unlisted values fall back to default_units, which must be a listed case to avoid calling
        /// itself again.
        /// </summary>
        public static String getTimebaseString(TIMEBASE_UNITS units, TIMEBASE_UNITS default_units)
        {
            // For example, Hour returns "hours", and an out-of-range value cast to TIMEBASE_UNITS
            // with default Second returns "seconds".
            switch (units)
            {
                case TIMEBASE_UNITS.Second:
                    return TIMEBASE_STRING_SECONDS;
                case TIMEBASE_UNITS.Minute:
                    return TIMEBASE_STRING_MINUTES;
                case TIMEBASE_UNITS.Hour:
                    return TIMEBASE_STRING_HOURS;
                case TIMEBASE_UNITS.Day:
                    return TIMEBASE_STRING_DAYS;
                default:
                    return getTimebaseString(default_units, default_units);
            }
        }

        /// <summary>
        /// Accepts the long and short spellings, matched exactly and case-sensitively. "min" gives
        /// Minute and true, while "Minutes" or null gives default_units and false.
        /// </summary>
        public static bool TryParseTimebaseUnits(String s, TIMEBASE_UNITS default_units, out TIMEBASE_UNITS units)
        {
            switch (s)
            {
                case TIMEBASE_STRING_SECONDS:
                case TIMEBASE_STRING_ABBREV_SECOND:
                    units = TIMEBASE_UNITS.Second;
                    return true;
                case TIMEBASE_STRING_MINUTES:
                case TIMEBASE_STRING_ABBREV_MINUTE:
                    units = TIMEBASE_UNITS.Minute;
                    return true;
                case TIMEBASE_STRING_HOURS:
                case TIMEBASE_STRING_ABBREV_HOUR:
                    units = TIMEBASE_UNITS.Hour;
                    return true;
                case TIMEBASE_STRING_DAYS:
                case TIMEBASE_STRING_ABBREV_DAY:
                    units = TIMEBASE_UNITS.Day;
                    return true;
                default:
                    units = default_units;
                    return false;
            }
        }

        /// <summary>
        /// Unlike getTimebaseString, there is no fallback: an unlisted value gives an empty string.
        /// </summary>
        public static String TimebaseUnitsToString(TIMEBASE_UNITS units)
        {
            switch (units)
            {
                case TIMEBASE_UNITS.Second:
                    return TIMEBASE_STRING_ABBREV_SECOND;
                case TIMEBASE_UNITS.Minute:
                    return TIMEBASE_STRING_ABBREV_MINUTE;
                case TIMEBASE_UNITS.Hour:
                    return TIMEBASE_STRING_ABBREV_HOUR;
                case TIMEBASE_UNITS.Day:
                    return TIMEBASE_STRING_ABBREV_DAY;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// State for one AIN channel. Public getters expose the last parsed values, and setters are
        /// protected internal so Sensor's parsers can write them. The string arrays are
        /// per-instance option lists; which of them applies depends on the Supports flags.
        /// </summary>
        public class AIN_Config
        {
            /// <summary>
            /// Legacy arrays list what older firmware accepts; the All arrays apply once the newer
            /// unit support is reported.
            /// </summary>
            public readonly String[] LegacyVolumeUnits = new String[]{VOLUME_STRING_ACRE_FEET};
            /// <summary>
            /// Volume choices once newer unit support is reported. It leaves out the inches-of-rain
            /// label, which only the Custom flow-rate list below adds.
            /// </summary>
            public readonly String[] AllVolumeUnits = new String[]{VOLUME_STRING_GALLONS, VOLUME_STRING_BARRELS, VOLUME_STRING_CUBIC_CM, VOLUME_STRING_LITERS, VOLUME_STRING_CUBIC_METERS, VOLUME_STRING_CUBIC_FEET, VOLUME_STRING_MGALLONS, VOLUME_STRING_IMP_GALS, VOLUME_STRING_MIMP_GALS, VOLUME_STRING_MEGALITERS, VOLUME_STRING_ACRE_INCHES, VOLUME_STRING_ACRE_FEET};
            /// <summary>
            /// These defaults repeat the property initializers further down and the fallback units
            /// the AIN parsers pass in: AcreFeet for volume and CubicFeet for flow rate.
            /// </summary>
            public const VOLUME_UNITS VOLUME_UNITS_DEFAULT = VOLUME_UNITS.AcreFeet;
            public const VOLUME_UNITS FLOWRATE_UNITS_DEFAULT = VOLUME_UNITS.CubicFeet;

            /// <summary>
            /// The legacy timebase list offers seconds only; the full list adds minutes, hours and
            /// days in ascending length.
            /// </summary>
            public readonly String[] LegacyTimebaseUnits = new String[]{TIMEBASE_STRING_SECONDS};
            public readonly String[] AllTimebaseUnits = new String[]{TIMEBASE_STRING_SECONDS, TIMEBASE_STRING_MINUTES, TIMEBASE_STRING_HOURS, TIMEBASE_STRING_DAYS};
            public const TIMEBASE_UNITS TIMEBASE_UNITS_DEFAULT = TIMEBASE_UNITS.Second;

            /// <summary>
            /// Flow-rate volume choices. The Custom variant is the same twelve units with inches of
            /// rain appended at the end.
            /// </summary>
            public readonly String[] LegacyFlowrateUnits = new String[] { VOLUME_STRING_CUBIC_FEET };
            public readonly String[] AllFlowrateUnits = new String[] { VOLUME_STRING_GALLONS, VOLUME_STRING_BARRELS, VOLUME_STRING_CUBIC_CM, VOLUME_STRING_LITERS, VOLUME_STRING_CUBIC_METERS, VOLUME_STRING_CUBIC_FEET, VOLUME_STRING_MGALLONS, VOLUME_STRING_IMP_GALS, VOLUME_STRING_MIMP_GALS, VOLUME_STRING_MEGALITERS, VOLUME_STRING_ACRE_INCHES, VOLUME_STRING_ACRE_FEET };
            public readonly String[] AllFlowrateUnitsCustom = new String[] { VOLUME_STRING_GALLONS, VOLUME_STRING_BARRELS, VOLUME_STRING_CUBIC_CM, VOLUME_STRING_LITERS, VOLUME_STRING_CUBIC_METERS, VOLUME_STRING_CUBIC_FEET, VOLUME_STRING_MGALLONS, VOLUME_STRING_IMP_GALS, VOLUME_STRING_MIMP_GALS, VOLUME_STRING_MEGALITERS, VOLUME_STRING_ACRE_INCHES, VOLUME_STRING_ACRE_FEET, VOLUME_STRING_INCHES_OF_RAIN };

            /// <summary>
            /// Backing field whose default is VOLTAGE_MODE, value 0, so a fresh channel reports
            /// voltage mode and, with the range also at its default, 1-5 V end points.
            /// </summary>
            private AIN_MODE _mode;
            public AIN_MODE Mode
            {
                get
                {
                    return _mode;
                }
                set
                {
                    // ModeChanged fires only on a real change, so repeated identical lines from
                    // the unit raise no events.
                    if (_mode != value)
                    {
                        _mode = value;
                        ModeChanged?.Invoke(this, new EventArgs());
                    }
                }
            }

            /// <summary>
            /// One label for the input setup. Current mode shows "4-20 milliamps", and voltage mode
            /// shows the voltage range label, so the label changes when either Mode or VoltageRange
            /// changes.
            /// </summary>
            public String ModeString
            {
                get
                {
                    switch (_mode)
                    {
                        case AIN_MODE.VOLTAGE_MODE:
                            return VoltageRangeString;
                        case AIN_MODE.CURRENT_MODE:
                            return ("4-20 milliamps");
                        default:
                            return VoltageRangeString;
                    }
                }
            }

            /// <summary>
            /// VoltageRange raises the same ModeChanged event, as range and mode both alter RawLow
            /// and RawHigh.
            /// </summary>
            public VOLTAGE_RANGE _voltage_range;
            /// <summary>
            /// Raised with the channel itself as sender and empty EventArgs, from the Mode and
            /// VoltageRange setters, and only when the new value differs from the stored one.
            /// </summary>
            public event EventHandler<EventArgs> ModeChanged;

            public VOLTAGE_RANGE VoltageRange
            {
                get
                {
                    return _voltage_range;
                }
                // Same rule as Mode: an unchanged range raises nothing, so repeated refreshes stay
                // quiet.
                set
                {
                    if (_voltage_range != value)
                    {
                        _voltage_range = value;
                        ModeChanged?.Invoke(this, new EventArgs());
                    }
                }
            }

            /// <summary>
            /// These labels are exactly the strings SetAINVoltageRange(string) accepts, so a
            /// displayed label can be passed straight back. An unlisted range value shows as "1-5
            /// Volts".
            /// </summary>
            public String VoltageRangeString
            {
                get
                {
                    switch (VoltageRange)
                    {
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_1_5:
                            return "1-5 Volts";
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_0_15:
                            return "0-15 Volts";
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5:
                            return "0-5 Volts";
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_0_10:
                            return "0-10 Volts";
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5:
                            return "0.5-2.5 Volts";
                        default:
                            return "1-5 Volts";
                    }
                }
            }

            /// <summary>
            /// Last raw reading. RawUnits holds the value text after its first space, for example
            /// "mA" from "12.0 mA".
            /// </summary>
            public float Raw { get; protected internal set; }
            public String RawUnits { get; protected internal set; } = String.Empty;

            // Scaling functions to convert from raw analog input to scaled value
            public bool ScalingEnabled
            {
                get
                {
                    // Scaling counts as enabled only if either scale end is non-zero. A configured
                    // 0..0 scale therefore reads as disabled, and raw values pass through
                    // unchanged.
                    return 0 != ScaleLow || 0 != ScaleHigh;
                }
            }
            /// <summary>
            /// ScaleLow and ScaleHigh pair with RawLow and RawHigh to define the straight line used
            /// by ScaleRawValueToScaledUnits; they are read from Scale Low and Scale High lines
            /// using invariant culture.
            /// </summary>
            public float ScaleLow { get; protected internal set; }
            /// <summary>
            /// The raw end points follow mode first and then voltage range; unknown values behave
            /// as 1-5 V.
            /// </summary>
            public float RawLow
            {
                get
                {
                    // In current mode RawLow is 4 whatever VoltageRange holds. In voltage mode it
                    // is 1 for 1-5 V, 0.5 for 0.5-2.5 V and 0 for the three ranges that start at
                    // zero.
                    switch (Mode)
                    {
                        default:
                        case AIN_MODE.VOLTAGE_MODE:
                            switch (VoltageRange)
                            {
                                default:
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_1_5:
                                    return 1.0f;
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_0_15:
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5:
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_0_10:
                                    return 0.0f;
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5:
                                    return 0.5f;
                            }
                        case AIN_MODE.CURRENT_MODE:
                            return 4.0f;
                    }
                }
            }
            /// <summary>
            /// The scaled value at RawHigh. It may be lower than ScaleLow, which turns the mapping
            /// upside down.
            /// </summary>
            public float ScaleHigh { get; protected internal set; }
            public float RawHigh
            {
                get
                {
                    // Pairs with RawLow: 0-5 V shares RawHigh 5 with 1-5 V but differs at the low
                    // end, 0 against 1, so the span is 5 V against 4 V.
                    switch (Mode)
                    {
                        default:
                        case AIN_MODE.VOLTAGE_MODE:
                            switch (VoltageRange)
                            {
                                default:
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_1_5:
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5:
                                    return 5.0f;
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_0_10:
                                    return 10.0f;
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_0_15:
                                    return 15.0f;
                                case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5:
                                    return 2.5f;
                            }
                        case AIN_MODE.CURRENT_MODE:
                            return 20.0f;
                    }
                }
            }
            /// <summary>
            /// Read from "Scale Adjust" lines and written through SetAINScaleAdjust and its factory
            /// reset.
            /// </summary>
            public float ScaleAdjust { get; protected internal set; }

            /// <summary>
            /// Units implied by the mode alone, whereas RawUnits holds whatever text the last
            /// reading carried.
            /// </summary>
            public String ScaleUnitsRaw
            {
                get
                {
                    switch (Mode)
                    {
                        case AIN_MODE.VOLTAGE_MODE:
                        default:
                            return "V";
                        case AIN_MODE.CURRENT_MODE:
                            return "mA";
                    }
                }
            }
            /// <summary>
            /// Stored with ^3 widened to ³ by both parsers that write it, so it matches the UTF-8
            /// unit constants.
            /// </summary>
            public string ScaleUnits { get; protected internal set; } = String.Empty;
            /// <summary>
            /// Starts at 1.0 and keeps that value until a Specific Gravity line parses.
            /// </summary>
            public float SpecificGravity { get; protected internal set; } = 1.0f;

            /// <summary>
            /// Static form of RawLow for a mode and range not yet applied to a channel; it must
            /// stay in step with RawLow.
            /// </summary>
            public static float GetRawLow(AIN_MODE mode, VOLTAGE_RANGE range)
            {
                // Checks the mode first, as RawLow does, so the range argument is ignored in
                // current mode: GetRawLow(CURRENT_MODE, VOLTAGE_RANGE_0_10) is 4.
                if (mode == AIN_MODE.CURRENT_MODE) {
                    return 4.0f;
                }
                switch (range) {
                    default:
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_1_5:
                        return 1.0f;
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_0_15:
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5:
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_0_10:
                        return 0.0f;
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5:
                        return 0.5f;
                }
            }

            /// <summary>
            /// Static form of RawHigh; it must stay in step with RawHigh.
            /// </summary>
            public static float GetRawHigh(AIN_MODE mode, VOLTAGE_RANGE range)
            {
                if (mode == AIN_MODE.CURRENT_MODE) {
                    return 20.0f;
                }
                switch (range) {
                    default:
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_1_5:
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5:
                        return 5.0f;
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_0_10:
                        return 10.0f;
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_0_15:
                        return 15.0f;
                    case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5:
                        return 2.5f;
                }
            }

            /// <summary>
            /// Matches ScaleUnitsRaw for a mode not yet applied: "mA" for current mode, "V" for
            /// everything else.
            /// </summary>
            public static string GetRawUnits(AIN_MODE mode)
            {
                if (mode == AIN_MODE.CURRENT_MODE) {
                    return "mA";
                }
                return "V";
            }

            // Alarm settings for low and high alarms
            public bool AlarmLowEnabled { get; protected internal set; }
            /// <summary>
            /// Threshold in scaled units, since AlarmLowActive compares it against Scaled.
            /// </summary>
            public float AlarmLowThreshold { get; protected internal set; }
            public bool AlarmLowActive
            {
                get
                {
                    // The low alarm compares the last scaled value, so it stays false until a
                    // report has filled in Scaled.
                    return AlarmLowEnabled && Scaled < AlarmLowThreshold;
                }
            }
            public bool AlarmHighEnabled { get; protected internal set; }
            public float AlarmHighThreshold { get; protected internal set; }
            public bool AlarmHighActive
            {
                get
                {
                    // Strictly greater than the threshold: a value equal to it does not trip the
                    // alarm.
                    return AlarmHighEnabled && Scaled > AlarmHighThreshold;
                }
            }

            // Zero offset for subtracting tare
            public float ZeroOffset { get; protected internal set; }

            // Stored values for calibrating raw readings via gain and offset
            public float UncalibratedLowReading { get; protected internal set; }
            /// <summary>
            /// The uncalibrated readings are filled only by AINCalParser from calibrate replies.
            /// Gain and offset also come from show, report and calibrate-reset lines.
            /// </summary>
            public float UncalibratedHighReading { get; protected internal set; }
            public float CalibrationGain { get; protected internal set; }
            public float CalibrationOffset { get; protected internal set; }
            public String ZeroOffsetUnits { get; protected internal set; } = String.Empty;
            /// <summary>
            /// Has no initializer, so it is null until the first Offset line sets it, unlike the
            /// other unit strings here, which start empty.
            /// </summary>
            public String CalibrationOffsetUnits { get; protected internal set; }

            // Scaled report values
            public float Scaled { get; protected internal set; }
            public String ScaledUnits { get; protected internal set; } = String.Empty;
            /// <summary>
            /// Minimum, maximum and average keep only the leading number of the value; any unit
            /// text after it is dropped, not stored.
            /// </summary>
            public float ScaledMinimum { get; protected internal set; }
            public float ScaledMaximum { get; protected internal set; }
            public float ScaledAverage { get; protected internal set; }

            // Flow report values
            public float FlowTotal { get; protected internal set; }
            public String FlowTotalUnits { get; protected internal set; } = String.Empty;
            /// <summary>
            /// Raised only by the report-run parser with async true. It also fires when the value
            /// failed to parse, so handlers read FlowTotal for the current value rather than assume
            /// it changed.
            /// </summary>
            public event EventHandler<EventArgs> FlowTotalReported;

            /// <summary>
            /// A C# event can only be raised inside its declaring class, so Sensor's parsers call
            /// these internal wrappers to notify channel subscribers.
            /// </summary>
            internal void InvokeFlowTotalReported()
            {
                FlowTotalReported?.Invoke(this, new EventArgs());
            }
            public float FlowThisPeriod { get; protected internal set; }
            public String FlowThisPeriodUnits { get; protected internal set; } = String.Empty;
            public event EventHandler<EventArgs> FlowThisPeriodReported;

            internal void InvokeFlowThisPeriodReported()
            {
                FlowThisPeriodReported?.Invoke(this, new EventArgs());
            }
            public float FlowLastPeriod { get; protected internal set; }
            public String FlowLastPeriodUnits { get; protected internal set; } = String.Empty;
            public event EventHandler<EventArgs> FlowLastPeriodReported;

            internal void InvokeFlowLastPeriodReported()
            {
                FlowLastPeriodReported?.Invoke(this, new EventArgs());
            }

            /// <summary>
            /// Defaults before any reply: AcreFeet volume, CubicFeet flow rate and Second timebase.
            /// Each string initializer calls the static helper with the same unit as its default,
            /// so it yields that unit's long label, such as "acre feet (ac·ft)".
            /// </summary>
            public VOLUME_UNITS VolumeUnits { get; protected internal set; } = VOLUME_UNITS.AcreFeet;
            public String VolumeUnitsString { get; protected internal set; } = Sensor.getVolumeString(VOLUME_UNITS.AcreFeet, VOLUME_UNITS.AcreFeet);
            public VOLUME_UNITS FlowRateVolumeUnits { get; protected internal set; } = VOLUME_UNITS.CubicFeet;
            public String FlowRateVolumeUnitsString { get; protected internal set; } = Sensor.getVolumeString(VOLUME_UNITS.CubicFeet, VOLUME_UNITS.CubicFeet);
            public TIMEBASE_UNITS TimebaseUnits { get; protected internal set; } = TIMEBASE_UNITS.Second;
            public String TimebaseUnitsString { get; protected internal set; } = Sensor.getTimebaseString(TIMEBASE_UNITS.Second, TIMEBASE_UNITS.Second);

            // Pressure transducer compensation settings
            public uint PressureSpan_psi { get; protected internal set; }
            /// <summary>
            /// No initializer, so it starts as PoundsPerSquareInch, value 0, and
            /// PressureUnitsString reads "psi".
            /// </summary>
            public PRESSURE_UNITS PressureUnits { get; protected internal set; }
            public String PressureUnitsString
            {
                get
                {
                    switch (PressureUnits)
                    {
                        default:
                        case PRESSURE_UNITS.PoundsPerSquareInch:
                            return "psi";
                        case PRESSURE_UNITS.Bar:
                            return "bar";
                        case PRESSURE_UNITS.Kilopascals:
                            return "kPa";
                        case PRESSURE_UNITS.InchesH2O:
                            // These labels contain Unicode subscript and superscript characters.
                            // TryParsePressureUnits and SetPressureUnits must use the identical
                            // code points, or a lookalike ASCII spelling will not match.
                            return "inH₂O";
                        case PRESSURE_UNITS.FeetH2O:
                            return "ftH₂O";                        
                        case PRESSURE_UNITS.OuncePerSquareInch:
                            return "oz/in²";
                        case PRESSURE_UNITS.Custom:
                            return "Custom";
                    }
                }
            }

            /// <summary>
            /// Never returns false: any unrecognised string, null included, falls to the default
            /// branch and is read as psi.
            /// </summary>
            public static bool TryParsePressureUnits(String s, out PRESSURE_UNITS units)
            {
                switch (s)
                {
                    default:
                    case "psi":
                        units = PRESSURE_UNITS.PoundsPerSquareInch;
                        return true;
                    case "bar":
                        units = PRESSURE_UNITS.Bar;
                        return true;
                    case "kPa":
                        units = PRESSURE_UNITS.Kilopascals;
                        return true;
                    case "inH₂O":
                        units = PRESSURE_UNITS.InchesH2O;
                        return true;
                    case "ftH₂O":
                        units = PRESSURE_UNITS.FeetH2O;
                        return true;
                    case "oz/in²":
                        units = PRESSURE_UNITS.OuncePerSquareInch;
                        return true;
                    case "Custom":
                        units = PRESSURE_UNITS.Custom;
                        return true;
                }
            }

            /// <summary>
            /// Used to build the pressure command. The label is appended without quotes, so the
            /// firmware receives the same subscript characters shown here.
            /// </summary>
            public static string PressureUnitsToString(PRESSURE_UNITS units)
            {
                switch (units) {
                    default:
                    case PRESSURE_UNITS.PoundsPerSquareInch:
                        return "psi";
                    case PRESSURE_UNITS.Bar:
                        return "bar";
                    case PRESSURE_UNITS.Kilopascals:
                        return "kPa";
                    case PRESSURE_UNITS.InchesH2O:
                        return "inH₂O";
                    case PRESSURE_UNITS.FeetH2O:
                        return "ftH₂O";
                    case PRESSURE_UNITS.OuncePerSquareInch:
                        return "oz/in²";
                    case PRESSURE_UNITS.Custom:
                        return "Custom";
                }
            }
        }

        /// <summary>
        /// State for one DIN channel: input state and count, frequencies, debounce,
        /// report-on-change, flow figures and their unit settings, plus per-instance option lists.
        /// </summary>
        public class DIN_Config
        {
            /// <summary>
            /// K-factor unit labels are "pulses/" plus the abbreviation, which is the form
            /// SetDINKFactorUnits splits on '/'.
            /// </summary>
            public readonly String[] LegacyKfactorUnits = new String[]{"pulses/" + VOLUME_STRING_ABBREV_GALLON, "pulses/" + VOLUME_STRING_ABBREV_BARREL, "pulses/" + VOLUME_STRING_ABBREV_CUBIC_CM, "pulses/" + VOLUME_STRING_ABBREV_LITER, "pulses/" + VOLUME_STRING_ABBREV_CUBIC_METER, "pulses/" + VOLUME_STRING_ABBREV_CUBIC_FOOT};
            public readonly String[] AllKfactorUnits = new String[]{"pulses/" + VOLUME_STRING_ABBREV_GALLON, "pulses/" + VOLUME_STRING_ABBREV_BARREL, "pulses/" + VOLUME_STRING_ABBREV_CUBIC_CM, "pulses/" + VOLUME_STRING_ABBREV_LITER, "pulses/" + VOLUME_STRING_ABBREV_CUBIC_METER, "pulses/" + VOLUME_STRING_ABBREV_CUBIC_FOOT, "pulses/" + VOLUME_STRING_ABBREV_MGALLON, "pulses/" + VOLUME_STRING_ABBREV_IMP_GAL, "pulses/" + VOLUME_STRING_ABBREV_MIMP_GAL, "pulses/" + VOLUME_STRING_ABBREV_MEGALITER, "pulses/" + VOLUME_STRING_ABBREV_ACRE_INCH, "pulses/" + VOLUME_STRING_ABBREV_ACRE_FOOT };
            /// <summary>
            /// Prefix joined to a volume abbreviation to form K-factor labels: "pulses/" plus "gal"
            /// gives "pulses/gal".
            /// </summary>
            public const String STRING_PULSES = "pulses/";
            /// <summary>
            /// Fallback unit for K-factor conversions, passed by SetDINKFactorUnits and the DIN
            /// show parser.
            /// </summary>
            public const VOLUME_UNITS KFACTOR_UNITS_DEFAULT = VOLUME_UNITS.Gallons;

            /// <summary>
            /// The legacy DIN volume list stops at cubic feet; the full list adds the
            /// million-gallon, imperial, megaliter and acre units, and the Custom list also adds
            /// inches of rain.
            /// </summary>
            public readonly String[] LegacyVolumeUnits = new String[] { VOLUME_STRING_GALLONS, VOLUME_STRING_BARRELS, VOLUME_STRING_CUBIC_CM, VOLUME_STRING_LITERS, VOLUME_STRING_CUBIC_METERS, VOLUME_STRING_CUBIC_FEET };
            public readonly String[] AllVolumeUnits = new String[] { VOLUME_STRING_GALLONS, VOLUME_STRING_BARRELS, VOLUME_STRING_CUBIC_CM, VOLUME_STRING_LITERS, VOLUME_STRING_CUBIC_METERS, VOLUME_STRING_CUBIC_FEET, VOLUME_STRING_MGALLONS, VOLUME_STRING_IMP_GALS, VOLUME_STRING_MIMP_GALS, VOLUME_STRING_MEGALITERS, VOLUME_STRING_ACRE_INCHES, VOLUME_STRING_ACRE_FEET };
            public readonly String[] AllVolumeUnitsCustom = new String[] { VOLUME_STRING_GALLONS, VOLUME_STRING_BARRELS, VOLUME_STRING_CUBIC_CM, VOLUME_STRING_LITERS, VOLUME_STRING_CUBIC_METERS, VOLUME_STRING_CUBIC_FEET, VOLUME_STRING_MGALLONS, VOLUME_STRING_IMP_GALS, VOLUME_STRING_MIMP_GALS, VOLUME_STRING_MEGALITERS, VOLUME_STRING_ACRE_INCHES, VOLUME_STRING_ACRE_FEET, VOLUME_STRING_INCHES_OF_RAIN };
            public readonly String[] AllFlowRateUnits = new String[] { VOLUME_STRING_GALLONS, VOLUME_STRING_BARRELS, VOLUME_STRING_CUBIC_CM, VOLUME_STRING_LITERS, VOLUME_STRING_CUBIC_METERS, VOLUME_STRING_CUBIC_FEET, VOLUME_STRING_MGALLONS, VOLUME_STRING_IMP_GALS, VOLUME_STRING_MIMP_GALS, VOLUME_STRING_MEGALITERS, VOLUME_STRING_ACRE_INCHES, VOLUME_STRING_ACRE_FEET };
            /// <summary>
            /// DIN volume and flow-rate defaults are both Gallons, unlike the AIN defaults of
            /// AcreFeet and CubicFeet.
            /// </summary>
            public const VOLUME_UNITS VOLUME_UNITS_DEFAULT = VOLUME_UNITS.Gallons;
            public const VOLUME_UNITS FLOWRATE_UNITS_DEFAULT = VOLUME_UNITS.Gallons;

            public readonly String[] LegacyTimebaseUnits = new String[]{TIMEBASE_STRING_SECONDS};
            public readonly String[] AllTimebaseUnits = new String[]{TIMEBASE_STRING_SECONDS, TIMEBASE_STRING_MINUTES, TIMEBASE_STRING_HOURS, TIMEBASE_STRING_DAYS};
            public const TIMEBASE_UNITS TIMEBASE_UNITS_DEFAULT = TIMEBASE_UNITS.Second;

            // State values
            public bool State { get; protected internal set; }
            public event EventHandler<EventArgs> StateReported;
            internal void InvokeStateReported()
            {
                StateReported?.Invoke(this, new EventArgs());
            }
            /// <summary>
            /// Count is unsigned 64-bit, so ulong.Parse takes values up to 18446744073709551615 and
            /// throws on negatives, leaving the old count.
            /// </summary>
            public ulong Count { get; protected internal set; }
            public event EventHandler<EventArgs> CountReported;
            internal void InvokeCountReported()
            {
                CountReported?.Invoke(this, new EventArgs());
            }

            // Debounce settings for flow rate input support
            public float AverageFrequency { get; protected internal set; }
            public float InstantaneousFrequency { get; protected internal set; }
            /// <summary>
            /// Debounce in milliseconds from "Debounce Delay" lines, with "msec" removed before
            /// parsing.
            /// </summary>
            public uint DebounceDelay_msec { get; protected internal set; }

            // Whether to report on change
            public bool ReportOnChange { get; protected internal set; }
 
            // Flow report values
            public float FlowTotal { get; protected internal set; }
            public String FlowTotalUnits { get; protected internal set; } = String.Empty;
            public event EventHandler<EventArgs> FlowTotalReported;
            internal void InvokeFlowTotalReported()
            {
                FlowTotalReported?.Invoke(this, new EventArgs());
            }
            public float FlowThisPeriod { get; protected internal set; }
            public String FlowThisPeriodUnits { get; protected internal set; } = String.Empty;
            public event EventHandler<EventArgs> FlowThisPeriodReported;
            internal void InvokeFlowThisPeriodReported()
            {
                FlowThisPeriodReported?.Invoke(this, new EventArgs());
            }
            public float FlowLastPeriod { get; protected internal set; }
            public String FlowLastPeriodUnits { get; protected internal set; } = String.Empty;
            public event EventHandler<EventArgs> FlowLastPeriodReported;
            internal void InvokeFlowLastPeriodReported()
            {
                FlowLastPeriodReported?.Invoke(this, new EventArgs());
            }
            /// <summary>
            /// Average and instantaneous rates share FlowRateUnits, so the units reflect whichever
            /// of the two rate lines was parsed last.
            /// </summary>
            public float AverageFlowRate { get; protected internal set; }
            public float InstantaneousFlowRate { get; protected internal set; }
            public String FlowRateUnits { get; protected internal set; } = String.Empty;

            /// <summary>
            /// Pulses per unit of volume, the form the K-factor labels show. SetDINKFactor refuses
            /// zero and negative values before sending.
            /// </summary>
            public float KFactor { get; protected internal set; }
            /// <summary>
            /// No initializer, so it starts as Gallons, value 0, which matches the "pulses/gal"
            /// text the string property starts with.
            /// </summary>
            public VOLUME_UNITS KFactorUnits { get; protected internal set; }
            public String KFactorUnitsString { get; protected internal set; } = STRING_PULSES + Sensor.getVolumeAbbrevString(VOLUME_UNITS.Gallons, VOLUME_UNITS.Gallons);

            /// <summary>
            /// The volume, flow-rate and timebase enums also start at value 0, Gallons and Second,
            /// which match their string initializers.
            /// </summary>
            public VOLUME_UNITS VolumeUnits { get; protected internal set; }
            public String VolumeUnitsString { get; protected internal set; } = Sensor.getVolumeString(VOLUME_UNITS.Gallons, VOLUME_UNITS.Gallons);
            public VOLUME_UNITS FlowRateVolumeUnits { get; protected internal set; }
            public String FlowRateVolumeUnitsString { get; protected internal set; } = Sensor.getVolumeString(VOLUME_UNITS.Gallons, VOLUME_UNITS.Gallons);
            public TIMEBASE_UNITS TimebaseUnits { get; protected internal set; }
            public String TimebaseUnitsString { get; protected internal set; } = Sensor.getTimebaseString(TIMEBASE_UNITS.Second, TIMEBASE_UNITS.Second);
        }

        /// <summary>
        /// State for the single DOUT channel: output state and failsafe timer.
        /// </summary>
        public class DOUT_Config
        {
            public bool State { get; protected internal set; }
            public event EventHandler<EventArgs> StateReported;
            internal void InvokeStateReported()
            {
                StateReported?.Invoke(this, new EventArgs());
            }
            /// <summary>
            /// Failsafe timer in seconds, from replies with "sec" removed.
            /// </summary>
            public uint FailsafeTimer_sec { get; protected internal set; }
            public String FailsafeTimerString {
                get
                {
                    // For example, 60 shows "1 Minute", 45 shows "45 Seconds", 1 shows "1 Second"
                    // and 0 shows "Disabled".
                    switch (FailsafeTimer_sec)
                    {
                        default:
                            // Values outside the listed presets show as seconds, with "Second"
                            // singular only for 1.
                            return FailsafeTimer_sec.ToString() + (FailsafeTimer_sec > 1 ? " Seconds" : " Second");
                        case 0:
                            return "Disabled";
                        case 60:
                            return "1 Minute";
                        case 120:
                            return "2 Minutes";
                        case 300:
                            return "5 Minutes";
                        case 900:
                            return "15 Minutes";
                        case 1800:
                            return "30 Minutes";
                        case 3600:
                            return "1 Hour";
                    }
                }
            }
        }
 
        /// <summary>
        /// Creates a fixed set of channel objects: 3 AIN, 3 DIN and 1 DOUT. Parsers index into
        /// these arrays directly.
        /// </summary>
        public Sensor(Ranger ranger)
        {
            // Stored before any channel object is made. The capability and estimate properties
            // read it later, on each access.
            this.ranger = ranger;
            // Each array slot gets its own object, so the parsers can index AIN, DIN and DOUT
            // without null checks and subscribers can attach to a channel before the first
            // refresh.
            this.AIN = new AIN_Config[NUM_AIN];
            for (int i = 0; i < NUM_AIN; i++)
            {
                this.AIN[i] = new AIN_Config();
            }
            this.DIN = new DIN_Config[NUM_DIN];
            for (int i = 0; i < NUM_DIN; i++)
            {
                this.DIN[i] = new DIN_Config();
            }
            this.DOUT = new DOUT_Config[NUM_DOUT];
            for (int i = 0; i < NUM_DOUT; i++)
            {
                this.DOUT[i] = new DOUT_Config();
            }
            // Passing false keeps SensorPowerChanged quiet during construction, when no handler
            // can yet be attached to this instance.
            InitState(false);
        }

        /// <summary>
        /// Resets sensor power and contract state to defaults. The power event fires only when
        /// asked, so the constructor raises no events.
        /// </summary>
        protected internal void InitState(bool sendEvents)
        {
            // Order: power flags off, override timeout zero, sync time, the optional event, and
            // last the contract settings back to Daily at 00:00.
            SensorPowerOn = false;
            SensorPowerOverrideOn = false;
            SensorPowerOverrideTimeout = new TimeSpan();
            // Stamped now so that a zero override timeout has a valid reference time.
            SensorPowerOverrideTimeoutLastSynced = DateTime.Now;
            if (sendEvents)
            {
                SensorPowerChanged?.Invoke(this, new EventArgs());
            }
            ContractMode = CONTRACT_MODE.Daily;
            ContractHour = 0;
            ContractMinute = 0;
        }

        /// <summary>
        /// Warm-up time in milliseconds, or -1 when the unit reports "Always On". Setters are
        /// protected, so outside code changes it only by sending commands whose replies are parsed.
        /// </summary>
        public int SensorOnTime_ms { get; protected set; } = DEFAULT_SENSOR_ON_TIME_MSEC;
        /// <summary>
        /// Supply voltage: 13 or 18 from commands and replies, or 3 from the 3V power notices in
        /// the report parser.
        /// </summary>
        public uint SensorVoltage { get; protected set; } = SENSOR_VOLTAGE_13V;
        /// <summary>
        /// Rough upper bound on how long a report runs, used to stretch command timeouts. Only one
        /// bus branch applies, in the order shown. For example, 4 Modbus metrics with a 1000 ms
        /// response timeout and 3 attempts give 12000 ms, plus the 2000 ms default on time unless
        /// the sensor is always on, for 14000 ms.
        /// </summary>
        public int EstimatedReportDuration_ms
        {
            get
            {
                int duration_ms = 0;
                // An always-on sensor stores -1 in SensorOnTime_ms, so skipping the addition here
                // also keeps that -1 out of the estimate.
                if (!SensorAlwaysOn)
                {
                    duration_ms += SensorOnTime_ms;
                }
                // Only the first matching hardware branch counts, so a unit with both an RS485
                // card and a HART card is estimated on Modbus alone.
                if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                {
                    duration_ms += (ranger.Modbus.TotalMetrics * (int)ranger.Modbus.ResponseTimeout_ms * 3);    // 3 attempts
                } else if (ranger.HWConfigHasHARTCard)
                {
                    // 3000 ms per active HART device, so 2 devices add 6000 ms.
                    duration_ms += ranger.HART.DevicesActive * 3000;
                } else if (ranger.HWConfigHasSDI12Card)
                {
                    // 3000 ms per SDI12 metric, so 3 metrics add 9000 ms.
                    duration_ms += ranger.SDI12.TotalMetrics * 3000;
                }
                return duration_ms;
            }
        }
        /// <summary>
        /// Last report duration from the finish line, and that duration minus warm-up. Both keep
        /// their old values when the finish line does not parse.
        /// </summary>
        public int LastReportDuration_ms { get; protected set; }
        public int LastSensorPollingTime_ms { get; protected set; }

        /// <summary>
        /// Report count from "DEV1 Report Count" lines, in report show or in report runs.
        /// </summary>
        public uint ReportCount { get; protected set; }
        /// <summary>
        /// Signed byte in degrees Celsius, written by both report parsers; only the run parser also
        /// copies it to ranger.Modem.
        /// </summary>
        public sbyte ReportedTemperature_degC { get; protected internal set; }
        public float ReportedTemperature_degF
        {
            get
            {
                // Celsius to Fahrenheit: for example, 25 °C gives 25 * 1.8 + 32 = 77 °F.
                return ReportedTemperature_degC * 1.8f + 32.0f;
            }
        }

        public float ReportedBatteryVoltage_V { get; protected internal set; }

        /// <summary>
        /// RSRP in whole dBm as a short, RSRQ in dB as a float. The run parser also pushes both
        /// onto ranger.Modem.
        /// </summary>
        public short ReportedRSRP_dBm { get; protected internal set; }
        public float ReportedRSRQ_dB { get; protected internal set; }

        /// <summary>
        /// True when the on-time reply reads "Always On". It removes warm-up from
        /// EstimatedReportDuration_ms and from the polling-time calculation.
        /// </summary>
        public bool SensorAlwaysOn { get; protected set; }

        /// <summary>
        /// Interval in milliseconds, 0 meaning disabled. Only reply parsers write it; the Set calls
        /// send a command and wait for the echoed value.
        /// </summary>
        public uint SampleInterval_ms { get; protected set; }
        public String SampleIntervalString
        {
            get
            {
                // Only the presets offered by SetSampleInterval get a label. Any other interval
                // shows as an empty string.
                switch (SampleInterval_ms)
                {
                    default:
                        return "";
                    case 0:
                        return "Report Interval";
                    case 1000:
                        return "1 second";
                    case 5000:
                        return "5 seconds";
                    case 10000:
                        return "10 seconds";
                    case 15000:
                        return "15 seconds";
                    case 30000:
                        return "30 seconds";
                    case 60000:
                        return "60 seconds";
                }
            }
        }

        /// <summary>
        /// Supply state from Sensor Power lines and from the DC-DC or 3V power notices of a report
        /// run.
        /// </summary>
        public Boolean SensorPowerOn { get; protected set; }
        /// <summary>
        /// Manual override flag and its timeout, from the Manual Control line. The report parser
        /// clears the flag on power-off notices but leaves the timeout as it was.
        /// </summary>
        public Boolean SensorPowerOverrideOn { get; protected set; }
        public TimeSpan SensorPowerOverrideTimeout { get; protected set; }
        /// <summary>
        /// Local time of the last Manual Control line or InitState call, the reference point for
        /// SensorPowerOverrideTimeout.
        /// </summary>
        public DateTime SensorPowerOverrideTimeoutLastSynced { get; protected set; }
        /// <summary>
        /// Raised by InitState(true) and by the report parser's power notices. The show parser and
        /// SensorPowerParser update the same flags without raising it.
        /// </summary>
        public event EventHandler<EventArgs> SensorPowerChanged;

        /// <summary>
        /// Report and sample events come from tp_sensor progress notices in SensorReportParser; the
        /// Finished events fire just before the command is marked successful.
        /// </summary>
        public event EventHandler<EventArgs> ReportStarted;

        public event EventHandler<EventArgs> ReportFinished;

        public event EventHandler<EventArgs> SampleStarted;

        public event EventHandler<EventArgs> SampleFinished;

        /// <summary>
        /// Public setter, unlike most state here, so code can overwrite the local value without
        /// sending anything and without the 0..23 check. Contract replies write it as well.
        /// </summary>
        public int ContractHour { get; set; }

        public int ContractMinute { get; set; }

        /// <summary>
        /// Daily or Hourly from "Contract Mode" lines; unrecognised reply text keeps the previous
        /// mode.
        /// </summary>
        public CONTRACT_MODE ContractMode { get; protected internal set; }
        public String ContractModeString
        {
            get
            {
                switch (ContractMode)
                {
                    case CONTRACT_MODE.Daily:
                        return "Daily";
                    case CONTRACT_MODE.Hourly:
                        return "Hourly";
                    default:
                        return "Daily";
                }
            }
        }

        /// <summary>
        /// Unlike ContractModeString, which shows Daily, an unknown mode gives an empty string
        /// here.
        /// </summary>
        public static String ContractModeToString(CONTRACT_MODE mode)
        {
            switch (mode)
            {
                case CONTRACT_MODE.Daily:
                    return "Daily";
                case CONTRACT_MODE.Hourly:
                    return "Hourly";
                default:
                    return "";
            }
        }

        /// <summary>
        /// On failure, mode is set to Daily but the return value is false, so callers leave their
        /// value unchanged.
        /// </summary>
        public static bool TryParseContractMode(String s, out CONTRACT_MODE mode)
        {
            switch (s)
            {
                case "Daily":
                    mode = CONTRACT_MODE.Daily;
                    return true;
                case "Hourly":
                    mode = CONTRACT_MODE.Hourly;
                    return true;
                default:
                    mode = CONTRACT_MODE.Daily;
                    return false;
            }
        }

        /// <summary>
        /// Channel arrays sized by NUM_AIN, NUM_DIN and NUM_DOUT in the constructor. The arrays are
        /// protected set, but the channel objects inside are shared references that callers read
        /// and subscribe to.
        /// </summary>
        public AIN_Config[] AIN { get; protected set; }

        public DIN_Config[] DIN { get; protected set; }

        public DOUT_Config[] DOUT { get; protected set; }

        /// <summary>
        /// Daily is 0, so an unset CONTRACT_MODE reads as Daily.
        /// </summary>
        public enum CONTRACT_MODE
        {
            Daily = 0,
            Hourly = 1
        }

        /// <summary>
        /// Each Supports flag is a firmware version threshold. A feature is available when the
        /// firmware is at least that version.
        /// </summary>
        public bool SupportsDINFlow
        {
            get
            {
                // Each check builds a new Version and compares on every read, so the result tracks
                // ranger.FirmwareVersion at the time of the call. This one picks the DIN3 flow
                // lines as closing lines on HART units and in RefreshDIN.
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 5, 6)) >= 0;
            }
        }

        public bool SupportsA2D1Card
        {
            get
            {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 6, 20)) >= 0;
            }
        }

        public bool SupportsAINFlow
        {
            get
            {
                // Picks the AIN flow unit lines as closing lines for sensor show on A2 or DIN
                // mount hardware and for RefreshAIN.
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 6, 27)) >= 0;
            }
        }

        public bool SupportsDINFlowDebounce
        {
            get
            {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 6, 28)) >= 0;
            }
        }

        public bool SupportsDOUTFailsafe
        {
            get
            {
                // Decides whether sensor show, on hardware with no A2 card, DIN mount, 3V supply
                // or HART card, is expected to end at the DOUT1 Failsafe Timer line.
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 7, 3)) >= 0;
            }
        }

        public bool SupportsAINRange
        {
            get
            {
                // Gates both SetAINVoltageRange overloads and the range factory reset; below this
                // level they return NotSupported.
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 8)) >= 0;
            }
        }

        public bool SupportsAllAINVoltageRanges
        {
            get
            {
                // Needed in addition to SupportsAINRange: SetAINVoltageRange sends 0-5, 0-10 and
                // 0.5-2.5 V only when this is also true.
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 22, 18)) >= 0;
            }
        }

        public bool SupportsCalibration
        {
            get
            {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 12, 18)) >= 0;
            }
        }

        public bool SupportsContractPeriod
        {
            get
            {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 13, 53)) >= 0;
            }
        }

        public bool SupportsNewDINFlowUnits
        {
            get
            {
                // Besides the DIN flow closing lines, this flag decides whether
                // VolumeUnitsToString may send standard abbreviations, for AIN and DIN commands
                // alike; when it is false, cubic centimeters go out as "cc".
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 14, 48)) >= 0;
            }
        }

        public bool SupportsNewAINFlowUnits
        {
            get
            {
                // Gates every AIN volume, flow-rate and timebase unit setter, and moves the
                // expected AIN closing line to the Flowrate Units line.
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 16, 47)) >= 0;
            }
        }

        public bool SupportsLongerSampleInterval
        {
            get
            {
                // Raises SetSampleInterval's ceiling from 60000 ms to 3600000 ms.
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 16, 51)) >= 0;
            }
        }

        public bool SupportsDOUTPulse
        {
            get
            {
                // Below this level PulseDOUT returns NotSupported without sending.
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 22, 16)) >= 0;
            }
        }

        public bool SupportsCustomVolumeUnits
        {
            get
            {
                // Lets unmatched unit text be stored as shown, as CustomUnknown, by the parsers,
                // and sent as given by the string setters that allow it.
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 24, 19)) >= 0;
            }
        }

        /// <summary>
        /// Full read of sensor settings and readings. SensorShowParser handles each line, and
        /// success waits for the closing line chosen by hardware and firmware.
        /// </summary>
        public CommandStatus Refresh()
        {
            return ranger.SendCommand(new Command("sensor show", 5000, SensorShowParser, null));
        }

        /// <summary>
        /// Routes each "name: value" line of sensor show to the contract, AIN, DIN or DOUT parser.
        /// Lines without a colon are ignored.
        /// </summary>
        private void SensorShowParser(object sender, CommandLineEventArgs args)
        {
            // Splits on every ':', so components[1] holds only the text between the first and
            // second colon. Lines with no colon give one piece and are skipped before routing.
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2)
            {
                // Routing is by prefix alone. The sub-parsers repeat the split and work out the
                // channel number from the line themselves.
                if (args.Line.StartsWith("Contract"))
                {
                    SensorShowContractParser(sender, args);
                }
                else if (args.Line.StartsWith("AIN"))
                {
                    SensorShowAINParser(sender, args);
                }
                else if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                else if (args.Line.StartsWith("DOUT"))
                {
                    SensorShowDOUTParser(sender, args);
                }

                // The command is only marked successful when the last line expected for this
                // hardware and firmware arrives. The branches must follow the same order as the
                // firmware output, otherwise the command waits until its 5000 ms timeout.
                string last_point = "DOUT1 State:";
                // A2 card or DIN mount output ends with the AIN3 block: at Flowrate Units with the
                // newer AIN flow units, at Volume Units with older flow support, and at Scaled
                // without flow support.
                if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                {
                    if (SupportsAINFlow)
                    {
                        if (SupportsNewAINFlowUnits)
                        {
                            last_point = "AIN3 Flowrate Units:";
                        }
                        else
                        {
                            last_point = "AIN3 Volume Units:";
                        }
                    }
                    else
                    {
                        last_point = "AIN3 Scaled:";
                    }
                }
                else if (ranger.HWConfigIs3V)
                {
                    last_point = "AIN1 Sensor Power:";
                }
                else if (ranger.HWConfigHasHARTCard)
                {
                    if (SupportsDINFlow)
                    {
                        if (SupportsNewDINFlowUnits)
                        {
                            last_point = "DIN3 Flowrate Units:";
                        }
                        else
                        {
                            last_point = "DIN3 Timebase Units:";
                        }
                    }
                    else
                    {
                        last_point = "DIN3 Report on Change:";
                    }
                }
                else if (SupportsDOUTFailsafe)
                {
                    last_point = "DOUT1 Failsafe Timer:";
                }
                // Success is set on the closing line even though earlier lines were already
                // parsed, so that the whole block has been applied before the caller continues.
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        private void SensorShowContractParser(object sender, CommandLineEventArgs args)
        {
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2)
            {
                // string.Format with no placeholders returns its text unchanged, so these are
                // plain prefix tests on the contract field names.
                if (args.Line.StartsWith(string.Format("Contract Mode:")))
                {
                    CONTRACT_MODE mode;
                    // The mode is taken only when the text parses; TryParseContractMode's Daily
                    // fallback on failure is discarded.
                    if (TryParseContractMode(components[1].Trim(), out mode))
                    {
                        ContractMode = mode;
                    }
                }
                else if (args.Line.StartsWith(string.Format("Contract Hour:")))
                {
                    // A value that does not parse as an integer is ignored and the previous hour
                    // stays.
                    try {
                        // int.Parse accepts the space after the colon, so components[1] needs no
                        // Trim here. The value is stored without the 0..23 check that
                        // SetContractHour applies.
                        int hour = int.Parse(components[1]);
                        ContractHour = hour;
                    }
                    catch
                    {
                    }
                }
                else if (args.Line.StartsWith(string.Format("Contract Minute:")))
                {
                    try
                    {
                        int minute = int.Parse(components[1]);
                        ContractMinute = minute;
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void SensorShowAINParser(object sender, CommandLineEventArgs args)
        {
            // ain_id comes from the line's own AIN prefix, so one call can fill any channel.
            // RefreshAIN, the flow setters and the unit setters route their AIN lines through here
            // as well.
            uint ain_id;
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2)
            {
                if (args.Line.StartsWith("AIN1"))
                {
                    ain_id = AIN1;
                }
                else if (args.Line.StartsWith("AIN2"))
                {
                    ain_id = AIN2;
                }
                else if (args.Line.StartsWith("AIN3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                // Prefixes are rebuilt from the one-based name, so ain_id 0 builds "AIN1 Mode:"
                // and a line for another channel never matches this branch.
                if (args.Line.StartsWith(String.Format("AIN{0} Mode:", ain_id + 1)))
                {
                    // Any text not listed falls back to voltage mode. Both the old range form and
                    // the newer word form are understood.
                    switch (components[1].Trim())
                    {
                        default:
                        case "1-5 V":
                        case "Voltage":
                            AIN[ain_id].Mode = AIN_MODE.VOLTAGE_MODE;
                            break;
                        // Both spellings map to current mode; anything else, including an empty
                        // value, goes to voltage mode through the shared default case.
                        case "4-20 mA":
                        case "Current":
                            AIN[ain_id].Mode = AIN_MODE.CURRENT_MODE;
                            break;
                    }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Voltage Range:", ain_id + 1)))
                {
                    // The reply uses "V" rather than the "Volts" of the display labels. Unknown
                    // text is stored as 1-5 V, and the setter raises ModeChanged only if the value
                    // changed.
                    switch (components[1].Trim())
                    {
                        default:
                        case "1-5 V":
                            AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
                            break;
                        case "0-5 V":
                            AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
                            break;
                        case "0-10 V":
                            AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
                            break;
                        case "0-15 V":
                            AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
                            break;
                        case "0.5-2.5 V":
                            AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5;
                            break;
                    }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Pressure Span:", ain_id + 1)))
                {
                    try
                    {
                        // Any parse failure, such as a decimal or negative span, is caught and
                        // leaves the previous span.
                        AIN[ain_id].PressureSpan_psi = uint.Parse(components[1].Replace("psi", "").Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Pressure Units:", ain_id + 1)))
                {
                    PRESSURE_UNITS pressure_units;
                    // TryParsePressureUnits always returns true, so an unknown label here stores
                    // psi.
                    if (AIN_Config.TryParsePressureUnits(components[1].Trim(), out pressure_units))
                    {
                        AIN[ain_id].PressureUnits = pressure_units;
                    }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Scale Low:", ain_id + 1)))
                {
                    try
                    {
                        // InvariantCulture keeps '.' as the decimal point whatever the host's
                        // regional settings, matching the G9 invariant text the setters send.
                        AIN[ain_id].ScaleLow = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Scale High:", ain_id + 1)))
                {
                    try
                    {
                        AIN[ain_id].ScaleHigh = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Scale Adjust:", ain_id + 1)))
                {
                    try
                    {
                        AIN[ain_id].ScaleAdjust = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Scale Units:", ain_id + 1)))
                {
                    // Stored with "^3" turned into "³" so that displayed units match the UTF-8
                    // constants whatever the firmware printed.
                    AIN[ain_id].ScaleUnits = components[1].Trim().Replace("^3", "³");
                    // When flow is enabled on this input, scale units read as "volume/timebase".
                    // The two halves are parsed separately, and a piece that fails to parse leaves
                    // the previous value untouched.
                    if (ranger.EdgeNode.AINFlowEnabled(ain_id))
                    {
                        // Splits the original text, not the ³ form stored above, so "ft^3/sec"
                        // gives "ft^3", parsed as CubicFeet, and "sec", parsed as Second. Text
                        // without '/' gives one piece and nothing is parsed. Only the enums
                        // change; the matching unit strings keep their values.
                        String[] unit_strings = components[1].Trim().Split(new char[] { '/' });
                        if (unit_strings.Length >= 2)
                        {
                            Sensor.VOLUME_UNITS vol_units;
                            Sensor.TIMEBASE_UNITS time_units;
                            if (TryParseVolumeUnits(unit_strings[0], Sensor.VOLUME_UNITS.CubicFeet, out vol_units))
                            {
                                AIN[ain_id].FlowRateVolumeUnits = vol_units;
                            }
                            if (TryParseTimebaseUnits(unit_strings[1], Sensor.TIMEBASE_UNITS.Second, out time_units))
                            {
                                AIN[ain_id].TimebaseUnits = time_units;
                            }
                        }
                    }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Specific Gravity:", ain_id + 1)))
                {
                    try
                    {
                        AIN[ain_id].SpecificGravity = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Zero Offset:", ain_id + 1)))
                {
                    // For "0.25 psi", the first token 0.25 becomes ZeroOffset and the text after
                    // the first space becomes the units. An empty value leaves values empty, the
                    // parse throws, and the units are reset to empty.
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ZeroOffset = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                    if (values.Length >= 2)
                    {
                        // Units are everything after the first space of the trimmed value, so
                        // multi-word units survive intact.
                        AIN[ain_id].ZeroOffsetUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                    }
                    else
                    {
                        AIN[ain_id].ZeroOffsetUnits = "";
                    }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Gain:", ain_id + 1)))
                {
                    // Only the leading number is kept; any text after it is ignored.
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].CalibrationGain = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Offset:", ain_id + 1)))
                {
                    // Same pattern as the zero offset: number first, the remainder after the first
                    // space as units, or empty units when the value has a single token.
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].CalibrationOffset = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                    if (values.Length >= 2)
                    {
                        AIN[ain_id].CalibrationOffsetUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                    }
                    else
                    {
                        AIN[ain_id].CalibrationOffsetUnits = "";
                    }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Alarm Low State:", ain_id + 1)))
                {
                    // Only the exact text "Enabled" turns the alarm on; any other value, such as
                    // "Disabled", turns it off.
                    AIN[ain_id].AlarmLowEnabled = (components[1].Trim() == "Enabled");
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Alarm Low:", ain_id + 1)))
                {
                    try
                    {
                        // Threshold stored as parsed, in scaled units. It has no effect on
                        // AlarmLowActive unless AlarmLowEnabled is true.
                        AIN[ain_id].AlarmLowThreshold = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Alarm High State:", ain_id + 1)))
                {
                    AIN[ain_id].AlarmHighEnabled = (components[1].Trim() == "Enabled");
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Alarm High:", ain_id + 1)))
                {
                    try
                    {
                        AIN[ain_id].AlarmHighThreshold = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Raw:", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        // Number and units share one try block, so if the number fails, RawUnits
                        // keeps its old text too.
                        AIN[ain_id].Raw = float.Parse(values[0], CultureInfo.InvariantCulture);
                        AIN[ain_id].RawUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Scaled:", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        // Kept apart from the units step below, so a bad number still lets
                        // ScaledUnits update. ScaledUnits is reset to empty when the value has
                        // only one token.
                        AIN[ain_id].Scaled = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                    if (values.Length >= 2)
                    {
                        AIN[ain_id].ScaledUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    else
                    {
                        AIN[ain_id].ScaledUnits = "";
                    }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Minimum:", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ScaledMinimum = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Maximum:", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ScaledMaximum = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Average:", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ScaledAverage = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Flow Total:", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].FlowTotal = float.Parse(values[0], CultureInfo.InvariantCulture);
                        // AIN flow units get '-' turned into '·' so they match the acre constants.
                        // DIN flow units instead get "^3" turned into "³".
                        AIN[ain_id].FlowTotalUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("-", "·");
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Flow This Period:", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        // Period figures follow the flow-total handling: a failed number also
                        // skips the units in the same try block.
                        AIN[ain_id].FlowThisPeriod = float.Parse(values[0], CultureInfo.InvariantCulture);
                        AIN[ain_id].FlowThisPeriodUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("-", "·");
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Flow Last Period:", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].FlowLastPeriod = float.Parse(values[0], CultureInfo.InvariantCulture);
                        AIN[ain_id].FlowLastPeriodUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("-", "·");
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Volume Units:", ain_id + 1)))
                {
                    VOLUME_UNITS units;
                    // Three outcomes. A recognised unit stores the enum and its long label, so
                    // "ac-ft" is stored as "acre feet (ac·ft)". Unknown text on custom-capable
                    // firmware stores CustomUnknown and the text as shown. Otherwise both values
                    // stay unchanged.
                    if (TryParseVolumeUnits(components[1].Trim(), VOLUME_UNITS.AcreFeet, out units))
                    {
                        AIN[ain_id].VolumeUnits = units;
                        AIN[ain_id].VolumeUnitsString = getVolumeString(AIN[ain_id].VolumeUnits, VOLUME_UNITS.AcreFeet);
                    }
                    else if (SupportsCustomVolumeUnits)
                    {
                        AIN[ain_id].VolumeUnits = VOLUME_UNITS.CustomUnknown;
                        AIN[ain_id].VolumeUnitsString = components[1].Trim();
                    }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Timebase Units:", ain_id + 1)))
                {
                    TIMEBASE_UNITS units;
                    // Timebase units have no custom fallback, so unknown text leaves both values
                    // as they were.
                    if (TryParseTimebaseUnits(components[1].Trim(), TIMEBASE_UNITS.Second, out units))
                    {
                        AIN[ain_id].TimebaseUnits = units;
                        AIN[ain_id].TimebaseUnitsString = getTimebaseString(AIN[ain_id].TimebaseUnits, TIMEBASE_UNITS.Second);
                    }
                }
                else if (args.Line.StartsWith(String.Format("AIN{0} Flowrate Units:", ain_id + 1)))
                {
                    VOLUME_UNITS units;
                    // Same three outcomes as volume units, with CubicFeet as the label fallback.
                    if (TryParseVolumeUnits(components[1].Trim(), VOLUME_UNITS.CubicFeet, out units))
                    {
                        AIN[ain_id].FlowRateVolumeUnits = units;
                        AIN[ain_id].FlowRateVolumeUnitsString = getVolumeString(AIN[ain_id].FlowRateVolumeUnits, VOLUME_UNITS.CubicFeet);
                    }
                    else if (SupportsCustomVolumeUnits)
                    {
                        AIN[ain_id].FlowRateVolumeUnits = VOLUME_UNITS.CustomUnknown;
                        AIN[ain_id].FlowRateVolumeUnitsString = components[1].Trim();
                    }
                }
                else if (args.Line.StartsWith("AIN1 Sensor On Time:"))
                {
                    try
                    {
                        // "Always On" is stored as an on time of -1, the same value
                        // SetSensorAlwaysOn sends.
                        if (components[1].Trim() == "Always On")
                        {
                            SensorAlwaysOn = true;
                            SensorOnTime_ms = -1;
                        }
                        else
                        {
                            SensorAlwaysOn = false;
                            // For "2000 msec" the suffix is removed and 2000 stored. A parse
                            // failure keeps the earlier on time, while SensorAlwaysOn has already
                            // been cleared.
                            SensorOnTime_ms = int.Parse(components[1].Replace("msec", "").Trim());
                        }
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("AIN1 Sample Interval:"))
                {
                    try
                    {
                        // "Disabled" maps to 0; otherwise "30000 msec" yields 30000. A negative or
                        // non-numeric value throws and is ignored.
                        if (components[1].Trim() == "Disabled")
                        {
                            SampleInterval_ms = 0;
                        }
                        else
                        {
                            SampleInterval_ms = uint.Parse(components[1].Replace("msec", "").Trim());
                        }
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("AIN1 Sensor Voltage:"))
                {
                    try
                    {
                        // Every 'V' is removed before parsing, so "18 V" gives 18.
                        SensorVoltage = uint.Parse(components[1].Replace("V", "").Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("AIN1 Sensor Power Manual Control:"))
                {
                    // The first token says whether the manual override is On. The timeout is the
                    // second-to-last token in seconds. The sync time is stamped on every such
                    // line, so the remaining time can be counted down locally.
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Any first token other than "On" clears the override, and in that case the
                    // stored timeout is left untouched.
                    SensorPowerOverrideOn = (values[0].Trim() == "On");
                    if (SensorPowerOverrideOn)
                    {
                        try
                        {
                            // A failed timeout parse keeps the previous timeout, while the
                            // override flag and sync time are still updated.
                            SensorPowerOverrideTimeout = new TimeSpan(0, 0, int.Parse(values[values.Length - 2].Trim()));
                        }
                        catch { }
                    }
                    SensorPowerOverrideTimeoutLastSynced = DateTime.Now;
                }
                else if (args.Line.StartsWith("AIN1 Sensor Power:"))
                {
                    try
                    {
                        // Both "Always On" and "On" count as powered; any other text means off.
                        if (components[1].Trim() == "Always On")
                        {
                            SensorPowerOn = true;
                        }
                        else
                        {
                            SensorPowerOn = (components[1].Trim() == "On");
                        }
                    }
                    catch { }
                }
            }
        }

        private void SensorShowDINParser(object sender, CommandLineEventArgs args)
        {
            // Counterpart of the AIN show parser for the three DIN channels, keyed on the line's
            // own DINn prefix and called by the DIN setter parsers too.
            uint din_id;
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2)
            {
                if (args.Line.StartsWith("DIN1"))
                {
                    din_id = DIN1;
                }
                else if (args.Line.StartsWith("DIN2"))
                {
                    din_id = DIN2;
                }
                else if (args.Line.StartsWith("DIN3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }
                if (args.Line.StartsWith(String.Format("DIN{0} State:", din_id + 1)))
                {
                    try
                    {
                        // Convert.ToBoolean on an int is true for any nonzero value, so "1" gives
                        // true and "0" false. A non-integer leaves State unchanged.
                        DIN[din_id].State = Convert.ToBoolean(int.Parse(components[1].Trim()));
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Count:", din_id + 1)))
                {
                    try
                    {
                        // No event here; CountReported is raised only on the report-run path.
                        DIN[din_id].Count = ulong.Parse(components[1].Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Avg Freq:", din_id + 1)))
                {
                    try
                    {
                        // Every "Hz" is removed and invariant culture applied, so "12.5 Hz" gives
                        // 12.5.
                        DIN[din_id].AverageFrequency = float.Parse(components[1].Replace("Hz", "").Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Inst Freq:", din_id + 1)))
                {
                    try
                    {
                        DIN[din_id].InstantaneousFrequency = float.Parse(components[1].Replace("Hz", "").Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Debounce Delay:", din_id + 1)))
                {
                    try
                    {
                        // For "50 msec" the stored delay is 50.
                        DIN[din_id].DebounceDelay_msec = uint.Parse(components[1].Replace("msec", "").Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Report on Change:", din_id + 1)))
                {
                    // Exact "Enabled" means true; anything else means false.
                    DIN[din_id].ReportOnChange = (components[1].Trim() == "Enabled");
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Flow Total:", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].FlowTotal = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        // DIN unit text has ^3 widened to ³, so "ft^3" shows as "ft³". Unlike the
                        // AIN flow lines, '-' is kept as it is.
                        DIN[din_id].FlowTotalUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Flow This Period:", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].FlowThisPeriod = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        DIN[din_id].FlowThisPeriodUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Flow Last Period:", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].FlowLastPeriod = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        DIN[din_id].FlowLastPeriodUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Avg Flow Rate:", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].AverageFlowRate = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        // Both rate lines write FlowRateUnits, so the later of the two decides the
                        // units.
                        DIN[din_id].FlowRateUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Inst Flow Rate:", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].InstantaneousFlowRate = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        DIN[din_id].FlowRateUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} KFactor Count:", din_id + 1)))
                {
                    try
                    {
                        // Parsed as a bare number, with no unit suffix removed first.
                        DIN[din_id].KFactor = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} KFactor Units:", din_id + 1)))
                {
                    VOLUME_UNITS units;
                    // The value must be a bare unit such as "gal". On success the string is
                    // rebuilt as "pulses/" plus the abbreviation, "pulses/gal". Custom text is
                    // stored as shown, without a prefix being added.
                    if (TryParseVolumeUnits(components[1].Trim(), VOLUME_UNITS.Gallons, out units))
                    {
                        DIN[din_id].KFactorUnits = units;
                        DIN[din_id].KFactorUnitsString = DIN_Config.STRING_PULSES + getVolumeAbbrevString(DIN[din_id].KFactorUnits, VOLUME_UNITS.Gallons);
                    }
                    else if (SupportsCustomVolumeUnits)
                    {
                        DIN[din_id].KFactorUnits = VOLUME_UNITS.CustomUnknown;
                        DIN[din_id].KFactorUnitsString = components[1].Trim();
                    }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Volume Units:", din_id + 1)))
                {
                    VOLUME_UNITS units;
                    // Same pattern as K-factor units, but with the long label: "L" is stored as
                    // "liters (L)".
                    if (TryParseVolumeUnits(components[1].Trim(), VOLUME_UNITS.Gallons, out units))
                    {
                        DIN[din_id].VolumeUnits = units;
                        DIN[din_id].VolumeUnitsString = getVolumeString(DIN[din_id].VolumeUnits, VOLUME_UNITS.Gallons);
                    }
                    else if (SupportsCustomVolumeUnits)
                    {
                        DIN[din_id].VolumeUnits = VOLUME_UNITS.CustomUnknown;
                        DIN[din_id].VolumeUnitsString = components[1].Trim();
                    }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Timebase Units:", din_id + 1)))
                {
                    TIMEBASE_UNITS units;
                    // No custom fallback for timebase units, so unknown text is ignored.
                    if (TryParseTimebaseUnits(components[1].Trim(), TIMEBASE_UNITS.Second, out units))
                    {
                        DIN[din_id].TimebaseUnits = units;
                        DIN[din_id].TimebaseUnitsString = getTimebaseString(DIN[din_id].TimebaseUnits, TIMEBASE_UNITS.Second);
                    }
                }
                else if (args.Line.StartsWith(String.Format("DIN{0} Flowrate Units:", din_id + 1)))
                {
                    VOLUME_UNITS units;
                    // Falls back to Gallons for the label lookup, the DIN flow-rate default.
                    if (TryParseVolumeUnits(components[1].Trim(), VOLUME_UNITS.Gallons, out units))
                    {
                        DIN[din_id].FlowRateVolumeUnits = units;
                        DIN[din_id].FlowRateVolumeUnitsString = getVolumeString(DIN[din_id].FlowRateVolumeUnits, VOLUME_UNITS.Gallons);
                    }
                    else if (SupportsCustomVolumeUnits)
                    {
                        DIN[din_id].FlowRateVolumeUnits = VOLUME_UNITS.CustomUnknown;
                        DIN[din_id].FlowRateVolumeUnitsString = components[1].Trim();
                    }
                }
            }
        }

        private void SensorShowDOUTParser(object sender, CommandLineEventArgs args)
        {
            // Only DOUT1 exists, so any other DOUT prefix ends parsing here.
            uint dout_id;
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2)
            {
                if (args.Line.StartsWith("DOUT1"))
                {
                    dout_id = DOUT1;
                }
                else
                {
                    return;
                }
                if (args.Line.StartsWith(String.Format("DOUT{0} State:", dout_id + 1)))
                {
                    try
                    {
                        DOUT[dout_id].State = Convert.ToBoolean(int.Parse(components[1].Trim()));
                    }
                    catch { }
                }
                else if (args.Line.StartsWith(String.Format("DOUT{0} Failsafe Timer:", dout_id + 1)))
                {
                    try
                    {
                        // Every "sec" is removed, so "300 sec" gives 300, which
                        // FailsafeTimerString then shows as "5 Minutes".
                        DOUT[dout_id].FailsafeTimer_sec = uint.Parse(components[1].Replace(TIMEBASE_STRING_ABBREV_SECOND, "").Trim());
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// ain_id and din_id arguments here and below are zero-based, while the command text uses
        /// one-based channel numbers.
        /// </summary>
        public CommandStatus RefreshDIN(uint din_id)
        {
            // Out-of-range channels return InvalidArgument without sending. The command text is
            // one-based, so din_id 0 sends "sensor din1".
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0}", din_id + 1), 5000, SensorDINParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// The channel comes from the command text, not the output line, so lines for other DIN
        /// channels are still parsed into their own slots but never complete this command.
        /// </summary>
        private void SensorDINParser(object sender, CommandLineEventArgs args)
        {
            // The exact type test skips senders that are not a Command, subclasses included. The
            // command text then tells which channel was asked for.
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                // Prefix tests on the command text, so "sensor din1" matches however the rest of
                // the command continues.
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                // Here the closing line depends on firmware only, not hardware: Report on Change
                // without DIN flow, Timebase Units with older flow, and Flowrate Units with the
                // newer flow units.
                string last_point = String.Format("DIN{0} Report on Change:", din_id + 1);
                if (SupportsDINFlow)
                {
                    if (SupportsNewDINFlowUnits)
                    {
                        last_point = String.Format("DIN{0} Flowrate Units:", din_id + 1);
                    }
                    else
                    {
                        last_point = String.Format("DIN{0} Timebase Units:", din_id + 1);
                    }
                }
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }
        /// <summary>
        /// Reads one AIN block; an ain_id of 3 or more is refused before sending.
        /// </summary>
        public CommandStatus RefreshAIN(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0}", ain_id + 1), 5000, SensorAINParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorAINParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("AIN"))
                {
                    SensorShowAINParser(sender, args);
                }
                // The closing line of an AIN block depends on hardware and firmware: 3 V units end
                // at Average, and flow-capable firmware ends at the unit lines.
                String last_point = String.Format("AIN{0} Scaled:", ain_id + 1);
                // The hardware check comes before the firmware checks, so a 3V unit closes at
                // Average even on flow-capable firmware. Otherwise Scaled closes the block when
                // AIN flow is not supported.
                if (ranger.HWConfigIs3V)
                {
                    last_point = String.Format("AIN{0} Average:", ain_id + 1);
                }
                else if (SupportsAINFlow)
                {
                    if (SupportsNewAINFlowUnits)
                    {
                        last_point = String.Format("AIN{0} Flowrate Units:", ain_id + 1);
                    }
                    else
                    {
                        last_point = String.Format("AIN{0} Volume Units:", ain_id + 1);
                    }
                }
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetAINFlowTotal(uint ain_id, float flow_total)
        {
            if (ain_id < NUM_AIN)
            {
                // "G9" with invariant culture gives up to nine significant digits, enough to carry
                // a float value exactly, with '.' as decimal point; 1234.5 is sent as "1234.5".
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} flow set ", ain_id + 1) + flow_total.ToString("G9", CultureInfo.InvariantCulture), 5000, SensorAINFlowParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus ResetAINFlowTotal(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                // Reset and set share SensorAINFlowParser, which stores any AIN lines in the reply
                // and completes on this channel's Flow Total line.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} flow reset ", ain_id + 1), 5000, SensorAINFlowParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorAINFlowParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("AIN"))
                {
                    SensorShowAINParser(sender, args);
                }
                string last_point = String.Format("AIN{0} Flow Total:", ain_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus ResetAINFlowThis(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                // The this-period and last-period resets share one parser, which completes on
                // whichever period line comes first.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} flow reset this ", ain_id + 1), 5000, SensorAINFlowResetParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus ResetAINFlowLast(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} flow reset last ", ain_id + 1), 5000, SensorAINFlowResetParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorAINFlowResetParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("AIN"))
                {
                    SensorShowAINParser(sender, args);
                }
                // Either the this-period line or the last-period line completes the reset, since
                // the same parser serves both commands.
                string reset_this_point = String.Format("AIN{0} Flow This Period:", ain_id + 1);
                if (args.Line.StartsWith(reset_this_point))
                {
                    args.Success = true;
                    return;
                }
                string last_point = String.Format("AIN{0} Flow Last Period:", ain_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Accepts only the display labels used by VoltageRangeString; anything else is rejected
        /// before sending.
        /// </summary>
        public CommandStatus SetAINVoltageRange(uint ain_id, string range_string)
        {
            // Checks firmware first, then the channel, then the label. The label becomes the enum,
            // and the enum overload repeats the firmware and channel checks.
            if (SupportsAINRange)
            {
                if (ain_id < NUM_AIN)
                {
                    VOLTAGE_RANGE range;
                    switch (range_string)
                    {
                        case "1-5 Volts":
                            range = VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
                            break;
                        case "0-5 Volts":
                            range = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
                            break;
                        case "0-10 Volts":
                            range = VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
                            break;
                        case "0-15 Volts":
                            range = VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
                            break;
                        case "0.5-2.5 Volts":
                            range = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5;
                            break;
                        default:
                            return CommandStatus.InvalidArgument;
                    }
                    return SetAINVoltageRange(ain_id, range);
                }
                return CommandStatus.InvalidArgument;
            }
            return CommandStatus.NotSupported;
        }

        /// <summary>
        /// The three newer ranges also need the later firmware. Otherwise NotSupported is returned
        /// without sending.
        /// </summary>
        public CommandStatus SetAINVoltageRange(uint ain_id, VOLTAGE_RANGE range)
        {
            if (SupportsAINRange)
            {
                if (ain_id < NUM_AIN)
                {
                    string str;
                    // The enum goes out in the firmware's short form, such as "0-10 V", the same
                    // text the show parser reads back.
                    switch (range)
                    {
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_1_5:
                            str = "1-5 V";
                            break;
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_0_15:
                            str = "0-15 V";
                            break;
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5:
                            if (!SupportsAllAINVoltageRanges)
                            {
                                return CommandStatus.NotSupported;
                            }
                            str = "0-5 V";
                            break;
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_0_10:
                            if (!SupportsAllAINVoltageRanges)
                            {
                                return CommandStatus.NotSupported;
                            }
                            str = "0-10 V";
                            break;
                        case VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5:
                            if (!SupportsAllAINVoltageRanges)
                            {
                                return CommandStatus.NotSupported;
                            }
                            str = "0.5-2.5 V";
                            break;
                        default:
                            return CommandStatus.InvalidArgument;
                    }
                    // For ain_id 1 and VOLTAGE_RANGE_0_10, the command text is sensor ain2 range
                    // "0-10 V".
                    return ranger.SendCommand(new Command(String.Format("sensor ain{0} range \"", ain_id + 1) + str + "\"", 5000, SensorVoltageRangeParser, null));
                }
                return CommandStatus.InvalidArgument;
            }
            return CommandStatus.NotSupported;
        }

        public CommandStatus SetAINVoltageRangeFactoryDefault(uint ain_id)
        {
            if (SupportsAINRange)
            {
                if (ain_id < NUM_AIN)
                {
                    // Factory reset uses the same parser, so the reply's Voltage Range line
                    // updates the stored range.
                    return ranger.SendCommand(new Command(String.Format("sensor ain{0} range factory_reset", ain_id + 1), 5000, SensorVoltageRangeParser, null));
                }
                return CommandStatus.InvalidArgument;
            }
            return CommandStatus.NotSupported;
        }

        /// <summary>
        /// The channel comes from the command text. A Voltage Range or Current Range line for that
        /// channel completes the command.
        /// </summary>
        private void SensorVoltageRangeParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }

                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2)
                {
                    if (args.Line.StartsWith(String.Format("AIN{0} Voltage Range:", ain_id + 1)))
                    {
                        switch (components[1].Trim())
                        {
                            default:
                            case "1-5 V":
                                AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
                                break;
                            case "0-5 V":
                                AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
                                break;
                            case "0-10 V":
                                AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
                                break;
                            case "0-15 V":
                                AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
                                break;
                            case "0.5-2.5 V":
                                AIN[ain_id].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5;
                                break;
                        }
                        // Any line reporting the voltage range completes the command. An
                        // unrecognised range is stored as 1-5 V.
                        args.Success = true;
                    }
                    else if (args.Line.StartsWith(String.Format("AIN{0} Current Range:", ain_id + 1)))
                    {
                        // A current range line also completes the command, but nothing is stored
                        // from it.
                        args.Success = true;
                    }
                }
            }
        }

        public CommandStatus SetAINScaleUnits(uint ain_id, String units)
        {
            if (ain_id < NUM_AIN)
            {
                // Null or empty units request the factory default instead of sending an empty
                // string.
                if (String.IsNullOrEmpty(units))
                {
                    return SetAINScaleUnitsFactoryDefault(ain_id);
                }
                else if (units.Length <= Sensor.MAX_SCALE_UNITS_LENGTH)
                {
                    // Without UTF-8 support, ³ is sent as ^3; the reply parser turns ^3 back into
                    // ³ when storing.
                    if (!ranger.SupportsUTF8Characters)
                    {
                        units = units.Replace("³", "^3");
                    }
                    // Units are quoted, so "gal/min" on AIN1 is sent as sensor ain1 scale units
                    // "gal/min".
                    return ranger.SendCommand(new Command(String.Format("sensor ain{0} scale units \"", ain_id + 1) + units + "\"", 5000, SensorUnitsParser, null));
                }
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINScaleUnitsFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} scale units factory_reset", ain_id + 1), 5000, SensorUnitsParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Stores only the Scale Units line and does not go through the show parser, so the flow
        /// units that the show path takes from scale units are not updated here.
        /// </summary>
        private void SensorUnitsParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1")) {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2")) {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3")) {
                    ain_id = AIN3;
                }
                else {
                    return;
                }
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2 && args.Line.StartsWith(String.Format("AIN{0} Scale Units:", ain_id + 1)))
                {
                    try
                    {
                        // Trim and Replace do not throw on the non-null split piece, so success
                        // follows whenever the line matches.
                        AIN[ain_id].ScaleUnits = components[1].Trim().Replace("^3", "³");
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        public CommandStatus SetAINScaleLow(uint ain_id, float low)
        {
            if (ain_id < NUM_AIN)
            {
                // A float such as 0.1f goes out as its G9 text "0.100000001", because nine digits
                // expose the float's binary value.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} scale low ", ain_id + 1) + low.ToString("G9", CultureInfo.InvariantCulture), 5000, SensorScaleLowParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINScaleLowFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} scale low factory_reset", ain_id + 1), 5000, SensorScaleLowParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Every dedicated setter parser follows one pattern: find the channel from the command
        /// text, then complete only on its own line, and only if the value parses.
        /// </summary>
        private void SensorScaleLowParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2 && args.Line.StartsWith(String.Format("AIN{0} Scale Low:", ain_id + 1)))
                {
                    try
                    {
                        // If the number fails to parse, Success stays unset and the stored value
                        // is unchanged.
                        AIN[ain_id].ScaleLow = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        public CommandStatus SetAINScaleHigh(uint ain_id, float high)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} scale high ", ain_id + 1) + high.ToString("G9", CultureInfo.InvariantCulture), 5000, SensorScaleHighParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINScaleHighFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} scale high factory_reset", ain_id + 1), 5000, SensorScaleHighParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorScaleHighParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2 && args.Line.StartsWith(String.Format("AIN{0} Scale High:", ain_id + 1)))
                {
                    try
                    {
                        AIN[ain_id].ScaleHigh = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        public CommandStatus SetAINScaleAdjust(uint ain_id, float adjust)
        {
            if (ain_id < NUM_AIN)
            {
                // Adjust is sent as G9 invariant text, like scale low and high.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} scale adjust ", ain_id + 1) + adjust.ToString("G9", CultureInfo.InvariantCulture), 5000, SensorScaleAdjustParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINScaleAdjustFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} scale adjust factory_reset", ain_id + 1), 5000, SensorScaleAdjustParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorScaleAdjustParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2 && args.Line.StartsWith(String.Format("AIN{0} Scale Adjust:", ain_id + 1)))
                {
                    try
                    {
                        AIN[ain_id].ScaleAdjust = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        public CommandStatus SetAINSpecificGravity(uint ain_id, float specific_gravity)
        {
            if (ain_id < NUM_AIN)
            {
                // The command word is spec_grav. 1.03f is sent as "1.02999997", its G9 invariant
                // text.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} spec_grav ", ain_id + 1) + specific_gravity.ToString("G9", CultureInfo.InvariantCulture), 5000, SensorSpecGravParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINSpecificGravityFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} spec_grav factory_reset", ain_id + 1), 5000, SensorSpecGravParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorSpecGravParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2 && args.Line.StartsWith(String.Format("AIN{0} Specific Gravity:", ain_id + 1)))
                {
                    try
                    {
                        AIN[ain_id].SpecificGravity = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Returns InvalidArgument both for a bad channel and for unrecognised unit text.
        /// </summary>
        public CommandStatus SetAINVolumeUnits(uint ain_id, string units_string)
        {
            // Unlike the flow-rate setter, unrecognised text is not sent as given: it returns
            // InvalidArgument even on custom-capable firmware.
            if (ain_id < NUM_AIN)
            {
                if (SupportsNewAINFlowUnits)
                {
                    VOLUME_UNITS units;
                    if (TryParseVolumeUnits(units_string, VOLUME_UNITS.AcreFeet, out units))
                    {
                        return SetAINVolumeUnits(ain_id, units);
                    }
                }
                else
                {
                    return CommandStatus.NotSupported;
                }
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINVolumeUnits(uint ain_id, VOLUME_UNITS units)
        {
            if (ain_id < NUM_AIN)
            {
                if (SupportsNewAINFlowUnits)
                {
                    // SupportsNewDINFlowUnits decides whether standard abbreviations like cm³ are
                    // sent. Otherwise "cc" is used for AIN units too.
                    return ranger.SendCommand(new Command(String.Format("sensor ain{0} volume_units \"", ain_id + 1) + VolumeUnitsToString(units, VOLUME_UNITS.AcreFeet, ranger.SupportsUTF8Characters, SupportsNewDINFlowUnits) + "\"", 5000, SensorAINVolumeUnitsParser, null));
                }
                return CommandStatus.NotSupported;
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINVolumeUnitsFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                if (SupportsNewAINFlowUnits)
                {
                    return ranger.SendCommand(new Command(String.Format("sensor ain{0} volume_units factory_reset", ain_id + 1), 5000, SensorAINVolumeUnitsParser, null));
                }
                return CommandStatus.NotSupported;
            }
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Stores every AIN line of the reply through the show parser and completes on this
        /// channel's Volume Units line.
        /// </summary>
        private void SensorAINVolumeUnitsParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("AIN"))
                {
                    SensorShowAINParser(sender, args);
                }
                string last_point = String.Format("AIN{0} Volume Units:", ain_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetAINFlowRateVolumeUnits(uint ain_id, string units_string)
        {
            if (ain_id < NUM_AIN)
            {
                if (SupportsNewAINFlowUnits)
                {
                    VOLUME_UNITS units;
                    if (TryParseVolumeUnits(units_string, VOLUME_UNITS.CubicFeet, out units))
                    {
                        return SetAINFlowRateVolumeUnits(ain_id, units);
                    }
                    // Text not recognised as a known unit is sent verbatim, quoted, when custom
                    // units are supported. Otherwise the call returns InvalidArgument.
                    if (SupportsCustomVolumeUnits)
                    {
                        // Custom text is sent exactly as given, without the ASCII substitution of
                        // VolumeUnitsToString and without any length check.
                        return ranger.SendCommand(new Command(String.Format("sensor ain{0} flowrate_units \"", ain_id + 1) + units_string + "\"", 5000, SensorAINFlowrateUnitsParser, null));
                    }
                }
                else
                {
                    return CommandStatus.NotSupported;
                }
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINFlowRateVolumeUnits(uint ain_id, VOLUME_UNITS units)
        {
            if (ain_id < NUM_AIN)
            {
                if (SupportsNewAINFlowUnits)
                {
                    // AIN flow-rate units use CubicFeet as the fallback abbreviation for unlisted
                    // enum values.
                    return ranger.SendCommand(new Command(String.Format("sensor ain{0} flowrate_units \"", ain_id + 1) + VolumeUnitsToString(units, VOLUME_UNITS.CubicFeet, ranger.SupportsUTF8Characters, SupportsNewDINFlowUnits) + "\"", 5000, SensorAINFlowrateUnitsParser, null));
                }
                return CommandStatus.NotSupported;
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINFlowRateVolumeUnitsFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                if (SupportsNewAINFlowUnits)
                {
                    return ranger.SendCommand(new Command(String.Format("sensor ain{0} flowrate_units factory_reset", ain_id + 1), 5000, SensorAINFlowrateUnitsParser, null));
                }
                return CommandStatus.NotSupported;
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorAINFlowrateUnitsParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("AIN"))
                {
                    SensorShowAINParser(sender, args);
                }
                string last_point = String.Format("AIN{0} Flowrate Units:", ain_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetAINTimebaseUnits(uint ain_id, string units_string)
        {
            if (ain_id < NUM_AIN)
            {
                if (SupportsNewAINFlowUnits)
                {
                    TIMEBASE_UNITS units;
                    if (TryParseTimebaseUnits(units_string, TIMEBASE_UNITS.Second, out units))
                    {
                        return SetAINTimebaseUnits(ain_id, units);
                    }
                }
                else
                {
                    return CommandStatus.NotSupported;
                }
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINTimebaseUnits(uint ain_id, TIMEBASE_UNITS units)
        {
            if (ain_id < NUM_AIN)
            {
                if (SupportsNewAINFlowUnits)
                {
                    // Sent quoted. TimebaseUnitsToString gives an empty string for an unlisted
                    // value, which would go out as empty quotes.
                    return ranger.SendCommand(new Command(String.Format("sensor ain{0} timebase_units \"", ain_id + 1) + TimebaseUnitsToString(units) + "\"", 5000, SensorAINTimebaseUnitsParser, null));
                }
                return CommandStatus.NotSupported;
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINTimebaseUnitsFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                if (SupportsNewAINFlowUnits)
                {
                    return ranger.SendCommand(new Command(String.Format("sensor ain{0} timebase_units factory_reset", ain_id + 1), 5000, SensorAINTimebaseUnitsParser, null));
                }
                return CommandStatus.NotSupported;
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorAINTimebaseUnitsParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("AIN"))
                {
                    SensorShowAINParser(sender, args);
                }
                string last_point = String.Format("AIN{0} Timebase Units:", ain_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Accepts the exact unit labels of PressureUnitsString; anything else is rejected.
        /// </summary>
        public CommandStatus SetPressureUnits(String units_string)
        {
            // Accepts exactly the labels of PressureUnitsString, unlike TryParsePressureUnits,
            // which turns unknown text into psi.
            PRESSURE_UNITS pressure_units;
            switch (units_string)
            {
                case "psi":
                    pressure_units = PRESSURE_UNITS.PoundsPerSquareInch;
                    break;
                case "bar":
                    pressure_units = PRESSURE_UNITS.Bar;
                    break;
                case "kPa":
                    pressure_units = PRESSURE_UNITS.Kilopascals;
                    break;
                case "inH₂O":
                    pressure_units = PRESSURE_UNITS.InchesH2O;
                    break;
                case "ftH₂O":
                    pressure_units = PRESSURE_UNITS.FeetH2O;
                    break;
                case "oz/in²":
                    pressure_units = PRESSURE_UNITS.OuncePerSquareInch;
                    break;
                case "Custom":
                    pressure_units = PRESSURE_UNITS.Custom;
                    break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            return SetPressureUnits(pressure_units);
        }

        public CommandStatus SetPressureUnits(PRESSURE_UNITS units)
        {
            // Unlisted enum values map to "psi" through the shared default case.
            string str_units = AIN_Config.PressureUnitsToString(units);

            // Pressure units always apply to AIN1.
            return ranger.SendCommand(new Command("sensor ain1 pressure units " + str_units, 5000, SensorPressureUnitsParser, null));
        }

        public CommandStatus SetPressureUnitsFactoryDefault()
        {
            return ranger.SendCommand(new Command("sensor ain1 pressure units factory_reset", 5000, SensorPressureUnitsParser, null));
        }

        private void SensorPressureUnitsParser(object sender, CommandLineEventArgs args)
        {
            // Although these commands always name ain1, the channel is still read from the command
            // text, so replies for other channels cannot complete them.
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                String[] components = args.Line.Split(new char[] { ':' });
                PRESSURE_UNITS units;
                // TryParsePressureUnits never fails, so any matching Pressure Units line completes
                // the command and stores psi for unknown text.
                if (components.Length >= 2 && args.Line.StartsWith(String.Format("AIN{0} Pressure Units:", ain_id + 1)) && AIN_Config.TryParsePressureUnits(components[1].Trim(), out units))
                {
                    AIN[ain_id].PressureUnits = units;
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Accepts the bare number or the menu label; only 13 and 18 V are valid.
        /// </summary>
        public CommandStatus SetSensorVoltage(String voltage_string)
        {
            uint sensor_voltage;
            // Both the bare number and the menu label lead to the uint overload, which sends
            // "sensor ain1 voltage 13" or "sensor ain1 voltage 18".
            switch (voltage_string)
            {
                case "13":
                case "13 VDC (default)":
                    sensor_voltage = SENSOR_VOLTAGE_13V;
                    break;
                case "18":
                case "18 VDC":
                    sensor_voltage = SENSOR_VOLTAGE_18V;
                    break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            return SetSensorVoltage(sensor_voltage);
        }

        public CommandStatus SetSensorVoltage(uint voltage)
        {
            if (SENSOR_VOLTAGE_13V == voltage || SENSOR_VOLTAGE_18V == voltage)
            {
                return ranger.SendCommand(new Command("sensor ain1 voltage " + voltage.ToString(), 5000, SensorVoltageParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetSensorVoltageFactoryDefault()
        {
            return ranger.SendCommand(new Command("sensor ain1 voltage factory_reset", 5000, SensorVoltageParser, null));
        }

        private void SensorVoltageParser(object sender, CommandLineEventArgs args)
        {
            // No sender or channel check: the AIN1 Sensor Voltage line alone completes the
            // command, and 'V' is removed before parsing.
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2 && args.Line.StartsWith("AIN1 Sensor Voltage:"))
            {
                try
                {
                    SensorVoltage = uint.Parse(components[1].Replace("V", "").Trim());
                    args.Success = true;
                }
                catch { }
            }
        }

        public CommandStatus SetSensorOnTime(int on_time_msec)
        {
            // Accepts 0..120000 ms inclusive. -1 for always-on goes through SetSensorAlwaysOn
            // instead.
            if (!(on_time_msec < MIN_SENSOR_ON_TIME_MSEC || on_time_msec > MAX_SENSOR_ON_TIME_MSEC))
            {
                // For 5000 the command reads "sensor ain1 on_time 5000".
                return ranger.SendCommand(new Command("sensor ain1 on_time " + on_time_msec.ToString(), 5000, SensorOnTimeParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetSensorOnTimeFactoryDefault()
        {
            return ranger.SendCommand(new Command("sensor ain1 on_time factory_reset", 5000, SensorOnTimeParser, null));
        }

        public CommandStatus SetSensorAlwaysOn()
        {
            // -1 is the always-on value. The reply comes back as "Always On", which the parser
            // maps to SensorAlwaysOn true and SensorOnTime_ms -1.
            return ranger.SendCommand(new Command("sensor ain1 on_time -1", 5000, SensorOnTimeParser, null));
        }

        private void SensorOnTimeParser(object sender, CommandLineEventArgs args)
        {
            // Shared by the on-time setters, factory reset and always-on command. Success comes
            // only after the value parses or reads "Always On".
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2)
            {
                if (args.Line.StartsWith("AIN1 Sensor On Time:"))
                {
                    try
                    {
                        if (components[1].Trim() == "Always On")
                        {
                            SensorAlwaysOn = true;
                            SensorOnTime_ms = -1;
                        }
                        else
                        {
                            SensorAlwaysOn = false;
                            SensorOnTime_ms = int.Parse(components[1].Replace("msec", "").Trim());
                        }
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Only the listed labels are accepted. "60 seconds" maps to the legacy maximum, so it is
        /// valid on any firmware.
        /// </summary>
        public CommandStatus SetSampleInterval(string sample_interval_string)
        {
            uint sample_interval_msec;
            // Labels must match SampleIntervalString exactly, so each displayed label maps back to
            // the same millisecond value.
            switch (sample_interval_string)
            {
                default:
                    return CommandStatus.InvalidArgument;
                case "Report Interval":
                    sample_interval_msec = SAMPLE_INTERVAL_DISABLED;
                    break;
                case "1 second":
                    sample_interval_msec = 1000;
                    break;
                case "5 seconds":
                    sample_interval_msec = 5000;
                    break;
                case "10 seconds":
                    sample_interval_msec = 10000;
                    break;
                case "15 seconds":
                    sample_interval_msec = 15000;
                    break;
                case "30 seconds":
                    sample_interval_msec = 30000;
                    break;
                case "60 seconds":
                    sample_interval_msec = LEGACY_MAX_SAMPLE_INTERVAL_MSEC;
                    break;
            }
            return SetSampleInterval(sample_interval_msec);
        }

        public CommandStatus RefreshSampleInterval()
        {
            // Reads just the sample interval without a full sensor show.
            return ranger.SendCommand(new Command("sensor ain1 sample interval", 5000, SampleIntervalParser, null));
        }

        public CommandStatus SetSampleInterval(uint sample_interval_msec)
        {
            // The upper limit depends on firmware: 3600000 ms with longer intervals supported,
            // otherwise 60000 ms. 0 disables sampling, and nothing here enforces the 5000 ms
            // minimum.
            if (sample_interval_msec <= (SupportsLongerSampleInterval ? MAX_SAMPLE_INTERVAL_MSEC : LEGACY_MAX_SAMPLE_INTERVAL_MSEC))
            {
                return ranger.SendCommand(new Command("sensor ain1 sample interval " + sample_interval_msec.ToString(), 5000, SampleIntervalParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetSampleIntervalFactoryDefault()
        {
            return ranger.SendCommand(new Command("sensor ain1 sample interval factory_reset", 5000, SampleIntervalParser, null));
        }

        public CommandStatus SetSampleIntervalDisabled()
        {
            // Sends "sensor ain1 sample interval 0", the same text as SetSampleInterval(0),
            // without the firmware ceiling check, which 0 would pass anyway.
            return ranger.SendCommand(new Command("sensor ain1 sample interval " + SAMPLE_INTERVAL_DISABLED.ToString(), 5000, SampleIntervalParser, null));
        }

        private void SampleIntervalParser(object sender, CommandLineEventArgs args)
        {
            // Shared by every sample-interval command. With no sender check, the first AIN1 Sample
            // Interval line completes any of them.
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2 && args.Line.StartsWith("AIN1 Sample Interval:"))
            {
                try
                {
                    if (components[1].Trim() == "Disabled")
                    {
                        SampleInterval_ms = SAMPLE_INTERVAL_DISABLED;
                    }
                    else
                    {
                        SampleInterval_ms = uint.Parse(components[1].Replace("msec", "").Trim());
                    }
                    args.Success = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// Manual power switching applies to AIN1's supply.
        /// </summary>
        public CommandStatus SensorPowerControl(Boolean on)
        {
            // String.Format receives an already joined string with no placeholders and returns it
            // unchanged: "sensor ain1 power on" or "sensor ain1 power off".
            return ranger.SendCommand(new Command((String.Format("sensor ain1 power " + (on ? "on" : "off"))), 5000, SensorPowerParser, null));
        }

        /// <summary>
        /// Success comes only from the "Sensor Power" line, so the manual-control line must come
        /// first to be parsed.
        /// </summary>
        private void SensorPowerParser(object sender, CommandLineEventArgs args)
        {
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2)
            {
                if (args.Line.StartsWith("AIN1 Sensor Power Manual Control:"))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Same handling as the Manual Control branch of the show parser: the override
                    // flag, a timeout from the second-to-last token when on, and a fresh sync
                    // time.
                    SensorPowerOverrideOn = (values[0].Trim() == "On");
                    if (SensorPowerOverrideOn)
                    {
                        try
                        {
                            SensorPowerOverrideTimeout = new TimeSpan(0, 0, int.Parse(values[values.Length - 2].Trim()));
                        }
                        catch { }
                    }
                    SensorPowerOverrideTimeoutLastSynced = DateTime.Now;
                }
                else if (args.Line.StartsWith("AIN1 Sensor Power:"))
                {
                    try
                    {
                        if (components[1].Trim() == "Always On")
                        {
                            SensorPowerOn = true;
                        }
                        else
                        {
                            SensorPowerOn = (components[1].Trim() == "On");
                        }
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        public CommandStatus SetAINAlarmLowEnable(uint ain_id, bool enabled)
        {
            if (ain_id < NUM_AIN)
            {
                // Enable and threshold share the "alarm low" command word and are told apart by
                // the argument: "enable" or "disable", or a G9 number.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} alarm low ", ain_id + 1) + (enabled ? "enable" : "disable"), 5000, SensorLowAlarmParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINAlarmLowThreshold(uint ain_id, float low)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} alarm low ", ain_id + 1) + low.ToString("G9", CultureInfo.InvariantCulture), 5000, SensorLowAlarmParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINAlarmLowFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} alarm low factory_reset", ain_id + 1), 5000, SensorLowAlarmParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorLowAlarmParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                // A state line stores AlarmLowEnabled without completing. Only a parsed threshold
                // line sets Success, so enable commands also wait for that line.
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2)
                {
                    // The "Alarm Low State" check must come before "Alarm Low", because the
                    // shorter prefix also matches the state line.
                    if (args.Line.StartsWith(String.Format("AIN{0} Alarm Low State:", ain_id + 1)))
                    {
                        AIN[ain_id].AlarmLowEnabled = (components[1].Trim() == "Enabled");
                    }
                    else if (args.Line.StartsWith(String.Format("AIN{0} Alarm Low:", ain_id + 1)))
                    {
                        try
                        {
                            AIN[ain_id].AlarmLowThreshold = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                            args.Success = true;
                        }
                        catch { }
                    }
                }
            }
        }

        public CommandStatus SetAINAlarmHighEnable(uint ain_id, bool enabled)
        {
            if (ain_id < NUM_AIN)
            {
                // The high alarm mirrors the low alarm using "alarm high".
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} alarm high ", ain_id + 1) + (enabled ? "enable" : "disable"), 5000, SensorHighAlarmParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINAlarmHighThreshold(uint ain_id, float high)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} alarm high ", ain_id + 1) + high.ToString("G9", CultureInfo.InvariantCulture), 5000, SensorHighAlarmParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINAlarmHighFactoryDefault(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} alarm high factory_reset", ain_id + 1), 5000, SensorHighAlarmParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorHighAlarmParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                // Same pattern as SensorLowAlarmParser: only a parsed threshold line completes.
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2)
                {
                    // Same ordering rule as the low alarm: the state prefix is tested first.
                    if (args.Line.StartsWith(String.Format("AIN{0} Alarm High State:", ain_id + 1)))
                    {
                        AIN[ain_id].AlarmHighEnabled = (components[1].Trim() == "Enabled");
                    }
                    else if (args.Line.StartsWith(String.Format("AIN{0} Alarm High:", ain_id + 1)))
                    {
                        try
                        {
                            AIN[ain_id].AlarmHighThreshold = float.Parse(components[1].Trim(), CultureInfo.InvariantCulture);
                            args.Success = true;
                        }
                        catch { }
                    }
                }
            }
        }

        public CommandStatus SetDINReportOnChange(uint din_id, bool enable)
        {
            if (din_id < NUM_DIN)
            {
                // A bool is sent as 1 or 0.
                return ranger.SendCommand(new Command(String.Format("sensor din{0} report_on_change ", din_id + 1) + Convert.ToInt32(enable).ToString(), 5000, SensorDINReportOnChangeParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINReportOnChangeFactoryDefault(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} report_on_change factory_reset", din_id + 1), 5000, SensorDINReportOnChangeParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDINReportOnChangeParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                // Passes DIN lines to the show parser so any settings in the reply are stored,
                // then completes on this channel's Report on Change line.
                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string last_point = String.Format("DIN{0} Report on Change:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetDINDebounceDelay(uint din_id, uint delay_msec)
        {
            // Debounce is limited to 0..5000 ms inclusive.
            if (din_id < NUM_DIN && delay_msec <= MAX_DEBOUNCE_DELAY_MSEC)
            {
                // For 50 ms on DIN2 the command is sensor din2 debounce 50.
                return ranger.SendCommand(new Command(String.Format("sensor din{0} debounce ", din_id + 1) + delay_msec.ToString(), 5000, SensorDINDebounceDelayParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINDebounceDelayFactoryDefault(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} debounce factory_reset", din_id + 1), 5000, SensorDINDebounceDelayParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDINDebounceDelayParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string last_point = String.Format("DIN{0} Debounce Delay:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetDINCount(uint din_id, ulong count)
        {
            if (din_id < NUM_DIN)
            {
                // The count is sent as plain decimal digits, for example sensor din1 set 1000.
                return ranger.SendCommand(new Command(String.Format("sensor din{0} set ", din_id + 1) + count.ToString(), 5000, SensorDINCountParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus ResetDINCount(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                // Reset and set share a parser that completes on the Count line, which the show
                // parser also stores.
                return ranger.SendCommand(new Command(String.Format("sensor din{0} reset ", din_id + 1), 5000, SensorDINCountParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDINCountParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string last_point = String.Format("DIN{0} Count:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetDINKFactor(uint din_id, float kfactor)
        {
            // A K-factor must be strictly positive, so 0 and negative values are rejected before
            // sending.
            if (din_id < NUM_DIN && kfactor > 0)
            {
                // For a K-factor of 10.5 on DIN1 the command is sensor din1 kfactor_count 10.5.
                return ranger.SendCommand(new Command(String.Format("sensor din{0} kfactor_count ", din_id + 1) + kfactor.ToString("G9", CultureInfo.InvariantCulture), 5000, SensorDINKFactorParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINKFactorFactoryDefault(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} kfactor_count factory_reset", din_id + 1), 5000, SensorDINKFactorParser, null));
            }
            return CommandStatus.InvalidArgument;
        }
        private void SensorDINKFactorParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string last_point = String.Format("DIN{0} KFactor Count:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetDINKFactorUnits(uint din_id, string units_string)
        {
            VOLUME_UNITS units;
            // Expects the "pulses/unit" form used in the K-factor lists. Text without a '/' has no
            // second component, and the index below fails.
            String[] components = units_string.Split(new char[] { '/' });
            // For "pulses/gal", components[1] is "gal" and parses as Gallons. Only the second
            // piece is read, and it must itself parse as a known unit.
            if (din_id < NUM_DIN && TryParseVolumeUnits(components[1], DIN_Config.KFACTOR_UNITS_DEFAULT, out units))
            {
                return SetDINKFactorUnits(din_id, units);
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINKFactorUnits(uint din_id, VOLUME_UNITS units)
        {
            if (din_id < NUM_DIN)
            {
                // The unit goes out quoted, in the form VolumeUnitsToString picks, for example
                // "gal", or "m^3" without UTF-8 support.
                return ranger.SendCommand(new Command(String.Format("sensor din{0} kfactor_units \"", din_id + 1) + VolumeUnitsToString(units, DIN_Config.KFACTOR_UNITS_DEFAULT, ranger.SupportsUTF8Characters, SupportsNewDINFlowUnits) + "\"", 5000, SensorDINKFactorUnitsParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINKFactorUnitsFactoryDefault(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} kfactor_units factory_reset", din_id + 1), 5000, SensorDINKFactorUnitsParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDINKFactorUnitsParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string last_point = String.Format("DIN{0} KFactor Units:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetDINVolumeUnits(uint din_id, string units_string)
        {
            if (din_id < NUM_DIN)
            {
                VOLUME_UNITS units;
                // Recognised labels or abbreviations, such as "liters (L)" or "L", are turned into
                // the enum and sent in the short form.
                if (TryParseVolumeUnits(units_string, DIN_Config.VOLUME_UNITS_DEFAULT, out units))
                {
                    return SetDINVolumeUnits(din_id, units);
                }
                // Unrecognised text goes out verbatim only when custom units are supported.
                if (SupportsCustomVolumeUnits)
                {
                    return ranger.SendCommand(new Command(String.Format("sensor din{0} volume_units \"", din_id + 1) + units_string + "\"", 5000, SensorDINVolumeUnitsParser, null));
                }
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINVolumeUnits(uint din_id, VOLUME_UNITS units)
        {
            if (din_id < NUM_DIN)
            {
                // Sent as the abbreviation, not the long label: "liters (L)" chosen from the list
                // goes out as "L".
                return ranger.SendCommand(new Command(String.Format("sensor din{0} volume_units \"", din_id + 1) + VolumeUnitsToString(units, DIN_Config.VOLUME_UNITS_DEFAULT, ranger.SupportsUTF8Characters, SupportsNewDINFlowUnits) + "\"", 5000, SensorDINVolumeUnitsParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINVolumeUnitsFactoryDefault(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} volume_units factory_reset", din_id + 1), 5000, SensorDINVolumeUnitsParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDINVolumeUnitsParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string last_point = String.Format("DIN{0} Volume Units:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetDINTimebaseUnits(uint din_id, string units_string)
        {
            TIMEBASE_UNITS units;
            // Unlike the DIN volume setter, unknown timebase text has no custom path and returns
            // InvalidArgument.
            if (din_id < NUM_DIN && TryParseTimebaseUnits(units_string, DIN_Config.TIMEBASE_UNITS_DEFAULT, out units))
            {
                return SetDINTimebaseUnits(din_id, units);
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINTimebaseUnits(uint din_id, TIMEBASE_UNITS units)
        {
            if (din_id < NUM_DIN)
            {
                // Timebase units are sent without quotes, unlike the volume unit commands.
                return ranger.SendCommand(new Command(String.Format("sensor din{0} timebase_units ", din_id + 1) + TimebaseUnitsToString(units), 5000, SensorDINTimebaseUnitsParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINTimebaseUnitsFactoryDefault(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} timebase_units factory_reset", din_id + 1), 5000, SensorDINTimebaseUnitsParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDINTimebaseUnitsParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string last_point = String.Format("DIN{0} Timebase Units:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetDINFlowRateVolumeUnits(uint din_id, string units_string)
        {
            VOLUME_UNITS units;
            // DIN flow-rate units have no custom text path either, even though custom text is
            // allowed for DIN volume units.
            if (din_id < NUM_DIN && TryParseVolumeUnits(units_string, DIN_Config.FLOWRATE_UNITS_DEFAULT, out units))
            {
                return SetDINFlowRateVolumeUnits(din_id, units);
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINFlowRateVolumeUnits(uint din_id, VOLUME_UNITS units)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} flowrate_units \"", din_id + 1) + VolumeUnitsToString(units, DIN_Config.FLOWRATE_UNITS_DEFAULT, ranger.SupportsUTF8Characters, SupportsNewDINFlowUnits) + "\"", 5000, SensorDINFlowRateUnitsParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDINFlowRateUnitsFactoryDefault(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} flowrate_units factory_reset", din_id + 1), 5000, SensorDINFlowRateUnitsParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDINFlowRateUnitsParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string last_point = String.Format("DIN{0} Flowrate Units:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetDINFlowTotal(uint din_id, float flow_total)
        {
            if (din_id < NUM_DIN)
            {
                // The flow total is sent as G9 invariant text and confirmed by the Flow Total
                // line.
                return ranger.SendCommand(new Command(String.Format("sensor din{0} flow set ", din_id + 1) + flow_total.ToString("G9", CultureInfo.InvariantCulture), 5000, SensorDINFlowParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus ResetDINFlowTotal(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} flow reset ", din_id + 1), 5000, SensorDINFlowParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDINFlowParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string last_point = String.Format("DIN{0} Flow Total:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus ResetDINFlowThisPeriod(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} flow reset this ", din_id + 1), 5000, SensorDINFlowResetParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus ResetDINFlowLastPeriod(uint din_id)
        {
            if (din_id < NUM_DIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor din{0} flow reset last ", din_id + 1), 5000, SensorDINFlowResetParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDINFlowResetParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint din_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor din1"))
                {
                    din_id = DIN1;
                }
                else if (command.StartsWith("sensor din2"))
                {
                    din_id = DIN2;
                }
                else if (command.StartsWith("sensor din3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }

                if (args.Line.StartsWith("DIN"))
                {
                    SensorShowDINParser(sender, args);
                }
                string reset_this_point = String.Format("DIN{0} Flow This Period:", din_id + 1);
                if (args.Line.StartsWith(reset_this_point))
                {
                    args.Success = true;
                    return;
                }
                string last_point = String.Format("DIN{0} Flow Last Period:", din_id + 1);
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                    return;
                }
            }
        }

        public CommandStatus SetDOUTState(uint dout_id, bool state)
        {
            if (dout_id < NUM_DOUT)
            {
                // The bool goes out as 1 or 0, for example sensor dout1 set 1.
                return ranger.SendCommand(new Command(String.Format("sensor dout{0} set ", dout_id + 1) + Convert.ToInt32(state).ToString(), 5000, SensorDOUTSetParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDOUTSetParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint dout_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor dout1"))
                {
                    dout_id = DOUT1;
                }
                else
                {
                    return;
                }
                // Only DOUT1 command text is recognised, and only a parsed State line completes
                // the command.
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2 && args.Line.StartsWith(String.Format("DOUT{0} State:", dout_id + 1)))
                {
                    try
                    {
                        DOUT[dout_id].State = Convert.ToBoolean(int.Parse(components[1].Trim()));
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        public CommandStatus PulseDOUT(uint dout_id, ushort pulse_ms)
        {
            if (dout_id < NUM_DOUT)
            {
                if (SupportsDOUTPulse)
                {
                    // Pulse length is a ushort, 0 to 65535 ms, sent as plain digits.
                    return ranger.SendCommand(new Command(String.Format("sensor dout{0} pulse ", dout_id + 1) + pulse_ms.ToString(), 5000, SensorDOUTPulseParser, null));
                }
                return CommandStatus.NotSupported;
            }
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// A state line updates DOUT state, but only the Pulse line completes the command.
        /// </summary>
        private void SensorDOUTPulseParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint dout_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor dout1"))
                {
                    dout_id = DOUT1;
                }
                else
                {
                    return;
                }
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2)
                {
                    if (args.Line.StartsWith(String.Format("DOUT{0} State:", dout_id + 1)))
                    {
                        try
                        {
                            DOUT[dout_id].State = Convert.ToBoolean(int.Parse(components[1].Trim()));
                        }
                        catch { }
                    }
                    else if (args.Line.StartsWith(String.Format("DOUT{0} Pulse:", dout_id + 1)))
                    {
                        args.Success = true;
                    }
                }
            }
        }

        public CommandStatus SetDOUTFailsafeTimer(uint dout_id, string failsafe_timer_string)
        {
            if (dout_id < NUM_DOUT)
            {
                uint failsafe_timer_sec;
                switch (failsafe_timer_string)
                {
                    case "Disabled":
                        failsafe_timer_sec = 0;
                        break;
                    case "1 Minute":
                        // "5 Minutes" becomes 300 and "1 Hour" becomes 3600. These values must
                        // match the cases in FailsafeTimerString so that they read back as the
                        // same label.
                        failsafe_timer_sec = 60 * 1;
                        break;
                    case "2 Minutes":
                        failsafe_timer_sec = 60 * 2;
                        break;
                    case "5 Minutes":
                        failsafe_timer_sec = 60 * 5;
                        break;
                    case "15 Minutes":
                        failsafe_timer_sec = 60 * 15;
                        break;
                    case "30 Minutes":
                        failsafe_timer_sec = 60 * 30;
                        break;
                    case "1 Hour":
                        failsafe_timer_sec = 60 * 60;
                        break;
                    default:
                        return CommandStatus.InvalidArgument;
                }
                // The label becomes seconds and goes through the numeric overload, which repeats
                // the channel and 3600 s checks.
                return SetDOUTFailsafeTimer(dout_id, failsafe_timer_sec);
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDOUTFailsafeTimer(uint dout_id, uint failsafe_timer_sec)
        {
            // The failsafe timer is limited to 0..3600 s inclusive; 0 shows as Disabled.
            if (dout_id < NUM_DOUT && failsafe_timer_sec <= Sensor.MAX_FAILSAFE_TIMER_SEC)
            {
                return ranger.SendCommand(new Command(String.Format("sensor dout{0} failsafe ", dout_id + 1) + failsafe_timer_sec.ToString(), 5000, SensorDOUTFailsafeParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetDOUTFailsafeTimerFactoryDefault(uint dout_id)
        {
            if (dout_id < NUM_DOUT)
            {
                return ranger.SendCommand(new Command(String.Format("sensor dout{0} failsafe factory_reset", dout_id + 1), 5000, SensorDOUTFailsafeParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorDOUTFailsafeParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint dout_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor dout1"))
                {
                    dout_id = DOUT1;
                }
                else
                {
                    return;
                }
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2 && args.Line.StartsWith(String.Format("DOUT{0} Failsafe Timer:", dout_id + 1)))
                {
                    try
                    {
                        DOUT[dout_id].FailsafeTimer_sec = uint.Parse(components[1].Replace(TIMEBASE_STRING_ABBREV_SECOND, "").Trim());
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        public CommandStatus SetAINZeroValue(uint ain_id, float zeroValue)
        {
            if (ain_id < NUM_AIN)
            {
                // Setting zero takes a live reading, so the timeout is extended by the estimated
                // report duration.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} zero ", ain_id + 1) + zeroValue.ToString("G9", CultureInfo.InvariantCulture), 5000 + EstimatedReportDuration_ms, SensorAINSetZeroParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorAINSetZeroParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                // The reply is a tp_sensor log line of the form "name=value units", split on '='
                // rather than ':'.
                string[] components = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                // For a log line ending "tp_sensor: AIN1 Zero Offset=0.25 psi", components[1] is
                // "0.25 psi". Contains is used, so any text ahead of the tp_sensor tag does not
                // stop the match.
                if (components.Length >= 2 && args.Line.Contains(String.Format("tp_sensor: AIN{0} Zero Offset=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ZeroOffset = float.Parse(values[0], CultureInfo.InvariantCulture);
                        args.Success = true;
                    }
                    catch { }
                    if (values.Length >= 2)
                    {
                        AIN[ain_id].ZeroOffsetUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                    }
                    else
                    {
                        AIN[ain_id].ZeroOffsetUnits = "";
                    }
                }
            }
        }

        public CommandStatus ResetAINZeroValue(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                // The reset reply is a show-style "Zero Offset:" line split on ':', unlike the '='
                // log line that follows setting zero.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} zero reset", ain_id + 1), 5000, SensorAINResetZeroParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void SensorAINResetZeroParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2 && args.Line.StartsWith(String.Format("AIN{0} Zero Offset:", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ZeroOffset = float.Parse(values[0], CultureInfo.InvariantCulture);
                        args.Success = true;
                    }
                    catch { }
                    if (values.Length >= 2)
                    {
                        AIN[ain_id].ZeroOffsetUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                    }
                    else
                    {
                        AIN[ain_id].ZeroOffsetUnits = "";
                    }
                }
            }
        }

        public CommandStatus ResetAINCalibration(uint ain_id)
        {
            if (ain_id < NUM_AIN)
            {
                // The reset reply is read in show form: the Gain line is stored, and the Offset
                // line stores the offset and completes.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} calibrate reset", ain_id + 1), 5000, ResetAINCalParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void ResetAINCalParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                string command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                string[] components = args.Line.Split(new char[] { ':' });
                if (components.Length >= 2)
                {
                    if (args.Line.StartsWith(String.Format("AIN{0} Gain:", ain_id + 1)))
                    {
                        string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            AIN[ain_id].CalibrationGain = float.Parse(values[0], CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    else if (args.Line.StartsWith(String.Format("AIN{0} Offset:", ain_id + 1)))
                    {
                        string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            AIN[ain_id].CalibrationOffset = float.Parse(values[0], CultureInfo.InvariantCulture);
                            args.Success = true;
                        }
                        catch { }
                        if (values.Length >= 2)
                        {
                            AIN[ain_id].CalibrationOffsetUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                        }
                        else
                        {
                            AIN[ain_id].CalibrationOffsetUnits = "";
                        }
                    }
                }
            }
        }

        public CommandStatus SetAINCalLow(uint ain_id, float calLowValue)
        {
            if (ain_id < NUM_AIN)
            {
                // Calibration points take a reading too, hence the longer timeout.
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} calibrate low ", ain_id + 1) + calLowValue.ToString("G9", CultureInfo.InvariantCulture), 5000 + EstimatedReportDuration_ms, AINCalParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetAINCalHigh(uint ain_id, float calHighValue)
        {
            if (ain_id < NUM_AIN)
            {
                return ranger.SendCommand(new Command(String.Format("sensor ain{0} calibrate high ", ain_id + 1) + calHighValue.ToString("G9", CultureInfo.InvariantCulture), 5000 + EstimatedReportDuration_ms, AINCalParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        private void AINCalParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                uint ain_id;
                String command = ((Command)sender).CommandText;
                if (command.StartsWith("sensor ain1"))
                {
                    ain_id = AIN1;
                }
                else if (command.StartsWith("sensor ain2"))
                {
                    ain_id = AIN2;
                }
                else if (command.StartsWith("sensor ain3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                // Success comes from the UncalLow or Offset line. UncalHigh and Gain are stored
                // without completing the command.
                string[] components = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (components.Length >= 2)
                {
                    // values is built from the text after '=' before the branches, so each matched
                    // line reads its number the same way.
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (args.Line.Contains(String.Format("tp_sensor: AIN{0} UncalLow=", ain_id + 1)))
                    {
                        try
                        {
                            AIN[ain_id].UncalibratedLowReading = float.Parse(values[0], CultureInfo.InvariantCulture);
                            args.Success = true;
                        }
                        catch { }
                    }
                    else if (args.Line.Contains(String.Format("tp_sensor: AIN{0} UncalHigh=", ain_id + 1)))
                    {
                        try
                        {
                            AIN[ain_id].UncalibratedHighReading = float.Parse(values[0], CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    else if (args.Line.Contains(String.Format("tp_sensor: AIN{0} Gain=", ain_id + 1)))
                    {
                        try
                        {
                            AIN[ain_id].CalibrationGain = float.Parse(values[0], CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    else if (args.Line.Contains(String.Format("tp_sensor: AIN{0} Offset=", ain_id + 1)))
                    {
                        try
                        {
                            AIN[ain_id].CalibrationOffset = float.Parse(values[0], CultureInfo.InvariantCulture);
                            args.Success = true;
                        }
                        catch { }
                        if (values.Length >= 2)
                        {
                            AIN[ain_id].CalibrationOffsetUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                        }
                        else
                        {
                            AIN[ain_id].CalibrationOffsetUnits = "";
                        }
                    }
                }
            }
        }

        public CommandStatus SetContractMode(string mode_string)
        {
            CONTRACT_MODE mode;
            switch (mode_string)
            {
                case "Daily":
                    mode = CONTRACT_MODE.Daily;
                    break;
                case "Hourly":
                    mode = CONTRACT_MODE.Hourly;
                    break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            return SetContractMode(mode);
        }

        /// <summary>
        /// Private, so outside code sets the mode by label; the enum is turned back into "Daily" or
        /// "Hourly" for the command.
        /// </summary>
        private CommandStatus SetContractMode(CONTRACT_MODE mode)
        {
            return ranger.SendCommand(new Command(String.Format("sensor contract mode " + ContractModeToString(mode)), 5000, ContractParser, null));
        }

        public CommandStatus SetContractModeFactoryDefault()
        {
            return ranger.SendCommand(new Command(String.Format("sensor contract mode factory_reset"), 5000, ContractParser, null));
        }

        public CommandStatus SetContractHour(int hour)
        {
            // The hour must be in 0..23 and the minute in 0..59, both inclusive.
            if (hour >= MIN_CONTRACT_HOUR && hour <= MAX_CONTRACT_HOUR)
            {
                // For 6 the command is sensor contract hour 6.
                return ranger.SendCommand(new Command(String.Format("sensor contract hour " + hour.ToString()), 5000, ContractParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetContractHourFactoryDefault()
        {
            return ranger.SendCommand(new Command(String.Format("sensor contract hour factory_reset"), 5000, ContractParser, null));
        }

        public CommandStatus SetContractMinute(int minute)
        {
            if (minute >= MIN_CONTRACT_MINUTE && minute <= MAX_CONTRACT_MINUTE)
            {
                return ranger.SendCommand(new Command(String.Format("sensor contract minute " + minute.ToString()), 5000, ContractParser, null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetContractMinuteFactoryDefault()
        {
            return ranger.SendCommand(new Command(String.Format("sensor contract minute factory_reset"), 5000, ContractParser, null));
        }

        /// <summary>
        /// Every Contract line is parsed, and any of mode, hour or minute completes the command,
        /// since one parser serves all three setters.
        /// </summary>
        private void ContractParser(object sender, CommandLineEventArgs args)
        {
            string[] components = args.Line.Split(new char[] { ':' });
            if (components.Length >= 2)
            {
                // The shared contract parser stores the value first; then any Contract line
                // completes whichever setter is running.
                SensorShowContractParser(sender, args);
                if (args.Line.StartsWith(String.Format("Contract Mode:")))
                {
                    args.Success = true;
                }
                else if (args.Line.StartsWith(String.Format("Contract Hour:")))
                {
                    args.Success = true;
                }
                else if (args.Line.StartsWith(String.Format("Contract Minute:")))
                {
                    args.Success = true;
                }
            }
        }

        public CommandStatus ReportShow()
        {
            // Reads stored report values without starting a run. Success depends on the
            // card-dependent closing line.
            return ranger.SendCommand(new Command("sensor report show", 5000, SensorReportShowParser, null));
        }

        /// <summary>
        /// Report show prints lines without the tp_sensor prefix, so StartsWith is used, and async
        /// is false so no reported events fire.
        /// </summary>
        private void SensorReportShowParser(object sender, CommandLineEventArgs args)
        {
            // RemoveEmptyEntries drops empty pieces, so a line ending in '=' with no value yields
            // one component and is skipped.
            string[] components = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
            if (components.Length >= 2)
            {
                // BATT, TEMP, RSRP and RSRQ remove their unit suffix first, so "BATT=3.61 V" gives
                // 3.61.
                if (args.Line.StartsWith("BATT="))
                {
                    try
                    {
                        ReportedBatteryVoltage_V = float.Parse(components[1].Replace("V", "").Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("TEMP="))
                {
                    try
                    {
                        // sbyte limits the temperature to -128..127 °C. Anything outside that
                        // range throws and the previous value is kept.
                        ReportedTemperature_degC = sbyte.Parse(components[1].Replace("C", "").Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("RSRP="))
                {
                    try
                    {
                        // A line such as "RSRP=-95 dBm" stores -95. Unlike the run parser, nothing
                        // is copied to ranger.Modem.
                        ReportedRSRP_dBm = short.Parse(components[1].Replace("dBm", "").Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("RSRQ="))
                {
                    try
                    {
                        // Replace removes "dB", so "RSRQ=-10.5 dB" gives -10.5.
                        ReportedRSRQ_dB = float.Parse(components[1].Replace("dB", "").Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("DEV1 Report Count="))
                {
                    try
                    {
                        ReportCount = uint.Parse(components[1].Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("DIN"))
                {
                    // false keeps the channel events quiet; the values still update.
                    SensorReportDINParser(args.Line, false);
                }
                else if (args.Line.StartsWith("DOUT"))
                {
                    SensorReportDOUTParser(args.Line, false);
                }
                else if (args.Line.StartsWith("AIN"))
                {
                    SensorReportAINParser(args.Line, false);
                }
                // Picks the report line that ends the block, depending on the fitted card and
                // which flow inputs are enabled. It defaults to AIN1 Scaled.
                string last_point = "AIN1 Scaled=";
                // Card checks come first: A2 or DIN mount end at AIN3, then 3V at AIN1 Average,
                // then HART at DIN3, and last AIN1 flow. The flow-enable flags choose between the
                // flow line and the plain line.
                if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                {
                    if (ranger.EdgeNode.AIN3FlowEnabled)
                    {
                        last_point = "AIN3 Flow Total=";
                    }
                    else
                    {
                        last_point = "AIN3 Scaled=";
                    }
                }
                else if (ranger.HWConfigIs3V)
                {
                    last_point = "AIN1 Average=";
                }
                else if (ranger.HWConfigHasHARTCard)
                {
                    if (ranger.EdgeNode.DIN3FlowEnabled)
                    {
                        last_point = "DIN3 Inst Flow Rate=";
                    }
                    else
                    {
                        last_point = "DIN3 Inst Freq=";
                    }
                }
                else if (ranger.EdgeNode.AIN1FlowEnabled)
                {
                    last_point = "AIN1 Flow Total=";
                }
                if (args.Line.StartsWith(last_point))
                {
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Returns as soon as the unit acknowledges the request. Values then arrive later through
        /// the asynchronous report parser.
        /// </summary>
        public CommandStatus StartReport()
        {
            return ranger.SendCommand(new Command("sensor report", 5000, SensorStartReportParser, null));
        }

        private void SensorStartReportParser(object sender, CommandLineEventArgs args)
        {
            // Completes on the acknowledgement alone; later report lines are not parsed by this
            // callback.
            if (args.Line.Contains("Shell requested Device1 Report"))
            {
                args.Success = true;
            }
        }

        /// <summary>
        /// Report and Sample share SensorReportParser. Each completes on its own finish line, after
        /// which progress lines stop.
        /// </summary>
        public CommandStatus Report()
        {
            return ranger.SendCommand(new Command("sensor report", 5000 + EstimatedReportDuration_ms, SensorReportParser, null));
        }

        public CommandStatus StartSample()
        {
            // Like StartReport, only the acknowledgement line is awaited.
            return ranger.SendCommand(new Command("sensor sample", 5000, SensorStartSampleParser, null));
        }

        private void SensorStartSampleParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.Contains("Shell requested Sensor Sample"))
            {
                args.Success = true;
            }
        }

        public CommandStatus Sample()
        {
            // Waits for "Sample Finished", with the same estimated extra time as Report.
            return ranger.SendCommand(new Command("sensor sample", 5000 + EstimatedReportDuration_ms, SensorReportParser, null));
        }

        /// <summary>
        /// Parses asynchronous tp_sensor log lines from a report or sample run. Lines with '=' are
        /// values and are routed by channel prefix. Lines without '=' are mode, range, progress and
        /// power notices. Only the finish lines set Success.
        /// </summary>
        internal void SensorReportParser(object sender, CommandLineEventArgs args)
        {
            // Only lines without a second non-empty '=' piece reach the notice chain below, so
            // notices are recognised only when they carry no '=' value.
            string[] components = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
            if (components.Length >= 2)
            {
                // Contains is used, so any text ahead of the "tp_sensor:" tag is tolerated.
                if (args.Line.Contains("tp_sensor: BATT="))
                {
                    try
                    {
                        ReportedBatteryVoltage_V = float.Parse(components[1].Replace("V", "").Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (args.Line.Contains("tp_sensor: TEMP="))
                {
                    try
                    {
                        ReportedTemperature_degC = sbyte.Parse(components[1].Replace("C", "").Trim());
                        // Temperature, RSRP and RSRQ are also pushed to ranger.Modem; a failed
                        // parse skips both assignments.
                        ranger.Modem.Temperature_degC = ReportedTemperature_degC;
                    }
                    catch { }
                }
                else if (args.Line.Contains("tp_sensor: RSRP="))
                {
                    try
                    {
                        ReportedRSRP_dBm = short.Parse(components[1].Replace("dBm", "").Trim());
                        ranger.Modem.RSRP_dBm = ReportedRSRP_dBm;
                    }
                    catch { }
                }
                else if (args.Line.Contains("tp_sensor: RSRQ="))
                {
                    try
                    {
                        ReportedRSRQ_dB = float.Parse(components[1].Replace("dB", "").Trim(), CultureInfo.InvariantCulture);
                        ranger.Modem.RSRQ_dB = ReportedRSRQ_dB;
                    }
                    catch { }
                }
                else if (args.Line.Contains("tp_sensor: DEV1 Report Count="))
                {
                    try
                    {
                        ReportCount = uint.Parse(components[1].Trim());
                    }
                    catch { }
                }
                else if (args.Line.Contains("tp_sensor: DIN"))
                {
                    // The line is cut at the channel name so the shared parser sees it starting
                    // with "DIN". Passing true raises the per-channel reported events, which the
                    // report show path does not.
                    SensorReportDINParser(args.Line.Substring(args.Line.IndexOf("DIN")), true);
                    return;
                }
                else if (args.Line.Contains("tp_sensor: DOUT"))
                {
                    SensorReportDOUTParser(args.Line.Substring(args.Line.IndexOf("DOUT")), true);
                    return;
                }
                else if (args.Line.Contains("tp_sensor: AIN"))
                {
                    SensorReportAINParser(args.Line.Substring(args.Line.IndexOf("AIN")), true);
                    return;
                }
            }
            else if (args.Line.Contains("tp_sensor: Analog Mode Voltage (1-5V)") || args.Line.Contains("tp_sensor: AIN1 Mode: 1-5 V") || args.Line.Contains("tp_sensor: AIN1 Mode: Voltage"))
            {
                AIN[AIN1].Mode = AIN_MODE.VOLTAGE_MODE;
            }
            else if (args.Line.Contains("tp_sensor: AIN1 Voltage Range: 1-5 V"))
            {
                AIN[AIN1].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
            }
            else if (args.Line.Contains("tp_sensor: AIN1 Voltage Range: 0-5 V"))
            {
                AIN[AIN1].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
            }
            else if (args.Line.Contains("tp_sensor: AIN1 Voltage Range: 0-10 V"))
            {
                AIN[AIN1].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
            }
            else if (args.Line.Contains("tp_sensor: AIN1 Voltage Range: 0-15 V"))
            {
                AIN[AIN1].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
            }
            else if (args.Line.Contains("tp_sensor: AIN1 Voltage Range: 0.5-2.5 V"))
            {
                AIN[AIN1].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5;
            }
            else if (args.Line.Contains("tp_sensor: Analog Mode Current (4-20mA)") || args.Line.Contains("tp_sensor: AIN1 Mode: 4-20 mA") || args.Line.Contains("tp_sensor: AIN1 Mode: Current"))
            {
                AIN[AIN1].Mode = AIN_MODE.CURRENT_MODE;
            }
            else if (args.Line.Contains("tp_sensor: AIN2 Mode: 1-5 V") || args.Line.Contains("tp_sensor: AIN2 Mode: Voltage"))
            {
                AIN[AIN2].Mode = AIN_MODE.VOLTAGE_MODE;
            }
            else if (args.Line.Contains("tp_sensor: AIN2 Voltage Range: 1-5 V"))
            {
                AIN[AIN2].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
            }
            else if (args.Line.Contains("tp_sensor: AIN2 Voltage Range: 0-5 V"))
            {
                AIN[AIN2].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
            }
            else if (args.Line.Contains("tp_sensor: AIN2 Voltage Range: 0-10 V"))
            {
                AIN[AIN2].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
            }
            else if (args.Line.Contains("tp_sensor: AIN2 Voltage Range: 0-15 V"))
            {
                AIN[AIN2].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
            }
            else if (args.Line.Contains("tp_sensor: AIN2 Mode: 4-20 mA") || args.Line.Contains("tp_sensor: AIN2 Mode: Current"))
            {
                AIN[AIN2].Mode = AIN_MODE.CURRENT_MODE;
            }
            else if (args.Line.Contains("tp_sensor: AIN3 Mode: 1-5 V") || args.Line.Contains("tp_sensor: AIN3 Mode: Voltage"))
            {
                AIN[AIN3].Mode = AIN_MODE.VOLTAGE_MODE;
            }
            else if (args.Line.Contains("tp_sensor: AIN3 Voltage Range: 1-5 V"))
            {
                AIN[AIN3].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
            }
            else if (args.Line.Contains("tp_sensor: AIN3 Voltage Range: 0-5 V"))
            {
                AIN[AIN3].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
            }
            else if (args.Line.Contains("tp_sensor: AIN3 Voltage Range: 0-10 V"))
            {
                AIN[AIN3].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
            }
            else if (args.Line.Contains("tp_sensor: AIN3 Voltage Range: 0-15 V"))
            {
                AIN[AIN3].VoltageRange = VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
            }
            else if (args.Line.Contains("tp_sensor: AIN3 Mode: 4-20 mA") || args.Line.Contains("tp_sensor: AIN3 Mode: Current"))
            {
                AIN[AIN3].Mode = AIN_MODE.CURRENT_MODE;
            }
            else if (args.Line.Contains("tp_sensor: Running Device1 Report..."))
            {
                // Progress notices only raise their events; they do not complete the command.
                ReportStarted?.Invoke(this, new EventArgs());
            }
            else if (args.Line.Contains("tp_sensor: Sampling Sensor"))
            {
                SampleStarted?.Invoke(this, new EventArgs());
            }
            else if (args.Line.Contains("tp_sensor: Device1 Report Finished"))
            {
                // The duration is taken as the second-to-last space-separated token of the finish
                // line. If it fails to parse, the old values remain, but the finished event and
                // success still fire.
                string[] values = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    LastReportDuration_ms = int.Parse(values[values.Length - 2].Trim());
                    // Polling time is the firmware-reported duration minus the sensor warm-up. For
                    // example, a 5000 ms report with 2000 ms on time leaves 3000 ms. An always-on
                    // sensor subtracts nothing, and a negative result is clamped to 0.
                    LastSensorPollingTime_ms = LastReportDuration_ms - (SensorAlwaysOn ? 0 : SensorOnTime_ms);
                    if (LastSensorPollingTime_ms < 0)
                    {
                        LastSensorPollingTime_ms = 0;
                    }
                }
                catch { }
                ReportFinished?.Invoke(this, new EventArgs());
                args.Success = true;
            }
            else if (args.Line.Contains("tp_sensor: Sample Finished"))
            {
                SampleFinished?.Invoke(this, new EventArgs());
                args.Success = true;
            }
            else if (args.Line.Contains("tp_sensor: Sensor DC-DC Power Off"))
            {
                // Power-off clears both the supply flag and the override flag; the timeout keeps
                // its last synced value.
                SensorPowerOn = false;
                SensorPowerOverrideOn = false;
                SensorPowerChanged?.Invoke(this, new EventArgs());
            }
            else if (args.Line.Contains("tp_sensor: Sensor DC-DC Power On at 18 V"))
            {
                SensorPowerOn = true;
                SensorVoltage = SENSOR_VOLTAGE_18V;
                SensorPowerChanged?.Invoke(this, new EventArgs());
            }
            else if (args.Line.Contains("tp_sensor: Sensor DC-DC Power On at 13 V"))
            {
                SensorPowerOn = true;
                SensorVoltage = SENSOR_VOLTAGE_13V;
                SensorPowerChanged?.Invoke(this, new EventArgs());
            }
            else if (args.Line.Contains("tp_sensor: Sensor 3V Power Off"))
            {
                SensorPowerOn = false;
                SensorPowerOverrideOn = false;
                // 3V notices write 3 into SensorVoltage directly, a value SetSensorVoltage would
                // refuse.
                SensorVoltage = 3;
                SensorPowerChanged?.Invoke(this, new EventArgs());
            }
            else if (args.Line.Contains("tp_sensor: Sensor 3V Power On"))
            {
                SensorPowerOn = true;
                SensorVoltage = 3;
                SensorPowerChanged?.Invoke(this, new EventArgs());
            }
        }

        private void SensorReportDINParser(string line, bool async)
        {
            uint din_id;
            // Shared by report show, with async false, and report runs, with async true. The line
            // must start with the DIN name, and '=' separates the name from the value.
            string[] components = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
            if (components.Length >= 2)
            {
                if (line.StartsWith("DIN1"))
                {
                    din_id = DIN1;
                }
                else if (line.StartsWith("DIN2"))
                {
                    din_id = DIN2;
                }
                else if (line.StartsWith("DIN3"))
                {
                    din_id = DIN3;
                }
                else
                {
                    return;
                }
                // "DIN1=" is the bare state line and must be checked before the longer prefixes.
                if (line.StartsWith(String.Format("DIN{0}=", din_id + 1)))
                {
                    try
                    {
                        DIN[din_id].State = Convert.ToBoolean(int.Parse(components[1].Trim()));
                        if (async)
                        {
                            DIN[din_id].InvokeStateReported();
                        }
                    }
                    catch { }
                }
                else if (line.StartsWith(String.Format("DIN{0} Count=", din_id + 1)))
                {
                    try
                    {
                        DIN[din_id].Count = ulong.Parse(components[1].Trim());
                        if (async)
                        {
                            DIN[din_id].InvokeCountReported();
                        }
                    }
                    catch { }
                }
                else if (line.StartsWith(String.Format("DIN{0} Avg Freq=", din_id + 1)))
                {
                    try
                    {
                        // Frequency and rate lines update values without raising any event.
                        DIN[din_id].AverageFrequency = float.Parse(components[1].Replace("Hz", "").Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (line.StartsWith(String.Format("DIN{0} Inst Freq=", din_id + 1)))
                {
                    try
                    {
                        DIN[din_id].InstantaneousFrequency = float.Parse(components[1].Replace("Hz", "").Trim(), CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (line.StartsWith(String.Format("DIN{0} Flow Total=", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].FlowTotal = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        DIN[din_id].FlowTotalUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                    // Flow events fire even when parsing failed, so listeners may see the previous
                    // value.
                    if (async)
                    {
                        DIN[din_id].InvokeFlowTotalReported();
                    }
                }
                else if (line.StartsWith(String.Format("DIN{0} Flow This Period=", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].FlowThisPeriod = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        DIN[din_id].FlowThisPeriodUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                    if (async)
                    {
                        DIN[din_id].InvokeFlowThisPeriodReported();
                    }
                }
                else if (line.StartsWith(String.Format("DIN{0} Flow Last Period=", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].FlowLastPeriod = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        DIN[din_id].FlowLastPeriodUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                    if (async)
                    {
                        DIN[din_id].InvokeFlowLastPeriodReported();
                    }
                }
                else if (line.StartsWith(String.Format("DIN{0} Avg Flow Rate=", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].AverageFlowRate = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        DIN[din_id].FlowRateUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                }
                else if (line.StartsWith(String.Format("DIN{0} Inst Flow Rate=", din_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        DIN[din_id].InstantaneousFlowRate = float.Parse(values[0].Trim(), CultureInfo.InvariantCulture);
                        DIN[din_id].FlowRateUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    catch { }
                }
            }
        }

        private void SensorReportDOUTParser(string line, bool async)
        {
            uint dout_id;
            // Only the bare "DOUT1=" state line is parsed. StateReported fires only when async is
            // true and the value parsed.
            string[] components = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
            if (components.Length >= 2)
            {
                if (line.StartsWith("DOUT1"))
                {
                    dout_id = DOUT1;
                }
                else
                {
                    return;
                }
                if (line.StartsWith(String.Format("DOUT{0}=", dout_id + 1)))
                {
                    try
                    {
                        DOUT[dout_id].State = Convert.ToBoolean(int.Parse(components[1].Trim()));
                        if (async)
                        {
                            DOUT[dout_id].InvokeStateReported();
                        }
                    }
                    catch { }
                }
            }
        }

        private void SensorReportAINParser(string line, bool async)
        {
            uint ain_id;
            // AIN counterpart of the DIN report parser: only the three flow lines raise events,
            // and only when async is true.
            string[] components = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
            if (components.Length >= 2)
            {
                if (line.StartsWith("AIN1"))
                {
                    ain_id = AIN1;
                }
                else if (line.StartsWith("AIN2"))
                {
                    ain_id = AIN2;
                }
                else if (line.StartsWith("AIN3"))
                {
                    ain_id = AIN3;
                }
                else
                {
                    return;
                }
                // Contains is used rather than StartsWith, so "AIN1 Zero Offset=" must be tested
                // before anything it could overlap.
                if (line.Contains(String.Format("AIN{0} Zero Offset=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ZeroOffset = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                    if (values.Length >= 2)
                    {
                        AIN[ain_id].ZeroOffsetUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                    }
                    else
                    {
                        AIN[ain_id].ZeroOffsetUnits = "";
                    }
                }
                else if (line.Contains(String.Format("AIN{0} Raw=", ain_id + 1)))
                {
                    // Raw and the three statistics update without raising any event.
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].Raw = float.Parse(values[0], CultureInfo.InvariantCulture);
                        AIN[ain_id].RawUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                    }
                    catch { }
                }
                else if (line.Contains(String.Format("AIN{0} Scaled=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].Scaled = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                    if (values.Length >= 2)
                    {
                        AIN[ain_id].ScaledUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("^3", "³");
                    }
                    else
                    {
                        AIN[ain_id].ScaledUnits = "";
                    }
                }
                else if (line.Contains(String.Format("AIN{0} Minimum=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ScaledMinimum = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (line.Contains(String.Format("AIN{0} Maximum=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ScaledMaximum = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (line.Contains(String.Format("AIN{0} Average=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].ScaledAverage = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (line.Contains(String.Format("AIN{0} Flow Total=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].FlowTotal = float.Parse(values[0], CultureInfo.InvariantCulture);
                        AIN[ain_id].FlowTotalUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("-", "·");
                    }
                    catch { }
                    if (async)
                    {
                        AIN[ain_id].InvokeFlowTotalReported();
                    }
                }
                else if (line.Contains(String.Format("AIN{0} Flow This Period=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].FlowThisPeriod = float.Parse(values[0], CultureInfo.InvariantCulture);
                        AIN[ain_id].FlowThisPeriodUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("-", "·");
                    }
                    catch { }
                    if (async)
                    {
                        AIN[ain_id].InvokeFlowThisPeriodReported();
                    }
                }
                else if (line.Contains(String.Format("AIN{0} Flow Last Period=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].FlowLastPeriod = float.Parse(values[0], CultureInfo.InvariantCulture);
                        AIN[ain_id].FlowLastPeriodUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1).Replace("-", "·");
                    }
                    catch { }
                    if (async)
                    {
                        AIN[ain_id].InvokeFlowLastPeriodReported();
                    }
                }
                else if (line.Contains(String.Format("AIN{0} Gain=", ain_id + 1)))
                {
                    // Gain and offset lines in reports update calibration the same way the show
                    // lines do.
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].CalibrationGain = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (line.Contains(String.Format("AIN{0} Offset=", ain_id + 1)))
                {
                    string[] values = components[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        AIN[ain_id].CalibrationOffset = float.Parse(values[0], CultureInfo.InvariantCulture);
                    }
                    catch { }
                    if (values.Length >= 2)
                    {
                        AIN[ain_id].CalibrationOffsetUnits = components[1].Trim().Substring(components[1].Trim().IndexOf(' ') + 1);
                    }
                    else
                    {
                        AIN[ain_id].CalibrationOffsetUnits = "";
                    }
                }
            }
        }


        // Scaling functions to convert from raw analog input to scaled value
        public float ScaleRawValueToScaledUnits(uint ain_id, float raw)
        {
            // Maps a raw reading onto the scale line through (RawLow, ScaleLow) and (RawHigh,
            // ScaleHigh). With 4-20 mA and a scale of 0..100, a raw 12 mA gives (12 - 4) / 16 *
            // 100 + 0 = 50. An ain_id out of range yields 0, and with scaling off the raw value is
            // returned as is.
            float result = 0.0f;
            if (ain_id < NUM_AIN)
            {
                if (AIN[ain_id].ScalingEnabled)
                {
                    // range_raw is never zero for the listed modes and ranges: 16 for current,
                    // then 4, 15, 5, 10 and 2 for the voltage ranges in enum order.
                    float range_raw = (AIN[ain_id].RawHigh - AIN[ain_id].RawLow);
                    // A negative scale span inverts the map: with ScaleLow 100 and ScaleHigh 0 on
                    // 4-20 mA, 4 mA gives 100 and 20 mA gives 0.
                    float range_scale = AIN[ain_id].ScaleHigh - AIN[ain_id].ScaleLow;
                    result = ((raw - AIN[ain_id].RawLow) / range_raw) * range_scale + AIN[ain_id].ScaleLow;
                }
                else
                {
                    result = raw;
                }
            }
            return result;
        }

        /// <summary>
        /// Inverse of ScaleRawValueToScaledUnits. With a 4-20 mA input scaled to 0..100, a scaled
        /// value of 50 gives (50 - 0) / 100 * 16 + 4 = 12 mA. It returns 0 for an ain_id out of
        /// range and passes the value through unchanged when scaling is off.
        /// </summary>
        public float ScaleScaledValueToRawUnits(uint ain_id, float scaled)
        {
            float result = 0.0f;
            if (ain_id < NUM_AIN)
            {
                if (AIN[ain_id].ScalingEnabled)
                {
                    float range_raw = AIN[ain_id].RawHigh - AIN[ain_id].RawLow;
                    float range_scale = AIN[ain_id].ScaleHigh - AIN[ain_id].ScaleLow;
                    // With ScaleLow 100 and ScaleHigh 0 on 4-20 mA, a scaled 25 gives (25 - 100) /
                    // -100 * 16 + 4 = 16 mA.
                    result = ((scaled - AIN[ain_id].ScaleLow) / range_scale) * range_raw + AIN[ain_id].RawLow;
                }
                else
                {
                    result = scaled;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a span rather than a point: there is no RawLow or ScaleLow offset and no ain_id
        /// bounds check. On 1-5 V scaled to 0..100, a raw 2 gives 2 / 4 * 100 = 50, which suits
        /// differences such as a zero offset, not absolute readings.
        /// </summary>
        public float ConvertToScaledUnits(uint ain_id, float raw)
        {
            // On 4-20 mA scaled 0..1000, a raw span of 1.6 mA converts to 1.6 / 16 * 1000 = 100.
            float rawRange = AIN[ain_id].RawHigh - AIN[ain_id].RawLow;
            float scaledRange = AIN[ain_id].ScaleHigh - AIN[ain_id].ScaleLow;
            return (raw / rawRange) * scaledRange;
        }
    }
}
