namespace nsoftware.BribeNex
{
    // The web components' public enums, with the members the components name; the values are
    // the numbers their engines take for them.
    public enum AtomAuthSchemes { authBasic = 0 }
    public enum AtomFollowRedirects { frNever = 0 }
    public enum CaldavAuthSchemes { authBasic = 0 }
    public enum CaldavDepths { dpUnspecified = 0 }
    public enum CaldavEventTypes { vEvent = 0 }
    public enum CaldavFollowRedirects { frNever = 0 }
    public enum HttpAuthSchemes { authBasic = 0 }
    public enum HttpFollowRedirects { frNever = 0 }
    public enum JsonAuthSchemes { authBasic = 0 }
    public enum JsonFollowRedirects { frNever = 0 }
    public enum RestAuthSchemes { authBasic = 0 }
    public enum RestFollowRedirects { frNever = 0 }
    public enum RssAuthSchemes { authBasic = 0 }
    public enum RssFollowRedirects { frNever = 0 }
    public enum RssRSSVersions { rssVersion200 = 0 }
    public enum SoapAuthSchemes { authBasic = 0 }
    public enum SoapFollowRedirects { frNever = 0 }
    public enum SoapValueFormats { vfFullXML = 2 }
    public enum WebdavAuthSchemes { authBasic = 0 }
    public enum WebdavDepths { dpUnspecified = 0 }
    public enum WebdavFollowRedirects { frNever = 0 }
    public enum WebformAuthSchemes { authBasic = 0 }
    public enum WebformEncodings { encURLEncoding = 0 }
    public enum WebformFollowRedirects { frNever = 0 }
    public enum WebuploadAuthSchemes { authBasic = 0 }
    public enum WebuploadFollowRedirects { frNever = 0 }
}
