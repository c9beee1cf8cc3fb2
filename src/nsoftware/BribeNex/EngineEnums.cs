namespace nsoftware.BribeNex
{
    // Property types of the components whose engines were missing (Dns, Htmlmailer, Rcp, Smpp,
    // Xmpp): the members the code names, at the values the engines start with.
    public enum DnsQueryTypes { qtAddress = 1 }
    public enum DnsRecordSources { rsAnswerSection = 0 }
    public enum HtmlmailerAuthMechanisms { amUserPassword = 0 }
    public enum HtmlmailerImportances { miUnspecified = 0 }
    public enum HtmlmailerPriorities { epUnspecified = 0 }
    public enum HtmlmailerSensitivities { esUnspecified = 0 }
    public enum RcpProtocols { protRexec = 0 }
    public enum SmppMessagePriorities { smppMessagePriorityNormal = 1 }
    public enum SmppProtocols { smppSMPP = 0 }
    public enum SmppServiceTypes { smppServiceDefault = 0 }
    public enum SmppSMPPVersions { smppVersion50 = 0 }
    public enum XmppMessageTypes { mtNormal = 0 }
    public enum XmppPresences { pcChat = 1 }
}
