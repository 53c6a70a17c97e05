namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Business keys for ZENLENIA Countries
	/// </summary>
	public class E9CountriesKeys
	{
		/// <summary>
		/// The key holds an int ID, while most other key classes hold a long.
		/// </summary>
		private int _iD;		
        /// <summary>
        /// Parametrized constructor for setting primary keys
        /// </summary>
                
        public E9CountriesKeys(int iD)
		{			
			// The key is fixed at construction and has no setter.
			_iD = iD;		
		}
		/// <summary>
		/// Value for ID
		/// </summary>
		public int ID
		{
			get { return _iD; }
		}
	}
}
