/*
 * Wraps a user-profile response whose payload sits under Data.
 */
namespace Obsalin
{
	public class OlxUser
	{
		public OlxUserData Data { get; set; }
	}
}
