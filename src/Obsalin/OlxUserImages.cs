/*
 * Describes one picture attached to a seller profile by its identifiers, height and address, as a
 * plain mutable record whose properties pass values straight through to private fields.
 */
using System.Diagnostics;

namespace Obsalin
{
    /// <summary>
    /// <para>Represents the <c>OlxUserImages</c> class.</para>
    /// </summary>
    public class OlxUserImages
    {

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _externalId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _height;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _url;

        /// <summary>
        /// <para>Represents the field <c>external_id</c>.</para>
        /// </summary>
        public string external_id
        {
            get => this._externalId;
            set => this._externalId = value;
        }

        /// <summary>
        /// <para>Represents the field <c>height</c>.</para>
        /// </summary>
        public int height
        {
            // Only a height is kept, and no bound is checked, so 0 and negative values are stored
            // as given.
            get => this._height;
            set => this._height = value;
        }

        /// <summary>
        /// <para>Represents the field <c>id</c>.</para>
        /// </summary>
        public long id
        {
            // Declared as long, so picture ids beyond the int range of the profile id still fit.
            get => this._id;
            set => this._id = value;
        }

        /// <summary>
        /// <para>Represents the field <c>url</c>.</para>
        /// </summary>
        public string url
        {
            get => this._url;
            set => this._url = value;
        }

        /// <summary>
        /// All fields start at their defaults: height and id are 0, and external_id and url are
        /// null.
        /// </summary>
        public OlxUserImages()
        {

        }
    }
}
