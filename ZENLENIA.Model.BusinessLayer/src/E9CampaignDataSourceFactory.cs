using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// This class is designed to handle business operations for the object <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> and can be used for database operations.
    /// </summary>
    public class E9CampaignDataSourceFactory
    {
        #region --> Constructor <-- 
        /// <summary>
        /// Initializes a new instance of the <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSourceFactory"/> class.
        /// </summary>
		public E9CampaignDataSourceFactory()
		{
            // Each factory owns its own data object; nothing here shares it between factories.
            _dataObject = new ZENLENIA.Model.BusinessLayer.DataLayer.E9CampaignDataSourceSql();
		}
		#endregion


		#region --> Properties <--
		private ZENLENIA.Model.BusinessLayer.DataLayer.E9CampaignDataSourceSql _dataObject = null;
		#endregion


        #region -->Business Layer Methods<--

		#region -->Insert Methods<--
		/// <summary>
        /// Inserts an instance of <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> object to the database.
        /// </summary>
        /// <param name="businessObject">
        /// <para>The <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> object that has to be inserted</para>
        /// </param>
        /// <returns>
        ///     <para>true/false</para>
        /// </returns>        
		public bool Insert(E9CampaignDataSource businessObject)
		{            
            // Validation runs before any database work, so an invalid data source is never
            // written.
            if (!businessObject.IsValid)
            {
                // The broken rules text becomes the exception message, so callers learn why the
                // object was rejected.
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            else
            {          
                // The result comes straight from the data layer, which may also throw on database
                // errors.
                return _dataObject.Insert(businessObject);
            }
		}
		#endregion

		#region -->Update Methods<--
		/// <summary>
        /// Updates an instance of <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> object to the database.
        /// </summary>
		/// <param name="businessObject">
        /// <para>The <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> object that has to be updated</para>
        /// </param>
        /// <returns>
        ///     <para>true/false</para>
        /// </returns>        
		public bool Update(E9CampaignDataSource businessObject)
		{
            // Updates are held to the same rules as inserts.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            else
            {               
                return _dataObject.Update(businessObject);
            }
		}
		#endregion
        #region --> Select by Keys <--
		/// <summary>
        /// Returns an instance of <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> object.
        /// </summary>
        /// <param name="keys">
        /// <para>An object of the <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSourceKeys"/> class that represents the keys.</para>
        /// </param>    
        /// <returns>
        /// An instance of <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> object.
        /// </returns>        
		public E9CampaignDataSource GetByPrimaryKey(E9CampaignDataSourceKeys keys)
		{
			// A missing row comes back as null, so callers must check before use.
			return _dataObject.SelectByPrimaryKey(keys);
		}
		#endregion
		#region --> Select All <--
		/// <summary>
        /// Returns all the objects of type <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/>.
        /// </summary>        
        /// <returns>
        /// List of <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> objects.
        /// </returns>        
		public List<E9CampaignDataSource> GetAll()
		{
			return _dataObject.SelectAll();
		}
		
		/// <summary>
		/// Selects all <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> objects by table fields.
		/// </summary>
		/// <param name='fieldName'>The table field name.</param>	
		/// <param name='value'>The table field value.</param>	
		/// <returns>Collection of all the objects of <see cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> matching the criteria.</returns>
		public List<E9CampaignDataSource> GetAllBy(E9CampaignDataSource.E9CampaignDataSourceFields fieldName, object value)
		{
            // The enum name is passed as the column name, so enum members must match the table
            // columns exactly.
            return _dataObject.SelectByField(fieldName.ToString(), value);
		}
		#endregion		
		#region --> Delete <--
        /// <summary>
        /// Deletes an <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> object by keys.
        /// </summary>
        /// <param name='keys'>An object of type <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSourceKeys"/> class that represents the keys of <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> object.</param>
        /// <returns>true or false depending on whether the object was deleted.</returns>
		public bool Delete(E9CampaignDataSourceKeys keys)
		{
			return _dataObject.Delete(keys);
		}
        /// <summary>
		/// 	Deletes an <seealso cref="E9.Model.BusinessLayer.E9CampaignDataSource"/> object by table fields.
		/// </summary>
		/// <param name='fieldName'>The table field name.</param>	
		/// <param name='value'>The table field value.</param>	
		/// <returns>true or false depending on whether the object was deleted.</returns>
		public bool Delete(E9CampaignDataSource.E9CampaignDataSourceFields fieldName, object value)
		{
            // Deletes every row whose field matches the value, so a non-unique field can remove
            // many rows.
            return _dataObject.DeleteByField(fieldName.ToString(), value);
		}
        #endregion											
		#endregion
				
	} // End of Class
}
