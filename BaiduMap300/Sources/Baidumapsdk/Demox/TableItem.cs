/*
 * Holds the display data for one parking list row: heading texts, an image resource id, fee and
 * space count as strings, and target coordinates, address, hire flag and distance, also as
 * strings.
 */
namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
	public class TableItem
	{
		/// <summary>
		/// The field-backed strings start empty, while auto-properties such as endLat, address and
		/// Distance stay null until set.
		/// </summary>
		private string _Heading = string.Empty;
		private string _SubHeading = string.Empty;
		private int _ImageResourceId;
		private string _fee=string.Empty;
		private string _parkingNum=string.Empty;

		#region Properties
		public string Heading
		{
			get { return _Heading; }
			set { _Heading = value; }
		}

		public string SubHeading
		{
			get { return _SubHeading; }
			set { _SubHeading = value; }
		}

		public int ImageResourceId
		{
			get { return _ImageResourceId; }
			set { _ImageResourceId = value; }
		}

		public string FEE
		{
			get { return _fee; }
			set { _fee = value; }
		}

		public string ParkingNum
		{
			get { return _parkingNum; }
			set { _parkingNum = value; }
		}


		public string endLat {
			get;
			set;
		}
		public string endlnt {
			get;
			set;
		}
		public string address {
			get;
			set;
		}

		public string IsHire {
			get;
			set;
		}

		public string Distance {
			get;
			set;
		}
		#endregion
	}
}
