namespace FileTransfer
{
    /// <summary>A feed channel: author, category, contributor, generator, icon, id, link, logo, rights, subtitle, title and updated values.</summary>
    internal partial class FeedChannelRecord : ConfigBase
    {
        private string fAuthorEmail = "";
        private string fAuthorName = "";
        private string fAuthorUri = "";
        private string fCategoryLabel = "";
        private string fCategoryScheme = "";
        private string fCategoryTerm = "";
        private string fContributorEmail = "";
        private string fContributorName = "";
        private string fContributorUri = "";
        private string fGenerator = "";
        private string fIcon = "";
        private string fId = "";
        private string fLinkHref = "";
        private string fLinkHrefLang = "";
        private string fLinkLength = "";
        private string fLinkRel = "";
        private string fLinkTitle = "";
        private string fLinkType = "";
        private string fLogo = "";
        private string fRights = "";
        private int fRightsTextType = (int) nsoftware.BribeNex.ChannelRightsTextTypes.ttText;
        private string fSubtitle = "";
        private int fSubtitleTextType = (int) nsoftware.BribeNex.ChannelSubtitleTextTypes.ttText;
        private string fTitle = "";
        private int fTitleTextType = (int) nsoftware.BribeNex.ChannelTitleTextTypes.ttText;
        private string fUpdated = "";

        public string GetAuthorEmail() { return this.fAuthorEmail; }
        public void SetAuthorEmail(string value) { this.fAuthorEmail = value; }
        public string GetAuthorName() { return this.fAuthorName; }
        public void SetAuthorName(string value) { this.fAuthorName = value; }
        public string GetAuthorUri() { return this.fAuthorUri; }
        public void SetAuthorUri(string value) { this.fAuthorUri = value; }
        public string GetCategoryLabel() { return this.fCategoryLabel; }
        public void SetCategoryLabel(string value) { this.fCategoryLabel = value; }
        public string GetCategoryScheme() { return this.fCategoryScheme; }
        public void SetCategoryScheme(string value) { this.fCategoryScheme = value; }
        public string GetCategoryTerm() { return this.fCategoryTerm; }
        public void SetCategoryTerm(string value) { this.fCategoryTerm = value; }
        public string GetContributorEmail() { return this.fContributorEmail; }
        public void SetContributorEmail(string value) { this.fContributorEmail = value; }
        public string GetContributorName() { return this.fContributorName; }
        public void SetContributorName(string value) { this.fContributorName = value; }
        public string GetContributorUri() { return this.fContributorUri; }
        public void SetContributorUri(string value) { this.fContributorUri = value; }
        public string GetGenerator() { return this.fGenerator; }
        public void SetGenerator(string value) { this.fGenerator = value; }
        public string GetIcon() { return this.fIcon; }
        public void SetIcon(string value) { this.fIcon = value; }
        public string GetId() { return this.fId; }
        public void SetId(string value) { this.fId = value; }
        public string GetLinkHref() { return this.fLinkHref; }
        public void SetLinkHref(string value) { this.fLinkHref = value; }
        public string GetLinkHrefLang() { return this.fLinkHrefLang; }
        public void SetLinkHrefLang(string value) { this.fLinkHrefLang = value; }
        public string GetLinkLength() { return this.fLinkLength; }
        public void SetLinkLength(string value) { this.fLinkLength = value; }
        public string GetLinkRel() { return this.fLinkRel; }
        public void SetLinkRel(string value) { this.fLinkRel = value; }
        public string GetLinkTitle() { return this.fLinkTitle; }
        public void SetLinkTitle(string value) { this.fLinkTitle = value; }
        public string GetLinkType() { return this.fLinkType; }
        public void SetLinkType(string value) { this.fLinkType = value; }
        public string GetLogo() { return this.fLogo; }
        public void SetLogo(string value) { this.fLogo = value; }
        public string GetRights() { return this.fRights; }
        public void SetRights(string value) { this.fRights = value; }
        public int GetRightsTextType() { return this.fRightsTextType; }
        public void SetRightsTextType(int value) { this.fRightsTextType = value; }
        public string GetSubtitle() { return this.fSubtitle; }
        public void SetSubtitle(string value) { this.fSubtitle = value; }
        public int GetSubtitleTextType() { return this.fSubtitleTextType; }
        public void SetSubtitleTextType(int value) { this.fSubtitleTextType = value; }
        public string GetTitle() { return this.fTitle; }
        public void SetTitle(string value) { this.fTitle = value; }
        public int GetTitleTextType() { return this.fTitleTextType; }
        public void SetTitleTextType(int value) { this.fTitleTextType = value; }
        public string GetUpdated() { return this.fUpdated; }
        public void SetUpdated(string value) { this.fUpdated = value; }
    }

