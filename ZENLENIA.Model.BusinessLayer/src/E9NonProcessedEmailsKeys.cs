/*
 * Carries a single long ID given to the constructor and exposed only through a getter, so the key
 * cannot be altered after it is created.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
	public class E9NonProcessedEmailsKeys
	{
		#region Attributes
		private long _iD;
		#endregion

		#region Constructors

		public E9NonProcessedEmailsKeys (long iD)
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
