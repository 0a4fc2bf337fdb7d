/*
 * Plain property holders for a result payload: ResultInfo carries error, status, city and time
 * strings plus a list of result items, each with times, title, description, type and a nested
 * location.
 */
using System.Collections.Generic;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Model;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
	public class ResultInfo{
		public string error{
			get ;
			set ;
		}
		public string status{
			get ;
			set ;
		}
		public string currentCity{
			get ;
			set ;
		}
		public string dataTime{
			get ;
			set ;
		}
		public List<result> results{
			get ;
			set ;
		}
	}
	public class result{
		public string startTime{
			get ;
			set ;
		}
		public string endTime{
			get ;
			set ;
		}
		public string title{
			get ;
			set ;
		}
		public string description{
			get ;
			set ;
		}
		public location location{
			get ;
			set ;
		}
		public string type{
			get ;
			set ;
		}
	}
	/// <summary>
	/// Coordinates are kept as strings, so callers must parse lng and lat themselves.
	/// </summary>
	public class location{
		public string lng{
			get ;
			set ;
		}
		public string lat{
			get ;
			set ;
		}
	}
}