    /// <summary>A calendar time zone definition.</summary>
    internal class TimezoneRecord : ConfigBase
    {
        private string fDSTName = "";
        private string fDSTOffsetFrom = "";
        private string fDSTOffsetTo = "";
        private string fDSTRule = "";
        private string fDSTStart = "";
        private string fLastModified = "";
        private string fStdName = "";
        private string fStdOffsetFrom = "";
        private string fStdOffsetTo = "";
        private string fStdRule = "";
        private string fStdStart = "";
        private string fTimezoneId = "";
        private string fURL = "";

        public string GetDSTName() { return this.fDSTName; }
        public void SetDSTName(string value) { this.fDSTName = value; }
        public string GetDSTOffsetFrom() { return this.fDSTOffsetFrom; }
        public void SetDSTOffsetFrom(string value) { this.fDSTOffsetFrom = value; }
        public string GetDSTOffsetTo() { return this.fDSTOffsetTo; }
        public void SetDSTOffsetTo(string value) { this.fDSTOffsetTo = value; }
        public string GetDSTRule() { return this.fDSTRule; }
        public void SetDSTRule(string value) { this.fDSTRule = value; }
        public string GetDSTStart() { return this.fDSTStart; }
        public void SetDSTStart(string value) { this.fDSTStart = value; }
        public string GetLastModified() { return this.fLastModified; }
        public void SetLastModified(string value) { this.fLastModified = value; }
        public string GetStdName() { return this.fStdName; }
        public void SetStdName(string value) { this.fStdName = value; }
        public string GetStdOffsetFrom() { return this.fStdOffsetFrom; }
        public void SetStdOffsetFrom(string value) { this.fStdOffsetFrom = value; }
        public string GetStdOffsetTo() { return this.fStdOffsetTo; }
        public void SetStdOffsetTo(string value) { this.fStdOffsetTo = value; }
        public string GetStdRule() { return this.fStdRule; }
        public void SetStdRule(string value) { this.fStdRule = value; }
        public string GetStdStart() { return this.fStdStart; }
        public void SetStdStart(string value) { this.fStdStart = value; }
        public string GetTimezoneId() { return this.fTimezoneId; }
        public void SetTimezoneId(string value) { this.fTimezoneId = value; }
        public string GetURL() { return this.fURL; }
        public void SetURL(string value) { this.fURL = value; }

        public object Duplicate() { return this.Clone(); }
    }

    /// <summary>A calendar report filter.</summary>
    internal class ReportFilterRecord : ConfigBase
    {
        private string fAlarmEnd = "";
        private string fAlarmStart = "";
        private string fCustomFilter = "";
        private string fEndDate = "";
        private int fEventType = (int) nsoftware.BribeNex.VEventTypes.vtEvent;
        private string fProperty = "";
        private string fRecurEnd = "";
        private string fRecurStart = "";
        private bool fReturnCalendarData = true;
        private string fStartDate = "";
        private string fUID = "";

        public string GetAlarmEnd() { return this.fAlarmEnd; }
        public void SetAlarmEnd(string value) { this.fAlarmEnd = value; }
        public string GetAlarmStart() { return this.fAlarmStart; }
        public void SetAlarmStart(string value) { this.fAlarmStart = value; }
        public string GetCustomFilter() { return this.fCustomFilter; }
        public void SetCustomFilter(string value) { this.fCustomFilter = value; }
        public string GetEndDate() { return this.fEndDate; }
        public void SetEndDate(string value) { this.fEndDate = value; }
        public int GetEventType() { return this.fEventType; }
        public void SetEventType(int value) { this.fEventType = value; }
        public string GetProperty() { return this.fProperty; }
        public void SetProperty(string value) { this.fProperty = value; }
        public string GetRecurEnd() { return this.fRecurEnd; }
        public void SetRecurEnd(string value) { this.fRecurEnd = value; }
        public string GetRecurStart() { return this.fRecurStart; }
        public void SetRecurStart(string value) { this.fRecurStart = value; }
        public bool GetReturnCalendarData() { return this.fReturnCalendarData; }
        public void SetReturnCalendarData(bool value) { this.fReturnCalendarData = value; }
        public string GetStartDate() { return this.fStartDate; }
        public void SetStartDate(string value) { this.fStartDate = value; }
        public string GetUID() { return this.fUID; }
        public void SetUID(string value) { this.fUID = value; }
    }
}
