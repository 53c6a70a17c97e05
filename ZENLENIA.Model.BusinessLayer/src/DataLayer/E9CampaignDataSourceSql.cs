/*
 * Maps E9CampaignDataSource objects to and from rows of the store named by _ObjectName through the
 * inherited DataLayerBase calls. Writes fill a one-row table from GetSchemaTable and pass it to
 * InsertRow or UpdateRow. Reads take a DataView and build one object per row through
 * PopulateBusinessObjectFromDataView. Columns are addressed by the names of
 * E9CampaignDataSourceFields members. Failures inside each try are rethrown wrapped, with the
 * object name and the method label in the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    #region E9CampaignDataSource
    internal class E9CampaignDataSourceSql : DataLayerBase
    {
        /// <summary>
        /// Passed to every base-class call and used as the prefix of every wrapped error message.
        /// </summary>
        private string _ObjectName;

        public E9CampaignDataSourceSql()
        {
			_ObjectName = "E9CampaignDataSource"; //the name of the object in the selected adapter
        }

        #region METHODS

        /// <summary>
        /// Returns true or throws; it never returns false. On success the value returned by
        /// InsertRow is written back into businessObject.ID, so the caller's instance then holds
        /// the stored ID.
        /// </summary>
        public bool Insert(E9CampaignDataSource businessObject)
        {
            
            // Called before the try, so an exception here reaches the caller unwrapped and no
            // disposal runs.
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow newRow = newTable.NewRow();
		        // ID is written as 0 regardless of the object's value; the object's ID is taken
		        // from InsertRow afterwards.
		        newRow[E9CampaignDataSource.E9CampaignDataSourceFields.ID.ToString()]=0;
		        newRow[E9CampaignDataSource.E9CampaignDataSourceFields.CampaignID.ToString()]=businessObject.CampaignID;
		        newRow[E9CampaignDataSource.E9CampaignDataSourceFields.AttemptID.ToString()]=businessObject.AttemptID;
		        newRow[E9CampaignDataSource.E9CampaignDataSourceFields.DataSourceID.ToString()]=businessObject.DataSourceID;
		        newTable.Rows.Add(newRow);

                // Passed by ref, so if InsertRow swaps in another table, the finally block
                // disposes that one.
                businessObject.ID = InsertRow(ref newTable);

                return true;
            }
            catch(Exception exc)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", exc );
            }
            finally
            {
                newTable.Dispose();
            }
        }

		public bool Update(E9CampaignDataSource businessObject) 
		{
            DataTable newTable = GetSchemaTable(_ObjectName);
			try
            {
                DataRow newRow = newTable.NewRow();
		        newRow[E9CampaignDataSource.E9CampaignDataSourceFields.ID.ToString()]=businessObject.ID;
		        newRow[E9CampaignDataSource.E9CampaignDataSourceFields.CampaignID.ToString()]=businessObject.CampaignID;
		        newRow[E9CampaignDataSource.E9CampaignDataSourceFields.AttemptID.ToString()]=businessObject.AttemptID;
		        newRow[E9CampaignDataSource.E9CampaignDataSourceFields.DataSourceID.ToString()]=businessObject.DataSourceID;
		        newTable.Rows.Add(newRow);

                return UpdateRow(ref newTable);
            }
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::Update::Error occured.", exc );
			}
			finally
			{
				newTable.Dispose();
			}
		}

        /// <summary>
        /// Builds an object from the first row only, or returns null when the view is empty.
        /// GetByKeys runs outside the try, so its errors are not rewrapped.
        /// </summary>
        public E9CampaignDataSource SelectByPrimaryKey(E9CampaignDataSourceKeys keys)
        {
			DataView dv =GetByKeys(_ObjectName, keys.ID);

            try
            {
                if(dv.Count>0)
                {
					E9CampaignDataSource businessObject = new E9CampaignDataSource();
					PopulateBusinessObjectFromDataView(businessObject, dv[0]);
					return businessObject;
                }
				else return null;
            }
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", exc );
			}
			finally
			{
			}
		}

		/// <summary>
		/// An empty result gives an empty list rather than null. Disposing the view afterwards
		/// leaves the built objects intact, since they hold converted values.
		/// </summary>
		public List<E9CampaignDataSource> SelectAll()
		{
			DataView dv =GetAll(_ObjectName).DefaultView;
			try
			{
				return PopulateObjectsFromDataView(dv);
			}
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::SelectAll::Error occured.", exc );
			}
			finally
			{
				dv.Dispose();
			}
		}

		public List<E9CampaignDataSource> SelectByField(string fieldName, object value)
		{
			DataView dv =GetByKeys(_ObjectName, fieldName, value);
			try
			{
                return PopulateObjectsFromDataView(dv);
			}
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::SelectByField::Error occured.", exc );
			}
			finally
			{
				dv.Dispose();
			}
		}

		public bool Delete (E9CampaignDataSourceKeys keys)
		{
			try
			{
				return DeleteByKeys(_ObjectName, E9CampaignDataSource.E9CampaignDataSourceFields.ID.ToString(),		keys.ID );
			}
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", exc );
			}
			finally
			{
			}
		}

		public bool DeleteByField(string fieldName, object value) 
		{

			try
			{
				return DeleteByKeys(_ObjectName, fieldName,value );
			}
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::DeleteByField::Error occured.", exc );
			}
			finally
			{
			}
		}

		/// <summary>
		/// Each cell goes through Convert.ToInt64, so a DBNull cell throws InvalidCastException and
		/// a numeric string is parsed.
		/// </summary>
		internal void PopulateBusinessObjectFromDataView(E9CampaignDataSource businessObject, DataRowView row)
			{
			
		businessObject.ID = Convert.ToInt64(row[E9CampaignDataSource.E9CampaignDataSourceFields.ID.ToString()]);
		businessObject.CampaignID = Convert.ToInt64(row[E9CampaignDataSource.E9CampaignDataSourceFields.CampaignID.ToString()]);
		businessObject.AttemptID = Convert.ToInt64(row[E9CampaignDataSource.E9CampaignDataSourceFields.AttemptID.ToString()]);
		businessObject.DataSourceID = Convert.ToInt64(row[E9CampaignDataSource.E9CampaignDataSourceFields.DataSourceID.ToString()]);
			}

		/// <summary>
		/// Keeps view order. A null view throws NullReferenceException at dv.Count, since there is
		/// no null check here.
		/// </summary>
		internal List<E9CampaignDataSource> PopulateObjectsFromDataView(DataView dv)
			{
				List<E9CampaignDataSource> objectsList = new List<E9CampaignDataSource>();
				for(int i=0; i<dv.Count; i++)
				{
					E9CampaignDataSource businessObject = new E9CampaignDataSource();
					PopulateBusinessObjectFromDataView(businessObject, dv[i]);
					objectsList.Add(businessObject);
				}
				return objectsList;
			}

        #endregion //METHODS
    }
    #endregion
}
