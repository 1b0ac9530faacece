/*
 * Splits text like "ip@path" into ip and path and keeps the whole input in origin; without an '@',
 * ip stays empty and path is the input.
 */
using System;
using System.Linq;

namespace file_upload_v2019.defines
{
    public class LocalPath
    {
        public string origin { get; set; }
        public string ip { get; set; }
        public string path { get; set; }

        public LocalPath() { }
        public LocalPath(string p)
        {
            origin = p;
            ip = "";
            path = p;
            if (p.Contains("@"))
            {
                // With a second '@', as in "h@a@b", path gets only "a" and the rest is dropped.
                string[] ret = p.Split('@');
                if(ret.Length > 1)
                {
                    ip = ret[0];
                    path = ret[1];
                }
            }
        }
    }
}
