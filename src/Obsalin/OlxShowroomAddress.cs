/*
 * Holds a showroom's postal address and map position as a plain mutable record, with each property
 * reading and writing its own private field and doing no checks. Every value is a string, the
 * coordinates included, so nothing here parses, formats or validates it. A profile refers to an
 * instance through its showroom_address property.
 */
using System.Diagnostics;

namespace Obsalin
{
    /// <summary>
    /// <para>Represents the <c>OlxShowroomAddress</c> class.</para>
    /// </summary>
    public class OlxShowroomAddress
    {

        /// <summary>
        /// Hidden from debugger variable windows, like every field below, so the debugger shows
        /// only the properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _pincode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _addressLine1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _addressLine2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _locality;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _city;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _latitude;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _longitude;

        /// <summary>
        /// <para>Represents the field <c>Pincode</c>.</para>
        /// </summary>
        public string Pincode
        {
            // Pincode starts with a capital letter, unlike every other property here, so code that
            // matches names exactly must use this spelling.
            get => this._pincode;
            set => this._pincode = value;
        }

        /// <summary>
        /// <para>Represents the field <c>addressLine1</c>.</para>
        /// </summary>
        public string addressLine1
        {
            // The two address lines are kept as separate strings; nothing joins them or requires
            // the first before the second.
            get => this._addressLine1;
            set => this._addressLine1 = value;
        }

        /// <summary>
        /// <para>Represents the field <c>addressLine2</c>.</para>
        /// </summary>
        public string addressLine2
        {
            get => this._addressLine2;
            set => this._addressLine2 = value;
        }

        /// <summary>
        /// <para>Represents the field <c>locality</c>.</para>
        /// </summary>
        public string locality
        {
            get => this._locality;
            set => this._locality = value;
        }

        /// <summary>
        /// <para>Represents the field <c>city</c>.</para>
        /// </summary>
        public string city
        {
            get => this._city;
            set => this._city = value;
        }

        /// <summary>
        /// <para>Represents the field <c>state</c>.</para>
        /// </summary>
        public string state
        {
            get => this._state;
            set => this._state = value;
        }

        /// <summary>
        /// <para>Represents the field <c>latitude</c>.</para>
        /// </summary>
        public string latitude
        {
            // Kept as text rather than a number, so callers must parse latitude and longitude
            // themselves and handle null, empty or unparsable values; no range such as -90 to 90
            // is enforced.
            get => this._latitude;
            set => this._latitude = value;
        }

        /// <summary>
        /// <para>Represents the field <c>longitude</c>.</para>
        /// </summary>
        public string longitude
        {
            get => this._longitude;
            set => this._longitude = value;
        }

        /// <summary>
        /// All eight fields start null until they are set.
        /// </summary>
        public OlxShowroomAddress()
        {

        }
    }
}
