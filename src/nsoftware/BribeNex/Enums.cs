namespace nsoftware.BribeNex
{
    // The members the components name. Values are those the engines use: the record type and
    // the search scope carry their protocol numbers (DNS type A is 1, a whole-subtree search 2).

    public enum Actions { aNoAlarm }
    public enum AssociationDeleteActions { daNone }
    public enum AssociationMultiplicities { nmZeroOne }
    public enum ChannelRightsTextTypes { ttText }
    public enum ChannelSubtitleTextTypes { ttText }
    public enum ChannelTitleTextTypes { ttText }
    public enum EntryContentTextTypes { ttText }
    public enum EntryRightsTextTypes { ttText }
    public enum EntrySummaryTextTypes { ttText }
    public enum EntryTitleTextTypes { ttText }
    public enum DAVPropertyOperations { opNone }
    public enum DNSRecordTypes { rtAddress = 1 }
    public enum EmailRecipientTypes { rtTo }
    public enum FirewallTypes { fwNone }
    public enum FtpTransferModes { tmDefault }
    public enum ImapAuthMechanisms { amUserPassword }
    public enum LDAPAttributeModOps { amoAdd }
    public enum LdapAuthMechanisms { amSimple }
    public enum LdapSearchDerefAliases { sdaNever }
    public enum LdapSearchScopes { ssWholeSubtree = 2 }
    public enum NetclockProtocols { tpTime }
    public enum NetcodeFormats { fmtUUEncode }
    public enum ProxyAuthSchemes { authBasic }
    public enum SMPPRecipientTypes { smppRecipientTypeNormal }
    public enum SmtpAuthMechanisms { amUserPassword }
    public enum SmtpImportances { miUnspecified }
    public enum SmtpPriorities { epUnspecified }
    public enum SmtpSensitivities { esUnspecified }
    public enum VEventTypes { vtEvent }
    public enum XMPPBuddySubscriptions { stNone }
}
