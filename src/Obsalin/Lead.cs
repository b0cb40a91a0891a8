/*
 * A seller's contact collected from a profile, and the ad it was found through.
 */
namespace Obsalin
{
    public class Lead
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string City { get; set; }
        public string Url { get; set; }
    }
}
