/*
 * Describes one sending account as a change-tracked business object: identity and group, name and
 * address, credentials, the account kind and SMS delivery type, mail server hosts and ports, and a
 * set of running counters. Every setter compares with the stored value and calls
 * PropertyHasChanged with its own property name only when it differs. AddValidationRules registers
 * rules under those same names. The SMS engine reads ApiID, UserID and Password for gateway sends
 * and ComPort for the modem, and adds one to Sent after each successful message before saving the
 * object.
 */
using System;
using Common;

namespace ZENLENIA.Model.BusinessLayer
{
	public class E9SenderAccountsEmail: BusinessObjectBase
	{		
		#region Private Fields
		
		private  Int64 _iD;
		private  Int64 _groupID;
        private  string _name;
        private  string _email;
        /// <summary>
        /// Passed to the SMS gateway as the API identifier, together with UserID and Password; no
        /// validation rule covers it.
        /// </summary>
        private  string _apiID;
        /// <summary>
        /// Port name of the GSM modem; the SMS engine upper-cases it before opening the device, and
        /// no validation rule covers it.
        /// </summary>
        private  string _comPort;
        /// <summary>
        /// Chooses the delivery path in the SMS engine: Gateway goes through the gateway API, and
        /// any other value goes through the GSM modem.
        /// </summary>
        private  Common.Enums.SMSAccountType _SMSAccountType;
        private  string _userID;
        private  string _password;
        private  Common.Enums.SenderAccountType _accountType;
        private  string _sMTP;
        private  int _sMTPPort;
        private  string _pOP3;
        private  int _pOP3Port;
        /// <summary>
        /// The counters from here down are stored as doubles; the SMS engine increments Sent by one
        /// for each successful message.
        /// </summary>
        private  double _inbox;
        private  double _sent;
        private  double _processed;
        private  double _bad;
        private  double _good;
        private  double _read;
        private  double _notReadDeleted;
        private  double _browsed;
		#endregion
		
		#region Public Properties		
				
		public Int64 ID
		{					
			get { return _iD; }
			set
			{
				if (!_iD.Equals(value))
				{
					_iD = value;
					PropertyHasChanged("ID");
				}
			}
		}
				
		public Int64 GroupID
		{					
			get { return _groupID; }
			set
			{
				if (!_groupID.Equals(value))
				{
					_groupID = value;
					PropertyHasChanged("GroupID");
				}
			}
		}
				
		public string Name
		{
			get { return _name; }
			set
			{
				// String != compares by value, and null differs from an empty string, so replacing
				// null with an empty string still raises a change.
				if (_name != value)
				{
					_name = value;
					PropertyHasChanged("Name");
				}
			}
		}
				
		public string Email
		{
			get { return _email; }
			set
			{
				if (_email != value)
				{
					_email = value;
					PropertyHasChanged("Email");
				}
			}
		}
				
		public string ApiID
		{
			get { return _apiID; }
			set
			{
				if (_apiID != value)
				{
					_apiID = value;
					PropertyHasChanged("ApiID");
				}
			}
		}
				
		public string ComPort
		{
			get { return _comPort; }
			set
			{
				if (_comPort != value)
				{
					_comPort = value;
					PropertyHasChanged("ComPort");
				}
			}
		}
				
		/// <summary>
		/// Enum and numeric setters compare with Equals rather than !=, which gives the same result
		/// for these value types.
		/// </summary>
		public Common.Enums.SMSAccountType SMSAccountType
		{					
			get { return _SMSAccountType; }
			set
			{
				if (!_SMSAccountType.Equals(value))
				{
					_SMSAccountType = value;
					PropertyHasChanged("SMSAccountType");
				}
			}
		}
				
		public string UserID
		{
			get { return _userID; }
			set
			{
				if (_userID != value)
				{
					_userID = value;
					PropertyHasChanged("UserID");
				}
			}
		}
				
		public string Password
		{
			get { return _password; }
			set
			{
				if (_password != value)
				{
					_password = value;
					PropertyHasChanged("Password");
				}
			}
		}
				
		public Common.Enums.SenderAccountType AccountType
		{					
			get { return _accountType; }
			set
			{
				if (!_accountType.Equals(value))
				{
					_accountType = value;
					PropertyHasChanged("AccountType");
				}
			}
		}
				
		public string SMTP
		{
			get { return _sMTP; }
			set
			{
				if (_sMTP != value)
				{
					_sMTP = value;
					PropertyHasChanged("SMTP");
				}
			}
		}
				
