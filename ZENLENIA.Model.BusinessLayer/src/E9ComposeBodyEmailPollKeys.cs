/*
 * Wraps a single long ID that is fixed at construction and exposed read-only, so a key instance
 * cannot be changed once made.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
	public class E9ComposeBodyEmailPollKeys
	{
		#region Attributes
		private long _iD;
		#endregion

		#region Constructors

		public E9ComposeBodyEmailPollKeys (long iD)
		{
			_iD = iD;
		}

		#endregion
		#region Properties
		public long ID {
			get { return _iD; }
		}
		#endregion
		

	}
}
