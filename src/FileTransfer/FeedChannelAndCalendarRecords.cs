namespace FileTransfer
{
    /// <summary>A feed channel: author, category, contributor, generator, icon, id, link, logo, rights, subtitle, title and updated values.</summary>
    internal partial class SettingsStore : ConfigBase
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

        public string ReadAlpha() { return this.fAuthorEmail; }
        public void WriteAlpha(string value) { this.fAuthorEmail = value; }
        public string ReadBravo() { return this.fAuthorName; }
        public void WriteBravo(string value) { this.fAuthorName = value; }
        public string ReadCharlie() { return this.fAuthorUri; }
        public void WriteCharlie(string value) { this.fAuthorUri = value; }
        public string ReadDelta() { return this.fCategoryLabel; }
        public void WriteDelta(string value) { this.fCategoryLabel = value; }
        public string ReadEcho() { return this.fCategoryScheme; }
        public void WriteEcho(string value) { this.fCategoryScheme = value; }
        public string ReadFoxtrot() { return this.fCategoryTerm; }
        public void WriteFoxtrot(string value) { this.fCategoryTerm = value; }
        public string ReadHotel() { return this.fContributorEmail; }
        public void WriteHotel(string value) { this.fContributorEmail = value; }
        public string ReadIndia() { return this.fContributorName; }
        public void WriteIndia(string value) { this.fContributorName = value; }
        public string ReadJuliet() { return this.fContributorUri; }
        public void WriteJuliet(string value) { this.fContributorUri = value; }
        public string ReadKilo() { return this.fGenerator; }
        public void WriteKilo(string value) { this.fGenerator = value; }
        public string ReadLima() { return this.fIcon; }
        public void WriteLima(string value) { this.fIcon = value; }
        public string ReadMike() { return this.fId; }
        public void WriteMike(string value) { this.fId = value; }
        public string ReadNovember() { return this.fLinkHref; }
        public void WriteNovember(string value) { this.fLinkHref = value; }
        public string ReadOscar() { return this.fLinkHrefLang; }
        public void WriteOscar(string value) { this.fLinkHrefLang = value; }
        public string ReadPapa() { return this.fLinkLength; }
        public void WritePapa(string value) { this.fLinkLength = value; }
        public string ReadQuebec() { return this.fLinkRel; }
        public void WriteQuebec(string value) { this.fLinkRel = value; }
        public string ReadRomeo() { return this.fLinkTitle; }
        public void WriteRomeo(string value) { this.fLinkTitle = value; }
        public string ReadSierra() { return this.fLinkType; }
        public void WriteSierra(string value) { this.fLinkType = value; }
        public string ReadTango() { return this.fLogo; }
        public void WriteTango(string value) { this.fLogo = value; }
        public string ReadUniform() { return this.fRights; }
        public void WriteUniform(string value) { this.fRights = value; }
        public int ReadVictor() { return this.fRightsTextType; }
        public void WriteVictor(int value) { this.fRightsTextType = value; }
        public string ReadWhiskey() { return this.fSubtitle; }
        public void WriteWhiskey(string value) { this.fSubtitle = value; }
        public int ReadXray() { return this.fSubtitleTextType; }
        public void WriteXray(int value) { this.fSubtitleTextType = value; }
        public string ReadYankee() { return this.fTitle; }
        public void WriteYankee(string value) { this.fTitle = value; }
        public int ReadZulu() { return this.fTitleTextType; }
        public void WriteZulu(int value) { this.fTitleTextType = value; }
        public string ReadAurora() { return this.fUpdated; }
        public void WriteAurora(string value) { this.fUpdated = value; }
    }

    /// <summary>A calendar time zone definition, under the accessor names its item calls.</summary>
    internal class UserProfile : ConfigBase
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

        public string GetCountry() { return this.fDSTName; }
        public void SetCountry(string value) { this.fDSTName = value; }
        public string GetAddress() { return this.fDSTOffsetFrom; }
        public void SetAddress(string value) { this.fDSTOffsetFrom = value; }
        public string GetCity() { return this.fDSTOffsetTo; }
        public void SetCity(string value) { this.fDSTOffsetTo = value; }
        public string GetPhone() { return this.fDSTRule; }
        public void SetPhone(string value) { this.fDSTRule = value; }
        public string GetCompany() { return this.fDSTStart; }
        public void SetCompany(string value) { this.fDSTStart = value; }
        public string GetPath() { return this.fLastModified; }
        public void SetPath(string value) { this.fLastModified = value; }
        public string GetEmail() { return this.fStdName; }
        public void SetEmail(string value) { this.fStdName = value; }
        public string GetDomain() { return this.fStdOffsetFrom; }
        public void SetDomain(string value) { this.fStdOffsetFrom = value; }
        public string GetToken() { return this.fStdOffsetTo; }
        public void SetToken(string value) { this.fStdOffsetTo = value; }
        public string GetPassword() { return this.fStdRule; }
        public void SetPassword(string value) { this.fStdRule = value; }
        public string GetUsername() { return this.fStdStart; }
        public void SetUsername(string value) { this.fStdStart = value; }
        public string GetHost() { return this.fTimezoneId; }
        public void SetHost(string value) { this.fTimezoneId = value; }
        public string GetOrigin() { return this.fURL; }
        public void SetOrigin(string value) { this.fURL = value; }

        public object Duplicate() { return this.Clone(); }
    }

    /// <summary>A calendar report filter, under the accessor names its item calls.</summary>
    internal class ConfigReader : ConfigBase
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

        public string GetAuthor() { return this.fAlarmEnd; }
        public void SetAuthor(string value) { this.fAlarmEnd = value; }
        public string GetTitle() { return this.fAlarmStart; }
        public void SetTitle(string value) { this.fAlarmStart = value; }
        public string GetOwner() { return this.fCustomFilter; }
        public void SetOwner(string value) { this.fCustomFilter = value; }
        public string GetRevision() { return this.fEndDate; }
        public void SetRevision(string value) { this.fEndDate = value; }
        public int GetLevel() { return this.fEventType; }
        public void SetLevel(int value) { this.fEventType = value; }
        public string GetSource() { return this.fProperty; }
        public void SetSource(string value) { this.fProperty = value; }
        public string GetLocation() { return this.fRecurEnd; }
        public void SetLocation(string value) { this.fRecurEnd = value; }
        public string GetSummary() { return this.fRecurStart; }
        public void SetSummary(string value) { this.fRecurStart = value; }
        public bool GetEnabled() { return this.fReturnCalendarData; }
        public void SetEnabled(bool value) { this.fReturnCalendarData = value; }
        public string GetTag() { return this.fStartDate; }
        public void SetTag(string value) { this.fStartDate = value; }
        public string GetRemark() { return this.fUID; }
        public void SetRemark(string value) { this.fUID = value; }
    }
}
