/*
 * Holds the state of one named search session: its identity, search settings, runtime flags,
 * collected targets, results and logs, and counts of inserted, updated and ignored records. The
 * constructor starts each string empty, each list new and empty and each counter at zero, then
 * stamps LastUpdate with the current UTC time. SetData later swaps in result and log lists and
 * restamps that time.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {


        // ────────── identifikasi ──────────
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; }
        public string SearchKeyword { get; set; }
        public string Category { get; set; }

        // ────────── konfig pencarian ──────────
        public int TargetLimit { get; set; } = 10;
        public bool IsDebug { get; set; } = false;
        public bool IsLoadImage { get; set; } = false;
        public int Page { get; set; } = 1;
        public int ScrollKe { get; set; } = 1;

        // ────────── runtime ──────────
        public bool IsProcessing { get; set; } = false;
        public bool IsStopScroll { get; set; } = false;
        public AppSettings Cfg { get; set; }

        // ────────── data ──────────
        public List<LeadTarget> Targets { get; set; }
        public List<Lead> Results { get; set; }
        public List<Log> Logs { get; set; }
        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }

        public int JmlInsert { get; set; } = 0;
        public int JmlUpdate { get; set; } = 0;
        public int JmlIgnored { get; set; } = 0;
        public DateTime LastUpdate { get; set; }

        // ────────── ctor ──────────
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            // Strings start empty rather than null, so they can be read before anything sets them.
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            Cfg = cfg;

            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            // Stamped in UTC, as SetData does, so the two stamps compare directly.
            LastUpdate = DateTime.UtcNow;
        }

        // ────────── helper ──────────
        public void SetData(List<Lead> results, List<Log> logs)
        {
            // The given lists are stored by reference, not copied, so later changes the caller
            // makes to them show here too.
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