		public int SMTPPort
		{					
			get { return _sMTPPort; }
			set
			{
				if (!_sMTPPort.Equals(value))
				{
					_sMTPPort = value;
					PropertyHasChanged("SMTPPort");
				}
			}
		}
				
		public string POP3
		{
			get { return _pOP3; }
			set
			{
				if (_pOP3 != value)
				{
					_pOP3 = value;
					PropertyHasChanged("POP3");
				}
			}
		}
				
		public int POP3Port
		{					
			get { return _pOP3Port; }
			set
			{
				if (!_pOP3Port.Equals(value))
				{
					_pOP3Port = value;
					PropertyHasChanged("POP3Port");
				}
			}
		}
				
		public double Inbox
		{					
			get { return _inbox; }
			set
			{
				// Double.Equals treats NaN as equal to NaN and 0.0 as equal to -0.0, so assigning
				// either over its counterpart raises no change.
				if (!_inbox.Equals(value))
				{
					_inbox = value;
					PropertyHasChanged("Inbox");
				}
			}
		}
				
		public double Sent
		{					
			get { return _sent; }
			set
			{
				if (!_sent.Equals(value))
				{
					_sent = value;
					PropertyHasChanged("Sent");
				}
			}
		}
				
		public double Processed
		{					
			get { return _processed; }
			set
			{
				if (!_processed.Equals(value))
				{
					_processed = value;
					PropertyHasChanged("Processed");
				}
			}
		}
				
		public double Bad
		{					
			get { return _bad; }
			set
			{
				if (!_bad.Equals(value))
				{
					_bad = value;
					PropertyHasChanged("Bad");
				}
			}
		}
				
		public double Good
		{					
			get { return _good; }
			set
			{
				if (!_good.Equals(value))
				{
					_good = value;
					PropertyHasChanged("Good");
				}
			}
		}
				
		public double Read
		{					
			get { return _read; }
			set
			{
				if (!_read.Equals(value))
				{
					_read = value;
					PropertyHasChanged("Read");
				}
			}
		}
				
		public double NotReadDeleted
		{					
			get { return _notReadDeleted; }
			set
			{
				if (!_notReadDeleted.Equals(value))
				{
					_notReadDeleted = value;
					PropertyHasChanged("NotReadDeleted");
				}
			}
		}
				
		public double Browsed
		{					
			get { return _browsed; }
			set
			{
				if (!_browsed.Equals(value))
				{
					_browsed = value;
					PropertyHasChanged("Browsed");
				}
			}
		}
		
		#endregion
		
		#region Validation Rules
		
		/// <summary>
		/// Each string length rule lets null and empty strings pass and fails only when the text is
		/// longer than its limit, so a 251-character Name breaks the 250 limit while a
		/// 250-character one passes.
		/// </summary>
		internal override void AddValidationRules()
		{
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("ID", "ID"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("GroupID", "GroupID"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Name", "Name"));
			ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength("Name", "Name", 250));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Email", "Email"));
			ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength("Email", "Email", 350));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("UserID", "UserID"));
			ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength("UserID", "UserID", 250));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Password", "Password"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("AccountType", "AccountType"));
			// Password, Name and UserID are limited to 250 characters, while Email, SMTP and POP3
			// allow 350.
			ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength("Password", "Password", 250));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("SMTP", "SMTP"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("SMTPPort", "SMTPPort"));
			ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength("SMTP", "SMTP", 350));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("POP3", "POP3"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("POP3Port", "POP3Port"));
			ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength("POP3", "POP3", 350));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Inbox", "Inbox"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Sent", "Sent"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Processed", "Processed"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Bad", "Bad"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Good", "Good"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Read", "Read"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("NotReadDeleted", "NotReadDeleted"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Browsed", "Browsed"));
        }
        
        #endregion  
        
        #region Public Enums
    
        /// <summary>
        /// Has one member for each of the 22 properties, with identical names and order, so a
        /// member's ToString() yields the matching property name.
        /// </summary>
        public enum E9SenderAccountsEmailFields
        {
            ID,
            GroupID,
            Name,
            Email,
            ApiID,
            ComPort,
            SMSAccountType,
            UserID,
            Password,
            AccountType,
            SMTP,
            SMTPPort,
            POP3,
            POP3Port,
            Inbox,
            Sent,
            Processed,
            Bad,
            Good,
            Read,
            NotReadDeleted,
            Browsed
        }    
        #endregion 
    }
}
