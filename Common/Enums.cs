namespace Common.Enums
{
    // The data layer stores every enum below as a byte (Convert.ToByte), so all values stay within 0-255.

    public enum CampaignType { Email, SMS }

    public enum AutoCampaignDurationType { Daily, Weekly, Monthly }

    public enum CampaignStatus { Created, InProcess, Completed, Stopped }

    /// <summary>Per-recipient progress; SMTPEngine sends only the Pending entries.</summary>
    public enum CampaignProgressStatus { Pending, Progress, Completed, Failed }

    /// <summary>Status of an E9CampaignSchedule row.</summary>
    public enum AutoCampaignStatus { Pending, Started, Completed, Cancelled }

    public enum Pop3Processing { Manual, Auto }

    /// <summary>The names are used as folder names under Menus\&lt;Style&gt;\.</summary>
    public enum MenuAlignment { Horizontal, Vertical }

    public enum MenuPosition { InsideTopLeft, InsideImage, Top, OuterCenter, InnerCenter, BottomLeft, OuteretCenter, InnerOuterCenter }

    public enum FilterContentType { ERPField, Value }

    public enum FilterClauseType { Where, OrderBy }

    public enum DataSourceType { Manual, TextFile, Excel, Access, Outlook }

    public enum DataSourceDataType { Email, SMS }

    public enum DataSourceStatus { Pending, Processing, Completed, Failed }

    public enum CreditCardTypes { None, Visa, MasterCard, AmericanExpress, Discover }

    public enum EventStatus { Created, Opened, Closed }

    public enum GroupType { Default, UserDefined }

    public enum NonProcessedEmailType { Unsubscribed, Bounced, Invalid, Others }

    public enum PollCloseType { AtMaximumVotes, AtExpireDate }

    public enum PollStatus { Created, Opened, Closed }

    public enum SMSAccountType { GSM, Gateway }

    public enum SenderAccountType { Email, SMS }

    public enum TableType { DataSource, Campaign, Message }

    public enum UploadStatus { Pending, Uploaded, Failed }

    /// <summary>Result of POP3Engine.UpdateEmailAddress.</summary>
    public enum VerificationType { FailedUpdation, SuccessUpdated, SameStatusUpdate }

    public enum LicenseStatus { Invalid, Valid, CloseApplication }

    /// <summary>Codes as the licence service returns them; LicenseEngine stores 1 for a fresh trial.</summary>
    public enum LicenseType { Trial = 1, HomeEdition = 2, ProfessionalEdition = 3 }
}
