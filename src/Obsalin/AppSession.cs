/*
 * Holds the changing state of one collection run: search inputs, page and scroll counters, flags,
 * the lists of targets, results and logs, and the insert, update and ignore counts. The
 * constructor gives every property a default, and SetData swaps in whole result and log lists.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
	public class AppSession
	{
		public string Code { get; set; }
	public string Name { get; set; }

	public string LastProcess { get; set; }
	public string SearchKeyword { get; set; }
	public string Category { get; set; }
	public int TargetLimit { get; set; }
	public bool IsDebug { get; set; }
	public bool IsLoadImage { get; set; }
	public int Page { get; set; }
	public int ScrollKe { get; set; }
	public bool IsProcessing { get; set; }
	public bool IsStopScroll { get; set; }

	public AppSettings Cfg { get; set; }

	public List<LeadTarget> Targets { get; set; }
		public List<Lead> Results { get; set; }
		public List<Log> Logs { get; set; }

		public List<string> ListIds { get; set; }
	public List<string> ListIdsStr { get; set; }

	public int JmlInsert { get; set; }
	public int JmlUpdate { get; set; }
	public int JmlIgnored { get; set; }

	public DateTime LastUpdate { get; set; }

	/// <summary>
	/// Every list starts empty and non-null, so callers can add to them at once; TargetLimit
	/// defaults to 10.
	/// </summary>
	public AppSession(string code, string name, AppSettings cfg)
		{
			// init
			Code = code;
			Name = name;

			LastProcess = "";
			SearchKeyword = "";
			Category = "";
			TargetLimit = 10;
	IsDebug = false;
	IsLoadImage = false;
	// Page and scroll counters are 1-based and start at 1, not 0.
	Page = 1;
	ScrollKe = 1;
	IsProcessing = false;
	IsStopScroll = false;

            Cfg = cfg;

			Targets = new List<LeadTarget>();
			Results = new List<Lead>();
			Logs = new List<Log>();
			ListIds = new List<string>();
	ListIdsStr = new List<string>();
	JmlInsert = 0;
	JmlUpdate = 0;
	JmlIgnored = 0;

	LastUpdate = DateTime.UtcNow;
}
			
		/// <summary>
		/// Stores the given lists themselves instead of adding to the old ones, so a null argument
		/// leaves that property null; LastUpdate is stamped in UTC as in the constructor.
		/// </summary>
		public void SetData(List<Lead> results, List<Log> logs)
		{
			Results = results;
			Logs = logs;
			LastUpdate = DateTime.UtcNow;
		}
	}
}
