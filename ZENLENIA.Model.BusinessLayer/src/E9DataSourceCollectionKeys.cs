using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Represents a <see cref="E9DataSourceCollectionKeys" />object.
	/// </summary>
	public class E9DataSourceCollectionKeys
	{

		#region Private members for mapped database fields...
		private long _iD;
		#endregion

		#region Public properties...
		/// <summary>
		/// Gets the value for the ID field in the database.
		/// </summary>
		public long ID
		{
			get
			{
				return this._iD;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of a <see cref="E9DataSourceCollectionKeys">E9DataSourceCollection</see> class.
		/// </summary>
		public E9DataSourceCollectionKeys(long iD)
		{
			this._iD = iD;
		}
		#endregion

	}
}
