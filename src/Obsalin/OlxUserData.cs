/*
 * Holds one seller profile as a plain mutable record: each public property reads and writes its
 * private backing field with no checks, conversion or side effects, so a value comes back exactly
 * as it was stored. Nested data hangs off it by reference: an array of OlxUserImages for pictures
 * and one OlxShowroomAddress for the showroom, both null until assigned. No member depends on
 * another, and no call order is required beyond creating the object and then setting whatever is
 * known.
 */
using System.Diagnostics;

namespace Obsalin
{
    /// <summary>
    /// <para>Represents the <c>OlxUserData</c> class.</para>
    /// </summary>
    public class OlxUserData
    {

        /// <summary>
        /// Each backing field is hidden from debugger variable windows, so inspecting an instance
        /// shows every value once, through the public properties, rather than twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _about;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _anonymous;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _hasPhone;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OlxUserImages[] _images;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isBanned;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isBusiness;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isPhoneVisible;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _lang;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _locations;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _nameProvided;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _phone;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OlxShowroomAddress _showroomAddress;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _verificationStatus;

        /// <summary>
        /// <para>Represents the field <c>about</c>.</para>
        /// </summary>
        public string about
        {
            // Public names are lowercase and underscored while the fields are camelCase with a
            // leading underscore, so any code that matches members by name depends on these exact
            // property spellings.
            get => this._about;
            set => this._about = value;
        }

        /// <summary>
        /// <para>Represents the field <c>anonymous</c>.</para>
        /// </summary>
        public bool anonymous
        {
            get => this._anonymous;
            set => this._anonymous = value;
        }

        /// <summary>
        /// <para>Represents the field <c>has_phone</c>.</para>
        /// </summary>
        public bool has_phone
        {
            // Kept apart from phone and is_phone_visible: setting one never updates the others, so
            // this can be true while phone is null.
            get => this._hasPhone;
            set => this._hasPhone = value;
        }

        /// <summary>
        /// <para>Represents the field <c>id</c>.</para>
        /// </summary>
        public int id
        {
            // Declared as int, unlike the long id of each picture, so values above 2,147,483,647
            // cannot be stored here.
            get => this._id;
            set => this._id = value;
        }

        /// <summary>
        /// <para>Represents the field <c>images</c>.</para>
        /// </summary>
        public OlxUserImages[] images
        {
            // Stores the array reference itself, so later changes the caller makes to the array's
            // elements are seen here; null and empty arrays are both kept as given.
            get => this._images;
            set => this._images = value;
        }

        /// <summary>
        /// <para>Represents the field <c>is_banned</c>.</para>
        /// </summary>
        public bool is_banned
        {
            get => this._isBanned;
            set => this._isBanned = value;
        }

        /// <summary>
        /// <para>Represents the field <c>is_business</c>.</para>
        /// </summary>
        public bool is_business
        {
            get => this._isBusiness;
            set => this._isBusiness = value;
        }

        /// <summary>
        /// <para>Represents the field <c>is_phone_visible</c>.</para>
        /// </summary>
        public bool is_phone_visible
        {
            get => this._isPhoneVisible;
            set => this._isPhoneVisible = value;
        }

        /// <summary>
        /// <para>Represents the field <c>lang</c>.</para>
        /// </summary>
        public string lang
        {
            get => this._lang;
            set => this._lang = value;
        }

        /// <summary>
        /// <para>Represents the field <c>locations</c>.</para>
        /// </summary>
        public object locations
        {
            // Typed as object, so a value of any shape is accepted and returned unchanged; readers
            // must test its runtime type before using it.
            get => this._locations;
            set => this._locations = value;
        }

        /// <summary>
        /// <para>Represents the field <c>name</c>.</para>
        /// </summary>
        public string name
        {
            get => this._name;
            set => this._name = value;
        }

        /// <summary>
        /// <para>Represents the field <c>name_provided</c>.</para>
        /// </summary>
        public bool name_provided
        {
            // Not derived from name: this can be false while name holds text, or true while name
            // is null.
            get => this._nameProvided;
            set => this._nameProvided = value;
        }

        /// <summary>
        /// <para>Represents the field <c>phone</c>.</para>
        /// </summary>
        public string phone
        {
            get => this._phone;
            set => this._phone = value;
        }

        /// <summary>
        /// <para>Represents the field <c>showroom_address</c>.</para>
        /// </summary>
        public OlxShowroomAddress showroom_address
        {
            get => this._showroomAddress;
            set => this._showroomAddress = value;
        }

        /// <summary>
        /// <para>Represents the field <c>verification_status</c>.</para>
        /// </summary>
        public string verification_status
        {
            // Held as free text, with no check against any fixed set of values.
            get => this._verificationStatus;
            set => this._verificationStatus = value;
        }

        /// <summary>
        /// Leaves every field at its default (false for the flags, 0 for id, null for the strings,
        /// images, locations and showroom_address), so callers fill the object through the setters.
        /// </summary>
        public OlxUserData()
        {

        }
    }
}
