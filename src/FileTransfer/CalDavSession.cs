namespace FileTransfer
{
    using System;
    using System.Net;
    using System.Text;

    /// <summary>
    /// The CalDAV engine behind Caldav, built on the WebDAV engine: it keeps one calendar event
    /// (its iCalendar values, alarms, custom properties, recurrence and time zone), reads it from
    /// and writes it to iCalendar text, gets and puts it, creates calendars, runs calendar and
    /// free/busy reports (raising EventDetails and FreeBusy), and locks, unlocks, copies, moves and
    /// deletes through the WebDAV requests below it. Caldav reaches its values under the names of
    /// the WebDAV engine's members, so those names are declared again here for the calendar.
    /// </summary>
    internal sealed class CalDavSession : TransferClient
    {
        private static readonly string[] EventTypes = { "VEVENT", "VTODO", "VJOURNAL", "VFREEBUSY" };
        private static readonly string[] AlarmActions = { "", "DISPLAY", "AUDIO", "EMAIL" };

        private ICalendarEvents component;

        private string attendees, categories, classification, completed, created, description, displayName;
        private string duration, endDate, etag, lastModified, location, organizer, startDate, status;
        private string summary, timestamp, transparency, uid, url;
        private int eventType, priority, sequence;
        private ExtendedArrayList alarms, customProperties, freeBusy;
        private TextRecord recurrence;
        private ReportFilterRecord reportFilter;
        private TimezoneRecord timezone;

        public CalDavSession(object owner, object context) : base(owner, context)
        {
            if (owner is ICalendarEvents)
            {
                this.component = (ICalendarEvents)owner;
            }
            this.Reset();
        }

        /// <summary>Clears the event and the WebDAV request state.</summary>
        public new void Reset()
        {
            this.ClearEvent();
            base.Initialize();
        }

        private void ClearEvent()
        {
            this.attendees = this.categories = this.classification = this.completed = this.created = "";
            this.description = this.displayName = this.duration = this.endDate = this.etag = "";
            this.lastModified = this.location = this.organizer = this.startDate = this.status = "";
            this.summary = this.timestamp = this.transparency = this.uid = this.url = "";
            this.eventType = this.priority = this.sequence = 0;
            this.alarms = new ExtendedArrayList();
            this.customProperties = new ExtendedArrayList();
            this.freeBusy = new ExtendedArrayList();
            this.recurrence = new TextRecord();
            this.reportFilter = new ReportFilterRecord();
            this.timezone = new TimezoneRecord();
        }

        #region Event values

        public string GetListing() { return this.attendees; }
        public void SetStatusMessage2(string value) { this.attendees = Text(value); }
        public new string FindEmptyItemIndex() { return this.categories; }
        public new void SetFileName(string value) { this.categories = Text(value); }
        public new string Initialize() { return this.classification; }
        public new void SetRemoteName(string value) { this.classification = Text(value); }
        public new string ResetState() { return this.completed; }
        public new void SetGroupName(string value) { this.completed = Text(value); }
        public new string CreateTextBuilder() { return this.created; }
        public new void SetModifiedText(string value) { this.created = Text(value); }
        public string GetProductId() { return this.description; }
        public void SetProductId(string value) { this.description = Text(value); }
        public new string GetModifiedText() { return this.displayName; }
        public new void SetUserName(string value) { this.displayName = Text(value); }
        public string GetStatus() { return this.duration; }
        public void SetStatus(string value) { this.duration = Text(value); }
        public string GetLocation() { return this.endDate; }
        public void SetLocation(string value) { this.endDate = Text(value); }
        public string GetRecurrenceId() { return this.etag; }
        public new void SendSiteCommand(string value) { this.etag = Text(value); }
        public new int GetEntries() { return this.eventType; }
        public void SetQueryMode(int value) { this.eventType = value; }
        public new string ApplyRequestSettings() { return this.lastModified; }
        public void SetSummary(string value) { this.lastModified = Text(value); }
        public string GetDescription() { return this.location; }
        public new void FindItemIndex(string value) { this.location = Text(value); }
        public string GetOrganizer() { return this.organizer; }
        public new void FindItemValue(string value) { this.organizer = Text(value); }
        public new int BuildEntriesDump() { return this.priority; }
        public void SetPriorityLevel(int value) { this.priority = value; }
        public new int ClearItems() { return this.sequence; }
        public void SetSequence(int value) { this.sequence = value; }
        public string GetStartTime() { return this.startDate; }
        public new void StoreFile(string value) { this.startDate = Text(value); }
        public string GetDescriptionText() { return this.status; }
        public new void AppendFile(string value) { this.status = Text(value); }
        public string GetDtStamp() { return this.summary; }
        public new void ExecuteCommand(string value) { this.summary = Text(value); }
        public string GetPriority() { return this.timestamp; }
        public new void SendResumeCommand(string value) { this.timestamp = Text(value); }
        public string GetClassification() { return this.transparency; }
        public new void SendCommandLine(string value) { this.transparency = Text(value); }
        public string GetTransparency() { return this.uid; }
        public new void RemoveFile(string value) { this.uid = Text(value); }

        /// <summary>The location of the event resource, set by the requests.</summary>
        public new string GetItems() { return this.url; }

        /// <summary>The alarms (AuthToken), custom properties (TextTriple) and free/busy entries (StringPair).</summary>
        public new ExtendedArrayList GetFileName() { return this.alarms; }
        public new ExtendedArrayList GetRemoteName() { return this.customProperties; }
        public new ExtendedArrayList GetGroupName() { return this.freeBusy; }

        /// <summary>Adds a custom (X-) property.</summary>
        public new void SendRawCommand(string name, string value)
        {
            this.customProperties.Add(new TextTriple(name, value));
        }

        /// <summary>The lock fields of the WebDAV engine, as one record.</summary>
        public new SettingsProxy GetState()
        {
            SettingsProxy proxy = new SettingsProxy();
            proxy.SetNote(base.GetGroupName());
            proxy.SetCategory(base.GetModifiedText());
            proxy.SetDescription(base.GetRemoteName());
            proxy.SetPriority(base.ParseRangeOffset());
            proxy.SetLabel(base.GetFileName());
            return proxy;
        }

        public void SetConnection(SettingsProxy value)
        {
            SettingsProxy proxy = value ?? new SettingsProxy();
            base.SetGroupName(proxy.GetNote());
            base.SetModifiedText(proxy.GetCategory());
            base.SetRemoteName(proxy.GetDescription());
            base.SetRangeHeader(proxy.GetPriority());
            base.SetFileName(proxy.GetLabel());
        }

        public new TextRecord GetPassword() { return this.recurrence; }
        public void SetResourceInfo(TextRecord value) { this.recurrence = value ?? new TextRecord(); }
        public new ReportFilterRecord GetUserName() { return this.reportFilter; }
        public void SetQueryState(ReportFilterRecord value) { this.reportFilter = value ?? new ReportFilterRecord(); }
        public new TimezoneRecord GetStatusMessage() { return this.timezone; }
        public void SetRequest(TimezoneRecord value) { this.timezone = value ?? new TimezoneRecord(); }

        private static string Text(string value)
        {
            return value ?? "";
        }

        #endregion

        #region iCalendar text

        /// <summary>The event as iCalendar text.</summary>
        public string GetRawPayload()
        {
            StringBuilder text = new StringBuilder();
            Line(text, "BEGIN", "VCALENDAR");
            Line(text, "VERSION", "2.0");
            Line(text, "PRODID", "-//FileTransfer//CalDAV//EN");
            if (this.timezone.GetTimezoneId().Length > 0)
            {
                Line(text, "BEGIN", "VTIMEZONE");
                Line(text, "TZID", this.timezone.GetTimezoneId());
                Line(text, "TZURL", this.timezone.GetURL());
                Line(text, "LAST-MODIFIED", this.timezone.GetLastModified());
                Zone(text, "STANDARD", this.timezone.GetStdStart(), this.timezone.GetStdOffsetFrom(), this.timezone.GetStdOffsetTo(), this.timezone.GetStdRule(), this.timezone.GetStdName());
                Zone(text, "DAYLIGHT", this.timezone.GetDSTStart(), this.timezone.GetDSTOffsetFrom(), this.timezone.GetDSTOffsetTo(), this.timezone.GetDSTRule(), this.timezone.GetDSTName());
                Line(text, "END", "VTIMEZONE");
            }
            string type = EventTypes[(this.eventType >= 0 && this.eventType < EventTypes.Length) ? this.eventType : 0];
            Line(text, "BEGIN", type);
            Line(text, "UID", this.uid);
            Line(text, "DTSTAMP", this.timestamp);
            Line(text, "DTSTART", this.startDate);
            Line(text, "DTEND", this.endDate);
            Line(text, "DURATION", this.duration);
            Line(text, "SUMMARY", this.summary);
            Line(text, "DESCRIPTION", this.description);
            Line(text, "LOCATION", this.location);
            Line(text, "ORGANIZER", this.organizer);
            foreach (string attendee in this.attendees.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Line(text, "ATTENDEE", attendee.Trim());
            }
            Line(text, "CATEGORIES", this.categories);
            Line(text, "CLASS", this.classification);
            Line(text, "COMPLETED", this.completed);
            Line(text, "CREATED", this.created);
            Line(text, "LAST-MODIFIED", this.lastModified);
            Line(text, "PRIORITY", (this.priority > 0) ? this.priority.ToString() : "");
            Line(text, "SEQUENCE", (this.sequence > 0) ? this.sequence.ToString() : "");
            Line(text, "STATUS", this.status);
            Line(text, "TRANSP", this.transparency);
            Line(text, "RRULE", this.recurrence.GetQuinary());
            Line(text, "RDATE", this.recurrence.GetPrimary());
            Line(text, "EXDATE", this.recurrence.GetSecondary());
            Line(text, "EXRULE", this.recurrence.GetTertiary());
            Line(text, "RECURRENCE-ID", this.recurrence.GetQuaternary());
            for (int i = 0; i < this.customProperties.GetCount(); i++)
            {
                TextTriple property = (TextTriple)this.customProperties.GetAt(i);
                Line(text, property.GetFirst() + ((property.GetThird().Length > 0) ? ";" + property.GetThird() : ""), property.GetSecond());
            }
            for (int i = 0; i < this.alarms.GetCount(); i++)
            {
                text.Append(((AuthToken)this.alarms.GetAt(i)).BuildHeader());
            }
            Line(text, "END", type);
            Line(text, "END", "VCALENDAR");
            return text.ToString();
        }

        /// <summary>Takes the event's values from iCalendar text.</summary>
        public void SetBody(string calendarData)
        {
            string saved = this.etag, savedUrl = this.url;
            this.ClearEvent();
            this.etag = saved;
            this.url = savedUrl;
            string unfolded = (calendarData ?? "").Replace("\r\n ", "").Replace("\r\n\t", "").Replace("\n ", "").Replace("\n\t", "");
            string block = "";
            AuthToken alarm = null;
            foreach (string raw in unfolded.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                int colon = ValueStart(line);
                if (colon < 0)
                {
                    continue;
                }
                string head = line.Substring(0, colon);
                string value = line.Substring(colon + 1);
                int semicolon = head.IndexOf(';');
                string name = ((semicolon < 0) ? head : head.Substring(0, semicolon)).ToUpperInvariant();
                string parameters = (semicolon < 0) ? "" : head.Substring(semicolon + 1);
                if (name == "BEGIN")
                {
                    block = value.ToUpperInvariant();
                    int type = Array.IndexOf(EventTypes, block);
                    if (type >= 0)
                    {
                        this.eventType = type;
                    }
                    else if (block == "VALARM")
                    {
                        alarm = new AuthToken();
                        this.alarms.Add(alarm);
                    }
                    continue;
                }
                if (name == "END")
                {
                    block = (value.ToUpperInvariant() == "VALARM" || value.ToUpperInvariant() == "STANDARD" || value.ToUpperInvariant() == "DAYLIGHT") ? "" : block;
                    alarm = null;
                    continue;
                }
                if (alarm != null)
                {
                    this.AlarmValue(alarm, name, value);
                }
                else if (block == "VTIMEZONE" || block == "STANDARD" || block == "DAYLIGHT")
                {
                    this.ZoneValue(block, name, value);
                }
                else
                {
                    this.EventValue(name, parameters, value);
                }
            }
        }

        private void EventValue(string name, string parameters, string value)
        {
            switch (name)
            {
                case "UID": this.uid = value; break;
                case "DTSTAMP": this.timestamp = value; break;
                case "DTSTART": this.startDate = value; break;
                case "DTEND": case "DUE": this.endDate = value; break;
                case "DURATION": this.duration = value; break;
                case "SUMMARY": this.summary = value; break;
                case "DESCRIPTION": this.description = value; break;
                case "LOCATION": this.location = value; break;
                case "ORGANIZER": this.organizer = value; break;
                case "ATTENDEE": this.attendees = (this.attendees.Length > 0) ? this.attendees + "," + value : value; break;
                case "CATEGORIES": this.categories = value; break;
                case "CLASS": this.classification = value; break;
                case "COMPLETED": this.completed = value; break;
                case "CREATED": this.created = value; break;
                case "LAST-MODIFIED": this.lastModified = value; break;
                case "PRIORITY": int.TryParse(value, out this.priority); break;
                case "SEQUENCE": int.TryParse(value, out this.sequence); break;
                case "STATUS": this.status = value; break;
                case "TRANSP": this.transparency = value; break;
                case "RRULE": this.recurrence.SetQuinary(value); break;
                case "RDATE": this.recurrence.SetPrimary(value); break;
                case "EXDATE": this.recurrence.SetSecondary(value); break;
                case "EXRULE": this.recurrence.SetTertiary(value); break;
                case "RECURRENCE-ID": this.recurrence.SetQuaternary(value); break;
                case "FREEBUSY":
                    this.AddFreeBusy(parameters, value, false);
                    break;
                default:
                    if (name.StartsWith("X-"))
                    {
                        this.customProperties.Add(new TextTriple(name, value, parameters));
                    }
                    break;
            }
        }

        /// <summary>The periods of one FREEBUSY line, raising FreeBusy for each when asked.</summary>
        private void AddFreeBusy(string parameters, string value, bool raise)
        {
            string type = Parameter(parameters, "FBTYPE");
            type = (type.Length > 0) ? type : "BUSY";
            foreach (string range in value.Split(','))
            {
                this.freeBusy.Add(new StringPair(type, range));
                if (raise && this.component != null)
                {
                    this.component.FireFreeBusy(type, range);
                }
            }
        }

        private void AlarmValue(AuthToken alarm, string name, string value)
        {
            switch (name)
            {
                case "ACTION": alarm.SetKind(Math.Max(0, Array.IndexOf(AlarmActions, value.ToUpperInvariant()))); break;
                case "TRIGGER": alarm.SetIdentity(value); break;
                case "DURATION": alarm.SetServer(value); break;
                case "REPEAT": int repeat; int.TryParse(value, out repeat); alarm.SetPort(repeat); break;
                case "DESCRIPTION": alarm.SetUsername(value); break;
                case "SUMMARY": alarm.SetNonce(value); break;
                case "ATTACH": alarm.SetPath(value); break;
                case "ATTENDEE": alarm.SetQuery(value); break;
            }
        }

        private void ZoneValue(string block, string name, string value)
        {
            bool daylight = block == "DAYLIGHT";
            switch (name)
            {
                case "TZID": this.timezone.SetTimezoneId(value); break;
                case "TZURL": this.timezone.SetURL(value); break;
                case "LAST-MODIFIED": this.timezone.SetLastModified(value); break;
                case "DTSTART": if (daylight) this.timezone.SetDSTStart(value); else this.timezone.SetStdStart(value); break;
                case "TZOFFSETFROM": if (daylight) this.timezone.SetDSTOffsetFrom(value); else this.timezone.SetStdOffsetFrom(value); break;
                case "TZOFFSETTO": if (daylight) this.timezone.SetDSTOffsetTo(value); else this.timezone.SetStdOffsetTo(value); break;
                case "RRULE": if (daylight) this.timezone.SetDSTRule(value); else this.timezone.SetStdRule(value); break;
                case "TZNAME": if (daylight) this.timezone.SetDSTName(value); else this.timezone.SetStdName(value); break;
            }
        }

        private static void Zone(StringBuilder text, string name, string start, string offsetFrom, string offsetTo, string rule, string zoneName)
        {
            if (start.Length + offsetFrom.Length + offsetTo.Length == 0)
            {
                return;
            }
            Line(text, "BEGIN", name);
            Line(text, "DTSTART", start);
            Line(text, "TZOFFSETFROM", offsetFrom);
            Line(text, "TZOFFSETTO", offsetTo);
            Line(text, "RRULE", rule);
            Line(text, "TZNAME", zoneName);
            Line(text, "END", name);
        }

        private static void Line(StringBuilder text, string name, string value)
        {
            if (value != null && value.Length > 0)
            {
                text.Append(name).Append(':').Append(value).Append("\r\n");
            }
        }

        /// <summary>The colon that starts a line's value, past quoted parameter values.</summary>
        private static int ValueStart(string line)
        {
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"')
                {
                    quoted = !quoted;
                }
                else if (line[i] == ':' && !quoted)
                {
                    return i;
                }
            }
            return -1;
        }

        private static string Parameter(string parameters, string name)
        {
            foreach (string parameter in parameters.Split(';'))
            {
                int equals = parameter.IndexOf('=');
                if (equals > 0 && string.Equals(parameter.Substring(0, equals), name, StringComparison.OrdinalIgnoreCase))
                {
                    return parameter.Substring(equals + 1).Trim('"');
                }
            }
            return "";
        }

        #endregion

        #region Requests

        /// <summary>Gets an event and takes its values.</summary>
        public new void ListDirectoryQuick(string resourceUri)
        {
            this.Send(resourceUri, "", MethodGet, null, null);
            this.SetBody(StringUtil.DecodeDefault(this.GetTransferredData()));
            this.TakeResource(resourceUri);
        }

        /// <summary>Puts the event, matching its ETag when it has one.</summary>
        public new void ListNames(string resourceUri)
        {
            string extra = (this.etag.Length > 0) ? "If-Match: " + this.etag + "\r\n" : "";
            this.Send(resourceUri, "", MethodPut, "text/calendar", Encoding.UTF8.GetBytes(this.GetRawPayload()), extra);
            this.TakeResource(resourceUri);
        }

        /// <summary>Creates a calendar, with the display name, description and time zone set.</summary>
        public new void ListDirectory(string resourceUri)
        {
            string body = "";
            if (this.displayName.Length + this.description.Length + this.timezone.GetTimezoneId().Length > 0)
            {
                body = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<C:mkcalendar xmlns:D=\"DAV:\" xmlns:C=\"urn:ietf:params:xml:ns:caldav\"><D:set><D:prop>"
                    + XmlElement("D:displayname", this.displayName) + XmlElement("C:calendar-description", this.description)
                    + XmlElement("C:calendar-timezone", (this.timezone.GetTimezoneId().Length > 0) ? this.GetRawPayload() : "")
                    + "</D:prop></D:set></C:mkcalendar>";
            }
            base.ExecuteTransfer(resourceUri, "MKCALENDAR", body);
        }

        /// <summary>Asks which methods and features the server offers for the resource.</summary>
        public override void SendRequest(string resourceUri)
        {
            this.Send(resourceUri, "OPTIONS", MethodGet, null, null);
        }

        /// <summary>Reports the events the filter selects; EventDetails fires for each.</summary>
        public void ExecuteQuery(string resourceUri)
        {
            ReportFilterRecord filter = this.reportFilter;
            string type = EventTypes[(filter.GetEventType() >= 0 && filter.GetEventType() < EventTypes.Length) ? filter.GetEventType() : 0];
            StringBuilder body = new StringBuilder();
            body.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<C:calendar-query xmlns:D=\"DAV:\" xmlns:C=\"urn:ietf:params:xml:ns:caldav\"><D:prop><D:getetag/>");
            if (filter.GetReturnCalendarData())
            {
                body.Append((filter.GetRecurStart().Length > 0) ? "<C:calendar-data><C:expand" + Range(filter.GetRecurStart(), filter.GetRecurEnd()) + "/></C:calendar-data>" : "<C:calendar-data/>");
            }
            body.Append("</D:prop><C:filter>");
            if (filter.GetCustomFilter().Length > 0)
            {
                body.Append(filter.GetCustomFilter());
            }
            else
            {
                body.Append("<C:comp-filter name=\"VCALENDAR\"><C:comp-filter name=\"").Append(type).Append("\">");
                if (filter.GetStartDate().Length + filter.GetEndDate().Length > 0)
                {
                    body.Append("<C:time-range").Append(Range(filter.GetStartDate(), filter.GetEndDate())).Append("/>");
                }
                if (filter.GetUID().Length > 0)
                {
                    body.Append("<C:prop-filter name=\"UID\"><C:text-match>").Append(WebUtility.HtmlEncode(filter.GetUID())).Append("</C:text-match></C:prop-filter>");
                }
                if (filter.GetAlarmStart().Length + filter.GetAlarmEnd().Length > 0)
                {
                    body.Append("<C:comp-filter name=\"VALARM\"><C:time-range").Append(Range(filter.GetAlarmStart(), filter.GetAlarmEnd())).Append("/></C:comp-filter>");
                }
                body.Append("</C:comp-filter></C:comp-filter>");
            }
            body.Append("</C:filter></C:calendar-query>");
            base.ExecuteTransfer(resourceUri, "REPORT", body.ToString());
            this.ReadMultistatus();
        }

        /// <summary>Reports the free and busy times in the filter's range; FreeBusy fires for each.</summary>
        public void ExecuteUpdate(string resourceUri)
        {
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<C:free-busy-query xmlns:C=\"urn:ietf:params:xml:ns:caldav\"><C:time-range"
                + Range(this.reportFilter.GetStartDate(), this.reportFilter.GetEndDate()) + "/></C:free-busy-query>";
            base.ExecuteTransfer(resourceUri, "REPORT", body);
            this.freeBusy = new ExtendedArrayList();
            string unfolded = StringUtil.DecodeDefault(this.GetTransferredData()).Replace("\r\n ", "").Replace("\n ", "");
            foreach (string raw in unfolded.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                int colon = ValueStart(line);
                if (colon > 0 && line.StartsWith("FREEBUSY", StringComparison.OrdinalIgnoreCase))
                {
                    int semicolon = line.IndexOf(';');
                    this.AddFreeBusy((semicolon > 0 && semicolon < colon) ? line.Substring(semicolon + 1, colon - semicolon - 1) : "", line.Substring(colon + 1), true);
                }
            }
        }

        public void MoveItem(string resourceUri) { base.StoreFile(resourceUri); }
        public void DeleteItem(string resourceUri) { base.AppendFile(resourceUri); }
        public void ApplyFilter(string resourceUri) { base.RemoveFile(resourceUri); }
        public new void AddEntry(string source, string destination) { base.SendRawCommand(source, destination); }
        public void AddHeader(string source, string destination) { base.SendRawCommandQuiet(source, destination); }

        /// <summary>One request in the WebDAV engine's way: its settings, headers and lock, then the method named.</summary>
        private void Send(string resourceUri, string method, int code, string type, byte[] body, string extra = "")
        {
            base.ApplyRequestSettings();
            this.SetOtherHeaders(base.CreateTextBuilder().ToText() + extra);
            if (type != null)
            {
                this.SetContentType(type);
            }
            this.SetHttpMethod(method);
            this.SetUrl(resourceUri);
            this.SetPostData(body ?? IEngineAccess.EmptyBytes);
            try
            {
                this.SetMethod(code);
            }
            finally
            {
                this.SetHttpMethod("");
                this.SetPostData(IEngineAccess.EmptyBytes);
            }
        }

        private void TakeResource(string resourceUri)
        {
            this.url = resourceUri;
            for (int i = 0; i < this.GetParsedHeaders().GetCount(); i++)
            {
                NameValue header = (NameValue)this.GetParsedHeaders().GetAt(i);
                if (string.Equals(header.GetName(), "ETag", StringComparison.OrdinalIgnoreCase))
                {
                    this.etag = header.GetValue();
                }
            }
        }

        /// <summary>Each response of a multistatus reply: its values are taken and EventDetails fires.</summary>
        private void ReadMultistatus()
        {
            MarkupScanner scanner = new MarkupScanner(null, this.engineLock);
            scanner.Parse(StringUtil.DecodeDefault(this.GetTransferredData()), true);
            RouteNode root = scanner.TopFrame;
            while (root != null && root.GetParent() != null)
            {
                root = root.GetParent();
            }
            for (RouteNode response = (root == null) ? null : root.GetFirstChild(); response != null; response = response.GetNextSibling())
            {
                if (response.GetName() != "response")
                {
                    continue;
                }
                string href = Descendant(response, "href");
                string data = Descendant(response, "calendar-data");
                string tag = Descendant(response, "getetag");
                this.SetBody(data);
                this.url = href;
                this.etag = tag;
                if (this.component != null)
                {
                    this.component.FireEventDetails(href, Descendant(response, "status"), tag, data);
                }
            }
        }

        private static string Descendant(RouteNode node, string name)
        {
            for (RouteNode child = node.GetFirstChild(); child != null; child = child.GetNextSibling())
            {
                if (child.GetName() == name)
                {
                    return child.GetBufferText();
                }
                string found = Descendant(child, name);
                if (found.Length > 0)
                {
                    return found;
                }
            }
            return "";
        }

        private static string Range(string start, string end)
        {
            return ((start.Length > 0) ? " start=\"" + start + "\"" : "") + ((end.Length > 0) ? " end=\"" + end + "\"" : "");
        }

        private static string XmlElement(string name, string value)
        {
            return (value.Length > 0) ? "<" + name + ">" + WebUtility.HtmlEncode(value) + "</" + name + ">" : "";
        }

        #endregion

        #region Alarm text

        /// <summary>Appends one iCalendar property line when its value is not empty.</summary>
        internal static void AppendProperty(TextBuilder builder, string name, string value)
        {
            if (value != null && value.Length > 0)
            {
                builder.Append(name + ":" + value + "\r\n");
            }
        }

        /// <summary>Appends a numeric property line when the number is not zero.</summary>
        internal static void AppendElement(TextBuilder builder, string name, int value)
        {
            if (value != 0)
            {
                AppendProperty(builder, name, value.ToString());
            }
        }

        /// <summary>Appends a property line whose name carries parameters.</summary>
        internal static void AppendElement(TextBuilder builder, string name, string value, string parameters)
        {
            AppendProperty(builder, name + parameters, value);
        }

        #endregion

        #region Events

        public override void OnConnected(int statusCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireConnected(statusCode, description);
            }
        }

        public override void OnConnectionStatus(string connectionEvent, int statusCode, string description, string detail)
        {
            if (this.component != null)
            {
                this.component.FireConnectionStatus(connectionEvent, statusCode, description);
            }
        }

        public override void OnDisconnected(int statusCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireDisconnected(statusCode, description);
            }
        }

        public override void OnStatus(string version, int statusCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireStatus(version, statusCode, description);
            }
        }

        public override void OnHeader(string field, string value)
        {
            if (this.component != null)
            {
                this.component.FireHeader(field, value);
            }
        }

        public override void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure)
        {
            if (this.component != null)
            {
                this.component.FireSetCookie(name, value, expires, domain, path, secure);
            }
        }

        public override void OnRedirect(string location, bool[] accept)
        {
            if (this.component != null)
            {
                this.component.FireRedirect(location, accept);
            }
        }

        public override void OnStartTransfer(int direction)
        {
            if (this.component != null)
            {
                this.component.FireStartTransfer(direction);
            }
        }

        public override void OnTransfer(int direction, long bytesTransferred, byte[] data)
        {
            if (this.component != null)
            {
                this.component.FireTransfer(direction, bytesTransferred, this.Segments[direction].ComputePercent(bytesTransferred), data);
            }
        }

        public override void OnEndTransfer(int direction)
        {
            if (this.component != null)
            {
                this.component.FireEndTransfer(direction);
            }
        }

        public override void FireError(int errorCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireError(errorCode, description);
            }
        }

        #endregion
    }
}
