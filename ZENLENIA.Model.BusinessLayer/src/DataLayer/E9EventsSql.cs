/*
 * Maps E9Events business objects to and from rows of the table named "E9Events" through the
 * DataLayerBase helpers. Insert and Update copy the object's properties into one new row of a
 * schema table and pass that table to InsertRow or UpdateRow. The read methods fetch a DataView
 * and turn each row into a new E9Events through PopulateBusinessObjectFromDataView, with
 * PopulateObjectsFromDataView building the lists. The only state is _ObjectName, set once in the
 * constructor; every base call and every wrapped error message uses it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENLENIA.Model.BusinessLayer;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
	/// <summary>
    /// Data layer class for business object
    /// </summary>
	internal class E9EventsSql : DataLayerBase
	{
		#region Private data members
        /// <summary>
        /// Table name passed to every DataLayerBase call in this class, and the prefix of every
        /// wrapped error message, such as "E9Events::Insert::Error occured.".
        /// </summary>
        private string _ObjectName;
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
		public E9EventsSql()
		{
			// Column names used below must exist in the schema that GetSchemaTable and the read
			// helpers return for this name.
			_ObjectName = "E9Events";
		}

        #region Data Access Methods

        /// <summary>
        /// Insert method, which maps the database insert
        /// procedure
        /// </summary>
        /// <param name="businessObject">Object to insert into database</param>
        /// <returns>True on success</returns>
		public bool Insert(E9Events businessObject)
		{
			// This call sits outside the try block, so its exceptions reach the caller unwrapped
			// and the finally block never runs for them.
			DataTable dbTable = GetSchemaTable(_ObjectName);
			try
			{
				DataRow row = dbTable.NewRow();
				
                // ID is written as 0 because the real value comes back from InsertRow at the end
                // of this method. Any value set on the object beforehand is ignored.
                row["ID"] = 0;
                row["GroupID"] = businessObject.GroupID;
                row["Title"] = businessObject.Title;
                row["Type"] = businessObject.Type;
                row["StartDate"] = businessObject.StartDate;
                row["EndDate"] = businessObject.EndDate;
                row["ShowDateInfo"] = businessObject.ShowDateInfo;
                row["Location"] = businessObject.Location;
                row["LocationAddress1"] = businessObject.LocationAddress1;
                row["LocationAddress2"] = businessObject.LocationAddress2;
                row["LocationCity"] = businessObject.LocationCity;
                row["LocationState"] = businessObject.LocationState;
                row["LocationPostCode"] = businessObject.LocationPostCode;
                row["LocationCountry"] = businessObject.LocationCountry;
                row["ShowLocationInfo"] = businessObject.ShowLocationInfo;
                row["ContactName"] = businessObject.ContactName;
                row["ContactEmail"] = businessObject.ContactEmail;
                row["ContactPhone"] = businessObject.ContactPhone;
                row["ContactOrganization"] = businessObject.ContactOrganization;
                row["RegistrationAutoClose"] = businessObject.RegistrationAutoClose;
                row["RegistrationCloseByRegistrants"] = businessObject.RegistrationCloseByRegistrants;
                row["RegistrationMaxRegistrants"] = businessObject.RegistrationMaxRegistrants;
                row["RegistrationCloseByDate"] = businessObject.RegistrationCloseByDate;
                row["RegistrationCloseDate"] = businessObject.RegistrationCloseDate;
                row["EventHasFee"] = businessObject.EventHasFee;
                row["FeeCaption"] = businessObject.FeeCaption;
                row["FeeCurrency"] = businessObject.FeeCurrency;
                row["FeeActualPrice"] = businessObject.FeeActualPrice;
                row["FeeEarly"] = businessObject.FeeEarly;
                row["FeeEarlyDate"] = businessObject.FeeEarlyDate;
                row["FeeEarlyPrice"] = businessObject.FeeEarlyPrice;
                row["FeeLate"] = businessObject.FeeLate;
                row["FeeLateDate"] = businessObject.FeeLateDate;
                row["FeeLatePrice"] = businessObject.FeeLatePrice;
                row["PayAtDoor"] = businessObject.PayAtDoor;
                row["PayByCreditCard"] = businessObject.PayByCreditCard;
                // Convert.ToByte on an enum converts its underlying value and throws
                // OverflowException for values outside 0 to 255. Inside this try block, that
                // surfaces as the wrapped Insert exception.
                row["CreditCardType"] = Convert.ToByte(businessObject.CreditCardType);
                row["PayByCheck"] = businessObject.PayByCheck;
                row["CheckPayableTo"] = businessObject.CheckPayableTo;
                row["CheckAddress1"] = businessObject.CheckAddress1;
                row["CheckAddress2"] = businessObject.CheckAddress2;
                row["CheckCity"] = businessObject.CheckCity;
                row["CheckState"] = businessObject.CheckState;
                row["CheckPostCode"] = businessObject.CheckPostCode;
                row["CheckCountry"] = businessObject.CheckCountry;
                row["PayByDirectDeposit"] = businessObject.PayByDirectDeposit;
                row["DirectDepositAccountNumber"] = businessObject.DirectDepositAccountNumber;
                row["DirectDepositBankAddress"] = businessObject.DirectDepositBankAddress;
                row["DirectDepositBankName"] = businessObject.DirectDepositBankName;
                row["DirectDepositIBANCode"] = businessObject.DirectDepositIBANCode;
                row["DirectDepositReciepientName"] = businessObject.DirectDepositReciepientName;
                row["EventPageExists"] = businessObject.EventPageExists;
                row["EventPageUrl"] = businessObject.EventPageUrl;
                row["RegistrationPageExternal"] = businessObject.RegistrationPageExternal;
                row["RegistrationPageUrl"] = businessObject.RegistrationPageUrl;
                // Same byte conversion as CreditCardType. PopulateBusinessObjectFromDataView casts
                // the stored byte back to Common.Enums.EventStatus.
                row["Status"] = Convert.ToByte(businessObject.Status);
                row["PublishDate"] = businessObject.PublishDate;
                row["SubmitDate"] = businessObject.SubmitDate;
                row["UpdateDate"] = businessObject.UpdateDate;
				// The row must be added to the table before InsertRow is called, since InsertRow
				// receives the table and not the row.
				dbTable.Rows.Add(row);
				// The caller's object is changed here: whatever InsertRow returns replaces its ID.
				// Later calls such as Update or Delete then use that value.
				businessObject.ID = InsertRow(ref dbTable);
				
				// True is the only value this method returns. Any failure arrives as an exception,
				// never as false.
				return true;
			}
			catch(Exception ex)
			{
				// Wraps every failure inside the try block, including errors from InsertRow and
				// from the byte conversions, and keeps the original as InnerException.
				throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
			}
			finally
			{
				// Runs on success and on failure alike, so the schema table is disposed once the
				// row has been handed to InsertRow.
				dbTable.Dispose();
			}
		}

        /// <summary>
        /// Update a record in the database
        /// </summary>
        /// <param name="businessObject">Object to update to the database</param>
        /// <returns>True on success, false if fails</returns>
		public bool Update(E9Events businessObject)
		{
			// As in Insert, a failure while loading the schema escapes without the Update prefix.
			DataTable dbTable =GetSchemaTable(_ObjectName);
			
			try
			{
				DataRow row = dbTable.NewRow();
				
                // The row is built fresh from the object and not read from the database first.
                // Every column is overwritten, so a partly filled object writes its default values
                // over the stored ones.
                row["ID"] = businessObject.ID;
                row["GroupID"] = businessObject.GroupID;
                row["Title"] = businessObject.Title;
                row["Type"] = businessObject.Type;
                row["StartDate"] = businessObject.StartDate;
                row["EndDate"] = businessObject.EndDate;
                row["ShowDateInfo"] = businessObject.ShowDateInfo;
                row["Location"] = businessObject.Location;
                row["LocationAddress1"] = businessObject.LocationAddress1;
                row["LocationAddress2"] = businessObject.LocationAddress2;
                row["LocationCity"] = businessObject.LocationCity;
                row["LocationState"] = businessObject.LocationState;
                row["LocationPostCode"] = businessObject.LocationPostCode;
                row["LocationCountry"] = businessObject.LocationCountry;
                row["ShowLocationInfo"] = businessObject.ShowLocationInfo;
                row["ContactName"] = businessObject.ContactName;
                row["ContactEmail"] = businessObject.ContactEmail;
                row["ContactPhone"] = businessObject.ContactPhone;
                row["ContactOrganization"] = businessObject.ContactOrganization;
                row["RegistrationAutoClose"] = businessObject.RegistrationAutoClose;
                row["RegistrationCloseByRegistrants"] = businessObject.RegistrationCloseByRegistrants;
                row["RegistrationMaxRegistrants"] = businessObject.RegistrationMaxRegistrants;
                row["RegistrationCloseByDate"] = businessObject.RegistrationCloseByDate;
                row["RegistrationCloseDate"] = businessObject.RegistrationCloseDate;
                row["EventHasFee"] = businessObject.EventHasFee;
                row["FeeCaption"] = businessObject.FeeCaption;
                row["FeeCurrency"] = businessObject.FeeCurrency;
                row["FeeActualPrice"] = businessObject.FeeActualPrice;
                row["FeeEarly"] = businessObject.FeeEarly;
                row["FeeEarlyDate"] = businessObject.FeeEarlyDate;
                row["FeeEarlyPrice"] = businessObject.FeeEarlyPrice;
                row["FeeLate"] = businessObject.FeeLate;
                row["FeeLateDate"] = businessObject.FeeLateDate;
                row["FeeLatePrice"] = businessObject.FeeLatePrice;
                row["PayAtDoor"] = businessObject.PayAtDoor;
                row["PayByCreditCard"] = businessObject.PayByCreditCard;
                row["CreditCardType"] = Convert.ToByte(businessObject.CreditCardType);
                row["PayByCheck"] = businessObject.PayByCheck;
                row["CheckPayableTo"] = businessObject.CheckPayableTo;
                row["CheckAddress1"] = businessObject.CheckAddress1;
                row["CheckAddress2"] = businessObject.CheckAddress2;
                row["CheckCity"] = businessObject.CheckCity;
                row["CheckState"] = businessObject.CheckState;
                row["CheckPostCode"] = businessObject.CheckPostCode;
                row["CheckCountry"] = businessObject.CheckCountry;
                row["PayByDirectDeposit"] = businessObject.PayByDirectDeposit;
                row["DirectDepositAccountNumber"] = businessObject.DirectDepositAccountNumber;
                row["DirectDepositBankAddress"] = businessObject.DirectDepositBankAddress;
                row["DirectDepositBankName"] = businessObject.DirectDepositBankName;
                row["DirectDepositIBANCode"] = businessObject.DirectDepositIBANCode;
                row["DirectDepositReciepientName"] = businessObject.DirectDepositReciepientName;
                row["EventPageExists"] = businessObject.EventPageExists;
                row["EventPageUrl"] = businessObject.EventPageUrl;
                row["RegistrationPageExternal"] = businessObject.RegistrationPageExternal;
                row["RegistrationPageUrl"] = businessObject.RegistrationPageUrl;
                row["Status"] = Convert.ToByte(businessObject.Status);
                row["PublishDate"] = businessObject.PublishDate;
                row["SubmitDate"] = businessObject.SubmitDate;
                row["UpdateDate"] = businessObject.UpdateDate;
				dbTable.Rows.Add(row);
				// Unlike Insert, the result depends on UpdateRow: its boolean goes straight to the
				// caller, so false is possible here alongside thrown exceptions.
				return  UpdateRow(ref dbTable);
			}
			catch(Exception ex)
			{
				throw new Exception(_ObjectName + "::Update::Error occured.", ex);
			}
			finally
			{
				dbTable.Dispose();
			}
		}

        /// <summary>
        /// Select a record from the database by primary keys
        /// </summary>
        /// <param name="keys">Primary keys required to select an record</param>
        /// <returns>Single object if found, null otherwise</returns>
		public E9Events SelectByPrimaryKey(E9EventsKeys keys)
		{
			// This overload receives only keys.ID with no column name, whereas Delete and
			// SelectDataTableByPrimaryKey name the "ID" column explicitly.
			DataView dataView=GetByKeys(_ObjectName, keys.ID);
			
			try
			{
				// With no matching row the method returns null instead of throwing. A caller must
				// check for null before using the result.
				if (dataView.Count > 0)
				{
                    E9Events E9Events = new E9Events();
					// Only the first row of the view is mapped. If the lookup matched more than
					// one row, the others are ignored.
					PopulateBusinessObjectFromDataView(E9Events, dataView[0]);
					return E9Events;
				}
				else
					return null;
			}
			catch(Exception ex)
			{
				throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
			}
			finally
			{
				// The view is disposed on every path, including the early null return.
				dataView.Dispose();
			}
		}

        /// <summary>
        /// Select a record from the database by primary keys
        /// </summary>
        /// <param name="keys">Primary keys required to select an record</param>
        /// <returns>Datatable of the matching records</returns>
        public DataTable SelectDataTableByPrimaryKey(E9EventsKeys keys)
        {
            try
            {
                // Returns the raw DataTable without mapping it to objects and without disposing
                // anything. The caller owns the returned table.
                return GetDataTableByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception ex)
            {
                // The message reuses the SelectByPrimaryKey text, so errors from this method and
                // from SelectByPrimaryKey carry the same prefix.
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Select all records from a database table
        /// </summary>
        /// <returns>List of objects</returns>
		public List<E9Events> SelectAll()
		{
			// The rows go through the table's DefaultView. Any order or filter comes from that
			// view as GetAll leaves it, since this method sets none.
			DataView dataView=GetAll(_ObjectName).DefaultView;
			
			try
			{
				// An empty table yields an empty list, not null.
				return PopulateObjectsFromDataView(dataView);
			}
			catch(Exception ex)
			{
				throw new Exception(_ObjectName + "::SelectAll::Error occured.", ex);
			}
			finally
			{
				dataView.Dispose();
			}			
		}

        /// <summary>
        /// Select all records from a database table filtered by a field
        /// </summary>
        /// <param name="fieldName">Database field name</param>
        /// <param name="value">Value to filter the database table by</param>
        /// <returns>List of objects</returns>
		public List<E9Events> SelectByField(string fieldName, object value)
		{
			// fieldName and value pass to GetByKeys as they are. A field name that is not a column
			// fails there, outside the try block, so the exception reaches the caller unwrapped.
			DataView dataView=GetByKeys(_ObjectName, fieldName, value);
			
			try
			{
				return PopulateObjectsFromDataView(dataView);
			}
			catch(Exception ex)
			{
				throw new Exception(_ObjectName + "::SelectByField::Error occured.", ex);
			}
			finally
			{
				dataView.Dispose();
			}			
		}

        /// <summary>
        /// Delete a record from the database by primary keys
        /// </summary>
        /// <param name="keys">Primary keys required to delete a record</param>
        /// <returns>True on success, false on failure</returns>
		public bool Delete(E9EventsKeys keys)
		{
			try
			{
				// Deletion is by the "ID" column only. The boolean from DeleteByKeys goes straight
				// back, so a call that removes nothing can still return without an exception.
				return DeleteByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception ex)
            {
				throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", ex);
            }
            finally
            {
            }
		}

        /// <summary>
        /// Delete a record from the database by filter
        /// </summary>
        /// <param name="fieldName">Database field name</param>
        /// <param name="value">Value to filter the database table by</param>
        /// <returns>True on success, false on failure</returns>
		public bool DeleteByField(string fieldName, object value)
		{
            try
            {
			    // Same helper as Delete but with a caller-chosen column, so a single call can
			    // match and remove several rows.
			    return DeleteByKeys(_ObjectName, fieldName, value);
            }
            catch (Exception ex)
            {
				throw new Exception(_ObjectName + "::DeleteByField::Error occured.", ex);
            }
            finally
            {
            }
		}

        #endregion

        #region Data Binding
        /// <summary>
        /// Copies one DataRowView into an existing object, one property per column. Column lookups
        /// use the member names of E9EventsFields, while Insert and Update use string literals, so
        /// renaming either side breaks the mapping.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9Events businessObject, DataRowView row)
        {
            // Convert.ToInt64, ToBoolean, ToDecimal and ToDateTime throw InvalidCastException on
            // DBNull. So every column read this way without a DBNull check must hold a value, or
            // the whole read fails.
            businessObject.ID = Convert.ToInt64(row[E9Events.E9EventsFields.ID.ToString()]);
            businessObject.GroupID = Convert.ToInt64(row[E9Events.E9EventsFields.GroupID.ToString()]);
            // Convert.ToString turns DBNull into an empty string, so null text columns come back
            // as "" and never as null.
            businessObject.Title = Convert.ToString(row[E9Events.E9EventsFields.Title.ToString()]);
            businessObject.Type = Convert.ToString(row[E9Events.E9EventsFields.Type.ToString()]);
            businessObject.StartDate = Convert.ToDateTime(row[E9Events.E9EventsFields.StartDate.ToString()]);
            businessObject.EndDate = Convert.ToDateTime(row[E9Events.E9EventsFields.EndDate.ToString()]);
            businessObject.ShowDateInfo = Convert.ToBoolean(row[E9Events.E9EventsFields.ShowDateInfo.ToString()]);
            businessObject.Location = Convert.ToString(row[E9Events.E9EventsFields.Location.ToString()]);
            businessObject.LocationAddress1 = Convert.ToString(row[E9Events.E9EventsFields.LocationAddress1.ToString()]);
            businessObject.LocationAddress2 = Convert.ToString(row[E9Events.E9EventsFields.LocationAddress2.ToString()]);
            businessObject.LocationCity = Convert.ToString(row[E9Events.E9EventsFields.LocationCity.ToString()]);
            businessObject.LocationState = Convert.ToString(row[E9Events.E9EventsFields.LocationState.ToString()]);
            businessObject.LocationPostCode = Convert.ToString(row[E9Events.E9EventsFields.LocationPostCode.ToString()]);
            businessObject.LocationCountry = Convert.ToString(row[E9Events.E9EventsFields.LocationCountry.ToString()]);
            businessObject.ShowLocationInfo = Convert.ToBoolean(row[E9Events.E9EventsFields.ShowLocationInfo.ToString()]);
            businessObject.ContactName = Convert.ToString(row[E9Events.E9EventsFields.ContactName.ToString()]);
            businessObject.ContactEmail = Convert.ToString(row[E9Events.E9EventsFields.ContactEmail.ToString()]);
            businessObject.ContactPhone = Convert.ToString(row[E9Events.E9EventsFields.ContactPhone.ToString()]);
            businessObject.ContactOrganization = Convert.ToString(row[E9Events.E9EventsFields.ContactOrganization.ToString()]);
            businessObject.RegistrationAutoClose = Convert.ToBoolean(row[E9Events.E9EventsFields.RegistrationAutoClose.ToString()]);
            businessObject.RegistrationCloseByRegistrants = Convert.ToBoolean(row[E9Events.E9EventsFields.RegistrationCloseByRegistrants.ToString()]);
            businessObject.RegistrationMaxRegistrants = Convert.ToInt32(row[E9Events.E9EventsFields.RegistrationMaxRegistrants.ToString()]);
            businessObject.RegistrationCloseByDate = Convert.ToBoolean(row[E9Events.E9EventsFields.RegistrationCloseByDate.ToString()]);
            // RegistrationCloseDate, FeeEarlyDate, FeeLateDate and PublishDate are the only
            // columns checked for DBNull. When one is null, the matching property keeps whatever
            // value the object already had.
            if (row[E9Events.E9EventsFields.RegistrationCloseDate.ToString()] != DBNull.Value)
            {
                businessObject.RegistrationCloseDate = Convert.ToDateTime(row[E9Events.E9EventsFields.RegistrationCloseDate.ToString()]);
            }
            businessObject.EventHasFee = Convert.ToBoolean(row[E9Events.E9EventsFields.EventHasFee.ToString()]);
            businessObject.FeeCaption = Convert.ToString(row[E9Events.E9EventsFields.FeeCaption.ToString()]);
            businessObject.FeeCurrency = Convert.ToString(row[E9Events.E9EventsFields.FeeCurrency.ToString()]);
            businessObject.FeeActualPrice = Convert.ToDecimal(row[E9Events.E9EventsFields.FeeActualPrice.ToString()]);
            businessObject.FeeEarly = Convert.ToBoolean(row[E9Events.E9EventsFields.FeeEarly.ToString()]);
            if (row[E9Events.E9EventsFields.FeeEarlyDate.ToString()] != DBNull.Value)
            {
                businessObject.FeeEarlyDate = Convert.ToDateTime(row[E9Events.E9EventsFields.FeeEarlyDate.ToString()]);
            }
            businessObject.FeeEarlyPrice = Convert.ToDecimal(row[E9Events.E9EventsFields.FeeEarlyPrice.ToString()]);
            businessObject.FeeLate = Convert.ToBoolean(row[E9Events.E9EventsFields.FeeLate.ToString()]);
            if (row[E9Events.E9EventsFields.FeeLateDate.ToString()] != DBNull.Value)
            {
                businessObject.FeeLateDate = Convert.ToDateTime(row[E9Events.E9EventsFields.FeeLateDate.ToString()]);
            }
            businessObject.FeeLatePrice = Convert.ToDecimal(row[E9Events.E9EventsFields.FeeLatePrice.ToString()]);
            businessObject.PayAtDoor = Convert.ToBoolean(row[E9Events.E9EventsFields.PayAtDoor.ToString()]);
            businessObject.PayByCreditCard = Convert.ToBoolean(row[E9Events.E9EventsFields.PayByCreditCard.ToString()]);
            // The stored byte is cast straight to the enum without a range check. A byte with no
            // matching member still produces an enum value holding that number.
            businessObject.CreditCardType = (Common.Enums.CreditCardTypes)Convert.ToByte(row[E9Events.E9EventsFields.CreditCardType.ToString()]);
            businessObject.PayByCheck = Convert.ToBoolean(row[E9Events.E9EventsFields.PayByCheck.ToString()]);
            businessObject.CheckPayableTo = Convert.ToString(row[E9Events.E9EventsFields.CheckPayableTo.ToString()]);
            businessObject.CheckAddress1 = Convert.ToString(row[E9Events.E9EventsFields.CheckAddress1.ToString()]);
            businessObject.CheckAddress2 = Convert.ToString(row[E9Events.E9EventsFields.CheckAddress2.ToString()]);
            businessObject.CheckCity = Convert.ToString(row[E9Events.E9EventsFields.CheckCity.ToString()]);
            businessObject.CheckState = Convert.ToString(row[E9Events.E9EventsFields.CheckState.ToString()]);
            businessObject.CheckPostCode = Convert.ToString(row[E9Events.E9EventsFields.CheckPostCode.ToString()]);
            businessObject.CheckCountry = Convert.ToString(row[E9Events.E9EventsFields.CheckCountry.ToString()]);
            businessObject.PayByDirectDeposit = Convert.ToBoolean(row[E9Events.E9EventsFields.PayByDirectDeposit.ToString()]);
            businessObject.DirectDepositAccountNumber = Convert.ToString(row[E9Events.E9EventsFields.DirectDepositAccountNumber.ToString()]);
            businessObject.DirectDepositBankAddress = Convert.ToString(row[E9Events.E9EventsFields.DirectDepositBankAddress.ToString()]);
            businessObject.DirectDepositBankName = Convert.ToString(row[E9Events.E9EventsFields.DirectDepositBankName.ToString()]);
            businessObject.DirectDepositIBANCode = Convert.ToString(row[E9Events.E9EventsFields.DirectDepositIBANCode.ToString()]);
            businessObject.DirectDepositReciepientName = Convert.ToString(row[E9Events.E9EventsFields.DirectDepositReciepientName.ToString()]);
            businessObject.EventPageExists = Convert.ToBoolean(row[E9Events.E9EventsFields.EventPageExists.ToString()]);
            businessObject.EventPageUrl = Convert.ToString(row[E9Events.E9EventsFields.EventPageUrl.ToString()]);
            businessObject.RegistrationPageExternal = Convert.ToBoolean(row[E9Events.E9EventsFields.RegistrationPageExternal.ToString()]);
            businessObject.RegistrationPageUrl = Convert.ToString(row[E9Events.E9EventsFields.RegistrationPageUrl.ToString()]);
            // Status reads back the way it was written, as a byte cast to
            // Common.Enums.EventStatus, again with no check that the number names a member.
            businessObject.Status = (Common.Enums.EventStatus)Convert.ToByte(row[E9Events.E9EventsFields.Status.ToString()]);
            // Only a non-null PublishDate is copied. A new E9Events from SelectByPrimaryKey or
            // PopulateObjectsFromDataView keeps its initial PublishDate when the column is null.
            if (row[E9Events.E9EventsFields.PublishDate.ToString()] != DBNull.Value)
            {
                businessObject.PublishDate = Convert.ToDateTime(row[E9Events.E9EventsFields.PublishDate.ToString()]);
            }
            // SubmitDate and UpdateDate have no DBNull check, so a null in either throws
            // InvalidCastException.
            businessObject.SubmitDate = Convert.ToDateTime(row[E9Events.E9EventsFields.SubmitDate.ToString()]);
            businessObject.UpdateDate = Convert.ToDateTime(row[E9Events.E9EventsFields.UpdateDate.ToString()]);
        }

        /// <summary>
        /// Builds one new E9Events per row of the view, in view order. For example, a view with 3
        /// rows yields a list of 3 objects at indexes 0 to 2.
        /// </summary>
        internal List<E9Events> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9Events> retList = new List<E9Events>();

            // dv.Count is read again on each pass. A view with no rows skips the loop, and the
            // method returns an empty list.
            for (int i = 0; i < dv.Count; i++)
            {
                E9Events E9Events = new E9Events();
                PopulateBusinessObjectFromDataView(E9Events, dv[i]);
                retList.Add(E9Events);
            }

            // A conversion failure in any row ends the loop with an exception, so callers get
            // either every row mapped or no list at all.
            return retList;
        }


        #endregion

	}
}
