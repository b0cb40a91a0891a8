/*
 * An ad found on a list page, waiting for its seller's profile to be read.
 */
namespace Obsalin
{
    public class LeadTarget
    {
        public string Url { get; set; }
        public string MemberId { get; set; }
    }
}
