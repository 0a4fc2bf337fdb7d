/*
 * Plain data shapes: a result string with a list of entries, each holding an address string and a
 * path string.
 */
using System.Collections.Generic;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    public class ftpImgs
    {
        public string result { get; set; }
        public List<data> data { get; set; }
    }
    public class data
    {
        public string Address { get; set; }
        public string path { get; set; }
    }
}
